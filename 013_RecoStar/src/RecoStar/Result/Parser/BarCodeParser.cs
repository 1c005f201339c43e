/*
 * Holds one decoded barcode result as read-only properties: its text, raw bytes, quality,
 * symbology and geometry. Clear puts the scalar fields back to their empty state.
 * WriteAdditionalAttributes adds the raw bytes to an XML element as Base64. The nested
 * EBarCodeType enum names the symbologies, each as its own bit value.
 */
namespace RecoStar.Result.Parser
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Diagnostics.CodeAnalysis;

    [TypeConverter(typeof(ResultParserConverter))]
    public partial class BarCodeParser : ResultParser, ICloneable
    {
        // Fields
        private string m_Text;
        private byte[] m_Bytes;
        private int m_Quality;
        private EBarCodeType m_Type;
        private Geometry m_Geometry;
        private int m_TextLen;

        // Properties
        [Category("General")]
        public string Text
        {
            get
            {
                return m_Text;
            }
        }

        /// <summary>
        /// Hidden from property grids and from XML serialization; the bytes reach XML only through
        /// the TextBase64 attribute written below.
        /// </summary>
        [Category("General"), XmlIgnore, Browsable(false)]
        public byte[] Bytes
        {
            get
            {
                return m_Bytes;
            }
        }

        [Category("General")]
        public int Quality
        {
            get
            {
                return m_Quality;
            }
        }

        [TypeConverter(typeof(EnumToStringConverter)), Category("General"), Description("Type of barcode")]
        public EBarCodeType Type
        {
            get
            {
                return m_Type;
            }
        }

        [Category("General")]
        public Geometry Geometry
        {
            get
            {
                return m_Geometry;
            }
        }

        // Methods
        [return: MarshalAs(UnmanagedType.U1)]
        private bool WriteAdditionalAttributes(XmlTextWriter w)
        {
            var bytes = m_Bytes;
            // An empty byte array produces no attribute at all, and the method returns true either
            // way. Example: the bytes 0x41 0x42 become TextBase64="QUI=".
            if (bytes.Length > 0)
            {
                var s = Convert.ToBase64String(bytes);
                w.WriteAttributeString("TextBase64", s);
            }
            return true;
        }

        /// <summary>
        /// Resets text, its length, quality and type, so Quality reads -1 afterwards; Bytes and
        /// Geometry keep their previous values.
        /// </summary>
        internal override void Clear()
        {
            m_Text = string.Empty;
            m_TextLen = 0;
            m_Quality = -1;
            m_Type = EBarCodeType.None;
        }

        // Nested Types
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed"), SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification="Values are not combinable")]
        public enum EBarCodeType
        {
            /// <summary>
            /// None is 0 and every other member is a different single bit, yet the attributes above
            /// state that the values are not meant to be combined.
            /// </summary>
            None                     = 0,
            Code3of9                 = 1 << 0,
            Codabar                  = 1 << 1,
            I2of5                    = 1 << 2,
            A2of5                    = 1 << 3,
            /// <summary>
            /// Bit positions do not follow declaration order: D2of5 uses bit 28, and bits 21, 22,
            /// 24 and 31 are left unassigned.
            /// </summary>
            D2of5                    = 1 << 28,
            // 128 with subsets A, B, and C autodetection
            Code128                  = 1 << 4,
            Code93                   = 1 << 5,
            Code2of5                 = 1 << 6,
            Code2of5_Invers          = 1 << 27,
            UPCA                     = 1 << 7,
            UPCE                     = 1 << 8,
            EAN13                    = 1 << 9,
            EAN8                     = 1 << 10,
            /// <summary>
            /// The two add-on kinds take bits 29 and 30, next to the inverted 2-of-5 variant at bit
            /// 27.
            /// </summary>
            Addon2                   = 1 << 29,
            Addon5                   = 1 << 30,
            Postnet                  = 1 << 11,
            // unspecified, includes PDF417, MicroPDF417, CCA, and CCC
            PDF417                   = 1 << 12,
            Patch                    = 1 << 13,
            UCC128                   = 1 << 14,
            BCC32                    = 1 << 15,
            Code3ofNOSS              = 1 << 16,
            Planet                   = 1 << 17,
            DataMatrix               = 1 << 18,
            // USPS four-state symbol
            FourState                = 1 << 19,

            Matrix2of5               = 1 << 20,

            Code3of9Extended         = 1 << 23,

            CodeQR                   = 1 << 25,

            Aztec                    = 1 << 26,
        }
    }
}
