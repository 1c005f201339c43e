namespace EvroLia.DocumentObjects
{
    using EvroLia.Serialization;
    using EvroLia.Geometry;
    using EvroLia.DocumentObjects.Generic;

    /// <summary>
    /// An article combines paragraphs (comprising generally one single unit of information enclosed in a rectangle)
    /// into a larger unit. If a paragraph continues from one column into the column of the same page or the next page 
    /// or from the last page to the first page, then you have to reflect that fact because it is one single part
    /// within a larger document. <br/>  
    /// </summary>
    [XmlSerializable("Article")]
    public class Article : LogicalUnit
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Article() : base(LogicalUnitType.Article, "Article")
        {
        }

        /// <summary>
        /// Add a paragraph element to the list of paragraphs within this article
        /// </summary>
        /// <returns></returns>
        public Paragraph AddParagraph()
        {
            // The paragraph is appended to _children directly rather than through AddChild, and is
            // returned so the caller can fill it.
            Paragraph newP = new Paragraph();
            _children.Add(newP);
            return newP;
        }

        /// <summary>
        /// Retrieves the paragraph of the list at index <b>i</b>
        /// </summary>
        /// <param name="i">index within the list of this article</param>
        /// <returns>returns the paragraph at position i</returns>
        public Paragraph GetParagraph(int i)
        {
            // Throws InvalidCastException if the child at i is not a Paragraph. An index outside
            // 0..ParagraphCount-1 throws.
            return (Paragraph)_children[i];
        }

        /// <summary>
        /// returns the number of paragraphs within this article
        /// </summary>
        public int ParagraphCount
        {
            get { return _children.Count; }
        }
    }


}
