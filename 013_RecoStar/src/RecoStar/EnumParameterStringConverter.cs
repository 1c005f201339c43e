/*
 * Lets a property grid edit an enum-typed property of a PFolder whose backing parameter is a
 * PEnum. The parameter is found by asking the folder for the property's name. Its element names
 * become the drop-down choices. Typed text is turned back into the property's enum type by enum
 * member name or, failing that, by matching a PEnum element name and converting that element's
 * numeric value.
 */
using System;

using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

using RecoStar.Parameter;

namespace RecoStar {
  // cede to EnumConverter class

  internal class EnumParameterStringConverter : EnumConverter
  {
    /// <summary>
    /// Assumes the edited instance is a PFolder; any other instance throws InvalidCastException.
    /// </summary>
    private static PParameter GetParameter(ITypeDescriptorContext context)
    {
      return ((PFolder) context.Instance).GetParameter(context.PropertyDescriptor.Name);
    }

    public EnumParameterStringConverter( System.Type type ) : base( type )
    {
    }

    public override Boolean GetStandardValuesSupported( ITypeDescriptorContext context )
    {
      return true;
    }

    /// <summary>
    /// Lists element names in index order; a parameter that is neither a PEnum nor a subclass of it
    /// yields null.
    /// </summary>
    public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
    {
      PParameter p = ((PFolder)context.Instance).GetParameter( context.PropertyDescriptor.Name );
      if ( p.GetType().IsSubclassOf( typeof(PEnum) ) || p.GetType() == typeof(PEnum) ) {
        if ( p != null ) {
          List<string> ls = new List<string>();
          for ( int j = 0; j < ((PEnum)p).ElementCount; j ++ )
            ls.Add( ((PEnum)p).GetElementName(j) );
          return new StandardValuesCollection(ls) ;
        }
      }
      return null;
    }

    /// <summary>
    /// True only for a PInt parameter whose MaxValue minus MinValue is negative; every other
    /// parameter also accepts text outside the list.
    /// </summary>
    public override Boolean GetStandardValuesExclusive( ITypeDescriptorContext context )
    {
      PParameter p = GetParameter(context);
      if ( p.GetType().IsSubclassOf( typeof(PInt) ) || p.GetType() == typeof(PInt) ) {
        if ( ((PInt)p).MaxValue - ((PInt)p).MinValue < 0 )
          return true;
      }
      return false;
    }

    /// <summary>
    /// Uses the value's own ToString, so an enum value shows as its member name, or as its number
    /// when it has none.
    /// </summary>
    public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
    {
      if ( destinationType == typeof(string) ) {
        return value.ToString();
      }
      return base.ConvertTo (context, culture, value, destinationType);
    }

    public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
    {
      if ( value.GetType() == typeof(string) ) {
        // The target enum type comes from the instance's same-named property through reflection,
        // not from the type given to the constructor.
        PropertyInfo pi = context.Instance.GetType().GetProperty( context.PropertyDescriptor.Name );
        object o;
        try {
          o = Enum.Parse( pi.PropertyType, value.ToString() );
          return o;
        }
        catch ( ArgumentException ) {
          PParameter p = GetParameter(context);
          if ( p.GetType() == typeof(PEnum) || p.GetType().IsSubclassOf( typeof(PEnum) ) ) {
            // From here on p is an (derived) type of PEnum
            int jj;
            PEnum pp = (PEnum) p;
            string s = value.ToString();
            int cnt = ((PEnum)p).ElementCount;
            for ( jj = 0; jj < cnt; jj ++ ) {
              // Case-sensitive match; the element's numeric value is mapped back to the enum
              // value.
              if ( string.Compare( pp.GetElementName( jj ), s, StringComparison.Ordinal ) == 0 ) {
                // Example: text naming element 2, whose value is 5, becomes the property's enum
                // value 5 even when no enum member has that text as its name.
                int i = pp.GetElementValue( jj );
                // Returns the enum value of the property's type for that numeric value.
                o = Enum.ToObject( pi.PropertyType, i );
                return o;
              }
            }
          }
        }
      }
      // Reached for non-string input, or for text that matches neither an enum member name nor any
      // PEnum element name.
      return base.ConvertFrom (context, culture, value);
    }

    public override bool CanConvertTo( ITypeDescriptorContext context, Type type )
    {
      return true;
    }

    public override bool CanConvertFrom( ITypeDescriptorContext context, Type type )
    {
      return type == typeof(string);
    }

  }

}
