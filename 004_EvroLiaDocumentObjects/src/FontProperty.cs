/*
 * Stores a font's family and style packed into one UInt32 plus a pixel size, with
 * FontFamilyStyleHelper doing all packing and unpacking. The parameterless constructor marks
 * family and style as unset and the size as -1.
 */
using System;
using EvroLia.Serialization;

namespace EvroLia.DocumentObjects
{
    [XmlSerializable("FontProperty")]
    public class FontProperty : IFontProperty
    {
        private UInt32 _fontFamilyStyle;
        private Int32 _fontSize;

        #region initialization
        public FontProperty()
        {
            _fontFamilyStyle = FontFamilyStyleHelper.ReturnUnsetFamilyStyle();
            _fontSize = -1;
        }
        
        public FontProperty(FontFamily family, FontStyle style, Int32 size)
        {
           _fontFamilyStyle = FontFamilyStyleHelper.ReturnFamilyStyle(family, style);
            _fontSize = size;
        }

        public FontProperty(UInt32 fontFamilyStyle, Int32 size)
        {
            _fontFamilyStyle = fontFamilyStyle;
            _fontSize = size;
        }

        #endregion

        #region font property management
        /// <summary>
        /// Family and style are serialized as separate attributes that read and write parts of the
        /// packed value; FontFamilyStyle, which exposes the raw value, carries no Xml attribute.
        /// </summary>
        [XmlAttribute]
        public FontFamily FontFamily
        {
            get { 
                return FontFamilyStyleHelper.ExtractFamily(_fontFamilyStyle); 
            }
            set { 
                // SetFamily takes the field by ref so it updates the packed value in place,
                // keeping the style bits set by SetStyle.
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
                FontFamilyStyleHelper.SetStyle(ref _fontFamilyStyle, value);
            }
        }
        
        public UInt32 FontFamilyStyle
        {
            get { return _fontFamilyStyle; }
            set { _fontFamilyStyle = value; }
        }

        [XmlAttribute]
        public Int32 FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; }
        }
        #endregion

        public override string ToString()
        {
            return String.Format("FontProperty: {0} / {1}, {2} pixel", FontFamily.ToString(), FontStyle.ToString(), FontSize);
        }
    }
}
