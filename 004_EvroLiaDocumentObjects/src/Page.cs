using System;
using System.Collections.Generic;
using System.IO;

using EvroLia.Messaging;
using EvroLia.Serialization;
using EvroLia.Geometry;
using EvroLia.PdfText;
using EvroLia.DocumentObjects.Generic;

namespace EvroLia.DocumentObjects{
/// <summary>
/// Page is a node of the document tree: its parent is a Document and its children are blocks.
/// </summary>
[XmlSerializable("Page")]
public class Page : PhysicalUnitWithParentAndChildren<Document, IBlock>
{

    protected int _pageNumber;

    /// <summary>
    /// Registers every type that can appear below a page so that XmlStore can resolve them when a
    /// page is restored from XML.
    /// </summary>
    static Page()
    {
      XmlStore.RegisterType(typeof(TextProperty));
      XmlStore.RegisterType(typeof(FontProperty));
      XmlStore.RegisterType(typeof(TextBlock));
      XmlStore.RegisterType(typeof(PhotoBlock));
      XmlStore.RegisterType(typeof(LineDrawingBlock));
      XmlStore.RegisterType(typeof(TextLine));
      XmlStore.RegisterType(typeof(TextLineSegment));
      XmlStore.RegisterType(typeof(Word));
      XmlStore.RegisterType(typeof(Character));
      XmlStore.RegisterType(typeof(CharacterProposal));
    }

    #region Pdf Text
    private EvroLia.PdfText.PdfText _pdfText;
    #endregion

    #region Constructors / Initialization

    /// <remarks>Used only in serialization</remarks>
    public Page()
    {
      // A resolution of -1 marks a page whose resolution has not been set yet, as when it is built
      // during restoring.
      this.HorizontalResolution = -1;
      this.VerticalResolution = -1;
      Geometry = null;
    }

    public Page(int horRes, int vertRes)
    {
      this.HorizontalResolution = horRes;
      this.VerticalResolution = vertRes;
      Geometry = null;
    }

    public Page(Document parentDocument)
      : this()
    {
      // AddChild on the document also sets this page's parent link, so the page is only fully
      // attached after the base constructor has run.
      parentDocument.AddChild(this);
    }

    public Page(int horRes, int vertRes, Document parentDocument)
      : this(horRes, vertRes)
    {
      parentDocument.AddChild(this);
    }

    public override IDocumentObject CloneData()
    {
      Page pageToClone = new Page();

      #region Clone children and add with method, such that links will eb properly set up
      IBlock tempChild;
      // Each child goes through AddChild so that its parent link points to the new page rather
      // than to this one.
      foreach (IBlock child in this._children)
      {
        tempChild = (IBlock)child.CloneData();
        pageToClone.AddChild(tempChild);
      }
      #endregion
      pageToClone._pageNumber = _pageNumber;
      pageToClone.HorizontalResolution = HorizontalResolution;
      pageToClone.VerticalResolution = VerticalResolution;
      // The geometry and PdfText references are shared with the clone, not copied, so changing
      // either one affects both pages.
      pageToClone.Geometry = Geometry;
      pageToClone._pdfText = _pdfText;// Assumed that it is basically immutable

      return pageToClone;
    }

    #endregion

    #region Properties
    /// <summary>
    /// Gets/sets the horizontal resolution of the page
    /// </summary>
    [XmlAttribute]
    public int HorizontalResolution { get; set;}

    /// <summary>
    /// Gets/sets the vertical resolution of the page
    /// </summary>
    [XmlAttribute]
    public int VerticalResolution { get; set;}

    /// <summary>
    /// Gets/sets the geometry of this page
    /// </summary>
    public IntParallelogram Geometry { get; set; }

    /// <summary>
    /// Read-only property for accessing the blocks
    /// </summary>
    public List<IBlock>
      Blocks
    {
      get { return _children; }
    }

    /// <summary>
    /// A PdfText structure with the same geometry.
    /// </summary>
    /// <remarks>
    /// Internally a Page contains a PdfText structure holding
    /// entities extracted from a PDF file.
    /// </remarks>
    [XmlElement]
    public EvroLia.PdfText.PdfText PdfText
    {
      get { return _pdfText; }
      set { _pdfText = value; }
    }
    #endregion

    /// <summary>
    /// Handle to the Xml-Restore function
    /// </summary>
    /// <param name="fileName">file to restore from</param>
    /// <returns>new Page instance</returns>
    public static Page ReadFromXmlFile(string fileName)
    {
      Page pageRestored = null;

      // A missing file raises FileNotFoundException; a file whose content is not a Page gives null
      // because of the "as" cast.
      if (File.Exists(fileName))
        pageRestored = XmlStore.FromFile(fileName, typeof(Page)) as Page;
      else
        throw new FileNotFoundException();

      return pageRestored;
    }

    public override string ToString()
    {
      return String.Format("Page {0},  {1} blocks", _pageNumber, GetNumberOfChildren());
    }


  }

}
