/*
 * Derives block, line, segment and word font annotations bottom-up from their children and then
 * post-processes text lines. UpdateFont walks the tree first and aggregates afterwards: a family,
 * style or size that all valid children share is kept, and any disagreement turns it into
 * Inhomogeneous, or -2 for size. TextLine objects take a separate route that aggregates over words
 * across all segments and then updates the segments. AdjustPitch fills or estimates segment
 * pitches and can collect font size to pitch samples. AdjustSeparatorFont copies a neighbouring
 * word's font onto separator words. The last two read the fonts that UpdateFont leaves behind.
 */
using System.Collections.Generic;

using EvroLia.CharacterSetTools;
using EvroLia.DocumentObjects;
using EvroLia.DocumentObjects.Generic;
using EvroLia.Geometry;

namespace EvroLia.LogicalLayout
{
    /// <summary>
    /// Structure for final adjustment of a few font information, especially Pitch and SEPARATOR information.
    /// Especially, the goal of the FinalFontUpdater is to extend font annotations of a 
    /// parent item "parent" such that the following holds:
    /// The font annotations of the parent (a font family, a font style, a font size, and a font source)
    /// are the "mean" of the children of the parent.
    /// Furthermore, to handle few special cases that occurred several times:
    /// In case of a line, the pitch of its segments is adjusted, and the fonts of SEPARATOR words are aligned to their neighbours if possible.
    /// </summary>
    public partial class FinalFontUpdater
    {
        private List<Language> _languages = new List<Language>();
        /// <summary>
        /// -1 means no resolution is known: EstimateSegmentPitch then returns -1, and
        /// UpdateSizePitchStatistics keeps font sizes unconverted.
        /// </summary>
        private int _resolution = -1;
        /// <summary>
        /// Constructor. Gets the languages.
        /// </summary>
        /// <param name="languages">The languages to be used.</param>
        /// <param name="resolution">The resolution for pitch transformations.</param>
        public FinalFontUpdater(List<Language> languages, int resolution)
        {
            _resolution = resolution;
            _languages = languages;
        }
        /// <summary>
        /// Updates the font infromation of parent.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public void UpdateFont(IDocumentObjectWithFont parent)
        {
            // Font family recognition is on by default, so word results go through PolishWordFont.
            UpdateFont(parent, true);
        }
        /// <summary>
        /// Updates the font infromation of parent. In particular, "fontFamilyRecognition" defines, if the font family
        /// of words is determined.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="fontFamilyRecognition">if set to <c>true</c> [font family recognition].</param>
        public void UpdateFont(IDocumentObjectWithFont parent, bool fontFamilyRecognition)
        {
            // The type test is an exact match, so a subclass of TextLine takes the generic path
            // below, not the line path.
            if (parent.GetType() == typeof(TextLine))
            {
                // special update for lines:
                UpdateLineFont((TextLine)parent, fontFamilyRecognition);
                // UpdateLineFont updates the segments and words itself, so the generic aggregation
                // must not run on the line again.
                return;
            }
            // A parent with no font children keeps its annotations unchanged.
            if (parent.FontChildren.Count > 0)
            {
                // update all font nodes below parent:
                bool isWord = (parent.GetType() == typeof(Word));
                // Non-word parents update their children first, so the aggregate below reads
                // results that are already final. A word's children are not updated, and a word
                // whose FontSource is already set keeps its font.
                if (!isWord)
                foreach (IDocumentObjectWithFont current in parent.FontChildren)
                    UpdateFont(current, fontFamilyRecognition);

                // optimize the font of 'child'
                if (isWord && parent.FontSource != FontSource.Unset)
                {
                    // no update
                    return;
                }

                // These start values survive when no child supplies information: Unknown family
                // and source, Unset style, and size -1 for unknown, while -2 below means sizes
                // disagree.
                FontFamily familyResult = FontFamily.Unknown;
                FontStyle styleResult = FontStyle.Unset;
                int sizeResult = -1;
                FontSource sourceResult = FontSource.Unknown;
                int firstWithValidFontIndex;
                int firstWithValidFamilyIndex;
                // Returns the first child with valid font info, used for style and size, and the
                // first child whose HasValidFontInfo reports family info, used for family and
                // source; each is -1 if none exists.
                FindFirstChildWithValidFontInformation(parent, out firstWithValidFontIndex, out firstWithValidFamilyIndex);
                // If no child has valid font info, the generic path leaves the parent's
                // FontProperties and FontSource as they were.
                if (firstWithValidFontIndex != -1)
                {
                    if (firstWithValidFamilyIndex != -1)
                    {
                        // Family and source may come from a later child than style and size. Only
                        // the first FontProperties entry of a child is read.
                        familyResult = parent.FontChildren[firstWithValidFamilyIndex].FontProperties[0].FontFamily;
                        sourceResult = parent.FontChildren[firstWithValidFamilyIndex].FontSource;
                    }
                    styleResult = parent.FontChildren[firstWithValidFontIndex].FontProperties[0].FontStyle;
                    sizeResult = parent.FontChildren[firstWithValidFontIndex].FontProperties[0].FontSize;

                    bool canStop = false;
                    bool familyFlagSet = false;
                    bool styleFlagSet = false;
                    bool sizeFlagSet = false;
                    bool sourceFlagSet = false;
                    int numChildren = parent.FontChildren.Count;
                    // Each later child with valid info is compared with the seed values. For
                    // example, sizes 10, 10, 12 give -2, while styles Bold, Bold, Bold keep Bold.
                    for (int i = firstWithValidFontIndex + 1; i < numChildren; ++i)
                    {
                        bool hasFamilyInfo = true;
                        // Children whose font info is not valid are skipped completely and cannot
                        // make any value inhomogeneous.
                        if (parent.FontChildren[i].HasValidFontInfo(out hasFamilyInfo))
                        {
                            DocumentObjects.IFontProperty currFontInfo = parent.FontChildren[i].FontProperties[0];
                            FontSource currSource = parent.FontChildren[i].FontSource;
                            if (hasFamilyInfo)
                            {

                                // Any disagreement turns the family into Inhomogeneous, and once Inhomogeneous
                                // it stays Inhomogeneous. For example Arial, Arial, Courier gives Inhomogeneous.
                                if ((currFontInfo.FontFamily != familyResult) || (familyResult == FontFamily.Inhomogeneous))
                                {
                                    familyResult = FontFamily.Inhomogeneous;
                                    familyFlagSet = true;
                                }

                                // Unknown and Unset children never make the source Mixed;
                                // only a different recognised source does.
                                if (currSource != FontSource.Unknown && currSource != FontSource.Unset && currSource != sourceResult)
                                {
                                    // all calculation was made on mixed-source data --> mark as mixed:
                                    sourceResult = FontSource.Mixed;
                                    sourceFlagSet = true;
                                }
                            }

                            if (currFontInfo.FontStyle != styleResult || styleResult == FontStyle.Inhomogeneous)
                            {
                                styleResult = FontStyle.Inhomogeneous;
                                styleFlagSet = true;
                            }

                            // -2 is the size counterpart of Inhomogeneous: once reached it stays,
                            // as with the family and style rules above.
                            if (currFontInfo.FontSize != sizeResult || sizeResult == -2)
                            {
                                sizeResult = -2;
                                sizeFlagSet = true;
                            }

                            // The scan stops early only after all four values have turned
                            // inhomogeneous or Mixed. The source flag is set only by a differing
                            // recognised source, so children that all share one source are always
                            // scanned to the end.
                            if (familyFlagSet && styleFlagSet && sizeFlagSet && sourceFlagSet)
                            {
                                canStop = true;
                            }
                        }
                        if (canStop)
                        {
                            break;
                        }
                    }

                    // Words get extra handling after aggregation: with recognition on,
                    // PolishWordFont receives all four results by reference and may replace them.
                    if (isWord)
                    {
                        if (fontFamilyRecognition)
                        {
                            Word word = parent as Word;
                            PolishWordFont(word, ref familyResult, ref styleResult, ref sizeResult, ref sourceResult);
                        }
                        else
                        {
                            // Without family recognition a word keeps only a style: family, size
                            // and source are reset to unknown values.
                            familyResult = FontFamily.Unknown;
                            sizeResult = -1;
                            // An Inhomogeneous style is replaced by the most frequent OCR character style,
                            // and it stays Inhomogeneous only if no character has a concrete style.
                            if (styleResult == FontStyle.Inhomogeneous)
                            {
                                // find a representative style with the help of word characters
                                Word word = parent as Word;
                                FindRepresentativeStyle(word, ref styleResult);
                            }
                            sourceResult = FontSource.Unknown;
                        }
                    }

                    // The old property list is replaced by one holding the single aggregate entry,
                    // and the source is written even when it is Unknown.
                    parent.FontProperties = new List<IFontProperty>();
                    parent.FontProperties.Insert(0, new FontProperty(familyResult, styleResult, sizeResult));
                    parent.FontSource = sourceResult;
                }
            }
        }

        /// <summary>
        /// For each line, segments are visited left to right. The pitch of the last OCR segment
        /// with font properties is given to later OCR segments without properties and to Unset
        /// segments. Segments with any other source keep their pitch.
        /// </summary>
        public void AdjustPitch(TextBlock _block, Dictionary<FontFamily, Dictionary<int, List<int>>> familySpecificFontSizeToPitchListDictionary)
        {
            
            foreach (TextLine line in _block.TextLines)
            {
                // The pitch of the last OCR segment with font properties is carried to
                // later segments in the same line. It stays -1 until such a segment is found.
                int prevalentPitch = -1;
                foreach (TextLineSegment textLineSegment in line.TextLineSegments)
                {
                    if (textLineSegment.FontSource == FontSource.OCR)
                    {
                        if (textLineSegment.FontProperties.Count > 0)
                        {
                            FontFamily family = textLineSegment.FontProperties[0].FontFamily;
                            // Monospaced families keep a positive pitch and get an estimate if
                            // theirs is zero or negative. Other families get 0, and that 0 is also
                            // what later segments inherit.
                            if (FontFamilyHelper.IsMonospaced(family))
                            {
                                if (textLineSegment.Pitch <= 0)
                                {
                                    // The estimate can be -1 when no resolution or no characters
                                    // are available.
                                    textLineSegment.Pitch = EstimateSegmentPitch(textLineSegment);
                                }
                            }
                            else
                            {
                                // does not make sense:
                                textLineSegment.Pitch = 0;
                            }
                            prevalentPitch = textLineSegment.Pitch;
                        }
                        else
                        {
                            // use prevalent pitch:
                            textLineSegment.Pitch = prevalentPitch;
                        }
                    }
                    else if (textLineSegment.FontSource == FontSource.Unset)
                    {
                        // use prevalent pitch:
                        textLineSegment.Pitch = prevalentPitch; 
                    }

                    // if possible, update font specific character size to pitch relation:
                    if (textLineSegment.Pitch > 0 && familySpecificFontSizeToPitchListDictionary != null)
                    {
                        // Only positive pitches are recorded, so 0 for proportional fonts and -1
                        // for unknown are never recorded.
                        UpdateSizePitchStatistics(familySpecificFontSizeToPitchListDictionary, textLineSegment);
                    }
                }
            }
        }

        /// <summary>
        /// Gives separator words the font of the last non-separator word before them, outside
        /// OCR segments.
        /// </summary>
        public void AdjustSeparatorFont(TextBlock _block)
        {
            // Lines without font properties are skipped. The reference font and source are reset
            // for each line, so nothing carries over between lines.
            foreach (TextLine line in _block.TextLines)
            {
                // font vs separator font
                if (line.FontProperties.Count > 0)
                {
                    // Stays null until SetReferenceFont meets a non-separator word. Until then no
                    // separator in this line is changed.
                    IFontProperty prevFontProp = null;
                    FontSource fontSource = FontSource.Unset;
                    foreach (TextLineSegment segment in line.TextLineSegments)
                    {
                        // OCR segments are skipped entirely: their words neither change nor act as
                        // reference.
                        if (segment.FontSource != FontSource.OCR)
                        {

                            foreach (Word word in segment.Words)
                            {
                                // Words without symbols are ignored. Only the first symbol decides
                                // whether a word counts as a separator.
                                if (word.Symbols.Count>0)
                                {
                                    if (word.Symbols[0].IsSeparator())
                                    {
                                        bool assigned = false;
                                        // OCR separators may change family, but only
                                        // when the family supports the word's characters. Other
                                        // separators only take the properties when the family
                                        // already matches.
                                        if (word.FontSource == FontSource.OCR)
                                        {
                                            if ((word.FontProperties.Count > 0) && (prevFontProp != null) && (prevFontProp.FontFamily != word.FontProperties[0].FontFamily) && (InstallationIndependentFontFamilyCharSetChecker.SupportsWord(word, prevFontProp.FontFamily)))
                                            {
                                                // Here the family changes, so the source is taken
                                                // from the reference word as well.
                                                word.FontProperties[0] = prevFontProp;
                                                word.FontSource = fontSource;
                                                assigned = true;
                                            }
                                        }

                                        if (!assigned)
                                        {
                                            // A separator whose family already matches the
                                            // reference takes its properties, such as style and
                                            // size, but keeps its own source.
                                            if ((word.FontProperties.Count > 0) && (prevFontProp != null) && (prevFontProp.FontFamily == word.FontProperties[0].FontFamily))
                                            {
                                                word.FontProperties[0] = prevFontProp;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Non-separator words become the new reference for later
                                        // separators in the line.
                                        SetReferenceFont(word, ref prevFontProp, ref fontSource);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets style to the most frequent concrete style among OCR characters, or Inhomogeneous if there
        /// is none. Unknown and Unset characters are not counted, and a tie goes to the style
        /// met first in the dictionary.
        /// </summary>
        private void FindRepresentativeStyle(Word word, ref FontStyle style)
        {
            // Counts OCR characters per concrete style. Characters from other code sources are
            // ignored, and characters without properties count as Unknown.
            Dictionary<FontStyle, int> dictionaryStyleNumber = new Dictionary<FontStyle, int>();
            foreach (CharacterProposal symbol in word.Symbols)
            {
                if (symbol.CodeSource == Source.Ocr)
                {
                    FontStyle currStyle = FontStyle.Unknown;
                    if (symbol.FontProperties.Count > 0)
                    {
                        currStyle = symbol.FontProperties[0].FontStyle;
                    }

                    // The continue statements apply to the enclosing foreach, so Unknown and Unset
                    // styles are never counted.
                    switch (currStyle)
                    {
                        case FontStyle.Unknown:
                            continue;
                        case FontStyle.Unset:
                            continue;
                    }
                    
                    if (dictionaryStyleNumber.ContainsKey(currStyle))
                    {
                        dictionaryStyleNumber[currStyle]++;
                    }
                    else
                    {
                        dictionaryStyleNumber.Add(currStyle, 1);
                    }
                }
            }
            // With no counted character the dictionary is empty and the result stays
            // Inhomogeneous; strict greater-than keeps the earlier pair on ties.
            style = FontStyle.Inhomogeneous;
            int maxStyleFrequ = 0;
            foreach (KeyValuePair<FontStyle, int> pair in dictionaryStyleNumber)
            {
                if (pair.Value > maxStyleFrequ)
                {
                    maxStyleFrequ = pair.Value;
                    style = pair.Key;
                }
            }
        }

        private void FindRepresentativeSize(Word word, ref int size)
        {
            // Becomes the largest positive size among OCR characters, or -2 if there is none. For
            // example, OCR sizes 0, 9 and 11 give 11.
            size = -2;
            foreach (CharacterProposal symbol in word.Symbols)
            {
                if (symbol.CodeSource == Source.Ocr)
                {
                    int currSize = -1;
                    if (symbol.FontProperties.Count > 0)
                    {
                        currSize = symbol.FontProperties[0].FontSize;
                    }

                    if (currSize > 0 && (currSize > size))
                    {
                        size = currSize;
                    }
                }
            }
        }

        /// <summary>
        /// Special update of font properties for lines
        /// </summary>
        /// <param name="line">The line.</param>
        /// <param name="fontFamilyRecognition"></param>
        private void UpdateLineFont(TextLine line, bool fontFamilyRecognition)
        {
            // first, apply font detection on words:
            foreach (TextLineSegment textLineSegment in line.TextLineSegments)
                foreach (IDocumentObjectWithFont symbol in textLineSegment.FontChildren)
                    UpdateFont(symbol, fontFamilyRecognition);

            // optimize the font of the line
            FontFamily familyResult = FontFamily.Unknown;
            // Same start values and sentinels as the generic path in UpdateFont.
            FontStyle styleResult = FontStyle.Unset;
            int sizeResult = -1;
            FontSource sourceResult = FontSource.Unknown;

            int numTextLineSegments = line.TextLineSegments.Count;
            int i1 = -1; int i2 = -1; int i3 = -1; int i4 = -1;
            // Indices are segment and word pairs for the first word with valid font info and the
            // first word with family info, searched in reading order across segments.
            FindFirstWordWithValidFontInformation(line, out i1, out i2, out i3, out i4);
            int segmentIndexFont = i1; int wordIndexFont = i2; int segmentIndexFamily = i3; int wordIndexFamily = i4;
            // Unlike the generic path, the line's properties are overwritten even when no word has
            // valid info, leaving Unknown, Unset, -1 and Unknown.
            if (wordIndexFont != -1)
            {
                if (wordIndexFamily != -1)
                {
                    familyResult = line.TextLineSegments[segmentIndexFamily].Words[wordIndexFamily].FontProperties[0].FontFamily;
                    sourceResult = line.TextLineSegments[segmentIndexFamily].Words[wordIndexFamily].FontSource;
                }
                styleResult = line.TextLineSegments[segmentIndexFont].Words[wordIndexFont].FontProperties[0].FontStyle;
                sizeResult = line.TextLineSegments[segmentIndexFont].Words[wordIndexFont].FontProperties[0].FontSize;
                bool canStop = false;
                bool familyFlagSet = false;
                bool styleFlagSet = false;
                bool sizeFlagSet = false;
                bool sourceFlagSet = false;
                for (int i = segmentIndexFont; i < numTextLineSegments; ++i)
                {
                    int numWords = line.TextLineSegments[i].Words.Count;
                    // The scan continues after the seed word in its own segment and from the first
                    // word in each later segment, so words are compared in reading order.
                    int startj = i == segmentIndexFont ? wordIndexFont + 1 : 0;
                    for (int j = startj; j < numWords; ++j)
                    {
                        bool hasFamilyInfo = true;
                        if (line.TextLineSegments[i].Words[j].HasValidFontInfo(out hasFamilyInfo))
                        {
                            DocumentObjects.IFontProperty currFontInfo = line.TextLineSegments[i].Words[j].FontProperties[0];
                            FontSource currSource = line.TextLineSegments[i].Words[j].FontSource;
                            if (hasFamilyInfo)
                            {
                                // update Family/Source info:
                                if ((currFontInfo.FontFamily != familyResult) || (familyResult == FontFamily.Inhomogeneous))
                                {
                                    familyResult = FontFamily.Inhomogeneous;
                                    familyFlagSet = true;
                                }

                                if (currSource != FontSource.Unknown && currSource != FontSource.Unset && currSource != sourceResult)
                                {
                                    // all calculation was made on mixed-source data --> mark as mixed:
                                    sourceResult = FontSource.Mixed;
                                    sourceFlagSet = true;
                                }
                            }

                            if (currFontInfo.FontStyle != styleResult || styleResult == FontStyle.Inhomogeneous)
                            {
                                styleResult = FontStyle.Inhomogeneous;
                                styleFlagSet = true;
                            }

                            if (currFontInfo.FontSize != sizeResult || sizeResult == -2)
                            {
                                sizeResult = -2;
                                sizeFlagSet = true;
                            }

                            if (familyFlagSet && styleFlagSet && sizeFlagSet && sourceFlagSet)
                            {
                                canStop = true;
                            }
                        }

                        if (canStop)
                        {
                            break;
                        }
                    }

                    // Leaves the segment loop as well once all four values are inhomogeneous or
                    // Mixed.
                    if (canStop)
                    {
                        break;
                    }
                }
            }

            line.FontProperties = new List<IFontProperty>();
            line.FontProperties.Insert(0, new FontProperty(familyResult, styleResult, sizeResult));
            // The segments are aggregated only after the line. UpdateFont on a segment reaches its
            // font children again, and there a word whose FontSource is no longer Unset keeps its
            // font.
            line.FontSource = sourceResult;

            // now also update the symbol/font alignments by means of the line info
            foreach (TextLineSegment child in line.TextLineSegments)
                UpdateFont(child, fontFamilyRecognition);
        }

        /// <summary>
        /// Records the first child with valid font info. The search stops at the first child
        /// reporting family info, so a valid child found later is never returned.
        /// </summary>
        private void FindFirstChildWithValidFontInformation(IDocumentObjectWithFont parent, out int firstChildWithValidFontInformation, out int firstChildWithValidFamilyInformation)
        {
            firstChildWithValidFontInformation = -1;
            firstChildWithValidFamilyInformation = -1;
            int numChildren = parent.FontChildren.Count;
            for (int i = 0; i < numChildren; ++i)
            {
                // noFamilyInfo method is an improved validity check for IFontProperties 
                // which do have a valid style and size, but no font family information
                bool noFamilyInfo = false;
                // The out value is what UpdateFont reads as hasFamilyInfo. The returned value
                // marks valid style and size.
                bool hasOnlyFontInfo = parent.FontChildren[i].HasValidFontInfo(out noFamilyInfo);
                if (firstChildWithValidFontInformation == -1)
                {
                    if (hasOnlyFontInfo) firstChildWithValidFontInformation = i;
                }

                if (noFamilyInfo)
                {
                    firstChildWithValidFamilyInformation = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Same search as FindFirstChildWithValidFontInformation, over a line's words in segment
        /// order. The font indices are set before the stop check, so they can point to the same
        /// word that ends the search.
        /// </summary>
        private void FindFirstWordWithValidFontInformation(TextLine line, out int segmentIndexFont, out int wordIndexFont, out int segmentIndexFamily, out int wordIndexFamily)
        {
            segmentIndexFont = wordIndexFont = segmentIndexFamily = wordIndexFamily = -1;
            int numTextLineSegments = line.TextLineSegments.Count;
            bool complete = false;
            for (int i = 0; i < numTextLineSegments; ++i)
            {
                int numWords = 0;
                // A segment whose Words is null counts as having no words.
                if (line.TextLineSegments[i].Words != null)
                {
                    numWords = line.TextLineSegments[i].Words.Count;
                }

                for (int j = 0; j < numWords; ++j)
                {
                    bool noFamilyInfo = false;
                    bool hasOnlyFontInfo = line.TextLineSegments[i].Words[j].HasValidFontInfo(out noFamilyInfo);
                    if (wordIndexFont == -1)
                    {
                        if (hasOnlyFontInfo)
                        {
                            segmentIndexFont = i;
                            wordIndexFont = j;
                        }
                    }


                    if (noFamilyInfo)
                    {
                        segmentIndexFamily = i;
                        wordIndexFamily = j;
                        complete = true;
                        break;
                    }
                }

                if (complete) break;
            }
        }

        /// <summary>
        /// Estimates the pitch as average character width: segment width divided by the symbol
        /// count of all its words, converted to millimetres.
        /// </summary>
        private int EstimateSegmentPitch(TextLineSegment segment)
        {
            int newPitch = -1;
            int numChars = 0;
            foreach (Word value in segment.Words)
            {
                numChars += value.Symbols.Count;
            }
            if (_resolution != -1 && numChars > 0)
            {
                // The cast selects the geometry of the physical segment unit. For example, a width
                // of 300 pixels over 10 symbols gives 30 pixels per character.
                double widthPixel = ((PhysicalUnitWithParentChildrenAndGeometry<TextLine, Character>)segment).Geometry.GetWidth() / numChars;
                double widthMM = Constants.TransformPixelToMm(widthPixel, _resolution);
                // The pitch is in hundredths of a millimetre, rounded by adding 0.5 before
                // truncation; for example, 2.54 mm becomes 254.5 and then 254.
                double result = widthMM * 100.0 + 0.5;
                newPitch = (int)result;
            }
            return newPitch;
        }

        /// <summary>
        /// Adds the segment's pitch as one sample under family and font size. The nested dictionary
        /// is created on demand.
        /// </summary>
        private void UpdateSizePitchStatistics(Dictionary<FontFamily, Dictionary<int, System.Collections.Generic.List<int>>> familySpecificFontSizeToPitchDictionary, TextLineSegment segment)
        {
            if (segment.FontProperties.Count > 0)
            {
                FontFamily family = segment.FontProperties[0].FontFamily;
                int fontSize = segment.FontProperties[0].FontSize;
                if (_resolution != -1)
                {
                    // With a known resolution the pixel size is converted to points and rounded;
                    // for example, 11.6 becomes 12.
                    fontSize = (int)(Constants.TransformPixelToPoint(segment.FontProperties[0].FontSize, _resolution) + 0.5);
                }

                // Samples are kept only for machine fonts known by name.
                if (FontFamilyHelper.IsMachineFontKnownByName(family))
                {
                    // Unknown families dont help to get a impression what is the pitch of a font family with a certain font size
                    if (familySpecificFontSizeToPitchDictionary.ContainsKey(family))
                    {
                        Dictionary<int, List<int>> fontSizeToListPitch = familySpecificFontSizeToPitchDictionary[family];
                        // Sizes that are zero or negative after conversion are dropped in both
                        // branches.
                        if (fontSize > 0)
                        {
                            if (fontSizeToListPitch.ContainsKey(fontSize))
                            {
                                List<int> existingSamples = fontSizeToListPitch[fontSize];
                                existingSamples.Add(segment.Pitch);
                                return;
                            }

                            List<int> newSamples = new List<int>();
                            newSamples.Add(segment.Pitch);
                            fontSizeToListPitch.Add(fontSize, newSamples);
                            return;
                        }
                    }
                    else
                    {
                        if (fontSize > 0)
                        {
                            List<int> newSamples = new List<int>();
                            newSamples.Add(segment.Pitch);
                            Dictionary<int, List<int>> fontSizes = new Dictionary<int, List<int>>();
                            fontSizes.Add(fontSize, newSamples);
                            familySpecificFontSizeToPitchDictionary.Add(family, fontSizes);
                        }
                    }
                }
            }
        }
    }
}
