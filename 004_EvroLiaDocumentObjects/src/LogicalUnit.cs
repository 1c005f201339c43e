/*
 * Models logical document structure as a tree: a LogicalUnit has a type, an optional XML element
 * name, child units, a topology list and physical counterparts. Table and TableRow build on it
 * with typed helpers that write to the protected child list directly, so their rows and cells
 * bypass the virtual AddChild. AddChild is the method marked for XmlStore to add children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvroLia.Serialization;
using EvroLia.DocumentObjects.Generic;

namespace EvroLia.DocumentObjects
{
    [XmlSerializable("LogicalUnit")]
    public class LogicalUnit : ILogicalUnit, IDocumentObject
    {
        protected LogicalUnitType _type;
        protected string _xmlElementName;
        protected DocumentObjectList<ILogicalUnit> _children = new DocumentObjectList<ILogicalUnit>();
        /// <summary>
        /// Filled by SetLinearTopology as a flat sequence of 1-based child indices, with 0 for the
        /// end and -1 closing each successor list.
        /// </summary>
        protected List<int> _logicalGraphTopology = new List<int>();
        protected DocumentObjectList<PhysicalUnit> _physicalCounterparts = new DocumentObjectList<PhysicalUnit>();

        #region constructors
        public LogicalUnit()
        {
            _type = LogicalUnitType.Unknown;
        }

        public LogicalUnit(LogicalUnitType type)
        {
            _type = type;
        }

        public LogicalUnit(LogicalUnitType type, string xmlElementName)
        {
            _type = type;
            _xmlElementName = xmlElementName;
        }
        #endregion

        #region copying
        /// <summary>
        /// Builds a new LogicalUnit with the parameterless constructor and adds a clone of each
        /// child through AddChild, so the copy's Type is Unknown and only the children are carried
        /// over.
        /// </summary>
        public IDocumentObject CloneData()
        {
            LogicalUnit clonedLayoutObject = new LogicalUnit();
            foreach (ILogicalUnit child in _children)
            {
                ILogicalUnit clone = (ILogicalUnit)child.CloneData();
                clonedLayoutObject.AddChild(clone);
            }
            return clonedLayoutObject;
        }


        /// <summary>
        /// Returns 0 unless a subclass overrides it.
        /// </summary>
        public virtual int GetTotalConfidence() { return 0 ; }

        /// <summary>
        /// This function returns true if all the children's FinalResults are empty.
        /// </summary>
        /// <returns>True if the children's FinalProposal is empty or the children are non-existing</returns>
        public Boolean FinalResultEmpty()
        {
            Boolean returnValue = false;
            if (_children == null)
            {
                returnValue = true;
            }
            if (_children.Count == 0)
            {
                returnValue = true;
            }
            else
            {
                Boolean existsNonEmptyChild = false;
                // Recurses into each child and stops at the first one that reports false; the
                // recursion ends at units without children, which report true.
                foreach (ILogicalUnit child in _children)
                {
                    if (!child.FinalResultEmpty())
                    {
                        existsNonEmptyChild = true;
                        break;
                    }
                }
                returnValue = !existsNonEmptyChild;
            }

            return returnValue;
        }

        #endregion

        #region access
        public LogicalUnitType Type
        {
            get
            {
                return _type;
            }
        }

        public string XmElementlName
        {
            get
            {
                return _xmlElementName;
            }
        }
        #endregion


        #region children management
        [XmlChildren]
        public IEnumerable<IDocumentObject> Children
        {
            get
            {
                return _children;
            }
        }
        [XmlAddChildMethod]
        public virtual void AddChild(ILogicalUnit child)
        {
            _children.Add(child);
        }
        #endregion

        public int GetNumberOfChildren()
        {
            return _children.Count;
        }

        public IDocumentObject GetChild(int i)
        {
            return _children[i];
        }
        #region graph topology

        /// <summary>
        /// Appends, for n children, the sequence 1, -1, 2, -1, ..., n, -1, 0, -1: Start leads to
        /// child 1, each child to the next and the last child to the end. This is the format the
        /// list overload of CharGraphHelper.GenerateProposalGraph reads. For two children it is [1,
        /// -1, 2, -1, 0, -1], and with no children [0, -1]. Each call appends without clearing
        /// earlier entries.
        /// </summary>
        public void SetLinearTopology()
        {
            for (int i = _children.Count, j = 1; j <= i; j++)
            {
                _logicalGraphTopology.Add(j);
                _logicalGraphTopology.Add(-1);
            }
            _logicalGraphTopology.Add(0);
            _logicalGraphTopology.Add(-1);
        }
        #endregion
    }

    [XmlSerializable("Table")]
    public class Table : LogicalUnit
    {
        /// <summary>
        /// -1 means no heading row; otherwise it holds the child position of the heading row.
        /// </summary>
        private Int32 _headingRowIndex = -1;

        #region constructors
        public Table()
            : base(LogicalUnitType.Table, "Table")
        {
        }

        #endregion

        #region rows
        /// <summary>
        /// Only one heading row is allowed, so a second call returns null. The position is recorded
        /// when the row is added: after two data rows the heading row index is 2.
        /// </summary>
        public TableRow AddHeadingRow()
        {
            if (_headingRowIndex >= 0)
            {
                return null;
            }
            TableRow row = AddRow(LogicalUnitType.TableCellHeading);
            _headingRowIndex = _children.Count - 1;
            return row;
        }


        public TableRow AddDataRow()
        {
            return AddRow(LogicalUnitType.TableCellData);
        }

        private TableRow AddRow(LogicalUnitType cellType)
        {
            TableRow row = new TableRow(cellType);
            if(row == null) 
            { 
                return null; 
            }
            _children.Add(row);
            return row;
        }

        public TableRow GetRow(int i)
        {

            // Casts the child, so a unit added through AddChild that is not a TableRow makes this
            // throw InvalidCastException.
            return (TableRow)_children[i];
        }

        public Int32 RowCount
        {
            get
            {
                return _children.Count;
            }
        }

        public Boolean HasHeadingRow
        {
            get
            {
                return _headingRowIndex >= 0;
            }
        }
        #endregion
    }

    /// <summary>
    /// Every cell created by AddCell has the cell type given at construction, which is heading or
    /// data, or Unknown for a row made by the parameterless constructor (as XmlStore reads it).
    /// </summary>
    [XmlSerializable("TableRow")]
    public class TableRow : LogicalUnit
    {
        private LogicalUnitType _cellType;

        #region constructors
        public TableRow()
            : this(LogicalUnitType.Unknown)
        {
        }

        public TableRow(LogicalUnitType cellType)
            : base(LogicalUnitType.TableRow, "TR")
        {
            _cellType = cellType;
        }
        #endregion

        #region cells
        /// <summary>
        /// The new cell takes this row's cell type, which selects its TH or TD element name in
        /// TableCell.
        /// </summary>
        public TableCell AddCell()
        {
            TableCell cell = new TableCell(_cellType);
            _children.Add(cell);
            return cell;
        }

        public TableCell GetCell(int i)
        {
            return (TableCell)_children[i];
        }

        public Int32 CellCount
        {
            get
            {
                return _children.Count;
            }
        }
        #endregion
    }

    
}
