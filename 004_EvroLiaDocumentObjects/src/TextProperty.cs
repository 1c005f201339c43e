/*
 * A font property value made of size, direction, family and style, where family and style are
 * packed into one uint through FontFamilyStyleHelper. Every setter throws a Hint once Registered
 * is on, so a registered property shared through TextProperties cannot be changed under its users.
 * For XML, direction is written as Direction00 in hundredths. Family and style are written as
 * separate attributes.
 */
using EvroLia.Serialization;
using EvroLia.Messaging;
using EvroLia.Geometry;

namespace EvroLia.DocumentObjects
{
    [XmlSerializable("TextProperty")]
    public class TextProperty: ITextProperty
    {
        protected uint _fontFamilyStyle;
        protected int _fontSize;
        protected double _direction;
        protected byte _registered;

        public TextProperty()
        {
        }

        public override string ToString()
        {
            return string.Format("TextProperty: {0}/{1}, {2} pixel, {3:0.00} ", FontFamily.ToString(), FontStyle.ToString(), FontSize, Direction);
        }

        #region properties

        [XmlAttribute]
        public int FontSize
        {
            get
            {
                return _fontSize;
            }
            set
            {
                // Each setter checks Registered first and throws instead of changing a registered
                // value.
                if (Registered)
                {
                    throw new Hint(HintType.DocumentObject_FontPropertyAlreadyRegisteredCantChagneIt);
                }
                _fontSize = value;
            }
        }

        public double Direction
        {
            get
            {
                return _direction;
            }
            set
            {
                if (Registered)
                {
                    throw new Hint(HintType.DocumentObject_FontPropertyAlreadyRegisteredCantChagneIt);
                }
                _direction = value;
            }
        }

        [XmlAttribute]
        public FontFamily FontFamily
        {
            get
            {
                // Unpacks the family from the combined value; FontStyle below unpacks the style
                // from the same field.
                return FontFamilyStyleHelper.ExtractFamily(_fontFamilyStyle);
            }
            set
            {
                if (Registered)
                {
                    throw new Hint(HintType.DocumentObject_FontPropertyAlreadyRegisteredCantChagneIt);
                }
                // Writes only the family part of the combined field, leaving the style part as it
                // was.
                FontFamilyStyleHelper.SetFamily(ref _fontFamilyStyle, value);
            }
        }

        [XmlAttribute]
        public FontStyle FontStyle
        {
            get
            {
                return FontFamilyStyleHelper.ExtractStyle(_fontFamilyStyle);
            }
            set
            {
                if (Registered)
                {
                    throw new Hint(HintType.DocumentObject_FontPropertyAlreadyRegisteredCantChagneIt);
                }
                FontFamilyStyleHelper.SetStyle(ref _fontFamilyStyle, value);
            }
        }

        public uint FontFamilyStyle
        {
            get
            {
                return _fontFamilyStyle;
            }
            set
            {
                if (Registered)
                {
                    throw new Hint(HintType.DocumentObject_FontPropertyAlreadyRegisteredCantChagneIt);
                }
                _fontFamilyStyle = value;
            }
        }

        [XmlAttribute]
        public int Direction00
        {
            get
            {
                // Direction in hundredths as an integer. For example, 12.34 gives 1234, and
                // setting 1234 gives back 12.34.
                int d100 = Constants.DoubleToInt(_direction * 100);
                return d100;
            }
            set
            {
                // Goes through Direction, so it also throws once the property is registered.
                Direction = 0.01 * value;
            }
        }

        public bool Registered
        {
            get
            {
                return (_registered != 0);
            }
            set
            {
                // Registration is one-way. Any assignment, even false, turns it on, and a second
                // assignment throws.
                if (_registered != 0)
                {
                    throw new Hint(HintType.DocumentObject_FontPropertyAlreadyRegisteredCantChagneIt);
                }
                _registered = 1;
            }
        }

        #endregion
    }
}
