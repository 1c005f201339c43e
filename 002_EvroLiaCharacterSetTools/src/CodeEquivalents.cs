using System;
using System.Collections.Generic;
using System.Linq;

namespace EvroLia.CharacterSetTools {
    /// <summary>
    /// Static lookup from a single special character to an ordered list of fallback sequences. Each
    /// sequence is one or more plain or simpler characters. Earlier sequences in a list are
    /// preferred, and later ones are coarser fallbacks.
    /// </summary>
    public static class CodeEquivalents {
        /// <summary>
        /// Keys are single UTF-16 chars, so only characters in the Basic Multilingual Plane can be
        /// listed. The order of the inner arrays matters: GetBestEquivalentFromCharSet takes the
        /// first one that fits, so put the closest look-alike first and plain ASCII last. A
        /// fallback may itself be a key (bullet and middot, mu and micro), but lookup is one level
        /// deep only. Such mutual entries therefore never loop. The initializer throws at type load
        /// if a key is listed twice, which would make every member of this class unusable.
        /// </summary>
        private static Dictionary<char, char[][]> _equivalents =
            new Dictionary<char, char[][]>() {
                { (char)0x09, new char[][] { new char[] {'\x20'}}},     // character tab -> space
                { (char)0xA0, new char[][] { new char[] {'\x20'}}},     // nbsp -> space
                { (char)0xA1, new char[][] { new char[] {'\x21'}}},     // inverted ! -> !
                { (char)0xAD, new char[][] { new char[] {'\x2D'}}},     // soft hyphen -> -
                { (char)0xB1, new char[][] { new char[] {'\x2B', '\x2D'}}},     // plusminus -> +-
                { (char)0xB2, new char[][] { new char[] {'\x32'}}},     // superscript 2 -> 2
                { (char)0xB3, new char[][] { new char[] {'\x33'}}},     // superscript 3 -> 3
                { (char)0xB4, new char[][] { new char[] {'\x27'}}},     // acute -> '
                { (char)0xB5, new char[][] { new char[] {'\x3BC'}}},    // micro -> Greek mu
                { (char)0xB7, new char[][] { new char[] {'\x2022'}, new char[] {'\x2E'}}},     // middot -> bullet, then .
                { (char)0xB9, new char[][] { new char[] {'\x31'}}},     // superscript 1 -> 1
                { (char)0xBC, new char[][] { new char[] {'\x31', '\x2F', '\x34'}}},     // 1 quarter -> 1/4
                { (char)0xBD, new char[][] { new char[] {'\x31', '\x2F', '\x32'}}},     // 1 half -> 1/2
                { (char)0xBE, new char[][] { new char[] {'\x33', '\x2F', '\x34'}}},     // 3 quarters -> 3/4
                { (char)0xBF, new char[][] { new char[] {'\x3F'}}},     // inverted ? -> ?
                { (char)0xD7, new char[][] { new char[] {'\x78'}}},     // times / multplication sign -> x
                { (char)0xF7, new char[][] {
                    new char[] {'\x2215'}, new char[] {'\u2044'}, new char[] {'\x2F'}
                }},     // division sign -> division slash, fraction slash, plain slash
                { (char)0x1B5, new char[][] { new char[] {'\x5A'}}},    // Z with stroke -> Z
                { (char)0x1B6, new char[][] { new char[] {'\x7A'}}},    // z with stroke -> z
                { (char)0x1C3, new char[][] { new char[] {'\x21'}}},    // exclamation mark -> !
                { (char)0x261, new char[][] { new char[] {'\x67'}}},    // ASCII g versus symbol g
                { (char)0x2DA, new char[][] { new char[] {'\xB0'}}},    // ring above -> degree sign
                { (char)0x37E, new char[][] { new char[] {'\x3B'}}},    // Greek question mark -> ;
                { (char)0x3A9, new char[][] { new char[] {'\x3A9'}}},   // Greek capital omega -> omega
                { (char)0x3BC, new char[][] { new char[] {'\xB5'}}},    // Greek mu -> micro
                { (char)0x60C, new char[][] { new char[] {'\x2C'}}},    // Arabic comma
                { (char)0x61F, new char[][] { new char[] {'\x3F'}}},    // Arabic question mark
                { (char)0x66A, new char[][] { new char[] {'\x25'}}},    // Arabic percent
                { (char)0x66D, new char[][] { new char[] {'\x2A'}}},    // Arabic 5-point star
                { (char)0x6D4, new char[][] { new char[] {'\x2E'}}},    // Arabic full stop

                // 2000-20FF
                { (char)0x2000, new char[][] { new char[] {'\x20'}}},   // EN quad -> space
                { (char)0x2001, new char[][] { new char[] {'\x20'}}},   // EM quad -> space
                { (char)0x2002, new char[][] { new char[] {'\x20'}}},   // EN space -> space
                { (char)0x2003, new char[][] { new char[] {'\x20'}}},   // EM space -> space
                { (char)0x2004, new char[][] { new char[] {'\x20'}}},   // three-per-EM space -> space
                { (char)0x2005, new char[][] { new char[] {'\x20'}}},   // four-per-EM space -> space
                { (char)0x2006, new char[][] { new char[] {'\x20'}}},   // six-per-EM space -> space
                { (char)0x2007, new char[][] { new char[] {'\x20'}}},   // figure space (width of digit zero) -> space
                { (char)0x2008, new char[][] { new char[] {'\x20'}}},   // punctuation space (width of colon/dot etc) -> space
                { (char)0x2009, new char[][] { new char[] {'\x20'}}},   // thin space -> space
                { (char)0x200A, new char[][] { new char[] {'\x20'}}},   // hair space -> space
                { (char)0x2010, new char[][] { new char[] {'\x2D'}}},   // hyphen -> dash
                { (char)0x2011, new char[][] { new char[] {'\x2D'}}},   // non-breaking hyphen -> dash
                { (char)0x2012, new char[][] { new char[] {'\x2D'}}},   // determinative hyphen/minus -> dash
                { (char)0x2013, new char[][] { new char[] {'\x2D'}}},   // en dash -> dash
                { (char)0x2014, new char[][] { new char[] {'\x2D'}}},   // em dash -> dash
                { (char)0x2015, new char[][] { new char[] {'\x2D'}}},   // horizontal bar -> dash
                { (char)0x2018, new char[][] { new char[] {'\x27'}}},   // left single quote -> '
                { (char)0x2019, new char[][] { new char[] {'\x27'}}},   // right single quote -> '
                { (char)0x201A, new char[][] { new char[] {'\x2018'}, new char[] {'\x27'}}},   // low single quote -> '
                { (char)0x201B, new char[][] { new char[] {'\x2018'}, new char[] {'\x27'}}},   // high reversed single quote -> '
                { (char)0x201C, new char[][] { new char[] {'\x22'}}},   // left double quote -> "
                { (char)0x201D, new char[][] { new char[] {'\x22'}}},   // right double quote -> "
                { (char)0x201E, new char[][] { new char[] {'\x201C'}, new char[] {'\x22'}}},   // left double quote low, possibly referring to left or right?
                { (char)0x201F, new char[][] { new char[] {'\x201C'}, new char[] {'\x22'}}},   // high reversed double quote, possibly referring to left or right?
                { (char)0x2022, new char[][] { new char[] {'\xB7'}, new char[] {'\x2E'}}},     // bullet -> centred dot, then .
                { (char)0x2023, new char[][] { new char[] {'\x2022'}, new char[] {'\xB7'}}},   // triangular bullet -> bullet, then centred dot
                { (char)0x2024, new char[][] { new char[] {'\xB7'}}},   // one dot leader -> centred dot
                { (char)0x2025, new char[][] { new char[] {'\x2E', '\x2E'}}},   // two dot leader
                { (char)0x2026, new char[][] { new char[] {'\x2E', '\x2E', '\x2E'}}},   // three dot leader -> ...
                { (char)0x2032, new char[][] { new char[] {'\x27'}}},   // prime -> '
                { (char)0x2033, new char[][] { new char[] {'\x201D'}, new char[] {'\x22'}}},   // double prime -> right double quote, "
                { (char)0x2034, new char[][] { new char[] {'\x27', '\x27', '\x27'}}},   // triple prime -> triple apostrophe
                { (char)0x2035, new char[][] { new char[] {'\x27'}}},   // reversed prime -> apostrophe
                { (char)0x2036, new char[][] { new char[] {'\x22'}}},   // reversed double prime -> double quote
                { (char)0x2039, new char[][] { new char[] {'\x2018'}, new char[] {'\x27'}}},   // opening single guillemet -> left single quote, apostrophe
                { (char)0x203A, new char[][] { new char[] {'\x2019'}, new char[] {'\x27'}}},   // closing single guillemet
                { (char)0x203C, new char[][] { new char[] {'\x21', '\x21'}}},   // double exclamation mark
                { (char)0x2043, new char[][] { new char[] {'\x2022'}, new char[] {'\xB7'}}},   // hyphen bullet -> bullet, then centred dot
                { (char)0x2044, new char[][] { new char[] {'\x2215'}, new char[] {'\x2F'}}},   // fraction slash -> division slash, plain slash
                { (char)0x2047, new char[][] { new char[] {'\x3F', '\x3F'}}},   // ??
                { (char)0x2048, new char[][] { new char[] {'\x3F', '\x21'}}},   // ?!
                { (char)0x2049, new char[][] { new char[] {'\x21', '\x3F'}}},   // !?
                { (char)0x204E, new char[][] { new char[] {'\x2A'}}},   // low asterisk -> *
                { (char)0x2053, new char[][] { new char[] {'\x7E'}}},   // swung dash -> tilde
                { (char)0x205F, new char[][] { new char[] {'\x20'}}},   // medium mathematical space -> space

                // 2070-20CF superscripts and subscripts
                { (char)0x2070, new char[][] { new char[] {'\x30'}}},   // superscript 0 -> 0
                { (char)0x2071, new char[][] { new char[] {'\x69'}}},   // superscript i -> i
                { (char)0x2074, new char[][] { new char[] {'\x34'}}},   // superscript 4 -> 4
                { (char)0x2075, new char[][] { new char[] {'\x35'}}},   // superscript 5 -> 5
                { (char)0x2076, new char[][] { new char[] {'\x36'}}},   // superscript 6 -> 6
                { (char)0x2077, new char[][] { new char[] {'\x37'}}},   // superscript 7 -> 7
                { (char)0x2078, new char[][] { new char[] {'\x38'}}},   // superscript 8 -> 8
                { (char)0x2079, new char[][] { new char[] {'\x39'}}},   // superscript 9 -> 9
                { (char)0x207A, new char[][] { new char[] {'\x2B'}}},   // superscript + -> +
                { (char)0x207B, new char[][] { new char[] {'\x2D'}}},   // superscript - -> -
                { (char)0x207C, new char[][] { new char[] {'\x3D'}}},   // superscript = -> =
                { (char)0x207D, new char[][] { new char[] {'\x28'}}},   // superscript ( -> (
                { (char)0x207E, new char[][] { new char[] {'\x29'}}},   // superscript ) -> )
                { (char)0x207F, new char[][] { new char[] {'\x6E'}}},   // superscript n -> n
                { (char)0x2080, new char[][] { new char[] {'\x30'}}},   // subscript 0 -> 0
                { (char)0x2081, new char[][] { new char[] {'\x31'}}},   // subscript 1 -> 1
                { (char)0x2082, new char[][] { new char[] {'\x32'}}},   // subscript 2 -> 2
                { (char)0x2083, new char[][] { new char[] {'\x33'}}},   // subscript 3 -> 3
                { (char)0x2084, new char[][] { new char[] {'\x34'}}},   // subscript 4 -> 4
                { (char)0x2085, new char[][] { new char[] {'\x35'}}},   // subscript 5 -> 5
                { (char)0x2086, new char[][] { new char[] {'\x36'}}},   // subscript 6 -> 6
                { (char)0x2087, new char[][] { new char[] {'\x37'}}},   // subscript 7 -> 7
                { (char)0x2088, new char[][] { new char[] {'\x38'}}},   // subscript 8 -> 8
                { (char)0x2089, new char[][] { new char[] {'\x39'}}},   // subscript 9 -> 9
                { (char)0x208A, new char[][] { new char[] {'\x2B'}}},   // subscript + -> +
                { (char)0x208B, new char[][] { new char[] {'\x2D'}}},   // subscript - -> -
                { (char)0x208C, new char[][] { new char[] {'\x3D'}}},   // subscript = -> =
                { (char)0x208D, new char[][] { new char[] {'\x28'}}},   // subscript ( -> (
                { (char)0x208E, new char[][] { new char[] {'\x29'}}},   // subscript ) -> )
                { (char)0x2090, new char[][] { new char[] {'\x61'}}},   // subscript a -> a
                { (char)0x2091, new char[][] { new char[] {'\x65'}}},   // subscript e -> e
                { (char)0x2092, new char[][] { new char[] {'\x6F'}}},   // subscript o -> o
                { (char)0x2093, new char[][] { new char[] {'\x78'}}},   // subscript x -> x
                { (char)0x2102, new char[][] { new char[] {'\x43'}}},   // double-struck C -> C
                { (char)0x2103, new char[][] { new char[] {'\xB0', '\x43'}}},   // degree C
                { (char)0x2107, new char[][] { new char[] {'\x45'}}},   // Euler constant -> E
                { (char)0x2109, new char[][] { new char[] {'\xB0', '\x46'}}},   // degrees Fahrenheit
                { (char)0x210A, new char[][] { new char[] {'\x67'}}},   // script small g -> g
                { (char)0x210B, new char[][] { new char[] {'\x48'}}},   // script H -> H
                { (char)0x210C, new char[][] { new char[] {'\x48'}}},   // Gothic H -> H
                { (char)0x210D, new char[][] { new char[] {'\x48'}}},   // double-struck H -> H
                { (char)0x210E, new char[][] { new char[] {'\x68'}}},   // ordinary small h -> h
                { (char)0x2110, new char[][] { new char[] {'\x49'}}},   // script I -> I
                { (char)0x2111, new char[][] { new char[] {'\x49'}}},   // Gothic I -> I
                { (char)0x2112, new char[][] { new char[] {'\x4C'}}},   // script L -> L
                { (char)0x2113, new char[][] { new char[] {'\x6C'}}},   // script l -> l
                { (char)0x2115, new char[][] { new char[] {'\x4E'}}},   // double-struck N -> N
                { (char)0x2116, new char[][] { new char[] {'\x4E', '\x6F'}}},   // numero sign
                { (char)0x2118, new char[][] { new char[] {'\x50'}}},   // script P -> P
                { (char)0x2119, new char[][] { new char[] {'\x50'}}},   // double struck P -> P
                { (char)0x211A, new char[][] { new char[] {'\x51'}}},   // double-struck Q -> Q
                { (char)0x211B, new char[][] { new char[] {'\x52'}}},   // script R -> R
                { (char)0x211C, new char[][] { new char[] {'\x52'}}},   // Gothic R -> R
                { (char)0x211D, new char[][] { new char[] {'\x52'}}},   // double-struck R -> R
                { (char)0x2120, new char[][] { new char[] {'\x53', '\x4D'}}},   // sm
                { (char)0x2121, new char[][] { new char[] {'\x54', '\x45', '\x4C'}}},   // telephone symbol
                { (char)0x2122, new char[][] { new char[] {'\x54', '\x4D'}}},   // tm
                { (char)0x2124, new char[][] { new char[] {'\x5A'}}},   // double-struck Z -> Z
                { (char)0x2126, new char[][] { new char[] {'\x3A9'}}},   // Ohm symbol -> Greek omega
                { (char)0x2128, new char[][] { new char[] {'\x5A'}}},   // Gothic Z -> Z
                { (char)0x212A, new char[][] { new char[] {'\x4B'}}},   // Kelvin sign -> K
                { (char)0x212D, new char[][] { new char[] {'\x43'}}},   // Gothic C -> C
                { (char)0x212E, new char[][] { new char[] {'\x65'}}},   // estimated symbol -> e
                { (char)0x212F, new char[][] { new char[] {'\x65'}}},   // script e -> e
                { (char)0x2130, new char[][] { new char[] {'\x45'}}},   // script E -> E
                { (char)0x2131, new char[][] { new char[] {'\x46'}}},   // script F -> F
                { (char)0x2133, new char[][] { new char[] {'\x4D'}}},   // script M -> M
                { (char)0x2134, new char[][] { new char[] {'\x6F'}}},   // script o -> o
                { (char)0x2139, new char[][] { new char[] {'\x69'}}},   // information source -> i
                { (char)0x213B, new char[][] { new char[] {'\x46', '\x41', '\x58'}}},   // FAX symbol
                { (char)0x2153, new char[][] { new char[] {'\x31', '\x2F', '\x33'}}},   // 1/3
                { (char)0x2154, new char[][] { new char[] {'\x32', '\x2F', '\x33'}}},   // 2/3
                { (char)0x2155, new char[][] { new char[] {'\x31', '\x2F', '\x35'}}},   // 1/5
                { (char)0x2156, new char[][] { new char[] {'\x32', '\x2F', '\x35'}}},   // 2/5
                { (char)0x2157, new char[][] { new char[] {'\x33', '\x2F', '\x35'}}},   // 3/5
                { (char)0x2158, new char[][] { new char[] {'\x34', '\x2F', '\x35'}}},   // 4/5
                { (char)0x2159, new char[][] { new char[] {'\x31', '\x2F', '\x36'}}},   // 1/6
                { (char)0x215A, new char[][] { new char[] {'\x35', '\x2F', '\x36'}}},   // 5/6
                { (char)0x215B, new char[][] { new char[] {'\x31', '\x2F', '\x38'}}},   // 1/8
                { (char)0x215C, new char[][] { new char[] {'\x33', '\x2F', '\x38'}}},   // 3/8
                { (char)0x215D, new char[][] { new char[] {'\x35', '\x2F', '\x38'}}},   // 5/8
                { (char)0x215E, new char[][] { new char[] {'\x37', '\x2F', '\x38'}}},   // 7/8
                { (char)0x2160, new char[][] { new char[] {'\x49'}}},   // Roman numeral I
                { (char)0x2161, new char[][] { new char[] {'\x49', '\x49'}}},   // Roman numeral II
                { (char)0x2162, new char[][] { new char[] {'\x49', '\x49', '\x49'}}},   // Roman numeral III
                { (char)0x2163, new char[][] { new char[] {'\x49', '\x56'}}},   // Roman numeral IV
                { (char)0x2164, new char[][] { new char[] {'\x56'}}},   // Roman numeral V
                { (char)0x2165, new char[][] { new char[] {'\x56', '\x49'}}},   // Roman numeral VI
                { (char)0x2166, new char[][] { new char[] {'\x56', '\x49', '\x49'}}},   // Roman numeral VII
                { (char)0x2167, new char[][] { new char[] {'\x56', '\x49', '\x49', '\x49'}}},   // Roman numeral VIII
                { (char)0x2168, new char[][] { new char[] {'\x49', '\x58'}}},   // Roman numeral IX
                { (char)0x2169, new char[][] { new char[] {'\x58'}}},   // Roman numeral X
                { (char)0x216A, new char[][] { new char[] {'\x58', '\x49'}}},   // Roman numeral XI
                { (char)0x216B, new char[][] { new char[] {'\x58', '\x49', '\x49'}}},   // Roman numeral XII
                { (char)0x216C, new char[][] { new char[] {'\x4C'}}},   // Roman numeral L
                { (char)0x216D, new char[][] { new char[] {'\x43'}}},   // Roman numeral C
                { (char)0x216E, new char[][] { new char[] {'\x44'}}},   // Roman numeral D
                { (char)0x216F, new char[][] { new char[] {'\x4D'}}},   // Roman numeral M
                { (char)0x2170, new char[][] { new char[] {'\x69'}}},   // small Roman numeral i
                { (char)0x2171, new char[][] { new char[] {'\x69', '\x69'}}},   // small Roman numeral ii
                { (char)0x2172, new char[][] { new char[] {'\x69', '\x69', '\x69'}}},   // small Roman numeral iii
                { (char)0x2173, new char[][] { new char[] {'\x69', '\x76'}}},   // small Roman numeral iv
                { (char)0x2174, new char[][] { new char[] {'\x76'}}},   // small Roman numeral v
                { (char)0x2175, new char[][] { new char[] {'\x76', '\x69'}}},   // small Roman numeral vi
                { (char)0x2176, new char[][] { new char[] {'\x76', '\x69', '\x69'}}},   // small Roman numeral vii
                { (char)0x2177, new char[][] { new char[] {'\x76', '\x69', '\x69', '\x69'}}},   // small Roman numeral viii
                { (char)0x2178, new char[][] { new char[] {'\x69', '\x78'}}},   // small Roman numeral ix
                { (char)0x2179, new char[][] { new char[] {'\x78'}}},   // small Roman numeral x
                { (char)0x217A, new char[][] { new char[] {'\x78', '\x69'}}},   // small Roman numeral xi
                { (char)0x217B, new char[][] { new char[] {'\x78', '\x69', '\x69'}}},   // small Roman numeral xii
                { (char)0x217C, new char[][] { new char[] {'\x6C'}}},   // small Roman numeral l
                { (char)0x217D, new char[][] { new char[] {'\x63'}}},   // small Roman numeral c
                { (char)0x217E, new char[][] { new char[] {'\x64'}}},   // small Roman numeral d
                { (char)0x217F, new char[][] { new char[] {'\x6D'}}},   // small Roman numeral m
                { (char)0x2212, new char[][] { new char[] {'\x2D'}}},   // minus sign -> hyphen
                { (char)0x2213, new char[][] { new char[] {'\xB1'}, new char[] {'\x2B', '\x2D'}}},   // minus-or-plus sign
                { (char)0x2215, new char[][] { new char[] {'\x2F'}}},   // division slash -> ASCII /
                { (char)0x2216, new char[][] { new char[] {'\x5C'}}},   // set minus
                { (char)0x2217, new char[][] { new char[] {'\x2A'}}},   // asterisk operator
                { (char)0x2218, new char[][] { new char[] {'\xB0'}}},   // ring operator
                { (char)0x2219, new char[][] { new char[] {'\x2022'}, new char[] {'\xB7'}, new char[] {'\x2E'}}},   // bullet operator
                { (char)0x2236, new char[][] { new char[] {'\x3A'}}},   // ratio symbol -> :
                { (char)0x223C, new char[][] { new char[] {'\x7E'}}},   // tilde operator
                { (char)0x2261, new char[][] { new char[] {'\x3D'}}},   // identical to
                { (char)0x2264, new char[][] { new char[] {'\x3C', '\x3D'}}},   // less-than or equal to
                { (char)0x2265, new char[][] { new char[] {'\x3E', '\x3D'}}},   // greater-than or equal to
                { (char)0x2266, new char[][] { new char[] {'\x3C', '\x3D'}}},   // less-than over equal to -> less-than or equal to
                { (char)0x2267, new char[][] { new char[] {'\x3E', '\x3D'}}},   // greater-than over equal to -> greater-than or equal to
                { (char)0x226A, new char[][] { new char[] {'\x3C', '\x3C'}}},   // much less than
                { (char)0x226B, new char[][] { new char[] {'\x3E', '\x3E'}}},   // much greater than
                { (char)0x22EE, new char[][] { new char[] {'\x2E', '\x2E', '\x2E'}}},   // vertical ellipsis
                { (char)0x22EF, new char[][] { new char[] {'\x2E', '\x2E', '\x2E'}}},   // midline horizontal ellipsis
                { (char)0x22F0, new char[][] { new char[] {'\x2E', '\x2E', '\x2E'}}},   // up right diagonal ellipsis
                { (char)0x22F1, new char[][] { new char[] {'\x2E', '\x2E', '\x2E'}}},   // down right diagonal ellipsis
                { (char)0x2329, new char[][] { new char[] {'\x3C'}}},   // left-pointing angle bracket
                { (char)0x232A, new char[][] { new char[] {'\x3E'}}},   // right-pointing angle bracket
                { (char)0x2474, new char[][] { new char[] {'\x28', '\x31', '\x29'}}},   // parenthesized 1
                { (char)0x2475, new char[][] { new char[] {'\x28', '\x32', '\x29'}}},   // parenthesized 2
                { (char)0x2476, new char[][] { new char[] {'\x28', '\x33', '\x29'}}},   // parenthesized 3
                { (char)0x2477, new char[][] { new char[] {'\x28', '\x34', '\x29'}}},   // parenthesized 4
                { (char)0x2478, new char[][] { new char[] {'\x28', '\x35', '\x29'}}},   // parenthesized 5
                { (char)0x2479, new char[][] { new char[] {'\x28', '\x36', '\x29'}}},   // parenthesized 6
                { (char)0x247A, new char[][] { new char[] {'\x28', '\x37', '\x29'}}},   // parenthesized 7
                { (char)0x247B, new char[][] { new char[] {'\x28', '\x38', '\x29'}}},   // parenthesized 8
                { (char)0x247C, new char[][] { new char[] {'\x28', '\x39', '\x29'}}},   // parenthesized 9
                { (char)0x247D, new char[][] { new char[] {'\x28', '\x31', '\x30', '\x29'}}},   // parenthesized 10
                { (char)0x247E, new char[][] { new char[] {'\x28', '\x31', '\x31', '\x29'}}},   // parenthesized 11
                { (char)0x247F, new char[][] { new char[] {'\x28', '\x31', '\x32', '\x29'}}},   // parenthesized 12
                { (char)0x2480, new char[][] { new char[] {'\x28', '\x31', '\x33', '\x29'}}},   // parenthesized 13
                { (char)0x2481, new char[][] { new char[] {'\x28', '\x31', '\x34', '\x29'}}},   // parenthesized 14
                { (char)0x2482, new char[][] { new char[] {'\x28', '\x31', '\x35', '\x29'}}},   // parenthesized 15
                { (char)0x2483, new char[][] { new char[] {'\x28', '\x31', '\x36', '\x29'}}},   // parenthesized 16
                { (char)0x2484, new char[][] { new char[] {'\x28', '\x31', '\x37', '\x29'}}},   // parenthesized 17
                { (char)0x2485, new char[][] { new char[] {'\x28', '\x31', '\x38', '\x29'}}},   // parenthesized 18
                { (char)0x2486, new char[][] { new char[] {'\x28', '\x31', '\x39', '\x29'}}},   // parenthesized 19
                { (char)0x2487, new char[][] { new char[] {'\x28', '\x32', '\x30', '\x29'}}},   // parenthesized 20
                { (char)0x2488, new char[][] { new char[] {'\x31', '\x2E'}}},   // full stop 1
                { (char)0x2489, new char[][] { new char[] {'\x32', '\x2E'}}},   // full stop 2
                { (char)0x248A, new char[][] { new char[] {'\x33', '\x2E'}}},   // full stop 3
                { (char)0x248B, new char[][] { new char[] {'\x34', '\x2E'}}},   // full stop 4
                { (char)0x248C, new char[][] { new char[] {'\x35', '\x2E'}}},   // full stop 5
                { (char)0x248D, new char[][] { new char[] {'\x36', '\x2E'}}},   // full stop 6
                { (char)0x248E, new char[][] { new char[] {'\x37', '\x2E'}}},   // full stop 7
                { (char)0x248F, new char[][] { new char[] {'\x38', '\x2E'}}},   // full stop 8
                { (char)0x2490, new char[][] { new char[] {'\x39', '\x2E'}}},   // full stop 9
                { (char)0x2491, new char[][] { new char[] {'\x31', '\x30', '\x2E'}}},   // full stop 10
                { (char)0x2492, new char[][] { new char[] {'\x31', '\x31', '\x2E'}}},   // full stop 11
                { (char)0x2493, new char[][] { new char[] {'\x31', '\x32', '\x2E'}}},   // full stop 12
                { (char)0x2494, new char[][] { new char[] {'\x31', '\x33', '\x2E'}}},   // full stop 13
                { (char)0x2495, new char[][] { new char[] {'\x31', '\x34', '\x2E'}}},   // full stop 14
                { (char)0x2496, new char[][] { new char[] {'\x31', '\x35', '\x2E'}}},   // full stop 15
                { (char)0x2497, new char[][] { new char[] {'\x31', '\x36', '\x2E'}}},   // full stop 16
                { (char)0x2498, new char[][] { new char[] {'\x31', '\x37', '\x2E'}}},   // full stop 17
                { (char)0x2499, new char[][] { new char[] {'\x31', '\x38', '\x2E'}}},   // full stop 18
                { (char)0x249A, new char[][] { new char[] {'\x31', '\x39', '\x2E'}}},   // full stop 19
                { (char)0x249B, new char[][] { new char[] {'\x32', '\x30', '\x2E'}}},   // full stop 20
                { (char)0x249C, new char[][] { new char[] {'\x28', '\x61', '\x29'}}},   // parenthesized a
                { (char)0x249D, new char[][] { new char[] {'\x28', '\x62', '\x29'}}},   // parenthesized b
                { (char)0x249E, new char[][] { new char[] {'\x28', '\x63', '\x29'}}},   // parenthesized c
                { (char)0x249F, new char[][] { new char[] {'\x28', '\x64', '\x29'}}},   // parenthesized d
                { (char)0x24A0, new char[][] { new char[] {'\x28', '\x65', '\x29'}}},   // parenthesized e
                { (char)0x24A1, new char[][] { new char[] {'\x28', '\x66', '\x29'}}},   // parenthesized f
                { (char)0x24A2, new char[][] { new char[] {'\x28', '\x67', '\x29'}}},   // parenthesized g
                { (char)0x24A3, new char[][] { new char[] {'\x28', '\x68', '\x29'}}},   // parenthesized h
                { (char)0x24A4, new char[][] { new char[] {'\x28', '\x69', '\x29'}}},   // parenthesized i
                { (char)0x24A5, new char[][] { new char[] {'\x28', '\x6A', '\x29'}}},   // parenthesized j
                { (char)0x24A6, new char[][] { new char[] {'\x28', '\x6B', '\x29'}}},   // parenthesized k
                { (char)0x24A7, new char[][] { new char[] {'\x28', '\x6C', '\x29'}}},   // parenthesized l
                { (char)0x24A8, new char[][] { new char[] {'\x28', '\x6D', '\x29'}}},   // parenthesized m
                { (char)0x24A9, new char[][] { new char[] {'\x28', '\x6E', '\x29'}}},   // parenthesized n
                { (char)0x24AA, new char[][] { new char[] {'\x28', '\x6F', '\x29'}}},   // parenthesized o
                { (char)0x24AB, new char[][] { new char[] {'\x28', '\x70', '\x29'}}},   // parenthesized p
                { (char)0x24AC, new char[][] { new char[] {'\x28', '\x71', '\x29'}}},   // parenthesized q
                { (char)0x24AD, new char[][] { new char[] {'\x28', '\x72', '\x29'}}},   // parenthesized r
                { (char)0x24AE, new char[][] { new char[] {'\x28', '\x73', '\x29'}}},   // parenthesized s
                { (char)0x24AF, new char[][] { new char[] {'\x28', '\x74', '\x29'}}},   // parenthesized t
                { (char)0x24B0, new char[][] { new char[] {'\x28', '\x75', '\x29'}}},   // parenthesized u
                { (char)0x24B1, new char[][] { new char[] {'\x28', '\x76', '\x29'}}},   // parenthesized v
                { (char)0x24B2, new char[][] { new char[] {'\x28', '\x77', '\x29'}}},   // parenthesized w
                { (char)0x24B3, new char[][] { new char[] {'\x28', '\x78', '\x29'}}},   // parenthesized x
                { (char)0x24B4, new char[][] { new char[] {'\x28', '\x79', '\x29'}}},   // parenthesized y
                { (char)0x24B5, new char[][] { new char[] {'\x28', '\x7A', '\x29'}}},   // parenthesized z
                { (char)0x24B8, new char[][] { new char[] {'\xA9'}}},   // Circled C
                { (char)0x24C7, new char[][] { new char[] {'\xAE'}}},   // Circled R
                { (char)0x25D8, new char[][] { new char[] {'\x2022'}, new char[] {'\xB7'}, new char[] {'\x2E'}}},   // inverse bullet -> bullet, centred dot, full stop
                { (char)0x25E6, new char[][] { new char[] {'\x2022'}, new char[] {'\xB7'}, new char[] {'\x2E'}}},   // white bullet -> bullet, centred dot, full stop
                { (char)0x260E, new char[][] { new char[] {'\x2121'}, new char[] {'\x54', '\x45', '\x4C'}}},   // black telephone -> telephone sign, TEL
                { (char)0x260F, new char[][] { new char[] {'\x2121'}, new char[] {'\x54', '\x45', '\x4C'}}},   // white telephone -> telephone sign, TEL
                { (char)0x2706, new char[][] { new char[] {'\x2121'}, new char[] {'\x54', '\x45', '\x4C'}}},   // telephone location sign -> telephone sign, TEL
                { (char)0x2731, new char[][] { new char[] {'\x2A'}}},   // heavy asterisk -> *
                { (char)0x275B, new char[][] { new char[] {'\x2018'}, new char[] {'\x27'}}},   // heavy single turned comma quotation mark
                { (char)0x275C, new char[][] { new char[] {'\x2019'}, new char[] {'\x27'}}},   // heavy single comma quotation mark
                { (char)0x275D, new char[][] { new char[] {'\x201C'}, new char[] {'\x22'}}},   // heavy double turned comma quotation mark
                { (char)0x275E, new char[][] { new char[] {'\x201D'}, new char[] {'\x22'}}},   // heavy double comma quotation mark
                { (char)0x2762, new char[][] { new char[] {'\x21'}}},   // heavy exclamation mark ornament
                { (char)0x2763, new char[][] { new char[] {'\x21'}}},   // heavy heart exclamation mark ornament
                { (char)0x2768, new char[][] { new char[] {'\x28'}}},   // ornament left parenthesis
                { (char)0x2769, new char[][] { new char[] {'\x29'}}},   // ornament right parenthesis
                { (char)0x276A, new char[][] { new char[] {'\x28'}}},   // ornament flattened left parenthesis
                { (char)0x276B, new char[][] { new char[] {'\x29'}}},   // ornament flattened right parenthesis
                { (char)0x276C, new char[][] { new char[] {'\x3C'}}},   // ornament left angle bracket
                { (char)0x276D, new char[][] { new char[] {'\x3E'}}},   // ornament right angle bracket
                { (char)0x276E, new char[][] { new char[] {'\x2018'}, new char[] {'\x3C'}}},   // heavy left angle quotation mark ornament
                { (char)0x276F, new char[][] { new char[] {'\x2019'}, new char[] {'\x3E'}}},   // heavy right angle quotation mark ornament
                { (char)0x2770, new char[][] { new char[] {'\x3C'}}},   // heavy left angle bracket ornament
                { (char)0x2771, new char[][] { new char[] {'\x3E'}}},   // heavy right angle bracket ornament
                { (char)0x2774, new char[][] { new char[] {'\x7B'}}},   // ornament left curly bracket
                { (char)0x2775, new char[][] { new char[] {'\x7D'}}},   // ornament right curly bracket
                { (char)0x3000, new char[][] { new char[] {'\x20'}}},   // ideographic space
                { (char)0x3001, new char[][] { new char[] {'\x2C'}}},   // ideographic comma
                { (char)0x3002, new char[][] { new char[] {'\x2E'}}},   // ideographic full stop
                { (char)0x3003, new char[][] { new char[] {'\x2033'}, new char[] {'\x22'}}},   // ditto mark -> double prime, "
                { (char)0x3008, new char[][] { new char[] {'\x3C'}}},   // left angle bracket
                { (char)0x3009, new char[][] { new char[] {'\x3E'}}},   // right angle bracket
                { (char)0x300A, new char[][] { new char[] {'\xAB'}}},   // left double angle bracket
                { (char)0x300B, new char[][] { new char[] {'\xBB'}}},   // right double angle bracket
                { (char)0x301D, new char[][] { new char[] {'\x201C'}, new char[] {'\x2036'}, new char[] {'\x22'}}},   // reversed double prime quotation mark
                { (char)0x301E, new char[][] { new char[] {'\x201D'}, new char[] {'\x2033'}, new char[] {'\x22'}}},   // double prime quotation mark
                { (char)0x301F, new char[][] { new char[] {'\x201C'}, new char[] {'\x22'}}},   // low double prime quotation mark
                { (char)0x3371, new char[][] { new char[] {'\x68', '\x50', '\x61'}}},   // hPa ligature
                { (char)0x3372, new char[][] { new char[] {'\x64', '\x61'}}},   // da ligature
                { (char)0x3373, new char[][] { new char[] {'\x41', '\x55'}}},   // AU ligature
                { (char)0x3374, new char[][] { new char[] {'\x62', '\x61', '\x72'}}},   // bar ligature
                { (char)0x3375, new char[][] { new char[] {'\x6F', '\x56'}}},   // oV ligature
                { (char)0x3376, new char[][] { new char[] {'\x70', '\x63'}}},   // pc ligature
                { (char)0x3377, new char[][] { new char[] {'\x64', '\x6D'}}},   // dm ligature
                { (char)0x3378, new char[][] { new char[] {'\x64', '\x6D', '\xB2'}, new char[] {'\x64', '\x6D', '\x32'}}},   // dm2 ligature
                { (char)0x3379, new char[][] { new char[] {'\x64', '\x6D', '\xB3'}, new char[] {'\x64', '\x6D', '\x33'}}},   // dm3 ligature
                { (char)0x337A, new char[][] { new char[] {'\x49', '\x55'}}},   // IU ligature
                { (char)0x3380, new char[][] { new char[] {'\x70', '\x41'}}},   // pA ligature
                { (char)0x3381, new char[][] { new char[] {'\x6E', '\x41'}}},   // nA ligature
                { (char)0x3382, new char[][] { new char[] {'\x3BC', '\x41'}}},   // µA ligature
                { (char)0x3383, new char[][] { new char[] {'\x6D', '\x41'}}},   // mA ligature
                { (char)0x3384, new char[][] { new char[] {'\x6B', '\x41'}}},   // kA ligature
                { (char)0x3385, new char[][] { new char[] {'\x4B', '\x42'}}},   // KB ligature
                { (char)0x3386, new char[][] { new char[] {'\x4D', '\x42'}}},   // MB ligature
                { (char)0x3387, new char[][] { new char[] {'\x47', '\x42'}}},   // GB ligature
                { (char)0x3388, new char[][] { new char[] {'\x63', '\x61', '\x6C'}}},   // cal ligature
                { (char)0x3389, new char[][] { new char[] {'\x6B', '\x63', '\x61', '\x6C'}}},   // kcal ligature
                { (char)0x338A, new char[][] { new char[] {'\x70', '\x46'}}},   // pF ligature
                { (char)0x338B, new char[][] { new char[] {'\x6E', '\x46'}}},   // nF ligature
                { (char)0x338C, new char[][] { new char[] {'\x3BC', '\x46'}}},   // µF ligature
                { (char)0x338D, new char[][] { new char[] {'\x3BC', '\x67'}}},   // µg ligature
                { (char)0x338E, new char[][] { new char[] {'\x6D', '\x67'}}},   // mg ligature
                { (char)0x338F, new char[][] { new char[] {'\x6B', '\x67'}}},   // kg ligature
                { (char)0x3390, new char[][] { new char[] {'\x48', '\x7A'}}},   // Hz ligature
                { (char)0x3391, new char[][] { new char[] {'\x6B', '\x48', '\x7A'}}},   // kHz ligature
                { (char)0x3392, new char[][] { new char[] {'\x4D', '\x48', '\x7A'}}},   // MHz ligature
                { (char)0x3393, new char[][] { new char[] {'\x47', '\x48', '\x7A'}}},   // GHz ligature
                { (char)0x3394, new char[][] { new char[] {'\x54', '\x48', '\x7A'}}},   // THz ligature
                { (char)0x3395, new char[][] { new char[] {'\x3BC', '\x2113'}, new char[] {'\x3BC', '\x6C'}}},   // µl ligature
                { (char)0x3396, new char[][] { new char[] {'\x6D', '\x2113'}, new char[] {'\x6D', '\x6C'}}},   // ml ligature
                { (char)0x3397, new char[][] { new char[] {'\x64', '\x2113'}, new char[] {'\x64', '\x6C'}}},   // dl ligature
                { (char)0x3398, new char[][] { new char[] {'\x6B', '\x2113'}, new char[] {'\x6B', '\x6C'}}},   // kl ligature
                { (char)0x3399, new char[][] { new char[] {'\x66', '\x6D'}}},   // fm ligature
                { (char)0x339A, new char[][] { new char[] {'\x6E', '\x6D'}}},   // nm ligature
                { (char)0x339B, new char[][] { new char[] {'\x3BC', '\x6D'}}},   // µm ligature
                { (char)0x339C, new char[][] { new char[] {'\x6D', '\x6D'}}},   // mm ligature
                { (char)0x339D, new char[][] { new char[] {'\x63', '\x6D'}}},   // cm ligature
                { (char)0x339E, new char[][] { new char[] {'\x6B', '\x6D'}}},   // km ligature
                { (char)0x339F, new char[][] { new char[] {'\x6D', '\x6D', '\xB2'}, new char[] {'\x6D', '\x6D', '\x32'}}},   // mm2 ligature
                { (char)0x33A0, new char[][] { new char[] {'\x63', '\x6D', '\xB2'}, new char[] {'\x63', '\x6D', '\x32'}}},   // cm2 ligature
                { (char)0x33A1, new char[][] { new char[] {'\x6D', '\xB2'}, new char[] {'\x6D', '\x32'}}},   // m2 ligature
                { (char)0x33A2, new char[][] { new char[] {'\x6B', '\x6D', '\xB2'}, new char[] {'\x6B', '\x6D', '\x32'}}},   // km2 ligature
                { (char)0x33A3, new char[][] { new char[] {'\x6D', '\x6D', '\xB3'}, new char[] {'\x6D', '\x6D', '\x33'}}},   // mm3 ligature
                { (char)0x33A4, new char[][] { new char[] {'\x63', '\x6D', '\xB3'}, new char[] {'\x63', '\x6D', '\x33'}}},   // cm3 ligature
                { (char)0x33A5, new char[][] { new char[] {'\x6D', '\xB3'}, new char[] {'\x6D', '\x33'}}},   // m3 ligature
                { (char)0x33A6, new char[][] { new char[] {'\x6B', '\x6D', '\xB3'}, new char[] {'\x6B', '\x6D', '\x33'}}},   // km3 ligature
                { (char)0x33A7, new char[][] { new char[] {'\x6D', '\x2F', '\x73'}}},   // m/s ligature
                { (char)0x33A8, new char[][] { new char[] {'\x6D', '\x2F', '\x73', '\xB2'}, new char[] {'\x6D', '\x2F', '\x73', '\x32'}}},   // m/s2 ligature
                { (char)0x33A9, new char[][] { new char[] {'\x50', '\x61'}}},   // Pa ligature
                { (char)0x33AA, new char[][] { new char[] {'\x6B', '\x50', '\x61'}}},   // kPa ligature
                { (char)0x33AB, new char[][] { new char[] {'\x4D', '\x50', '\x61'}}},   // MPa ligature
                { (char)0x33AC, new char[][] { new char[] {'\x47', '\x50', '\x61'}}},   // GPa ligature
                { (char)0x33AD, new char[][] { new char[] {'\x72', '\x61', '\x64'}}},   // rad ligature
                { (char)0x33AE, new char[][] { new char[] {'\x72', '\x61', '\x64', '\x2F', '\x73'}}},   // rad/s ligature
                { (char)0x33AF, new char[][] { new char[] {'\x72', '\x61', '\x64', '\x2F', '\x73', '\xB2'}, new char[] {'\x72', '\x61', '\x64', '\x2F', '\x73', '\x32'}}},   // rad/s2 ligature
                { (char)0x33B0, new char[][] { new char[] {'\x70', '\x73'}}},   // ps ligature
                { (char)0x33B1, new char[][] { new char[] {'\x6E', '\x73'}}},   // ns ligature
                { (char)0x33B2, new char[][] { new char[] {'\x3BC', '\x73'}}},   // µs ligature
                { (char)0x33B3, new char[][] { new char[] {'\x6D', '\x73'}}},   // ms ligature
                { (char)0x33B4, new char[][] { new char[] {'\x70', '\x56'}}},   // pV ligature
                { (char)0x33B5, new char[][] { new char[] {'\x6E', '\x56'}}},   // nV ligature
                { (char)0x33B6, new char[][] { new char[] {'\x3BC', '\x56'}}},   // µV ligature
                { (char)0x33B7, new char[][] { new char[] {'\x6D', '\x56'}}},   // mV ligature
                { (char)0x33B8, new char[][] { new char[] {'\x6B', '\x56'}}},   // kV ligature
                { (char)0x33B9, new char[][] { new char[] {'\x4D', '\x56'}}},   // MV ligature
                { (char)0x33BA, new char[][] { new char[] {'\x70', '\x57'}}},   // pW ligature
                { (char)0x33BB, new char[][] { new char[] {'\x6E', '\x57'}}},   // nW ligature
                { (char)0x33BC, new char[][] { new char[] {'\x3BC', '\x57'}}},   // µW ligature
                { (char)0x33BD, new char[][] { new char[] {'\x6D', '\x57'}}},   // mW ligature
                { (char)0x33BE, new char[][] { new char[] {'\x6B', '\x57'}}},   // kW ligature
                { (char)0x33BF, new char[][] { new char[] {'\x4D', '\x57'}}},   // MW ligature
                { (char)0x33C0, new char[][] { new char[] {'\x6B', '\x3A9'}}},   // kOhm ligature
                { (char)0x33C1, new char[][] { new char[] {'\x4D', '\x3A9'}}},   // MOhm ligature
                { (char)0x33C2, new char[][] { new char[] {'\x61', '\x2E', '\x6D', '\x2E'}}},   // a.m. ligature
                { (char)0x33C3, new char[][] { new char[] {'\x42', '\x71'}}},   // Bq ligature
                { (char)0x33C4, new char[][] { new char[] {'\x63', '\x63'}}},   // cc ligature
                { (char)0x33C5, new char[][] { new char[] {'\x63', '\x64'}}},   // cd ligature
                { (char)0x33C6, new char[][] { new char[] {'\x43', '\x2F', '\x6B', '\x67'}}},   // C/kg ligature
                { (char)0x33C7, new char[][] { new char[] {'\x43', '\x6F', '\x2E'}}},   // Co. ligature
                { (char)0x33C8, new char[][] { new char[] {'\x64', '\x42'}}},   // dB ligature
                { (char)0x33C9, new char[][] { new char[] {'\x47', '\x79'}}},   // Gy ligature
                { (char)0x33CA, new char[][] { new char[] {'\x68', '\x61'}}},   // ha ligature
                { (char)0x33CB, new char[][] { new char[] {'\x48', '\x50'}}},   // HP ligature
                { (char)0x33CC, new char[][] { new char[] {'\x69', '\x6E'}}},   // in ligature
                { (char)0x33CD, new char[][] { new char[] {'\x4B', '\x4B'}}},   // KK ligature
                { (char)0x33CE, new char[][] { new char[] {'\x4B', '\x4D'}}},   // KM ligature
                { (char)0x33CF, new char[][] { new char[] {'\x6B', '\x74'}}},   // kt ligature
                { (char)0x33D0, new char[][] { new char[] {'\x6C', '\x6D'}}},   // lm ligature
                { (char)0x33D1, new char[][] { new char[] {'\x6C', '\x6E'}}},   // ln ligature
                { (char)0x33D2, new char[][] { new char[] {'\x6C', '\x6F', '\x67'}}},   // log ligature
                { (char)0x33D3, new char[][] { new char[] {'\x6C', '\x78'}}},   // lx ligature
                { (char)0x33D4, new char[][] { new char[] {'\x6D', '\x62'}}},   // mb ligature
                { (char)0x33D5, new char[][] { new char[] {'\x6D', '\x69', '\x6C'}}},   // mil ligature
                { (char)0x33D6, new char[][] { new char[] {'\x6D', '\x6F', '\x6C'}}},   // mol ligature
                { (char)0x33D7, new char[][] { new char[] {'\x50', '\x48'}}},   // PH ligature
                { (char)0x33D8, new char[][] { new char[] {'\x70', '\x2E', '\x6D', '\x2E'}}},   // p.m. ligature
                { (char)0x33D9, new char[][] { new char[] {'\x50', '\x50', '\x4D'}}},   // PPM ligature
                { (char)0x33DA, new char[][] { new char[] {'\x50', '\x52'}}},   // PR ligature
                { (char)0x33DB, new char[][] { new char[] {'\x73', '\x72'}}},   // sr ligature
                { (char)0x33DC, new char[][] { new char[] {'\x53', '\x76'}}},   // Sv ligature
                { (char)0x33DD, new char[][] { new char[] {'\x57', '\x62'}}},   // Wb ligature
                { (char)0x33DE, new char[][] { new char[] {'\x56', '\x2F', '\x6D'}}},   // V/m ligature
                { (char)0x33DF, new char[][] { new char[] {'\x41', '\x2F', '\x6D'}}},   // A/m ligature
                { (char)0xFE13, new char[][] { new char[] {'\x3A'}}},    // vertical colon
                { (char)0xFE14, new char[][] { new char[] {'\x3B'}}},    // vertical semicolon
                { (char)0xFE15, new char[][] { new char[] {'\x21'}}},    // vertical exclamation mark
                { (char)0xFE16, new char[][] { new char[] {'\x3F'}}},    // vertical question mark
                { (char)0xFE19, new char[][] { new char[] {'\x2E', '\x2E', '\x2E'}}},    // vertical ellipsis
                { (char)0xFE50, new char[][] { new char[] {'\x2C'}}},    // small comma
                { (char)0xFE51, new char[][] { new char[] {'\x2C'}}},    // small ideographic comma
                { (char)0xFE52, new char[][] { new char[] {'\x2E'}}},    // small full stop
                { (char)0xFE54, new char[][] { new char[] {'\x3B'}}},    // small semicolon
                { (char)0xFE55, new char[][] { new char[] {'\x3A'}}},    // small colon
                { (char)0xFE56, new char[][] { new char[] {'\x3F'}}},    // small question mark
                { (char)0xFE57, new char[][] { new char[] {'\x21'}}},    // small exclamation mark
                { (char)0xFE58, new char[][] { new char[] {'\x2D'}}},    // small em dash
                { (char)0xFE59, new char[][] { new char[] {'\x28'}}},    // small left parenthesis
                { (char)0xFE5A, new char[][] { new char[] {'\x29'}}},    // small right parenthesis
                { (char)0xFE5B, new char[][] { new char[] {'\x7b'}}},    // small left curly bracket
                { (char)0xFE5C, new char[][] { new char[] {'\x7D'}}},    // small right curly bracket
                { (char)0xFE5D, new char[][] { new char[] {'\x28'}}},    // small left tortoise shell bracket
                { (char)0xFE5E, new char[][] { new char[] {'\x29'}}},    // small right tortoise shell bracket
                { (char)0xFE5F, new char[][] { new char[] {'\x23'}}},    // small number sign
                { (char)0xFE60, new char[][] { new char[] {'\x26'}}},    // small ampersand
                { (char)0xFE61, new char[][] { new char[] {'\x2A'}}},    // small asterisk
                { (char)0xFE62, new char[][] { new char[] {'\x2B'}}},    // small plus sign
                { (char)0xFE63, new char[][] { new char[] {'\x2D'}}},    // small hyphen-minus
                { (char)0xFE64, new char[][] { new char[] {'\x3C'}}},    // small less-than sign
                { (char)0xFE65, new char[][] { new char[] {'\x3E'}}},    // small greater-than sign
                { (char)0xFE66, new char[][] { new char[] {'\x3D'}}},    // small equals sign
                { (char)0xFE68, new char[][] { new char[] {'\x5C'}}},    // small reverse solidus
                { (char)0xFE69, new char[][] { new char[] {'\x24'}}},    // small dollar sign
                { (char)0xFE6A, new char[][] { new char[] {'\x25'}}},    // small percent sign
                { (char)0xFE6B, new char[][] { new char[] {'\x40'}}},    // small commercial at
                { (char)0xFF01, new char[][] { new char[] {'\x21'}}},    // full width ! -> !
                { (char)0xFF02, new char[][] { new char[] {'\x22'}}},    // full width " -> "
                { (char)0xFF03, new char[][] { new char[] {'\x23'}}},    // full width # -> #
                { (char)0xFF04, new char[][] { new char[] {'\x24'}}},    // full width $ -> $
                { (char)0xFF05, new char[][] { new char[] {'\x25'}}},    // full width % -> %
                { (char)0xFF06, new char[][] { new char[] {'\x26'}}},    // full width & -> &
                { (char)0xFF07, new char[][] { new char[] {'\x27'}}},    // full width ' -> '
                { (char)0xFF08, new char[][] { new char[] {'\x28'}}},    // full width ( -> (
                { (char)0xFF09, new char[][] { new char[] {'\x29'}}},    // full width ) -> )
                { (char)0xFF0A, new char[][] { new char[] {'\x2A'}}},    // full width * -> *
                { (char)0xFF0B, new char[][] { new char[] {'\x2B'}}},    // full width + -> +
                { (char)0xFF0C, new char[][] { new char[] {'\x2C'}}},    // full width , -> ,
                { (char)0xFF0D, new char[][] { new char[] {'\x2D'}}},    // full width - -> -
                { (char)0xFF0E, new char[][] { new char[] {'\x2E'}}},    // full width . -> .
                { (char)0xFF0F, new char[][] { new char[] {'\x2F'}}},    // full width / -> /
                { (char)0xFF10, new char[][] { new char[] {'\x30'}}},    // full width 0 -> 0
                { (char)0xFF11, new char[][] { new char[] {'\x31'}}},    // full width 1 -> 1
                { (char)0xFF12, new char[][] { new char[] {'\x32'}}},    // full width 2 -> 2
                { (char)0xFF13, new char[][] { new char[] {'\x33'}}},    // full width 3 -> 3
                { (char)0xFF14, new char[][] { new char[] {'\x34'}}},    // full width 4 -> 4
                { (char)0xFF15, new char[][] { new char[] {'\x35'}}},    // full width 5 -> 5
                { (char)0xFF16, new char[][] { new char[] {'\x36'}}},    // full width 6 -> 6
                { (char)0xFF17, new char[][] { new char[] {'\x37'}}},    // full width 7 -> 7
                { (char)0xFF18, new char[][] { new char[] {'\x38'}}},    // full width 8 -> 8
                { (char)0xFF19, new char[][] { new char[] {'\x39'}}},    // full width 9 -> 9
                { (char)0xFF1A, new char[][] { new char[] {'\x3A'}}},    // full width : -> :
                { (char)0xFF1B, new char[][] { new char[] {'\x3B'}}},    // full width ; -> ;
                { (char)0xFF1C, new char[][] { new char[] {'\x3C'}}},    // full width < -> <
                { (char)0xFF1D, new char[][] { new char[] {'\x3D'}}},    // full width = -> =
                { (char)0xFF1E, new char[][] { new char[] {'\x3E'}}},    // full width > -> >
                { (char)0xFF1F, new char[][] { new char[] {'\x3F'}}},    // full width ? -> ?
                { (char)0xFF20, new char[][] { new char[] {'\x40'}}},    // full width @ -> @
                { (char)0xFF21, new char[][] { new char[] {'\x41'}}},    // full width A -> A
                { (char)0xFF22, new char[][] { new char[] {'\x42'}}},    // full width B -> B
                { (char)0xFF23, new char[][] { new char[] {'\x43'}}},    // full width C -> C
                { (char)0xFF24, new char[][] { new char[] {'\x44'}}},    // full width D -> D
                { (char)0xFF25, new char[][] { new char[] {'\x45'}}},    // full width E -> E
                { (char)0xFF26, new char[][] { new char[] {'\x46'}}},    // full width F -> F
                { (char)0xFF27, new char[][] { new char[] {'\x47'}}},    // full width G -> G
                { (char)0xFF28, new char[][] { new char[] {'\x48'}}},    // full width H -> H
                { (char)0xFF29, new char[][] { new char[] {'\x49'}}},    // full width I -> I
                { (char)0xFF2A, new char[][] { new char[] {'\x4A'}}},    // full width J -> J
                { (char)0xFF2B, new char[][] { new char[] {'\x4B'}}},    // full width K -> K
                { (char)0xFF2C, new char[][] { new char[] {'\x4C'}}},    // full width L -> L
                { (char)0xFF2D, new char[][] { new char[] {'\x4D'}}},    // full width M -> M
                { (char)0xFF2E, new char[][] { new char[] {'\x4E'}}},    // full width N -> N
                { (char)0xFF2F, new char[][] { new char[] {'\x4F'}}},    // full width O -> O
                { (char)0xFF30, new char[][] { new char[] {'\x50'}}},    // full width P -> P
                { (char)0xFF31, new char[][] { new char[] {'\x51'}}},    // full width Q -> Q
                { (char)0xFF32, new char[][] { new char[] {'\x52'}}},    // full width R -> R
                { (char)0xFF33, new char[][] { new char[] {'\x53'}}},    // full width S -> S
                { (char)0xFF34, new char[][] { new char[] {'\x54'}}},    // full width T -> T
                { (char)0xFF35, new char[][] { new char[] {'\x55'}}},    // full width U -> U
                { (char)0xFF36, new char[][] { new char[] {'\x56'}}},    // full width V -> V
                { (char)0xFF37, new char[][] { new char[] {'\x57'}}},    // full width W -> W
                { (char)0xFF38, new char[][] { new char[] {'\x58'}}},    // full width X -> X
                { (char)0xFF39, new char[][] { new char[] {'\x59'}}},    // full width Y -> Y
                { (char)0xFF3A, new char[][] { new char[] {'\x5A'}}},    // full width Z -> Z
                { (char)0xFF3B, new char[][] { new char[] {'\x5B'}}},    // full width [ -> [
                { (char)0xFF3C, new char[][] { new char[] {'\x5C'}}},    // full width \ -> \
                { (char)0xFF3D, new char[][] { new char[] {'\x5D'}}},    // full width ] -> ]
                { (char)0xFF41, new char[][] { new char[] {'\x61'}}},    // full width a -> a
                { (char)0xFF42, new char[][] { new char[] {'\x62'}}},    // full width b -> b
                { (char)0xFF43, new char[][] { new char[] {'\x63'}}},    // full width c -> c
                { (char)0xFF44, new char[][] { new char[] {'\x64'}}},    // full width d -> d
                { (char)0xFF45, new char[][] { new char[] {'\x65'}}},    // full width e -> e
                { (char)0xFF46, new char[][] { new char[] {'\x66'}}},    // full width f -> f
                { (char)0xFF47, new char[][] { new char[] {'\x67'}}},    // full width g -> g
                { (char)0xFF48, new char[][] { new char[] {'\x68'}}},    // full width h -> h
                { (char)0xFF49, new char[][] { new char[] {'\x69'}}},    // full width i -> i
                { (char)0xFF4A, new char[][] { new char[] {'\x6A'}}},    // full width j -> j
                { (char)0xFF4B, new char[][] { new char[] {'\x6B'}}},    // full width k -> k
                { (char)0xFF4C, new char[][] { new char[] {'\x6C'}}},    // full width l -> l
                { (char)0xFF4D, new char[][] { new char[] {'\x6D'}}},    // full width m -> m
                { (char)0xFF4E, new char[][] { new char[] {'\x6E'}}},    // full width n -> n
                { (char)0xFF4F, new char[][] { new char[] {'\x6F'}}},    // full width o -> o
                { (char)0xFF50, new char[][] { new char[] {'\x70'}}},    // full width p -> p
                { (char)0xFF51, new char[][] { new char[] {'\x71'}}},    // full width q -> q
                { (char)0xFF52, new char[][] { new char[] {'\x72'}}},    // full width r -> r
                { (char)0xFF53, new char[][] { new char[] {'\x73'}}},    // full width s -> s
                { (char)0xFF54, new char[][] { new char[] {'\x74'}}},    // full width t -> t
                { (char)0xFF55, new char[][] { new char[] {'\x75'}}},    // full width u -> u
                { (char)0xFF56, new char[][] { new char[] {'\x76'}}},    // full width v -> v
                { (char)0xFF57, new char[][] { new char[] {'\x77'}}},    // full width w -> w
                { (char)0xFF58, new char[][] { new char[] {'\x78'}}},    // full width x -> x
                { (char)0xFF59, new char[][] { new char[] {'\x79'}}},    // full width y -> y
                { (char)0xFF5A, new char[][] { new char[] {'\x7A'}}},    // full width z -> z
                { (char)0xFF5B, new char[][] { new char[] {'\x7B'}}},    // full width { -> {
                { (char)0xFF5D, new char[][] { new char[] {'\x7D'}}},    // full width } -> }
                { (char)0xFF5E, new char[][] { new char[] {'\x7E'}}},    // full width ~ -> ~
                { (char)0xFFE0, new char[][] { new char[] {'\xA2'}}},    // ¢
                { (char)0xFFE1, new char[][] { new char[] {'\xA3'}}},    // £
                { (char)0xFFE5, new char[][] { new char[] {'\xA5'}}},    // ¥
            };

        /// <summary>
        /// Count of fallback sequences for a character, always at least one for any listed key. An
        /// unlisted character throws KeyNotFoundException rather than returning zero, so check
        /// membership first or use GetBestEquivalentFromCharSet. Example: the division sign has
        /// three fallbacks, so this returns 3.
        /// </summary>
        public static int GetNumberOfEquivalentsOf(char code) {
            return _equivalents[code].Length;
        }

        /// <summary>
        /// Number of chars in the n-th fallback, counted from zero. Unlisted characters throw
        /// KeyNotFoundException, and n outside 0..count-1 throws IndexOutOfRangeException. Example:
        /// Roman numeral VIII with n = 0 gives 4.
        /// </summary>
        public static int GetLengthOfNthEquivalentOf(char code, int n) {
            return _equivalents[code][n].Length;
        }

        /// <summary>
        /// Returns the table's own array, not a copy. Writing into it changes the mapping for every
        /// later caller in the process. The same key and range rules as the methods above apply.
        /// </summary>
        public static char[] GetNthEquivalentOf(char code, int n) {
            return _equivalents[code][n];
        }

        /// <summary>
        /// The argument order is i, then n, but indexing is by n first and then i. Callers passing
        /// them positionally must keep that order. Example: the 3/4 fraction sign with i = 2 and n
        /// = 0 gives '4'. Out-of-range i or n throws IndexOutOfRangeException.
        /// </summary>
        public static char GetIthCharacterOfNthEquivalentOf(char code, int i, int n) {
            return _equivalents[code][n][i];
        }

        /// <summary>
        /// Picks the first fallback sequence whose every char is in charSet. It returns null both
        /// when the character has no entry and when no listed fallback fits, so callers must handle
        /// null. Example: for the division sign with a set holding '/' but neither the division
        /// slash nor the fraction slash, the first two fallbacks fail and "/" is returned. The
        /// result is the table's own array, as with GetNthEquivalentOf. charSet must be non-null
        /// whenever the key is listed.
        /// </summary>
        public static char[] GetBestEquivalentFromCharSet(char code, CharacterSet charSet) {
            // Stays null unless a fitting fallback is found below, which is what signals "no
            // usable equivalent".
            char[] equivalent = null;

            // Guard so unlisted characters fall through to null instead of throwing like the
            // indexer-based getters.
            if (_equivalents.ContainsKey(code)) {
                // Walks fallbacks in table order, so the first fitting one wins even if a later
                // one would also fit.
                foreach (var curEquivalent in _equivalents[code]) {
                    // Assume the sequence fits until one of its chars is missing. A zero-length
                    // sequence would count as fitting at once. None are listed, but adding one
                    // would make it always chosen.
                    bool found = true;
                    // A sequence is usable only if all of its chars are available. Partial matches
                    // such as "dm" without the superscript 2 are rejected here, leaving the next
                    // fallback to supply the plain digit.
                    foreach (var c in curEquivalent) {
                        // Stops checking this sequence at its first missing char.
                        if (!charSet.Contains(c)) {
                            found = false;
                            break;
                        }
                    }

                    // Accept the first complete match and stop, so later, coarser fallbacks are
                    // never considered.
                    if (found) {
                        equivalent = curEquivalent;
                        break;
                    }
                }

            }

            // Null when the character is unlisted or nothing fits. Otherwise it is a non-empty
            // sequence, possibly longer than one char, so the output text can grow. For example,
            // the kcal ligature becomes four chars.
            return equivalent;
        }
    }
}
