/*
 * Keeps one shared TextProperty for each distinct combination of family, style, size and
 * direction. Each combination is packed into one 64-bit key. GetOrAddTextProperty returns the
 * stored property for a key, or creates one, fills it and marks it Registered so its fields can no
 * longer change. Add is the deserialization path: it stores properties as read and keeps the first
 * one seen for a key.
 */
using System.Collections.Generic;

using EvroLia.Serialization;

namespace EvroLia.DocumentObjects
{
    /// <summary>
    /// Is a factory and storage class for TextProperty.
    /// </summary>
    [XmlSerializable("TextProperties")]
    public class TextProperties
    {
        #region members

        private Dictionary<TextPropertyKey, ITextProperty> _Registry = new Dictionary<TextPropertyKey, ITextProperty>();

        [XmlChildren]
        public IEnumerable<ITextProperty> Registry
        {
            get
            {
                return _Registry.Values;
            }
        }

        #endregion

        #region xml deserialization methods

        [XmlAddChildMethod]
        public void Add(ITextProperty textProperty)
        {
            TextPropertyKey key = new TextPropertyKey();
            // Adding 360 lifts negative angles into positive range, so -90 becomes 270. The cast
            // drops the fraction, so 12.7 and 12.2 both become 372 and share a key.
            short direction = (short)(textProperty.Direction + 360);
            // This key puts the combined family/style value into bits 32 and up, the same layout
            // as the key built in GetOrAddTextProperty, so the same settings give the same key.
            key.SizeDirFont = ((ulong)textProperty.FontFamilyStyle << 32) | (((ulong)(ushort)textProperty.FontSize) << 16) | ((ulong)direction);

            // A later property with the same key is silently dropped, and the first one stays.
            if (!_Registry.ContainsKey(key))
            {
                _Registry.Add(key, textProperty);
            }
        }

        #endregion

        #region factory method

        public ITextProperty GetOrAddTextProperty(int fontSize, double direction, FontFamily fontFamily, FontStyle style)
        {
            TextProperty textProperty = null;

            TextPropertyKey key = new TextPropertyKey();
            short directionShort = (short)(direction + 360);
            // Family sits in bits 48 and up, style in bits 32 to 47, and size in bits 16 to 31.
            // The ushort cast keeps only the low 16 bits of the size; the shifted direction fills
            // the lowest bits.
            key.SizeDirFont = ((ulong)fontFamily << 48) | ((ulong)style << 32) | (((ulong)(ushort)fontSize) << 16) | ((ulong)(directionShort));
            if (_Registry.ContainsKey(key))
            {
                // A stored property that is not a TextProperty makes this cast yield null.
                textProperty = (_Registry[key] as TextProperty);
            }
            else
            {
                TextProperty newTextProperty = new TextProperty();
                newTextProperty.FontSize = fontSize;
                newTextProperty.Direction = direction;
                newTextProperty.FontFamilyStyle = FontFamilyStyleHelper.ReturnFamilyStyle(fontFamily, style);
                // Registered is set last because every setter throws once it is on.
                newTextProperty.Registered = true;

                _Registry.Add(key, newTextProperty);
                textProperty = newTextProperty;
            }

            return textProperty;
        }

        #endregion
    }
}
