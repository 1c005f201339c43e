using System;
using System.Collections.Generic;
using System.Linq;
using EvroLia.CharacterSetTools;
using EvroLia.DocumentObjects;
using EvroLia.Messaging;

namespace EvroLia.LogicalLayout
{
    /// <summary>
    /// Line estimator class, determine predominant font, ...
    /// </summary>
    public class LineFontEstimator : IFontEstimator
    {
        /// <summary>
        /// Both thresholds are zero, so no family/style candidate is filtered out when ranking.
        /// </summary>
        public const float UnknownThreshold = 0.0f;
        public const float RelativeToBestThreshold = 0.0f;
        /// <summary>
        /// A word counts as bold only if more than 40% of its symbols are bold.
        /// </summary>
        private const double BoldThreshold = 0.4;

        /// <summary>
        /// Data of the font estimator being a text line.
        /// </summary>
        protected TextLine _line;

        /// <summary>
        /// Font statistics of the current text line.
        /// </summary>
        protected FontStatistics _fontStatistics;

        protected List<Language> _languages = new List<Language>();

        /// <summary>
        /// Initializes a new instance of the <see cref="LineFontEstimator"/> class.
        /// </summary>
        /// <param name="line">text line.</param>
        /// <param name="languages">languages.</param>
        public LineFontEstimator(TextLine line, List<Language> languages)
        {
            _line = line;
            // Filled by GenerateFontStatistics; ProcessLineWithOCRContributions reads the words
            // back from this list.
            this.LowerLevelEstimators = new List<IFontEstimator>();
            _languages = languages;
        }

        #region Properties

        /// <summary>
        /// Gets the data which is processed.
        /// </summary>
        public IDocumentObjectWithFont Data
        {
            get
            {
                return _line;
            }
        }

        /// <summary>
        /// Property LowerLevelEstimators.
        /// Get or set the lower level estimator.
        /// </summary>
        public List<IFontEstimator> LowerLevelEstimators
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the font statistics of the line.
        /// </summary>
        /// <value>The font statistics.</value>
        public FontStatistics FontStatistics
        {
            get
            {
                return _fontStatistics;
            }

            // no set defined, use GenerateFontStatistics instead.
        }
        #endregion Properties

        #region Public methods

        /// <summary>
        /// Determine the predominant font out of the object level below.
        /// Set font family, style, and size.
        /// </summary>
        public void DetermineRepresentativeFont()
        {
            //  create statistics from (possibly garbage) info that came with character
            GenerateFontStatistics();

            // select most representative family/style/size from statistic
            List<KeyValuePair<uint, ulong>> famStyleSortedList = _fontStatistics.GetSortedListOfMostRepresentativeFontFamilyStyles(UnknownThreshold, RelativeToBestThreshold);
            // The size list is read only after GenerateFontStatistics has replaced the statistics
            // object.
            List<KeyValuePair<int, ulong>> sizeSortedList = this.FontStatistics.GetFrequencySortedFontSizeList();

            // Select most frequent size
            if ((sizeSortedList == null) || (sizeSortedList.Count == 0))
            {
                // A line with no sized font data cannot get a size, so it is reported instead of
                // guessed.
                throw new Hint(HintType.IncongruousData);
            }

            // One size, the most frequent, is applied to every family/style entry added for the
            // line.
            int size = sizeSortedList[0].Key;

            // Set family/style/size
            foreach (KeyValuePair<uint, ulong> famStyleCountPair in famStyleSortedList)
            {
                var fontProp = new FontProperty(famStyleCountPair.Key, size);
                // Entries are appended, not replaced, so calling this twice leaves the earlier
                // fonts at the front.
                this._line.FontProperties.Add(fontProp);
            }
        }

        /// <summary>
        /// Firstly generate the font statistics of this line.
        /// </summary>
        public void GenerateFontStatistics()
        {
            // Statistics are rebuilt from scratch, but the estimator list keeps growing on
            // repeated calls.
            this._fontStatistics = new FontStatistics();

            foreach (TextLineSegment segment in this._line.TextLineSegments)
            {
                if (segment != null)
                {
                    foreach (Word word in segment.Words)
                    {
                        // Words already font-processed from PDF add nothing to the line statistics
                        // and get no estimator.
                        if (word.IsNotFontProcessedFromPDFAtAll())
                        {
                            WordFontEstimator wordEstimator = new WordFontEstimator(word, _languages);
                            this.LowerLevelEstimators.Add(wordEstimator);
                            // Each word's font must be set before its properties are added to the
                            // line statistics.
                            wordEstimator.DetermineRepresentativeFont();
                            this._fontStatistics.AddFontPropertyList(word.FontProperties);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Plausibilize and homogenize Font
        /// </summary>
        public void HomogenizeFont()
        {
            // Lines whose fonts all came from PDF are left as they are.
            if ((this._line != null) && (!this._line.IsCompletelyFontProcessedFromPDF()))
            {
                this.ProcessLineWithOCRContributions();
            }
        }
        #endregion Model interface

        #region Public functions for testing

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public string DataInfoToString()
        {
            string outputStr = "Upper level: ";
            if (this._line.FontProperties.Count > 0)
            {
                outputStr = outputStr + this._line.FontProperties[0].FontFamily + "/" +
                           this._line.FontProperties[0].FontStyle + "/" +
                           this._line.FontProperties[0].FontSize;
            }

            outputStr = outputStr + " " + this._line.FontSource.ToString() + " ";
            return outputStr;
        }
        #endregion Public functions for testing
        #region Private functions

        private void ProcessLineWithOCRContributions()
        {
            // DetermineRepresentativeFont must have run first, because FontProperties[0] is
            // indexed without a check.
            FontFamily lineFamily = _line.FontProperties[0].FontFamily;

            // A style of 0 means no block style, and the line's own style is used further down.
            FontStyle lineStyle = 0;

            TextBlock block = (_line.Parent as TextBlock);
            if ((block != null) && (block.FontProperties.Count > 0))
            {
                lineStyle = block.FontProperties[0].FontStyle;
            }

            // Searched only once per line; it is the first line font that contrasts with the main
            // line family.
            FontFamily lineContrastFamily =
                GetBestContrastFamily(_line.FontProperties);

            // the reference font will be that of the line itself
            FontStyle refFontStyle = _line.FontProperties[0].FontStyle;
            int refFontSize = _line.FontProperties[0].FontSize;

            //
            // now let's iterate through the words in the line
            //
            foreach (IFontEstimator aEstimator in this.LowerLevelEstimators)
            {
                Word w = aEstimator.Data as Word;
                if (w == null) continue;
                // Space words keep whatever font they already have.
                if (w.IsSpace()) continue;


                // we process only words that are not well processed in themselves from PDFs
                if (w.IsNotFontProcessedFromPDFAtAll())
                {
                    FontFamily resultWordFamily = lineFamily;
                    FontStyle resultWordStyle = refFontStyle;
                    int resultFontSize = refFontSize;

                    // The word must already have at least one font property from its own
                    // estimator.
                    FontFamily wordFamily = w.FontProperties[0].FontFamily;
                    FontStyle wordStyle = w.FontProperties[0].FontStyle;
                    int wordFontSize = w.FontProperties[0].FontSize;

                    // The out value is overwritten by the return value of the same call.
                    bool wordFontSupportsWord = w.HasValidFontInfo(out wordFontSupportsWord);
                    bool wordFontKnownMachineAndSupportsWord = false;

                    // Only fonts known by name are checked against the word's characters;
                    // otherwise the flag stays false.
                    if (FontFamilyHelper.IsMachineFontKnownByName(wordFamily))
                    {
                        wordFontKnownMachineAndSupportsWord =
                          InstallationIndependentFontFamilyCharSetChecker.SupportsWord(w, wordFamily);
                    }

                    //
                    // try line family for this word, do nothing in this cases:
                    // 1 - when the word font supports the word, then there is no need to contest w.FontProperties[0].FontFamily.
                    // 2 - when the line font does not support the word, we will certainly change w.FontProperties[0].FontFamily.
                    //
                    if (InstallationIndependentFontFamilyCharSetChecker.SupportsWord(w, lineFamily))
                    {
                        // If the line font fits but the word font is unknown or does not fit, the
                        // word takes the line family by default.
                        if (wordFontKnownMachineAndSupportsWord)
                        {
                            ProcessSupportedLineFont(lineFamily, lineContrastFamily, w, wordFamily, ref resultWordFamily);
                        }
                    }
                    else
                    {
                        ProcessUnsupportedLineFont(w, wordFamily, ref resultWordFamily, wordFontKnownMachineAndSupportsWord);
                    }

                    // Runs after the family decisions so that a rejected word always ends with the
                    // bold variant of its machine or handwriting group.
                    if (w.IsTotalReject())
                    {
                        // (re-)set font family to appropriate one
                        resultWordFamily = SetFontOfRejectWord(resultWordFamily);
                        w.FontSource = FontSource.Unknown;
                    }

                    //
                    // check whether we have a reason to set a different style or font size
                    //
                    FontStyle refStyle = (lineStyle != 0) ? lineStyle : refFontStyle;

                    if (FontStyleHelper.Contrast(wordStyle, refStyle))
                    {
                        // normally, we will use the word's class property.
                        bool useWordStyle = true;

                        // this hack to prevent standard text with a few outbursts of bold characters to be classified as bold
                        // it could be removed if a good ocr-character-bold detection were implemented
                        if (wordStyle == FontStyle.Bold)
                        {
                            // Bold is taken only when the symbols back it, so a few bold character
                            // guesses do not make the whole word bold.
                            useWordStyle = IsCertainBoldWord(w);
                        }

                        if (useWordStyle)
                        {
                            resultWordStyle = wordStyle;
                        }
                    }

                    if (FontHelper.ContrastingSizes(wordFontSize, refFontSize))
                    {
                        resultFontSize = wordFontSize;
                    }

                    //
                    // for iec text block, if UnknownMachineprint had been recognized. It is a 
                    // ThaiText. We will increase the Thai font size slightly after resolving 
                    // overlapping lines
                    //
                    if (FontFamilyHelper.IsTypicalThai(resultWordFamily) && wordFamily == FontFamily.UnknownMachineprint)
                    {
                        // Example: size 10 becomes 16; the cast drops the fraction.
                        resultFontSize = (int)(resultFontSize * 1.6);
                    }

                    // Inserted at index 0 so that this result becomes the word's main font, with
                    // the older guesses kept after it.
                    w.FontProperties.Insert(0, new FontProperty(resultWordFamily, resultWordStyle, resultFontSize));
                }
            }
        }

        private static FontFamily SetFontOfRejectWord(FontFamily inputWordFamily)
        {
            FontFamily resultWordFamily = inputWordFamily;

            // Families that are neither machine nor handwriting pass through unchanged.
            if (FontFamilyHelper.IsMachine(inputWordFamily))
            {
                resultWordFamily = FontFamily.UnknownMachineprint;
            }
            else if (FontFamilyHelper.IsHandwriting(inputWordFamily))
            {
                resultWordFamily = FontFamily.UnknownHandwriting;
            }

            return resultWordFamily;
        }

        private static void ProcessSupportedLineFont(FontFamily lineFamily, FontFamily lineContrastFamily, Word word,
            FontFamily wordFamily, ref FontFamily resultWordFamily)
        {
            if (FontFamilyHelper.Contrast(wordFamily, lineFamily))
            {
                // we consider if the character in the word has only one FontFamily, 
                // or the two FontFamilys are contrast, then we will change the font family of world to that of the line.
                bool needSwitchLineFamily = false;
                // With one font the word has no alternative, so it is open to a switch.
                if (word.FontProperties.Count == 1)
                {
                    needSwitchLineFamily = true;
                }
                else if (!FontFamilyHelper.Contrast(wordFamily, word.FontProperties[1].FontFamily))
                {
                    needSwitchLineFamily = true;
                }

                // check if the word uses more than one font and its prominently not the styple of the line,
                // replace this family with the other font family of that character.
                if (needSwitchLineFamily && lineContrastFamily != FontFamily.Unknown &&
                      !FontFamilyHelper.Contrast(wordFamily, lineContrastFamily))
                {
                    resultWordFamily = lineContrastFamily;
                }
            }
        }

        private static bool IsCertainBoldWord(Word word)
        {
            bool isCertainlyBoldWord = false;
            int noSymbols = word.Symbols.Count;
            int noSymbolsInBoldFont = 0;
            foreach (CharacterProposal proposal in word.Symbols)
            {
                // Symbols without font properties count as not bold.
                if (((proposal.FontProperties != null) && (proposal.FontProperties.Count > 0)) && proposal.FontProperties[0].FontStyle == FontStyle.Bold)
                {
                    ++noSymbolsInBoldFont;
                }
            }

            //
            // if word contains only two symbols, they should be both marked as bold
            // to have the word set to bold.
            //
            if (noSymbols == 2)
            {
                // Two-symbol words need both symbols bold, since one bold symbol would already
                // exceed the 40% threshold.
                if (noSymbolsInBoldFont == 2)
                {
                    isCertainlyBoldWord = true;
                }
            }
            //
            // if word is longer than two symbols,
            // compute the percentage of bold symbols and
            // check this percentage against the bold threshold
            //
            else
            {
                // A word with no symbols gives 0/0 = NaN, which fails the comparison, so it is not
                // bold.
                double percentageOfBoldSymbols = (double)noSymbolsInBoldFont / (double)noSymbols;
                if (percentageOfBoldSymbols > BoldThreshold)
                {
                    isCertainlyBoldWord = true;
                }
            }

            return isCertainlyBoldWord;
        }

        private void ProcessUnsupportedLineFont(Word word, FontFamily wordFamily, ref FontFamily resultWordFamily,
            bool wordFontSupportsWord)
        {
            if (wordFontSupportsWord)
            {
                resultWordFamily = wordFamily;
                // The source is set to OCR when the word keeps its own recognized font, and to
                // Default when a font is chosen as a fallback.
                word.FontSource = FontSource.OCR;
            }
            else
            {
                // A positive pitch marks the word as monospaced, so only monospaced fonts are
                // looked for.
                bool isMonospaced = word.Pitch > 0;

                FontFamily tempFamily = InstallationIndependentFontFamilyCharSetChecker.FindFirstFontFromDictionarySupportingGivenWord(word, this._languages, isMonospaced);

                if (tempFamily != FontFamily.Unknown)
                {
                    resultWordFamily = tempFamily;
                }
                else
                {
                    // UnknownMachineprint is the fallback when no dictionary font covers the word.
                    resultWordFamily = FontFamily.UnknownMachineprint;
                }

                word.FontSource = FontSource.Replacement;
            }
        }

        private FontFamily GetBestContrastFamily(List<IFontProperty> alternativeList)
        {
            // search a contrast to the line's family

            FontFamily result = FontFamily.Unknown;

            // The list parameter is not read; the line's own properties are searched.
            FontFamily reference = this._line.FontProperties[0].FontFamily;

            int count = this._line.FontProperties.Count;

            // Starts at 1 to skip the reference family itself.
            for (int i = 1; i < count; i++)
            {
                if (FontFamilyHelper.Contrast(reference, this._line.FontProperties[i].FontFamily))
                {
                    result = this._line.FontProperties[i].FontFamily;
                    break;
                }
            }

            return result;
        }

        private FontProperty GetSurroundingFont(List<IFontProperty> predecessorFont, List<IFontProperty> successorFont, out bool fontSourceFromSuccessor)
        {
            IFontProperty fontProps = null;
            fontSourceFromSuccessor = false;
            // The predecessor wins whenever it is not null; an empty predecessor list throws on
            // [0].
            if (predecessorFont == null)
            {
                if (successorFont != null && successorFont.Count > 0)
                {
                    fontProps = successorFont[0];
                    fontSourceFromSuccessor = true;
                }
            }
            else
            {
                fontProps = predecessorFont[0];
                fontSourceFromSuccessor = false;
            }
            // The cast throws InvalidCastException if the stored property is another IFontProperty
            // type; null passes through.
            return (FontProperty)fontProps;
        }
        #endregion Private functions
    }
}
