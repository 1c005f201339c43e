/*
 * Displays an object as its full type name instead of its contents, e.g. a Parallelogram shows as
 * "RecoStar.Parallelogram"; other targets go to StringConverter.
 */
using System;

using System.ComponentModel;
using System.Globalization;

namespace RecoStar {

  // cede to StringConverter class

  internal class PObjectToStringConverter : StringConverter
  {
    public PObjectToStringConverter( System.Type type )
    {
    }

    public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value,
          Type destinationType )
    {
      if ( destinationType == typeof( string ) ) {
        return value.GetType().FullName;
      }
      return base.ConvertTo( context, culture, value, destinationType );
    }

  }

}
