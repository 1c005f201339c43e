namespace EvroLia.LogicalLayout
{
    using EvroLia.CharacterSetTools;
    using EvroLia.DocumentObjects;
    using EvroLia.Messaging;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class IndexedFontResolver
    {
        #region member
        /// <summary>
        /// Constant describing limiting the relative wrongly OCRed indexed font characters to a certain percentage of the total wrongly OCRedindexed font characters
        /// </summary>
        private const double TotalThreshold = 0.1;
        /// <summary>
        /// List of languages that should be taken into account while resolving the names of indexed machine fonts
        /// </summary>
        private List<Language> _languages = new List<Language>();
        /// <summary>
        /// Observation list afther iteration 0.
        /// </summary>
        private Dictionary<FontFamily, Dictionary<FontFamily, UInt64>> _indexedFontToFontNameStatistics = new Dictionary<FontFamily, Dictionary<FontFamily, ulong>>();
        /// <summary>
        /// Dictionary that holds number of occurances of a given unique PDF character proposal that belongs to an indexed font
        /// </summary>
        private Dictionary<FontFamily, ulong> _uniquePDFCharactersWithGivenIndexedFont = new Dictionary<FontFamily, ulong>();
        /// <summary>
        /// Dictionary that holds number of occurances of a given indexed font inside the pitch of a TextLineSegment
        /// </summary>
        private Dictionary<FontFamily, ulong> _indexedFontToPitchStatistics = new Dictionary<FontFamily, ulong>();
        /// <summary>
        /// Dictionary that holds number of occurances of a given unique PDF character proposal that belongs to an indexed font and that has an additional OCR proposal with identical Code
        /// </summary>
        private Dictionary<FontFamily, ulong> _synchronizedUniquePDFCharactersWithGivenIndexedFont = new Dictionary<FontFamily, ulong>();
        /// <summary>
        /// Knowledge about the correspondence of indexed fonts -> machine fonts. Gets updated after each iteration
        /// </summary>
        private Dictionary<FontFamily, FontPlusSource> _indexedFontToKnownFont = new Dictionary<FontFamily, FontPlusSource>();
        /// <summary>
        /// Dictionary that holds needed fontcharacterset for every used font. Read from DociumentCharacterSet
        /// </summary>
        private Dictionary<FontFamily, CharacterSet> _fontIndexToCharacterSet = new Dictionary<FontFamily, CharacterSet>();
        #endregion

        #region c'tor
        /// <summary>
        /// Initializes an instance of the <see cref="IndexedFontResolver"/> class.
        /// </summary>
        /// <param name="languages"></param>
        public IndexedFontResolver(List<Language> languages)
        {
            _languages = languages;
        }
        #endregion

        #region public methods
        /// <summary>
        /// Method resolves all indexed font occurences into pure machine font names.
        /// </summary>
        /// <param name="doc">The doc.</param>
        /// <param name="withOCRVote">if set to <c>true</c> [additional OCR on glyph level is available].</param>
        public void ProcessIndexedFonts(Document doc, bool withOCRVote = false)
        {
            // Statistics must be collected first, because both resolve branches read only the
            // dictionaries that this call fills.
            GenerateStatistics(doc, withOCRVote);

            // With OCR votes, the mapping comes from the vote tables. Without them, each font's
            // collected character set is matched against the font dictionary.
            if (withOCRVote)
            {
                ResolveAllIndexedFonts_CaseOCRInfoAvailable();
            }
            else
            {
                ResolveAllIndexedFonts_CasePureEText();
            }

            // This rewrites the documents' fonts in place and runs last, so it sees the finished
            // mapping. An indexed font with no mapping entry is set to Arial with Unknown.
            ResolveCharacterFonts(doc);
        }

        /// <summary>
        /// Method iterates over all document characters and generates statistics data needed for later font resolvement
        /// </summary>
        /// <param name="doc">The doc.</param>
        public void GenerateStatistics(Document doc, bool withOCRVote)
        {
            foreach (var p in doc.Pages)
            {
                foreach (var b in p.Blocks)
                {
                    var tb = b as TextBlock;
                    if (tb != null)
                    {
                        foreach (var tl in tb.TextLines)
                        {
                            foreach (var r in tl.TextLineSegments)
                            {
                                // Only a positive pitch marks a pitch segment; zero or a negative
                                // pitch counts as outside.
                                var pitchSegment = r.Pitch > 0;
                                GenerateStatistics(r.Characters, withOCRVote, pitchSegment);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method iterates over the given characters and generates statistics data needed for later font resolvement
        /// </summary>
        /// <param name="characters">The characters.</param>
        public void GenerateStatistics(List<Character> characters, bool withOCRVote, bool pitch = false)
        {
            // The OCR path counts uniqueness, pitch and font votes. The pure text path only
            // collects character codes per indexed font.
            if (withOCRVote)
            {
                foreach (var c in characters)
                {
                    UpdateStatisticsWithCharacterData_CaseOCRInfoAvailable(c, pitch);
                }
            }
            else
            {
                foreach (var c in characters)
                {
                    UpdateStatisticsWithCharacterData_CasePureEText(c);
                }
            }
        }

        /// <summary>
        /// Mediate between different indexed fonts and known fonts by using voting
        /// </summary>
        /// <returns>Returns dictionary of mapped indexed fonts to known machine fonts</returns>
        public Dictionary<FontFamily, FontPlusSource> ResolveAllIndexedFonts_CaseOCRInfoAvailable()
        {
            // Only fonts that have a vote table are resolved here. A font seen only in characters
            // with several machine print proposals gets a character set but no table, so it has no
            // entry and falls to Arial later.
            foreach (var indexedFont in _indexedFontToFontNameStatistics.Keys)
            {
                var knownFont = EvaluateFontFrequencyList(indexedFont);

                _indexedFontToKnownFont[indexedFont] = knownFont;
            }

            return _indexedFontToKnownFont;
        }

        /// <summary>
        /// Method resolves all indexed font occurences into pure machine font names.
        /// </summary>
        /// <returns></returns>
        public Dictionary<FontFamily, FontPlusSource> ResolveAllIndexedFonts_CasePureEText()
        {
            foreach (var indexedFontIndex in _fontIndexToCharacterSet.Keys)
            {
                // The last argument is false, so the pitch preference is never used in the pure
                // text path.
                FontFamily knownFont = InstallationIndependentFontFamilyCharSetChecker.FindFirstFontFromDictionarySupportingGivenCharSet(_fontIndexToCharacterSet[indexedFontIndex], _languages, false);
                // Any result other than Arial counts as a dictionary proposal; Arial is marked as
                // the default fallback.
                var fontSource = FontSource.Replacement;
                if (knownFont == FontFamily.Arial)
                    fontSource = FontSource.Unknown;
                var fontPlus = new FontPlusSource(knownFont, fontSource);

                _indexedFontToKnownFont[indexedFontIndex] = fontPlus;
            }

            return _indexedFontToKnownFont;
        }

        /// <summary>
        /// Resets the statistics dicts to make the process rerunable
        /// </summary>
        public void ResetStatistics()
        {
            // The indexed font to known font mapping is not cleared here. A rerun overwrites
            // entries for fonts it sees again and keeps the others.
            _fontIndexToCharacterSet.Clear();
            _indexedFontToFontNameStatistics.Clear();
            _indexedFontToPitchStatistics.Clear();
            _synchronizedUniquePDFCharactersWithGivenIndexedFont.Clear();
            _uniquePDFCharactersWithGivenIndexedFont.Clear();
        }
        #endregion

        #region private methods
        /// <summary>
        /// Statistics generation for case of additional OCR hypotheses
        /// </summary>
        /// <param name="character">The character.</param>
        private void UpdateStatisticsWithCharacterData_CaseOCRInfoAvailable(Character character, bool pitch)
        {
            var uniquePDFProposalCount = character.GetNumberOfProposalsOfSource(Source.PDF);
            // Exactly one machine print proposal feeds all statistics. Several feed only the
            // character set of the best proposal's font. Zero proposals leave the statistics
            // unchanged.
            if (uniquePDFProposalCount == 1)
            {
                var proposal = character.GetBestProposalOfSource(Source.PDF);
                // A machine print proposal without font properties is treated as unexpected and
                // stops the whole run with a Hint.
                if (proposal.FontProperties.Count == 0)
                    throw new Hint(HintType.UNEXPECTEDBEHAVIOUR_EXCEPTION);
                // Only the first font property is taken as the indexed font.
                var font = proposal.FontProperties[0].FontFamily;
                if (FontFamilyHelper.IsIndexedMachineFont(font))
                {
                    ProcessIndexedMachineFontOfUniquePDFProposal(character, pitch, proposal, font);
                }
            }
            else if (uniquePDFProposalCount > 1)
            {
                var proposal = character.GetBestProposalOfSource(Source.PDF);
                if (proposal.FontProperties.Count == 0)
                    throw new Hint(HintType.UNEXPECTEDBEHAVIOUR_EXCEPTION);
                var font = proposal.FontProperties[0].FontFamily;
                if (FontFamilyHelper.IsIndexedMachineFont(font))
                {
                    AddPDFProposalToFontSpecificCodeCollection(font, proposal);
                }
            }
        }

        /// <summary>
        /// Method processes a unique character proposal that has a valid PDF proposal
        /// </summary>
        /// <param name="character"></param>
        /// <param name="pitch"></param>
        /// <param name="pdfProposal"></param>
        /// <param name="PDFFontFamily"></param>
        private void ProcessIndexedMachineFontOfUniquePDFProposal(Character character, bool pitch, CharacterProposal pdfProposal, FontFamily PDFFontFamily)
        {
            /* A. DimensionA: akumulate number of unique proposals for indexed fonts */
            if (_uniquePDFCharactersWithGivenIndexedFont.ContainsKey(PDFFontFamily))
                _uniquePDFCharactersWithGivenIndexedFont[PDFFontFamily]++;               //indexed font known, add 1 
            else
                _uniquePDFCharactersWithGivenIndexedFont.Add(PDFFontFamily, 1);         //indexed font unknown, add font, set value to 1


            /* B. DimensionB: akumulate number of unique proposals for indexed fonts on positions inside a pitch */
            if (pitch)
            {
                // This counter is only ever raised together with the unique counter above, so it
                // never exceeds it. That keeps the unsigned subtraction in
                // TryToFindCertainBestFont from wrapping.
                if (_indexedFontToPitchStatistics.ContainsKey(PDFFontFamily))
                    _indexedFontToPitchStatistics[PDFFontFamily]++;               //indexed font known, add 1 
                else
                    _indexedFontToPitchStatistics.Add(PDFFontFamily, 1);         //indexed font unknown, add font, set value to 1
            }


            /* C. Iteration over OCR proposals */
            foreach (var p in character.Proposals)
            {
                // Every machine print proposal of the character adds its code to the indexed
                // font's set, not only the best one.
                if (p.CodeSource == Source.PDF)
                {
                    AddPDFProposalToFontSpecificCodeCollection(PDFFontFamily, p);
                }
                else
                {
                    // Other proposals vote only when their code equals the best machine print
                    // proposal's code.
                    ProcessNonPDFProposal(pdfProposal, PDFFontFamily, p);
                }
            }

            /* D. DimensionD: akumulate counter of indexed font that has no associated OCR proposals at all */
            if (!_indexedFontToFontNameStatistics.ContainsKey(PDFFontFamily))
            {
                // This seed runs after the votes, so it only applies when no OCR proposal agreed.
                // It makes sure a table exists for the later lookup. Arial is filtered from real
                // votes, so an Arial entry can only come from here, with count 1.
                var hypotheses = new Dictionary<FontFamily, UInt64>();
                hypotheses.Add(FontFamily.Arial, 1);
                _indexedFontToFontNameStatistics.Add(PDFFontFamily, hypotheses);
            }
        }

        /// <summary>
        /// Method adds a PDF proposal to the proper code - font combination
        /// </summary>
        /// <param name="PDFFontFamily"></param>
        /// <param name="codeProposal"></param>
        private void AddPDFProposalToFontSpecificCodeCollection(FontFamily PDFFontFamily, CharacterProposal codeProposal)
        {
            if (_fontIndexToCharacterSet.ContainsKey(PDFFontFamily))
            {
                //the font is known
                _fontIndexToCharacterSet[PDFFontFamily].Add(codeProposal.Code);
            }
            else
            {
                //the font is unknown: create new entry for character set of this font'
                var characterSet = new CharacterSet(codeProposal.Code, codeProposal.Code);
                _fontIndexToCharacterSet.Add(PDFFontFamily, characterSet);
            }
        }

        /// <summary>
        /// Method processes a proposal of origin other than machine font, that is associated with an indexed font
        /// </summary>
        /// <param name="associatedPdfProposal"></param>
        /// <param name="PDFFontFamily"></param>
        /// <param name="codeProposal"></param>
        private void ProcessNonPDFProposal(CharacterProposal associatedPdfProposal, FontFamily PDFFontFamily, CharacterProposal codeProposal)
        {
            // process each indexed font - code font combination
            if (associatedPdfProposal.Code == codeProposal.Code)
            {
                /* Dimension C: akumulate number of unique proposals for indexed fonts that have additional OCR proposal */
                if (_synchronizedUniquePDFCharactersWithGivenIndexedFont.ContainsKey(PDFFontFamily))
                    _synchronizedUniquePDFCharactersWithGivenIndexedFont[PDFFontFamily]++;                     //indexed font known, add 1 
                else
                    _synchronizedUniquePDFCharactersWithGivenIndexedFont.Add(PDFFontFamily, 1);                     //indexed font unknown, add font, set value to 1


                /* Dimension E: akumulate number of indexed font + ocr font */
                if (!_indexedFontToFontNameStatistics.ContainsKey(PDFFontFamily))
                {
                    // The table may stay empty if every OCR font below is filtered out. The entry
                    // still exists, so later lookups by key succeed.
                    var hypotheses = new Dictionary<FontFamily, UInt64>();
                    _indexedFontToFontNameStatistics.Add(PDFFontFamily, hypotheses);
                }
                foreach (FontProperty fP in codeProposal.FontProperties)
                {
                    var OCRFontFamily = fP.FontFamily;
                    // Handwriting, Arial, value 0 and UnknownFamily are never counted as votes.
                    if (IsUselessOCRFont(OCRFontFamily))
                        continue;
                    // The table is fetched per property but is the same table each time.
                    var differentFonts = _indexedFontToFontNameStatistics[PDFFontFamily];
                    if (differentFonts.ContainsKey(OCRFontFamily))
                        differentFonts[OCRFontFamily]++;                                       //font known, add 1 
                    else
                        differentFonts.Add(OCRFontFamily, 1);                                //font unknown, add font, set value to 1
                }
            }
        }

        /// <summary>
        /// Method filters all those underrepresented fonts. eg. font which typically should not appear like handwriting, fonts without name
        /// </summary>
        /// <param name="OCRFontFamily"></param>
        /// <returns></returns>
        private static bool IsUselessOCRFont(FontFamily OCRFontFamily)
        {
            bool serviceFontFound = false;
            if (FontFamilyHelper.IsHandwriting(OCRFontFamily))
            {
                serviceFontFound = true;
            }
            else if (OCRFontFamily == FontFamily.Arial || OCRFontFamily == 0 || OCRFontFamily == FontFamily.Unknown)
            {
                serviceFontFound = true;
            }
            return serviceFontFound;
        }

        /// <summary>
        /// Collects usefull statistics data for machine fonts
        /// </summary>
        /// <param name="character"></param>
        private void UpdateStatisticsWithCharacterData_CasePureEText(Character character)
        {
            // Pure text characters must carry exactly one proposal with exactly one font property;
            // anything else stops the run with a Hint.
            if (character.Proposals.Count != 1)
                throw new Hint(HintType.UNEXPECTEDBEHAVIOUR_EXCEPTION);
            var proposal = character.Proposals[0];
            if (proposal.FontProperties.Count != 1)
                throw new Hint(HintType.UNEXPECTEDBEHAVIOUR_EXCEPTION);
            var font = proposal.FontProperties[0].FontFamily;
            if (FontFamilyHelper.IsIndexedMachineFont(font))
            {
                AddPDFProposalToFontSpecificCodeCollection(font, proposal);
            }
        }

        /// <summary>
        /// Method processes a frequency table of font names that are associated with an indexed machine font
        /// </summary>
        /// <param name="indexedFont">The indexed font.</param>
        /// <returns>Known machine font corresponding to indexed font</returns>
        private FontPlusSource EvaluateFontFrequencyList(FontFamily indexedFont)
        {
            FontPlusSource fontPlusSource;         //output variable

            //prepare frequency list
            var fontNameStatisticsPerFont = _indexedFontToFontNameStatistics[indexedFont];
            var sortedFontFrequencyList = new List<KeyValuePair<FontFamily, UInt64>>();

            // Every table is created as a new dictionary when it is added, so this check only
            // guards the sort.
            if (fontNameStatisticsPerFont != null)
            {
                // The sort produces a list ordered by vote count, highest first, so index 0 is the
                // most voted font.
                SortFontFrequencyList(fontNameStatisticsPerFont, out sortedFontFrequencyList);
            }

            // The returned flag is discarded; only the chosen font and its source are used.
            TryToFindCertainBestFont(indexedFont, sortedFontFrequencyList, out fontPlusSource);

            return fontPlusSource;
        }

        /// <summary>
        /// Method sorts the font frequency list stored in a dictionary in a list
        /// </summary>
        /// <param name="inputList">Input list.</param>
        /// <param name="outputList">The output list.</param>
        private void SortFontFrequencyList(Dictionary<FontFamily, UInt64> inputList, out List<KeyValuePair<FontFamily, UInt64>> outputList)
        {
            outputList = new List<KeyValuePair<FontFamily, UInt64>>();
            
            // Copy to list
            foreach (var f in inputList)
            {
                outputList.Add(f);
            }

            // BubbleSortFontFrequencyList
            bool swapped = true;
            // This is a bubble sort in descending order. Only strictly greater counts are swapped,
            // so ties keep the dictionary's enumeration order. For example, counts {A:2, B:5, C:5}
            // become B, C, A.
            var numberOfElements = outputList.Count;
            while (swapped != false)
            {
                swapped = false;
                for (int i = 0; i < numberOfElements - 1; i++)
                {
                    var item0 = outputList[i + 1];
                    var field1 = item0.Value;
                    if (field1 > outputList[i].Value)
                    {
                        var tempVal = outputList[i];
                        outputList[i] = outputList[i + 1];
                        outputList[i + 1] = tempVal;
                        swapped = true;
                    }
                }
            }
        }

        /// <summary>
        /// Method decides if font is justified to be set as the best font
        /// </summary>
        /// <param name="indexedFont">Indexed font.</param>
        /// <param name="frequencyList">Frequency list.</param>
        /// <param name="fontPlusSource">The best font.</param>
        /// <returns>Returns true if knwon font exists</returns>
        private bool TryToFindCertainBestFont(FontFamily indexedFont, List<KeyValuePair<FontFamily, UInt64>> frequencyList, out FontPlusSource fontPlusSource)
        {
            /* guess result is Arial */
            fontPlusSource = new FontPlusSource(FontFamily.Arial, FontSource.Unknown);

            // This starts false, so the pitch preference is only used when the font has both a
            // unique count and a pitch count.
            bool rvFont = false;
            bool rvLogistiPull = true;

            // check ratio
            if (_uniquePDFCharactersWithGivenIndexedFont.ContainsKey(indexedFont) && _indexedFontToPitchStatistics.ContainsKey(indexedFont))
            {
                var numberOfUniquePDFCharsInPitch = _indexedFontToPitchStatistics[indexedFont];
                // This subtraction cannot underflow, because the pitch count is never above the
                // unique count.
                var numberOfUniquePDFCharsOutsidePitch = _uniquePDFCharactersWithGivenIndexedFont[indexedFont] - numberOfUniquePDFCharsInPitch;
                // The font counts as pitch only if more than half of its unique characters lie in
                // pitch segments. For example, 6 of 10 gives 6 > 4, so true; 5 of 10 gives false.
                rvFont = numberOfUniquePDFCharsInPitch > numberOfUniquePDFCharsOutsidePitch;
            }

            /* decide if machine font or OCR */
            bool rvLambdaContains = false;
            // An empty list, or a most voted font that is not a known machine font, sends the
            // choice to the character set dictionary lookup.
            if (frequencyList == null | frequencyList.Count == 0)
            {
                rvLambdaContains = true;
            }
            else if (!FontFamilyHelper.IsMachineFontKnownByName(frequencyList[0].Key))
            {
                rvLambdaContains = true;
            }

            // case OCR           
            if (rvLambdaContains)
            {
                // This uses the character set collected for the indexed font. The pitch result
                // steers the dictionary choice.
                FontFamily machineFont = InstallationIndependentFontFamilyCharSetChecker.FindFirstFontFromDictionarySupportingGivenCharSet(_fontIndexToCharacterSet[indexedFont], _languages, rvFont);
                fontPlusSource.FontFamily = machineFont;
                // An Arial result keeps the preset Unknown source.
                if (machineFont != FontFamily.Arial)
                {
                    fontPlusSource.FontSource = FontSource.Replacement;
                }
                rvLogistiPull = false;
            }
            // case Machine Font
            else
            {
                //check frequency
                rvLogistiPull = TryToFindCertainBestFontFromOCRSuggestions(indexedFont, frequencyList, ref fontPlusSource, rvFont);
            }

            return rvLogistiPull;
        }

        private bool TryToFindCertainBestFontFromOCRSuggestions(FontFamily indexedFont, List<KeyValuePair<FontFamily, UInt64>> frequencyList, ref FontPlusSource fontPlusSource, bool pitch)
        {
            var numberOfProposalsForThisFont = GetTotalNumberOfSynchronizedProposals(indexedFont);
            bool contained = false;
            bool rv = true;
            FontFamily rvMachineFont = FontFamily.Unknown;
            // The list is walked from most to least voted. The first font that is known by name
            // and covers the whole character set wins, even if it is not the top entry.
            for (int i = 0; i < frequencyList.Count; i++)
            {
                var analogFontPair = frequencyList[i];
                rvMachineFont = analogFontPair.Key;
                if (FontFamilyHelper.IsMachineFontKnownByName(rvMachineFont))
                {
                    contained = InstallationIndependentFontFamilyCharSetChecker.SupportsCharSet(_fontIndexToCharacterSet[indexedFont], rvMachineFont);
                    if (contained)
                    {
                        // The ratio always uses the top entry's count, whichever font was chosen.
                        // For example, 3 top votes out of 40 gives 0.075, which is below 0.1, so
                        // false is returned. The font is still set either way.
                        var ratio = (double)(frequencyList[0].Value) / (double)numberOfProposalsForThisFont;
                        if (ratio < TotalThreshold)
                        {
                            rv = false;
                        }
                        fontPlusSource.FontFamily = rvMachineFont;
                        fontPlusSource.FontSource = FontSource.OCRForUnknownElectronic;
                        break;
                    }
                }
            }
            // When no voted font covers the character set, the choice falls back to the dictionary
            // lookup, and false is returned.
            if (!contained)
            {
                rvMachineFont = InstallationIndependentFontFamilyCharSetChecker.FindFirstFontFromDictionarySupportingGivenCharSet(_fontIndexToCharacterSet[indexedFont], _languages, pitch);
                fontPlusSource.FontFamily = rvMachineFont;
                if (rvMachineFont != FontFamily.Arial)
                {
                    fontPlusSource.FontSource = FontSource.Replacement;
                }
                rv = false;
            }
            return rv;
        }

        /// <summary>
        /// Method calculates the amount of glyphs that have a fitting machine font proposal on the EOCR side for a given indexed font
        /// 
        /// result is the amount of all glyphs that have a fitting machine font proposal on the EOCR side for a given indexed font
        /// </summary>
        /// <param name="indexedFont">The indexed font.</param>
        /// <returns></returns>
        private UInt64 GetTotalNumberOfSynchronizedProposals(FontFamily indexedFont)
        {
            UInt64 totalNumberOfSynchronizedProposals = 0;
            // The total includes the seeded Arial vote when present. It is nonzero whenever the
            // list is non-empty, because every stored count is at least 1.
            var fontNameStatisticsPerFont = _indexedFontToFontNameStatistics[indexedFont];
            foreach (var proposalPair in fontNameStatisticsPerFont)
            {
                // Counts are unsigned 64-bit values, so the sum only overflows past 2^64 - 1
                // votes.
                totalNumberOfSynchronizedProposals += proposalPair.Value;
            }
            return totalNumberOfSynchronizedProposals;
        }

        /// <summary>
        /// Method resolves indexed machine font occurences in document characters with values from prepered lookup table
        /// </summary>
        /// <param name="doc">The doc.</param>
        private void ResolveCharacterFonts(Document doc)
        {
            /* Sets machine font names on top font proposals for all glyphs that are supposed to be overprinted */
            foreach (var p in doc.Pages)
            {
                foreach (var b in p.Blocks)
                {
                    var tb = b as TextBlock;
                    if (tb != null)
                    {
                        foreach (var tl in tb.TextLines)
                        {
                            foreach (var r in tl.TextLineSegments)
                            {
                                foreach (var c in r.Characters)
                                {
                                    foreach (var pr in c.Proposals)
                                    {
                                        if (pr.CodeSource == Source.PDF)   //assumption single element in FontPropertiesList
                                        {
                                            // Only machine print proposals are rewritten, and each
                                            // must have at least one font property; otherwise an
                                            // IndexOutOfRangeException stops the loop midway,
                                            // leaving earlier characters already changed.
                                            if (pr.FontProperties == null || pr.FontProperties.Count == 0)
                                                throw new IndexOutOfRangeException();
                                            // Only the first font property is rewritten, matching
                                            // the font used for the statistics.
                                            var pdfFP = pr.FontProperties[0] as FontProperty;
                                            if (FontFamilyHelper.IsIndexedMachineFont(pdfFP.FontFamily))
                                            {
                                                bool found = false;
                                                if (_indexedFontToKnownFont.ContainsKey(pdfFP.FontFamily))
                                                {
                                                    var known = _indexedFontToKnownFont[pdfFP.FontFamily];
                                                    // The font property object is changed in place, so
                                                    // every holder of this proposal sees the new family.
                                                    pdfFP.FontFamily = known.FontFamily;
                                                    pr.FontSource = known.FontSource;
                                                    found = true;
                                                }

                                                if (!found)
                                                {
                                                    // A font that was never mapped, for example one seen
                                                    // only in non-unique characters on the OCR path,
                                                    // gets Arial as the default.
                                                    pdfFP.FontFamily = FontFamily.Arial;
                                                    pr.FontSource = FontSource.Unknown;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
