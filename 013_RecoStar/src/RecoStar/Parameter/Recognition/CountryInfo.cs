using System;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;

namespace RecoStar.Parameter.Recognition
{
    /// <summary>
    /// Enumeration of the country table entries
    /// </summary>
    public class CountryInfo
    {
        /// <summary>
        /// Implicit values: None is 0, Country is 1 and Language is 2, matching the integer passed
        /// to the constructor.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        public enum ECountryType
        {
            None,
            Country,
            Language,
        }

        /// <summary>
        /// Holds the name, code page, type and language list of one country table entry.
        /// </summary>
        internal CountryInfo(string name, int codePage, int countryType, string languages)
        {
            m_Name = name;
            m_CodePage = codePage;
            // No range check: integers outside 0 to 2 give an enum value with no named member.
            m_CountryType = (ECountryType)countryType;

            m_Languages = new StringCollection();
            string separator = ",";
            // languages must not be null. "de,fr" gives two entries, and an empty string gives one
            // empty entry, not zero.
            m_Languages.AddRange(languages.Split(separator.ToCharArray()));
        }

        internal string m_Name;
        internal int m_CodePage;
        internal ECountryType m_CountryType;
        internal StringCollection m_Languages;

        /// <summary>
        /// Name of the country/language
        /// </summary>
        public string Name
        {
            get { return m_Name; }
        }

        /// <summary>
        /// CodePage for this country/language
        /// </summary>
        public int CodePage
        {
            get { return m_CodePage; }
        }

        /// <summary>
        /// Whether this is a country or language or none
        /// </summary>
        public ECountryType CountryType
        {
            get { return m_CountryType; }
        }

        /// <summary>
        /// Languages for the country
        /// </summary>
        public StringCollection Languages
        {
            get { return m_Languages; }
        }
    }
}
