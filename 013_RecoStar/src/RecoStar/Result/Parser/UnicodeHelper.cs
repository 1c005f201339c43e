/*
 * Converts single-byte character codes to Unicode characters and holds the process-wide reject
 * character that is returned for code 0. The conversion uses one table per code page, built on
 * first use from the bytes 0-255 and then cached.
 */
namespace RecoStar.Result.Parser
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    internal sealed class UnicodeHelper
    {
        // Fields
        private static Dictionary<int, char[]> m_CodeTables;
        private static char g_RejectCharacter = '\u007F';

        // Methods
        private UnicodeHelper()
        {
        }

        [return: MarshalAs(UnmanagedType.U2)]
        public static char GetGlobalRejectCharacter()
        {
            return g_RejectCharacter;
        }

        public static void SetGlobalRejectCharacter([MarshalAs(UnmanagedType.U2)] char rejectCharacter)
        {
            g_RejectCharacter = rejectCharacter;
        }

        [return: MarshalAs(UnmanagedType.U2)]
        public static char GetUniCodeChar(int CodePage, byte CharacterCode, sbyte RejectChar)
        {
            // Code 0 never reaches a table; it yields the global reject character instead, which
            // starts as U+007F and is changed through SetGlobalRejectCharacter.
            if (CharacterCode != 0)
            {
                return GetCharacterTable(CodePage)[CharacterCode];
            }
            return g_RejectCharacter;
        }

        private static char[] GetCharacterTable(int CodePage)
        {
            if (m_CodeTables == null)
            {
                m_CodeTables = new Dictionary<int, char[]>();
            }
            var table = m_CodeTables;
            if (table.ContainsKey(CodePage))
            {
                return m_CodeTables[CodePage];
            }

            // The table is built by decoding the bytes 0 through 255 in order, so for a code page
            // where each byte gives one character, entry n is the character for byte n.
            var decoder = System.Text.Encoding.GetEncoding(CodePage).GetDecoder();
            var bytes = new byte[256];
          
            var index = 0;
            do
            {
                bytes[index] = (byte) index;
                index++;
            }
            while (index < 256);

            var chars = new char[decoder.GetCharCount(bytes, 0, 256)];
            decoder.GetChars(bytes, 0, 256, chars, 0);
            // For this one code page, entries 198 and 230 are replaced with Ə and ə after
            // decoding.
            if (CodePage == 0x4e6)
            {
                chars[198] = 'Ə';
                chars[230] = 'ə';
            }
            m_CodeTables.Add(CodePage, chars);
            return chars;
        }
    }
}
