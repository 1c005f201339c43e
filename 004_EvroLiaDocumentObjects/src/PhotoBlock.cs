/*
 * Represents a photo block on a page: a Block with a Page parent whose type queries report a photo
 * block and never an unknown block type, and whose data clone keeps only the geometry.
 */
using EvroLia.Geometry;
using EvroLia.Serialization;
using EvroLia.DocumentObjects.Generic;

namespace EvroLia.DocumentObjects
{
  [XmlSerializable( "PhotoBlock" )]
  public class PhotoBlock: Block<Page, IDocumentObjectWithParentAndGeometry>
  {
    #region Constructors and Initializers

    public PhotoBlock()
    {

    }

    /// <summary>
    /// Geometry and parent page are handed to the Block base; the parameterless constructor leaves
    /// both to be set later, as CloneData does with the geometry.
    /// </summary>
    public PhotoBlock(IntParallelogram geometry, Page parent)
      : base(geometry, parent)
    {

    }

    #endregion

    #region IDocumentObject Member

    /// <summary>
    /// The clone is created with the geometry of this block, but without its parent.
    /// </summary>
    public override IDocumentObject CloneData()
    {
      PhotoBlock clone = new PhotoBlock();
      clone.Geometry = Geometry;
      return clone;
    }

    #endregion

    #region IBlock Members

    public override bool IsPhotoBlock()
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
