namespace RecoStar.Result.Parser
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    /// <summary>
    /// One candidate reading of a recognized character with its own confidence.
    /// </summary>
    [Browsable(true), TypeConverter(typeof(ExpandableObjectConverter))]
    public class AlternativeCharacter : ICloneable
    {
        /// <summary>
        ///     Unicode value of the character.
        ///     Zero is no valid value.
        ///     If this member is zero the value from
        ///     <see cref="P:RecoStar.Result.Parser.AlternativeCharacter.CharacterCode" /> is converted
        ///     with the code page given by the encoding.
        ///     If this is not zero, then the value from <see cref="P:RecoStar.Result.Parser.AlternativeCharacter.CharacterCode" /> will be 
        ///     ignored.
        /// </summary>
        internal char m_UnicodeChar;
        /// <summary>
        ///     <para>
        ///     This member stands for a charakter determined by the <c>encoding</c> number 
        ///     field. It's values depends from the respective encoding charakter set. 
        ///     </para>
        ///     <para>
        ///     Zero is no valid value.
        ///     If <see cref="P:RecoStar.Result.Parser.AlternativeCharacter.UnicodeChar" /> member is zero, the value from
        ///     <c>CharacterCode</c> is interpreted. 
        ///     If <see cref="P:RecoStar.Result.Parser.AlternativeCharacter.UnicodeChar" /> member is not zero, then the value
        ///     from <c>CharacterCode</c> will be 
        ///     ignored.
        ///     </para> 
        /// </summary>
        internal byte m_CharacterCode;
        internal int m_Encoding;
        /// <summary>
        ///     Estimate of the probability that the character is correct.
        ///     The higher the value the more robust the result.
        /// </summary>
        internal byte m_Confidence;
        /// <summary>
        ///     Reject character value passed on to the code page conversion.
        /// </summary>
        internal sbyte m_RejectChar;

        // Methods
        public virtual object Clone()
        {
            var unicodeChar = m_UnicodeChar;
            // Clones whichever representation is set, so a code-page character stays unconverted
            // in the copy.
            if (unicodeChar == 0)
            {
                return new AlternativeCharacter(m_Encoding, m_CharacterCode, m_Confidence, m_RejectChar);
            }
            return new AlternativeCharacter(m_Encoding, unicodeChar, m_Confidence, m_RejectChar);
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", Convert.ToString(UnicodeChar), Convert.ToString(m_Confidence));
        }

        // Properties
        [ReadOnly(true)]
        public byte Confidence
        {
            get
            {
                return m_Confidence;
            }
        }

        [ReadOnly(true)]
        public char UnicodeChar
        {
            [return: MarshalAs(UnmanagedType.U2)]
            get
            {
                var unicodeChar = m_UnicodeChar;
                // Not cached here: each read converts the code again through the shared table.
                if (unicodeChar == 0)
                {
                    unicodeChar = UnicodeHelper.GetUniCodeChar(m_Encoding, m_CharacterCode, m_RejectChar);
                }
                return unicodeChar;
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

        /// <summary>
        /// Unicode form: the code is set to zero so the character is used as given.
        /// </summary>
        internal AlternativeCharacter(int encoding, [MarshalAs(UnmanagedType.U2)] char Character, byte Confidence, sbyte RejectChar)
        {
            m_Encoding = encoding;
            m_CharacterCode = 0;
            m_UnicodeChar = Character;
            m_Confidence = Confidence;
            m_RejectChar = RejectChar;
        }

        /// <summary>
        /// Code-page form: the Unicode value is zero so the code is converted on demand.
        /// </summary>
        internal AlternativeCharacter(int encoding, byte CharacterCode, byte Confidence, sbyte RejectChar)
        {
            m_Encoding = encoding;
            m_CharacterCode = CharacterCode;
            m_UnicodeChar = '\0';
            m_Confidence = Confidence;
            m_RejectChar = RejectChar;
        }
    }
}
