/*
 * Reports that it cannot convert to any type, yet ConvertTo still returns the value's ToString
 * text for string targets and leaves other targets to StringConverter.
 */
using System;

using System.Globalization;
using System.ComponentModel;

namespace RecoStar {

  // cede to StringConverter class

  internal class ResultParserConverter : StringConverter
  {
    public ResultParserConverter()
    {
    }

    public override Boolean CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type type)
    {
      return false;
    }

    public override object ConvertTo (ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      if ( destinationType == typeof(string) ) {
        return value.ToString();
      }
      return base.ConvertTo (context, culture, value, destinationType);
    }
  }
}
