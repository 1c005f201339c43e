/*
 * Holds the result of one pixel counter: the geometry of its search area, the absolute count of
 * counted pixels, that count as a percentage, and whether it falls in range. The values are
 * exposed as read-only properties for display. Clear returns the object to an empty state so it
 * can be filled again.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using RecoStar;
using RecoStar.Result;

namespace RecoStar.Result.Parser
{
    /// <summary>
    /// Pixel counter parser
    /// </summary>
	public partial class PixelCounterParser : ResultParser, ICloneable
    {
        #region Member variables

        /// <summary>
        /// Search area of the counter. It is reset through its own Clear rather than replaced.
        /// </summary>
        Geometry    m_Geometry;
		int         m_Count         = 0;
		/// <summary>
		/// Stored as given, not computed here. The description defines it as the count divided by
		/// the search area size.
		/// </summary>
		double      m_Percentage    = 0.0;
        /// <summary>
        /// False until set, and Clear sets it back to false.
        /// </summary>
        bool        m_IsInRange     = false;

        #endregion

        #region Properties

        /// <summary>
        /// Return value for the geometry
        /// </summary>
        [   CategoryAttribute  ("General")]
        public Geometry Geometry
        {   
            get { return m_Geometry; }
        }

        /// <summary>
        /// Return value for Count
        /// </summary>
        [   CategoryAttribute   ("General"),
            DescriptionAttribute("Absolute number of counted pixels")]
        public int Count
        {
            get { return m_Count; }
        }

        /// <summary>
        /// Return value for Percentage
        /// </summary>
        [   CategoryAttribute   ("General"),
            DescriptionAttribute("Number of counted pixels divided by size of search area")]
        public double Percentage
        {
            get { return m_Percentage; }
        }

        /// <summary>
        /// Return value for IsInRange
        /// </summary>
        [   CategoryAttribute   ("General"),
            DescriptionAttribute("Returns whether number of pixels are in specified range")]
        public bool IsInRange
        {
            get { return m_IsInRange; }
        }

        #endregion

        #region Clear

        internal override void Clear()
        {
            // Calls Clear on the existing geometry, so m_Geometry must already exist when Clear is
            // called.
            m_Geometry.Clear();

            m_IsInRange     = false;
            m_Percentage    = 0.0;
            m_Count         = 0;
        }

        #endregion
	}
}
