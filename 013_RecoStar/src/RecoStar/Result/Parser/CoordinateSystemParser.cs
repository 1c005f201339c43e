/*
 * Holds the values of one coordinate system result: its number, position, rotation and resolution
 * as Points, plus an info status. All of them are read-only properties. Clear sets every value
 * back to zero or None so the object starts empty again. The Category and Description attributes
 * let designer tools such as a property grid group and label the values. The Info property is
 * shown as text through EnumToStringConverter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using RecoStar;
using RecoStar.Result;

namespace RecoStar.Result.Parser
{
    /// <summary>
    /// Coordinate system parser
    /// </summary>
	public partial class CoordinateSystemParser : ResultParser, ICloneable
	{
        #region Definitions

        /// <summary>
        /// Coordinate system information
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification="Values are not combinable")]
        public enum ECoordinateSystemInfo
        {
            /// <summary>
            /// Single status codes, not bit flags. Each value stands for one outcome, and None (0)
            /// is the value Clear restores.
            /// </summary>
            None                          = 0x000000,
            Reject                        = 0x000001,
            RejectTooFewMarks             = 0x000002,
            DataClassifierNotLoaded       = 0x000003,
        }

        #endregion

        #region Variables

        int m_Number                                         = 0;
        /// <summary>
        /// Point is a value type, so each property below returns a copy. Changing that copy does
        /// not change the stored value.
        /// </summary>
        Point m_Position;
        Point m_Rotation;
        Point m_Resolution;
        ECoordinateSystemInfo m_Info                     = ECoordinateSystemInfo.None;

        #endregion

        #region Properties

        /// <summary>
        /// Return Number
        /// </summary>
        [   CategoryAttribute   ("General"), 
            DescriptionAttribute("Number of coordinate system")]
        public int Number
        {
            get { return m_Number; }
        }


        /// <summary>
        /// Return Position
        /// </summary>
        [CategoryAttribute("General")]
        public Point Position
        {
            get { return m_Position; }
        }


        /// <summary>
        /// Return Rotation
        /// </summary>
        [CategoryAttribute("General")]
        public Point Rotation
        {
            get { return m_Rotation; }
        }


        /// <summary>
        /// Return Resolution
        /// </summary>
        [CategoryAttribute("General")]
        public Point Resolution
        {
            get { return m_Resolution; }
        }


        /// <summary>
        /// Return Info
        /// </summary>
        [   TypeConverter(typeof(EnumToStringConverter)),
            CategoryAttribute   ("General"),
            DescriptionAttribute("Information about the coordinate system")]
        public ECoordinateSystemInfo Info
        {
            get { return m_Info; }
        }

        #endregion

        #region Clear

        internal override void Clear()
        {
            m_Number                   = 0;
            // Each Point is reset member by member. This only compiles because these are fields: a
            // Point returned by a property could not have its X or Y assigned in place.
            m_Position.X                                   = 0;
            m_Position.Y                                   = 0;
            m_Rotation.X                                   = 0;
            m_Rotation.Y                                   = 0;
            m_Resolution.X                                 = 0;
            m_Resolution.Y                                 = 0;
            // Ends with the default status so a cleared object reports no reject or error.
            m_Info                         = ECoordinateSystemInfo.None;
        }
        
        #endregion
    }
}
