/*
 * Turns any collection into one line of display text by joining each element's ToString with
 * spaces; other target types go to StringConverter.
 */
using System;

using System.Text;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

using RecoStar.Parameter;

namespace RecoStar {
  internal class CollectionToStringConverter : StringConverter
  {
    public override object ConvertTo( ITypeDescriptorContext context,
                                      CultureInfo culture,
                                      object value,
                                      Type destinationType)
    {
      if (destinationType == typeof(string)) {
        // A value that is not an ICollection throws InvalidCastException here.
        var c = (ICollection)value;

        if (c.Count == 0)
          return String.Empty;

        IEnumerator e;
        StringBuilder sb = new StringBuilder();
        e = c.GetEnumerator();
        e.Reset();
        if (e.MoveNext()) {
          // Every element, the last included, is followed by a space, so {1, 2} becomes "1 2 "; a
          // null element throws when its ToString is called.
          do {
            sb.Append( e.Current.ToString() );
            sb.Append( " " );
          } while ( e.MoveNext() );
        }
        return sb.ToString();
      }
      return base.ConvertTo (context, culture, value, destinationType);
    }
  }
}
