/*
 * Abstract base for blocks on a page, each carrying its own geometry and a typed list of children.
 * The Is…Block queries all answer false except IsUnknownBlockType, which answers true. A subclass
 * overrides the query that matches its kind and also overrides IsUnknownBlockType, as
 * LineDrawingBlock does.
 */
using EvroLia.Serialization;
using EvroLia.Geometry;

namespace EvroLia.DocumentObjects.Generic
{
    /// <summary>
    /// the base class for text, photo and undefined blocks...
    /// </summary>
    [XmlSerializable("Block")]
    public abstract class Block<ParentT, ChildT> : PhysicalUnitWithParentChildrenAndGeometry<ParentT, ChildT>, IBlock
        where ParentT : class, IDocumentObjectWithChildren
        where ChildT : class, IDocumentObjectWithParentAndGeometry
    {

        public Block()
        {

        }

        public Block(IntParallelogram geometry, Page parent)
        {
            // The geometry is stored before joining the parent. AddChild then marks the page's
            // geometry as needing an update, and parent must not be null.
            this.Geometry = geometry;
            parent.AddChild(this);
        }


        // *****************
        #region properties
        // *****************
        public virtual bool IsTextBlock()
        {
            return false;
        }

        public virtual bool IsPhotoBlock()
        {
            return false;
        }

        public virtual bool IsLineDrawingBlock()
        {
            return false;
        }

        public virtual bool IsIntermediateBlock()
        {
            return false;
        }

        /// <summary>
        /// Subclasses that report a concrete kind must override this to false, or the block counts
        /// as both its kind and unknown.
        /// </summary>
        public virtual bool IsUnknownBlockType()
        {
            return true;
        }

        #endregion
    }
}
