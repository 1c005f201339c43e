/*
 * A block on a Page that reports itself as a line drawing and not as an unknown block type.
 * CloneData copies the geometry but not the children or the parent.
 */
using EvroLia.DocumentObjects.Generic;

using EvroLia.Serialization;
using EvroLia.Geometry;

namespace EvroLia.DocumentObjects
{
    [XmlSerializable("LineDrawingBlock")]
    public class LineDrawingBlock : Block<Page, IDocumentObjectWithParentAndGeometry>
    {
        #region ctor & dtor


        public LineDrawingBlock()
        {

        }

        public LineDrawingBlock(IntParallelogram geometry, Page parent)
            : base(geometry, parent)
        {

        }

        #endregion

        // ***************
        #region properties
        // ***************

        public override IDocumentObject CloneData()
        {
            LineDrawingBlock newLineDrawingBlock = new LineDrawingBlock();
            // Reading Geometry here brings it up to date before it is copied. The clone is
            // detached and has no children.
            newLineDrawingBlock.Geometry = Geometry;
            return newLineDrawingBlock;
        }
        public override bool IsLineDrawingBlock()
        {
            return true;
        }

        public override bool IsUnknownBlockType()
        {
            return false;
        }
        #endregion

    }

}
