namespace EvroLia.DocumentObjects
{
    using System;
    using System.Collections.Generic;
    using EvroLia.Messaging;
    using EvroLia.Serialization;
    using EvroLia.Geometry;
    using EvroLia.DocumentObjects.Generic;

    /// <summary>
    /// IFC TextBlock class for block lay-out. 
    /// A TextBlock is composed by at least one TextLine object, and displays a surrounding shape (Polypgon) together with the hint (black-bordered, solid-filled).
    /// </summary>
    [XmlSerializable("TextBlock")]
    public class TextBlock : Block<Page, TextLine>, IDocumentObjectWithFont
    {
        #region Data members and related properties

        protected FontSource _fontSource;
        /// <summary>
        /// list of FontProperty (FontDescriptors) from PDF file
        /// </summary>
        protected List<IFontProperty> _fontProperties = new List<IFontProperty>();

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public TextBlock()
        {
        }

        public TextBlock(IntParallelogram geometry, Page parent)
            : base(geometry, parent)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="p0_x"></param>
        /// <param name="p0_y"></param>
        /// <param name="p1_x"></param>
        /// <param name="p1_y"></param>
        /// <param name="p2_x"></param>
        /// <param name="p2_y"></param>
        public TextBlock(int p0_x, int p0_y, int p1_x, int p1_y, int p2_x, int p2_y)
        {
            _geometry = new IntParallelogram(p0_x, p0_y, p1_x, p1_y, p2_x, p2_y);
        }

        #endregion

        #region IDocumentObject Members
        /// <summary>
        /// implementation of toString() for debug
        /// </summary>
        /// <returns>string that describes the block</returns>
        public override String ToString()
        {
            return String.Format("TextBlock,  {0} lines", GetNumberOfChildren());
        }

        /// <summary>
        /// CloneData customizes basclass cloneData by using the
        /// TextLine generation method
        /// </summary>
        /// <returns></returns>
        public override IDocumentObject CloneData()
        {
            TextBlock tb = new TextBlock();

            TextLine tl;
            foreach (TextLine tlChild in _children)
            {
                tl = (TextLine)tlChild.CloneData();
                tb.AddChild(tl);
            }
            return tb;
        }

        /// <summary>
        /// FontChildren 
        /// </summary>
        public List<IDocumentObjectWithFont> FontChildren
        {
            get
            {
                List<IDocumentObjectWithFont> children = new List<IDocumentObjectWithFont>();
                foreach (TextLine tl in this.TextLines)
                {
                    children.Add(tl);
                }
                return children;
            }
        } //End FontChildren

        public bool HasValidFontInfo(out bool validFamily)
        {
            bool info = false;
            validFamily = false;
            if (this.FontProperties != null && this.FontProperties.Count > 0)
            {
                info = true;
                FontFamily family = this.FontProperties[0].FontFamily;
                if (FontFamilyHelper.IsMachineFontKnownByName(family)
                    || family == FontFamily.Handwriting || family == FontFamily.HandCursive
                    || family == FontFamily.Inhomogeneous)
                {
                    validFamily = true;
                }
            }
            return info;
        }


        public FontSource FontSource
        {
            get { return _fontSource; } /*R*/
            set { _fontSource = value; } /*W*/
        }
        #endregion IDocumentObject Member

        #region Responsibility Hooks

        /// <summary>
        /// Overridden method from class Block.
        /// IsTextBlock returns true indicating that this is a TextBlock and not a GraphicBlock.
        /// </summary>
        /// <returns>true, indicating a TextBlock</returns>
        public override bool IsTextBlock()
        {
            return true;
        }

        public override bool IsUnknownBlockType()
        {
            return false;
        }

        #endregion

        #region member functions - public

        /// <summary>
        /// Member to return the list of TextLines from this TextBlock
        /// </summary>
        public List<TextLine> TextLines
        {
            get { return _children; }
        }


        /// <summary>
        /// Serialization methods
        /// </summary>
        [XmlElementList]
        public virtual List<IFontProperty> FontProperties
        {
            get { return _fontProperties; }
            set { _fontProperties = value; }
        }


        /// <summary>
        /// calculate the final non-rectangular geometry for a text block
        /// from the final geometries of its children
        /// </summary>
        /// <param name="lineGeos">list of final geometries</param>
        /// <returns>final geometry for this text block</returns>
        public IntParallelogram GetFinalGeometry(List<IntParallelogram> lineGeos)
        {
            IntParallelogram final = null;
            if (lineGeos.Count > 0)
            {
                //Overall Baseline Detection
                final = IntParallelogram.GetSurroundingParallelogramOfNearlyParallelRectangularInputObjects(lineGeos);
                if (final != null)
                    _geometry = final;
            }

            if (final == null)
            {
                throw new Hint(HintType.NullGeometryAfterUpdate);
            }
            return final;
        }



        /// <summary>
        /// find textLine position and insert newLine before successor
        /// </summary>
        /// <param name="successor"></param>
        /// <param name="newLine"></param>
        public int InsertLineBefore(TextLine successor, TextLine newLine)
        {
            int lineIndex = _children.IndexOf(successor);
            this.InsertChild(lineIndex, newLine);
            return lineIndex;
        }


        /// <summary>
        /// find textLine position and insert newLine after predecessor
        /// </summary>
        /// <param name="predecessor"></param>
        /// <param name="newLine"></param>
        public int InsertLineAfter(TextLine predecessor, TextLine newLine)
        {
            int lineIndex = _children.IndexOf(predecessor);
            this.InsertChild(lineIndex + 1, newLine);
            return lineIndex + 1;
        }

        /// <summary>
        /// Check whether the TextBlock is complete processed from PDF
        /// </summary>
        /// <returns></returns>
        public bool IsCompletelyFontProcessedFromPDF()
        {
            bool isValid = true;
            foreach (TextLine textLine in this.TextLines)
            {
                if (!textLine.IsCompletelyFontProcessedFromPDF())
                {
                    isValid = false;
                    break;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Check whether the textBlock is partially font processed from PDF
        /// </summary>
        /// <returns></returns>
        public bool IsPartiallyFontProcessedFromPDF()
        {
            if (this.IsCompletelyFontProcessedFromPDF() || this.IsNotFontProcessedFromPDFAtAll())
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Check whether the textBlock is not font processed from PDF at all
        /// </summary>
        /// <returns></returns>
        public bool IsNotFontProcessedFromPDFAtAll()
        {
            bool isValid = true;
            foreach (TextLine textLine in this.TextLines)
            {
                if (!textLine.IsNotFontProcessedFromPDFAtAll())
                {
                    isValid = false;
                    break;
                }
            }
            return isValid;
        }

        #endregion member functions - public

    }
}
