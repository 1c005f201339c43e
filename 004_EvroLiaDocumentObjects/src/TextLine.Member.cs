namespace EvroLia.DocumentObjects
{
    using System;
    using System.Collections.Generic;
    using EvroLia.Messaging;
    using EvroLia.Serialization;
    using EvroLia.Geometry;
    using EvroLia.DocumentObjects.Generic;

    /// <summary>
    /// Physical Unit
    /// </summary>
    [XmlSerializable("TextLine")]
    public class TextLine :
        PhysicalUnitWithParentChildrenAndGeometry<TextBlock, TextLineSegment>,
        IDocumentObjectWithFont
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
        /// Constructor
        /// </summary>
        public TextLine()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name = "p0_x"></param>
        /// <param name = "p0_y"></param>
        /// <param name = "p1_x"></param>
        /// <param name = "p1_y"></param>
        /// <param name = "p2_x"></param>
        /// <param name = "p2_y"></param>
        public TextLine(int p0_x, int p0_y, int p1_x, int p1_y, int p2_x, int p2_y)
        {
            _geometry = new IntParallelogram(p0_x, p0_y, p1_x, p1_y, p2_x, p2_y);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name = "geometry"></param>
        /// <param name = "parentBlock"></param>
        public TextLine(IntParallelogram geometry, TextBlock parentBlock)
        {
            // Initialize adds this line to parentBlock, so parentBlock must not be null. The
            // geometry is set before the line is attached.
            Initialize(geometry, parentBlock);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Implementation of toString()
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            return String.Format("TextLine,  {0} segments", GetNumberOfChildren());
        }

        /// <summary>
        /// CloneData customizes baseclass cloneData by using the
        /// TextLine generation method
        /// </summary>
        /// <returns></returns>
        public override IDocumentObject CloneData()
        {
            // Segments are cloned through their own CloneData and attached with AddChild in the
            // original order, so segment order is kept in the clone.
            TextLine tl = new TextLine();

            TextLineSegment tls;
            foreach (TextLineSegment tlsChild in _children)
            {
                tls = (TextLineSegment)tlsChild.CloneData();
                tl.AddChild(tls);
            }
            tl._geometry = _geometry;
            return tl;
        }

        /// <summary>
        /// FontChildren 
        /// </summary>
        public List<IDocumentObjectWithFont> FontChildren
        {
            get
            {
                // The segment level is flattened away: a line's font children are the words of all
                // its segments, in segment order. A new list is built on every call.
                List<IDocumentObjectWithFont> children = new List<IDocumentObjectWithFont>();
                foreach (TextLineSegment tls in this.TextLineSegments)
                {
                    foreach (Word w in tls.Words)
                    {
                        children.Add(w);
                    }
                }
                return children;
            }
        } //end FontChildren

        [XmlAttribute]
        public FontSource FontSource
        {
            get { return _fontSource; } /*R*/
            set { _fontSource = value; } /*W*/
        }

        /// <summary>
        /// Return the list of TextLineSegments
        /// </summary>
        public List<TextLineSegment> TextLineSegments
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
        /// Unlike TextBlock.GetFinalGeometry, this only returns the outline and does not store it
        /// as this line's geometry. An empty list, or a null result from the
        /// surrounding-parallelogram calculation, throws a Hint.
        /// </summary>
        public IntParallelogram GetFinalGeometry(List<IntParallelogram> segmentGeos)
        {
            IntParallelogram final = null;
            if (segmentGeos.Count > 0)
            {
                //Overall Baseline Detection
                final = IntParallelogram.GetSurroundingParallelogramOfNearlyParallelRectangularInputObjects(segmentGeos);
            }

            if (final == null)
            {
                throw new Hint(HintType.NullGeometryAfterUpdate);
            }
            return final;
        }

        /// <summary>
        /// rebuilds the TextLineSegment list from the words of the children in a very straight forward way.
        /// </summary>
        public void BuildFinalSegmentList()
        {
            if (TextLineSegments.Count == 0)
                return;

            // The vertical resolution of the first segment's page is used for every segment-start
            // test in this line.
            double pageResY = (TextLineSegments[0].GetPage()).VerticalResolution;

            // Words from all current segments are copied into one list. spaceWidths runs parallel
            // to it: spaceWidths[i] holds the blank width of the segment that words[i] came from.
            List<Word> words = new List<Word>();
            List<int> spaceWidths = new List<int>();
            foreach (TextLineSegment child in TextLineSegments)
            {
                words.AddRange(child.Words);
                foreach (Word w in child.Words)
                    spaceWidths.Add(child.BlankWidth);
            }

            // Leading and trailing space words are trimmed, so only indices
            // firstNonSeparatorWord..lastNonSpaceWord take part. The starting value 0 of
            // lastNonSpaceWord only matters when some non-space word exists.
            int firstNonSeparatorWord = -1;
            int lastNonSpaceWord = 0;
            for (int index = 0; index < words.Count; index++)
            {
                if (!words[index].IsSpace())
                {
                    if (firstNonSeparatorWord == -1)
                        firstNonSeparatorWord = index;
                    lastNonSpaceWord = index;
                }
            }

            // clear all segments
            if (firstNonSeparatorWord == -1)
            {
                // A line holding only space words ends up with no segments at all.
                TextLineSegments.Clear();
                return;
            }

            // Example: words [space, A, B, space, C] trim to the range 1..4. If C starts a new
            // segment relative to A, the first segment ends at word 3. Word 3 is a space, so it is
            // split off: the segments become [1..2] and [3..3], and C forms the last segment
            // [4..4]. Word 0 is dropped.
            List<TextLineSegment> newsegments = new List<TextLineSegment>();

            int segmentStart = firstNonSeparatorWord; // first position of new segment
            int x;

            for (int i = firstNonSeparatorWord; i <= lastNonSpaceWord; i++)
            {
                // Each segment begins at i. The reference word for the segment-start test is the
                // first word from i on that is neither a space nor a NonSpaceSeparators word.
                segmentStart = i; // first position of new segment
                Word currentWord = words[i];

                // find the first non separator word in the segment
                for (x = i; x <= lastNonSpaceWord; x++)
                {
                    if (!words[x].IsSpace() && words[x].WordType != WordType.NonSpaceSeparators)
                    {
                        currentWord = words[x];
                        break;
                    }
                }

                //start construction of segments;
                // - word isnt belongs to current segment -> start new segment

                int lastSegmentWord = lastNonSpaceWord;
                int index;
                for (index = x + 1; index <= lastNonSpaceWord; index++)
                {
                    // The scan starts after the reference word, so the reference word always stays
                    // in the current segment.
                    if (words[index].IsSegmentStart(currentWord, pageResY))
                    {
                        // found the first words in a segment

                        lastSegmentWord = index - 1; // last word in segment

                        // we want to have have a single-word segment only
                        // with space - we treat a blank surrounded by colons as space and not will be joined 
                        // to the next segment 
                        if (index > firstNonSeparatorWord + 1 && words[index - 1].WordType == WordType.NonSpaceSeparators && words[index - 2].WordType == WordType.Spaces)
                        {
                            // A NonSpaceSeparators word directly after a space is pushed into the
                            // next segment. The test index > firstNonSeparatorWord + 1 keeps index
                            // - 2 inside the trimmed range.
                            lastSegmentWord--;
                        }

                        // A trailing space becomes its own single-word segment. The end index
                        // given to TextLineSegment is inclusive, as the one-word tls2 shows. Each
                        // segment takes the blank width of its first word.
                        if (words[lastSegmentWord].IsSpace())
                        {
                            // move last word in separate segment
                            TextLineSegment tls1 = new TextLineSegment(spaceWidths[i], words, segmentStart, lastSegmentWord - 1);
                            newsegments.Add(tls1);

                            TextLineSegment tls2 = new TextLineSegment(spaceWidths[i], words, lastSegmentWord, lastSegmentWord);
                            newsegments.Add(tls2);
                        }
                        else
                        {
                            // normal
                            TextLineSegment tlsNor = new TextLineSegment(spaceWidths[i], words, segmentStart, lastSegmentWord);
                            newsegments.Add(tlsNor);
                        }

                        // The outer for loop's i++ then moves on to the first word after this
                        // segment.
                        i = lastSegmentWord; // for next segment
                        break;

                    }
                } // end inner loop (index)

                // boundary protection:
                if (index >= lastNonSpaceWord + 1)
                {
                    // no further segment start found - the rest forms the last segment.
                    break;
                }
            } // end outer loop (i)


            // happens on the end: Add the last segment - it is definitively 'not clean'
            TextLineSegment tls = new TextLineSegment(spaceWidths[segmentStart], words, segmentStart, lastNonSpaceWord);
            // Whatever is left from segmentStart to lastNonSpaceWord always becomes the final
            // segment.
            newsegments.Add(tls);

            // Old segments are removed only now, after all their words were copied out, and the
            // new segments are attached in order.
            RemoveAllChildren();
            foreach (TextLineSegment segNew in newsegments)
                AddChild(segNew);
            return; // DONE WITH SEGMENTATION!			

        } // end BuildFinalSegmentList

        public int InsertSegmentBefore(TextLineSegment successor, TextLineSegment newSegment)
        {
            // assumes that newSegment doesn't doesn't have a parent yet
            int succInx = _children.IndexOf(successor);
            // If successor is not a child, IndexOf gives -1 and that value is passed on to
            // InsertChild and returned.
            this.InsertChild(succInx, newSegment);
            return succInx;
        }

        public int InsertSegmentAfter(TextLineSegment predecessor, TextLineSegment newSegment)
        {
            // assumes that newSegment doesn't doesn't have a parent yet
            int predInx = _children.IndexOf(predecessor);
            // If predecessor is not a child, IndexOf gives -1, so newSegment is inserted at
            // position 0.
            this.InsertChild(predInx + 1, newSegment);
            return predInx + 1;
        }

        /// <summary>
        /// Check whether the TextLine is complete processed from PDF
        /// </summary>
        /// <returns></returns>
        public bool IsCompletelyFontProcessedFromPDF()
        {
            bool isValid = true;
            foreach (TextLineSegment textLineSegment in this.TextLineSegments)
            {
                if (!textLineSegment.IsCompletelyFontProcessedFromPDF())
                {
                    isValid = false;
                    break;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Check whether the textline is partially font processed from PDF
        /// </summary>
        /// <returns></returns>
        public bool IsPartiallyFontProcessedFromPDF()
        {
            // With no segments both checks return true, so an empty line counts as complete and as
            // not processed, but never as partial.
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
        /// Check whether the textline is not font processed from PDF at all
        /// </summary>
        /// <returns></returns>
        public bool IsNotFontProcessedFromPDFAtAll()
        {
            bool isValid = true;
            foreach (TextLineSegment textLineSegment in this.TextLineSegments)
            {
                if (!textLineSegment.IsNotFontProcessedFromPDFAtAll())
                {
                    isValid = false;
                    break;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Determines whether this line contains no real data  due to uncofident character recognition
        /// </summary>
        /// <returns></returns>
        public bool IsTotalReject()
        {
            bool totalReject = true;
            // Null segments are skipped. A line with no non-null segments counts as a total
            // reject.
            foreach (TextLineSegment tls in _children)
            {
                if (tls != null)
                {
                    if (!tls.IsTotalReject())
                    {
                        totalReject = false;
                        break;
                    }
                }
            }
            return totalReject;
        }

        /// <summary>
        /// Determines whether font information is available and whether its font family is valid
        /// </summary>
        /// <param name="validFamily"></param>
        /// <returns></returns>
        public bool HasValidFontInfo(out bool validFamily)
        {
            bool info = false;
            validFamily = false;
            // The setter accepts null, hence the check. Only the first font property decides the
            // family. The return value says whether any font info exists, independent of
            // validFamily.
            if (this.FontProperties != null && this.FontProperties.Count > 0)
            {
                info = true;
                FontFamily family = this.FontProperties[0].FontFamily;
                if (FontFamilyHelper.IsMachineFontKnownByName(family) || family == FontFamily.Handwriting || family == FontFamily.HandCursive || family == FontFamily.Inhomogeneous)
                {
                    validFamily = true;
                }
            }
            return info;
        }

        /// <summary>
        /// Get character size statistics
        /// </summary>
        public void GetCharacterSizeStatistics(out int avWidth, out int varWidth, out int avHeight, out int varHeight,
            out int avDistance, out int varDistance, out int totalCharacterCount, out int nonSeparatorCharacterCount)
        {
            // Variances use E[x²] − mean². For widths 10 and 14 the mean is 12 and E[x²] is
            // (100+196)/2 = 148, so the variance is 4. Results are rounded through
            // Constants.DoubleToInt; -1 means no data.
            double sumWidth = 0.0, varWidthDbl = 0.0, sumHeight = 0.0, varHeightDbl = 0.0;
            double sumDistance = 0.0, varDistance2 = 0.0;
            totalCharacterCount = 0;
            nonSeparatorCharacterCount = 0;
            int stepCount = 0;

            foreach (TextLineSegment seg in this.TextLineSegments)
            {
                // Resetting per segment means a distance is never measured across a segment
                // border.
                IntParallelogram prevCharGeo = null;

                // totalCharacterCount counts every child of the segment, while the statistics
                // below use only letters and digits.
                totalCharacterCount += seg.GetNumberOfChildren();

                foreach (Character c in seg.Characters)
                {
                    if (c.Proposals.Count <= 0 || !c.Proposals[0].IsLetterOrDigit())
                    {
                        // skip non-characters or unknown proposals and break the distance chain
                        prevCharGeo = null;
                        continue;
                    }
                    nonSeparatorCharacterCount++;

                    // width
                    IntParallelogram charGeo = c.Geometry;
                    double width = charGeo.GetWidth();
                    sumWidth += width;
                    varWidthDbl += width * width;

                    // height
                    double height = charGeo.GetHeight();
                    sumHeight += height;
                    varHeightDbl += height * height;

                    // distance
                    if (prevCharGeo != null)
                    {
                        // The gap to the previous letter or digit is the distance of this
                        // character's P2 from the line given by the previous character's TopRight
                        // and E2.
                        double distance = charGeo.P2.GetAbsoluteDistanceFromLine(prevCharGeo.TopRight, prevCharGeo.E2);
                        sumDistance += distance;
                        varDistance2 += distance * distance;
                        stepCount++;
                    }

                    prevCharGeo = charGeo;
                }
            }

            if (nonSeparatorCharacterCount > 0)
            {
                // width
                sumWidth /= nonSeparatorCharacterCount;
                varWidthDbl /= nonSeparatorCharacterCount;
                varWidthDbl -= sumWidth * sumWidth;
                avWidth = Constants.DoubleToInt(sumWidth);
                varWidth = Constants.DoubleToInt(varWidthDbl);

                // height
                sumHeight /= nonSeparatorCharacterCount;
                varHeightDbl /= nonSeparatorCharacterCount;
                varHeightDbl -= sumHeight * sumHeight;
                avHeight = Constants.DoubleToInt(sumHeight);
                varHeight = Constants.DoubleToInt(varHeightDbl);
            }
            else
            {
                avWidth = varWidth = avHeight = varHeight = -1;
            }

            // Distances need at least two neighbouring letters or digits within one segment;
            // otherwise both distance values stay -1.
            if (stepCount > 0)
            {
                // distance
                sumDistance /= stepCount;
                varDistance2 /= stepCount;
                varDistance2 -= sumDistance * sumDistance;
                avDistance = Constants.DoubleToInt(sumDistance);
                varDistance = Constants.DoubleToInt(varDistance2);
            }
            else
            {
                avDistance = varDistance = -1;
            }
        }

        #endregion

        #region member functions - internal

        /// <summary>
        /// Method to initialize a TextLine
        /// </summary>
        /// <param name = "geometry"></param>
        /// <param name = "parentBlock"></param>
        protected void Initialize(IntParallelogram geometry, TextBlock parentBlock)
        {
            this.Geometry = geometry;
            parentBlock.AddChild(this);
        }

        #endregion

    }
}
