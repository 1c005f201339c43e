using EvroLia.Geometry;
using EvroLia.Serialization;

namespace EvroLia.DocumentObjects.Generic
{
  /// <summary>
  /// This adds a geometry to the alternative-children node and supports bottom-up updates of
  /// derived data.
  /// </summary>
  [XmlSerializable]
  public abstract class PhysicalUnitWithParentAlternativeChildrenAndGeometry<ParentT, ChildT> :
    PhysicalUnitWithParentAndAlternativeChildren<ParentT, ChildT>,
    IDocumentObjectWithParentAndGeometry,
    IDocumentObjectWithChildrenAndGeometry
    where ParentT : class, IDocumentObjectWithChildren
    where ChildT : class, IDocumentObjectWithParent, IDocumentObjectWithDataComparisonAndSource
  {
    protected IntParallelogram _geometry;

    public PhysicalUnitWithParentAlternativeChildrenAndGeometry()
    { }


    /// <summary>
    /// A read/write property on the geometry of the containing object
    /// </summary>
    /// <remarks>For the renumbering process, this data
    /// member has to be restorable by XmlSerializer.
    /// </remarks>
    [XmlAttribute]
    public virtual IntParallelogram
      Geometry
    {
      get { return _geometry; }
      set { _geometry = value;}
    }

    public void UpdateRecursively()
    {
      if (_geometryRequiresUpdate)
      {
        // Children are updated before the local properties, so a node can rely on its children's
        // values being current.
        IDocumentObjectWithChildrenAndGeometry withChildren =
          this as IDocumentObjectWithChildrenAndGeometry;

        if (withChildren != null)
        {
          foreach (object item in withChildren.Children)
          {
            IDocumentObjectWithChildrenAndGeometry child = item as IDocumentObjectWithChildrenAndGeometry;
            if (child != null)
              child.UpdateRecursively();
          }
        }

        UpdateLocalProperties();
        // The flag is cleared only after the update, so an exception during it leaves the node
        // marked for another attempt.
        _geometryRequiresUpdate = false;
      }
    }

    /// <summary>
    /// Method any kind of extra update that the class requires
    /// </summary>
    protected virtual void UpdateLocalProperties()
    {
    }
  }
}
