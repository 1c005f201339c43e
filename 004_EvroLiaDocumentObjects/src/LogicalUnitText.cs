/*
 * Adds to LogicalUnit a list of text line segments, kept in the inherited physical counterparts
 * list and serialized as references. TableCell, the unit TableRow creates, sets its XML element
 * name from its cell type.
 */
using System;
using EvroLia.Serialization;
using EvroLia.DocumentObjects.Generic;

namespace EvroLia.DocumentObjects
{
    [XmlSerializable("LogicalUnitText")]
    public class LogicalUnitText : LogicalUnit
    {
        public LogicalUnitText() { }

        public LogicalUnitText(LogicalUnitType type) : base(type) { }

        public LogicalUnitText(LogicalUnitType type, string xmlElementName) : base(type, xmlElementName) { }

        #region textline segment management
        public void AddTextLineSegment(TextLineSegment textlineSegment)
        {
            _physicalCounterparts.Add(textlineSegment);
        }

        public Int32 GetNumberOfTextLineSegments()
        {
            return _physicalCounterparts.Count;
        }

        public TextLineSegment GetTextLineSegment(int i)
        {
            // Casts the stored PhysicalUnit because the list is typed to the base class.
            return (TextLineSegment)_physicalCounterparts[i];
        }

        [XmlReferenceList]
        public DocumentObjectList<PhysicalUnit> TextLineSegments
        {
            get { return _physicalCounterparts; }
        }
        #endregion
    }

    [XmlSerializable("TableCell")]
    public class TableCell : LogicalUnitText
    {
        public TableCell()
        {
        }

        /// <summary>
        /// TableCellData gives "TD" and TableCellHeading "TH"; any other type leaves the element
        /// name null, since the base constructor taking only a type sets none.
        /// </summary>
        public TableCell(LogicalUnitType type)
            : base(type)
        {
            _type = type;
            if (type == LogicalUnitType.TableCellData)
            {
                _xmlElementName = "TD";
            }
            else if (type == LogicalUnitType.TableCellHeading)
            {
                _xmlElementName = "TH";
            }
        }
    }

}
