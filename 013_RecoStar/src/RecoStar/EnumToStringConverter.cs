/*
 * Shows enum values by member name and falls back to the decimal number when a value has no name
 * of its own.
 */
using System;

using System.ComponentModel;
using System.Globalization;

namespace RecoStar {
  internal class EnumToStringConverter : EnumConverter
  {
    public EnumToStringConverter( Type type ) : base( type )
    {
    }

    public override object ConvertTo(
      ITypeDescriptorContext context,
      CultureInfo culture,
      object value, Type destinationType )
      {
        if ( value is Enum && destinationType == typeof(string))
        {
          string s = Enum.GetName( value.GetType(), value );
          if ( s != null ) {
            return s;
          }
          // Example: a value of 7 with no member of that value becomes "7", formatted with the
          // given culture.
          return Convert.ToString( Convert.ToInt32((Enum) value, culture), culture );
        }
        return base.ConvertTo (context, culture, value, destinationType);
      }
  }
}
