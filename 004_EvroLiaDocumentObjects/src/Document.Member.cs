namespace EvroLia.DocumentObjects
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using EvroLia.Messaging;
    using EvroLia.Serialization;
    using EvroLia.Geometry;
    using EvroLia.DocumentObjects.Generic;
    
    /// <summary>
    /// IFC Document represents the root of the IFC hierarchy tree.
    /// It consists of pages and represents the information about the whole document. Document is the highest IFC level.
    /// </summary>
    [XmlSerializable("Document")]
    public class Document : IDocumentObjectWithChildren
    {
        #region static constructor for static fields/properties

        /// <summary>
        /// Registers the serializable document object types.
        /// </summary>
        static Document()
        {
            // register serialization rootelement
            XmlStore.RegisterType(typeof(TextProperty));
            // The static constructor runs before Document is first used, including the static
            // ReadFromXmlFile, so these types are registered with XmlStore before any XML is read.
            XmlStore.RegisterType(typeof(Page));
            XmlStore.RegisterType(typeof(TextBlock));
            XmlStore.RegisterType(typeof(PhotoBlock));
			XmlStore.RegisterType(typeof(LineDrawingBlock));
            XmlStore.RegisterType(typeof(TextLine));
            XmlStore.RegisterType(typeof(TextLineSegment));
            XmlStore.RegisterType(typeof(Word));
            XmlStore.RegisterType(typeof(Character));
            XmlStore.RegisterType(typeof(CharacterProposal));
        }

        #endregion

        #region Fields and their properties

        /// <summary>
        /// Type of document
        /// </summary>
        protected DocumentType _documentType;

        /// <summary>
        /// Pages inside document object
        /// </summary>
        protected DocumentObjectList<Page> _pages = new DocumentObjectList<Page>();

        /// <summary>
        /// Logical Root object of Logical document structure tree (articles & content analysis).
        /// </summary>
        protected LogicalUnit _logicalRoot;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public Document()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="type"></param>
        public Document(DocumentType type)
        {
            _documentType = type;
        }

        #endregion

        /// <summary>
        /// Overwrites ToString()
        /// delivers informations on documentType and the number of pages inside the document
        /// </summary>
        /// <returns>Information about Document Object (type + number of pages)</returns>
        public override String ToString()
        {
            return string.Format("Document {0},  {1} pages", this._documentType, this._pages.Count);
        }

        /// <summary>
        /// Creates a copy of the document with its logical root and pages.
        /// </summary>
        /// <returns></returns>
        public virtual IDocumentObject CloneData()
        {
            // The clone keeps the document type and gets a clone of the logical root if there is
            // one. Each page is cloned and attached through AddChild, which sets its Parent to the
            // new document.
            Document newDoc = new Document();
            newDoc._documentType = this._documentType;

            if (_logicalRoot != null)
            {
                LogicalUnit lunit = (LogicalUnit)_logicalRoot.CloneData();
                newDoc.LogicalRoot = lunit;
            }

            Page p;
            foreach (Page page in this.Children)
            {
                p = (Page)page.CloneData();
                newDoc.AddChild(p);
            }
            return newDoc;
        }

        /// <summary>
        /// returns the average of recognition confidences of all characters in
        /// the document
        /// </summary>
        /// <returns></returns>
        public virtual int GetTotalConfidence()
        {
            return 0;
        }

        /// <summary>
        /// Check if final result is empty
        /// </summary>
        /// <returns>A value indicating whether the FinalResult of the document is empty.</returns>
        public bool FinalResultEmpty()
        {
            bool finalResultEmpty = false;

            // A null page list or no pages counts as empty. Otherwise the document is empty only
            // when every page reports an empty final result.
            if (_pages == null)
            {
                finalResultEmpty = true;
            }
            else
            {
                if (_pages.Count == 0)
                {
                    finalResultEmpty = true;
                }
                else
                {
                    bool notEmpty = false;
                    foreach (Page page in _pages)
                    {
                        if (!page.FinalResultEmpty())
                        {
                            notEmpty = true;
                            break;
                        }
                    }
                    finalResultEmpty = !notEmpty;
                }
            }
            return finalResultEmpty;
        }

        /// <summary>
        /// Property TypeOfDocument.
        /// </summary>
        public DocumentType TypeOfDocument
        {
            get { return _documentType; }
            set { _documentType = value; }
        }

        /// <summary>
        /// Property Pages.
        /// </summary>
        public List<Page> Pages
        {
            // The live list is returned. Adding pages through it skips the Parent handling done by
            // AddPage and AddChild.
            get { return _pages; }
        }

        [XmlElement]
        public LogicalUnit LogicalRoot
        {
            get { return _logicalRoot; }
            set { _logicalRoot = value; }
        }

        /// <summary>
        /// Implementation of property Pages.
        /// </summary>
        [XmlChildren]
        public IEnumerable<IDocumentObject> Children
        {
            // _pages is exposed through the IEnumerable<IDocumentObject> implementation of
            // DocumentObjectList.
            get { return _pages; }
        }

        /// <summary>
        /// Gets the number of pages.
        /// </summary>
        /// <returns>Returns the number of pages.</returns>
        public int GetNumberOfPages()
        {
            return _pages.Count;
        }

        public int GetNumberOfChildren()
        {
            return _pages.Count;
        }

        /// <summary>
        /// Gets a page.
        /// </summary>
        /// <param name="i">A page index.</param>
        /// <returns>Returns the requested page.</returns>
        public Page GetPage(int i)
        {
            return _pages[i];
        }

        public IDocumentObject GetChild(int i)
        {
            return _pages[i];
        }

        /// <summary>
        /// Get index of a given page.
        /// </summary>
        /// <param name="pageCandidate"></param>
        /// <returns></returns>
        public int GetPageIndex(Page pageCandidate)
        {
            if (pageCandidate == null)
                return -1;
            return this._pages.IndexOf(pageCandidate);
        }

        public int GetChildIndex(IDocumentObject childCandidate)
        {
            // Non-page objects, including null, give -1.
            Page page = childCandidate as Page;
            if (page == null)
                return -1;
            return this._pages.IndexOf(page);
        }

        /// <summary>
        /// Adds a page.
        /// </summary>
        /// <param name="page">The page to be added.</param>
        public void AddPage(Page page)
        {
            // Null throws a Hint here, whereas InsertPage does not check for null.
            if (page == null)
                throw new Hint(HintType.ParameterContentInvalid);
            // The page is detached from its former parent first, so it lives in only one list.
            // Adding a page that is already in this document moves it to the end.
            if (page.Parent != null)
                page.Parent.RemoveChild(page);
            this._pages.Add(page);
            page.Parent = this;
        }

        /// <summary>
        /// Adds a child page.
        /// </summary>
        /// <param name="child"></param>
        [XmlAddChildMethod]
        public virtual void AddChild(IDocumentObject child)
        {
            Page page = child as Page;
            // Only Page children are accepted; anything else, including null, throws a Hint.
            if (page == null)
                throw new Hint(HintType.ParameterContentInvalid);

            if (page.Parent != null)
                page.Parent.RemoveChild(child);
            this._pages.Add(page);
            page.Parent = this;
        }

        /// <summary>
        /// Insert page before given position.
        /// </summary>
        /// <param name="i"></param>
        /// <param name="page"></param>
        public void InsertPage(int i, Page page)
        {
            // i must be an existing index, so a page cannot be appended here; use AddPage for
            // that. The check uses the count before detaching, so a page already in this document
            // is removed afterwards and later indices shift by one. A null page throws
            // NullReferenceException.
            if (i < 0 || i >= this._pages.Count)
                throw new ArgumentOutOfRangeException();  // --this is a bug in the caller code, no Hint required
            if (page.Parent != null)
                page.Parent.RemoveChild(page);
            this._pages.Insert(i, page);
            page.Parent = this;
        }

        /// <summary>
        /// Removes a page.
        /// </summary>
        /// <param name="pageCandidate">The page to be removed.</param>
        /// <returns>Returns whether the page was removed or not.</returns>
        public bool RemovePage(Page pageCandidate)
        {
            if (pageCandidate == null)
                return false;
            pageCandidate.Parent = null;
            return _pages.Remove(pageCandidate);
        }

        public bool RemoveChild(IDocumentObject childCandidate)
        {
            Page page = childCandidate as Page;
            if (page == null)
                return false;

            page.Parent = null;
            return _pages.Remove(page);
        }

        /// <summary>
        /// Removes a page.
        /// </summary>
        /// <param name="i">The index of the page to be removed.</param>
        public void RemovePage(int i)
        {
            // An index outside the list throws ArgumentOutOfRangeException.
            Page page = _pages[i];
            page.Parent = null;
            _pages.RemoveAt(i);
        }
        /// <summary>
        /// Removes the child page at the given index.
        /// </summary>
        /// <param name="i"></param>
        public void RemoveChild(int i)
        {
            Page page = _pages[i];
            page.Parent = null;
            _pages.RemoveAt(i);
        }

        /// <summary>
        /// Checks if the document has a given descendant.
        /// </summary>
        /// <param name="otherDocObj">The candidate for the descendant.</param>
        /// <returns>Returns whether the candidate is a descendant.</returns>
        public bool HasDescendant(IDocumentObject otherDocObj)
        {
            IDocumentObjectWithParent child = otherDocObj as IDocumentObjectWithParent;
            // Objects that do not implement IDocumentObjectWithParent, and null, are never
            // descendants.
            return child != null && child.HasAncestor(this);
        }

        /// <summary>
        /// Reads a document from an XML file.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static Document ReadFromXmlFile(string fileName)
        {
            Document doc = null;

            // A missing file throws FileNotFoundException. If the file does not deserialise to a
            // Document, the as cast yields null.
            if (File.Exists(fileName))
            {
                doc = XmlStore.FromFile(fileName, typeof(Document)) as Document;
            }
            else
            {
                throw new FileNotFoundException();
            }
            return doc;
        }


    }

	
}
