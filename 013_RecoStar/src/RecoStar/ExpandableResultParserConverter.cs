/*
 * Shows a value as its ToString text while a property grid can still expand it into its
 * properties. CanConvertTo reports false, yet ConvertTo still produces text when it is called
 * directly.
 */
using System;

using System.Globalization;
using System.ComponentModel;

namespace RecoStar {
  // cede to ExpandableObjectConverter class

  internal class ExpandableResultParserConverter : ExpandableObjectConverter
  {
    public ExpandableResultParserConverter( Type type )
    {}

    public override Boolean CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type type)
    {
      return false;
    }

    public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
    {
      if ( destinationType == typeof(string) )
      {
        return value.ToString();
      }
      return base.ConvertTo (context, culture, value, destinationType);
    }
  }
}
