/*
 * Edits a PFolder property as text through its backing parameter. Display reads the parameter's
 * StringValue, and typed text is written straight into the parameter with SetStringValue.
 */
using System;

using System.ComponentModel;
using System.Globalization;

using RecoStar.Parameter;

namespace RecoStar {
  internal class ParameterStringConverter : StringConverter
  {
    private static PParameter GetParameter( ITypeDescriptorContext context )
    {
      return ( (PFolder) context.Instance ).GetParameter( context.PropertyDescriptor.Name );
    }

    public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
    {
      if ( destinationType == typeof(string) ) {
        // The passed value is ignored; the text always comes from the parameter found by the
        // property's name.
        return GetParameter( context ).StringValue;
      }
      return base.ConvertTo( context, culture, value, destinationType );
    }

    public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
    {
      if ( value.GetType() == typeof(string) ) {
        PParameter p = GetParameter( context );
        p.SetStringValue( value.ToString() );
        // Returns the same parameter object, already changed, rather than a new value.
        return p;
      }
      return base.ConvertFrom( context, culture, value );
    }

    public override bool CanConvertTo( ITypeDescriptorContext context, Type type )
    {
      return true;
    }

    public override bool CanConvertFrom( ITypeDescriptorContext context, Type type )
    {
      return (type == typeof(string));
    }

  }

}
