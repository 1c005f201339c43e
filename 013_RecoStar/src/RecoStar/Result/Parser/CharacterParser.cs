namespace RecoStar.Result.Parser
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    /// <summary>
    /// One recognized character with confidence, reject flag, geometry and a list of alternatives.
    /// </summary>
    [TypeConverter(typeof(ExpandableResultParserConverter))]
    public partial class CharacterParser : ResultParser, ICloneable
    {
        private byte m_Confidence;
        private Geometry m_Geometry;
        private bool m_IsReject;
        private ArrayList m_Alternatives;
        /// <summary>
        ///     <para>
        ///     This member stands for a charakter determined by the <c>encoding</c> number 
        ///     field. It's values depends from the respective encoding charakter set. 
        ///     </para>
        ///     <para>
        ///     Zero is no valid value.
        ///     If <c>UnicodeChar</c> member is zero, the value from
        ///     <c>CharacterCode</c> is interpreted. 
        ///     If <c>UnicodeChar</c> member is not zero, then the value
        ///     from <c>CharacterCode</c> will be 
        ///     ignored.
        ///     </para> 
        /// </summary>
        private byte m_CharacterCode;
        /// <summary>
        ///     Unicode value of the character.
        ///     Zero is no valid value.
        ///     If this member is zero the value from
        ///     <c>CharacterCode</c> is converted with the code page given by <c>Encoding</c>
        ///     and the result is kept in this member.
        ///     If this is not zero, then the value from <c>CharacterCode</c> will be 
        ///     ignored.
        /// </summary>
        private char m_UnicodeCharacter;

        // Properties
        [Browsable(false), XmlIgnore]
        public static char RejectCharacter
        {
            // Static and global: setting it changes the reject character for every parser in the
            // process.
            [return: MarshalAs(UnmanagedType.U2)]
            get
            {
                return UnicodeHelper.GetGlobalRejectCharacter();
            }
            [param: MarshalAs(UnmanagedType.U2)]
            set
            {
                UnicodeHelper.SetGlobalRejectCharacter(value);
            }
        }

        [Category("General")]
        public byte Confidence
        {
            get
            {
                return m_Confidence;
            }
        }

        [XmlIgnore, ReadOnly(true)]
        public byte CharacterCode
        {
            get
            {
                return m_CharacterCode;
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

        [Category("General")]
        public bool IsReject
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_IsReject;
            }
        }

        public char UnicodeChar
        {
            [return: MarshalAs(UnmanagedType.U2)]
            get
            {
                var unicodeCharacter = m_UnicodeCharacter;
                // Zero means not yet converted; the result is stored so later reads skip the
                // lookup. A code of zero caches the reject character at that moment.
                if (unicodeCharacter == 0)
                {
                    var uniCodeChar = UnicodeHelper.GetUniCodeChar(Encoding, m_CharacterCode, m_RejectChar);
                    m_UnicodeCharacter = uniCodeChar;
                    return uniCodeChar;
                }
                return unicodeCharacter;
            }
        }

        public int Count
        {
            get
            {
                return m_Alternatives.Count;
            }
        }

        [TypeConverter(typeof(CollectionToStringConverter))]
        public ICollection Alternatives
        {
            get
            {
                return m_Alternatives;
            }
        }

        /// <summary>
        /// Alternatives are ordered by index; index 0 mirrors the main character.
        /// </summary>
        public AlternativeCharacter this[int index]
        {
            get
            {
                return (AlternativeCharacter) m_Alternatives[index];
            }
        }

        // Methods
        private void SetAnsiCharacter(byte CharacterCode, byte Confidence)
        {
            // Clears any cached Unicode value so it is converted again from the new code.
            m_UnicodeCharacter = '\0';
            m_CharacterCode = CharacterCode;
            m_Confidence = Confidence;
            // The main reading is always kept as alternative 0.
            SetAnsiAlternative(0, CharacterCode, Confidence);
        }

        private void SetUCS2Character([MarshalAs(UnmanagedType.U2)] char Character, byte Confidence)
        {
            m_CharacterCode = 0;
            m_UnicodeCharacter = Character;
            m_Confidence = Confidence;
            SetUCS2Alternative(0, Character, Confidence);
        }

        private void SetAnsiAlternative(int i, byte CharacterCode, byte Confidence)
        {
            // Existing entries are overwritten in place to reuse objects; only a new index
            // appends.
            if (i < m_Alternatives.Count)
            {
                var r = (AlternativeCharacter) m_Alternatives[i];
                r.m_CharacterCode = CharacterCode;
                r.m_UnicodeChar = '\0';
                r.m_Confidence = Confidence;
                return;
            }
            // Insert at i only appends if i equals the current count; a larger i throws.
            m_Alternatives.Insert(i, new AlternativeCharacter(Encoding, CharacterCode, Confidence, m_RejectChar));
        }

        private void SetUCS2Alternative(int i, [MarshalAs(UnmanagedType.U2)] char Character, byte Confidence)
        {
            if (i < m_Alternatives.Count)
            {
                var r = (AlternativeCharacter) m_Alternatives[i];
                r.m_CharacterCode = 0;
                r.m_UnicodeChar = Character;
                r.m_Confidence = Confidence;
                return;
            }
            m_Alternatives.Insert(i, new AlternativeCharacter(Encoding, Character, Confidence, m_RejectChar));
        }

        private void SetAlternativeCount(int count)
        {
            // Only shrinks the list; a larger count leaves it unchanged.
            if (count < m_Alternatives.Count)
            {
                var removeCount = m_Alternatives.Count - count;
                m_Alternatives.RemoveRange(count, removeCount);
            }
        }

        internal override void Clear()
        {
            // Alternatives are not cleared here; the list keeps its entries until counts are set
            // again.
            m_UnicodeCharacter = '\0';
            m_CharacterCode = 0;
            m_Confidence = 0;
            m_IsReject = false;
            var result = m_Geometry;
            if (result != null)
            {
                result.Clear();
            }
        }
    }
}
