using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;

using EvroLia.ControlCenter;
using EvroLia.Messaging;
using EvroLia.Graph;
using EvroLia.DocumentObjects;
using EvroLia.Serialization;
using EvroLia.LogicalLayout;
using EvroLia.CharacterSetTools;

namespace EvroLia.ControlCenter
{

    /// <summary>
    /// Represents the results of a segmentation and recognition process as encoded within a EvroLia document.
    /// </summary>
    public class DictionaryMatch
    {

        private string _match;
        private TextLine _textLineReference;
        private int _textLineSegmentIndex = -1;
        private List<int> _charGraphIndices = new List<int>();
        private List<CharacterProposal> _proposalGraphReferences = new List<CharacterProposal>();

        /// <summary>
        /// Gets the word string of this match.
        /// </summary>
        public string Match
        {
            get { return _match;}
        }
        
        /// <summary>
        /// Parent text line of this match.
        /// </summary>
        public TextLine TextLineReference
        {
            get { return _textLineReference; }
        }

        /// <summary>
        /// Parent text line segment index of this match.
        /// </summary>
        public int TextLineSegmentIndex
        {
            get { return _textLineSegmentIndex; }
        }

        /// <summary>
        /// Indices into an according character graph representing the boundaries of this word match.
        /// </summary>
        public List<int> CharGraphIndices
        {
            get { return _charGraphIndices; }
        }

        /// <summary>
        /// References into an according character proposal graph representing the boundaries of this word match.
        /// </summary>
        public List<CharacterProposal> ProposalGraphReferences
        {
            get { return _proposalGraphReferences; }
        }

        /// <summary>
        /// Initializes a new dictionary match result with a given matching string, a text line 
        /// reference, a white region index of the reference text line, a character index and 
        /// a character graph reference within that text line, representing the boundaries of the 
        /// word match.
        /// </summary>
        /// <param name="match">The dictionary word resulting of this match.</param>
        /// <param name="textLineReference">The text line reference this match is found in.</param>
        /// <param name="homRegIndex">The index into the list of white regions of the text line reference.</param>
        /// <param name="charGraphIndices">The list of character graph indices, representing the boundaries of the match.</param>
        public DictionaryMatch(string match, TextLine textLineReference, int homRegIndex, List<int> charGraphIndices)
        {
            _match = match;
            _textLineReference = textLineReference;
            _textLineSegmentIndex = homRegIndex;
            _charGraphIndices = charGraphIndices;
        }

    }

    /// <summary>
    /// Strategy1 will process the document in six steps:
    /// 1.) Check for PDF text
    /// 2.) Estimate font statistics for Ascii and Unicode chars from OCR and PDF text for this page (font family name and font size called font stats)
    /// 3.) Find and delete suspicious characters with respect to the (global, reliable language dependent) font frequency for suspicous code chars given in the configuration file
    /// 4.) For each text block of this page, infer the likeliest font by statistical evidence of the particular font recognition result
    /// 5.) Assign the individual font as statistical result to respective text block.
    /// 6.) Update the consenting characters again by a new chosen most reliable code for each such character such that always only one possible result is associated to each character.
    /// 
    /// Strategy1 always processes exactly one page. However, PDF output is delivered over the whole document
    /// at once.
    /// </summary>
    public class DocumentProcessingStrategy1
    {
        #region Fields

        /// <summary>
        /// Reference to the ResultCtenter to access the user params struct and a potential input PDF file name.
        /// </summary>
        ResultCenter _resultCenter;

        #endregion

        #region Constructor

        /// <summary>
        /// Fills the reference lists of FontMetricsHelper once, before the first page makes PDF
        /// characters.
        /// </summary>
        static DocumentProcessingStrategy1()
        {
            FontMetricsHelper.Init();
        }

        /// <summary>
        /// Initializes the DocumentProcessingStrategy1 only with a result center reference where all the important
        /// fields and infos are stored, that we need to work with Strategy1.
        /// </summary>
        /// <param name="resultCenter">The ResultCenter reference before Asynchronous document processing starts</param>
        public DocumentProcessingStrategy1(ResultCenter resultCenter)
        {
            _resultCenter = resultCenter;
            
            // Set global reject symbol for void codes:
            EvroLia.DocumentObjects.CharacterProposal.RejectSymbol = _resultCenter.ReplacementSymbolCharCode;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Processes the currently selected page. The document processing operates on linear text. Characters of different
        /// sources are already merged (or even not merged at all in some cases).
        /// Steps taken:
        /// 1.) Font Family Statistics
        /// 2.) Suspicous Code finding
        /// 3.) Indexed Font finding
        /// 4.) Start of test output for Segmentation and Recognition error positions
        /// 5.) Line / Word goes top-down
        /// 6.) Test output for final result
        /// 7.) Final font and suspicous code update goes bottom-up to be finished:
        ///       First, update font in literate and suspicious code replacement by PDF when PDF is present.
        ///       So we can always use the IcrFontFamily as reference for suspicous codes,even if we replaced FontStatistics by PDF codes
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public void ProcessWholeDocument()
        {
            try
            {

                // Check for serialization of input:
                string serializeFile = _resultCenter.UserParams.SerializationFile;
                // Input serialization only happens when a file name is set; otherwise a null path
                // would reach XmlStore.ToFile. Mode All writes the synchronized page and the final
                // document further down instead.
                bool serializeInput = (_resultCenter.UserParams.SerializationMode == SerializationMode.Input) && (serializeFile != null);
                bool serializeAll = (_resultCenter.UserParams.SerializationMode == SerializationMode.All) && (serializeFile != null);
                if (serializeInput)
                {
                    XmlStore.ToFile(serializeFile, _resultCenter.Document);
                }

                // Check for one page
                long numberOfPages = _resultCenter.Document.GetNumberOfChildren();

                // Strategy1 handles exactly one page. A document with zero or several pages is
                // rejected here before any page is touched.
                if (numberOfPages != 1)
                {
                    throw new Hint(HintType.PageCountNotOne);
                }

                // In ExtractFromEText mode, a page without PDF text lines has nothing to extract.
                // It returns without adding blocks or running word generation.
                Page currentPage = _resultCenter.Document.Pages[0];
                if ((_resultCenter.UserParams.ProcessingMode == ProcessingMode.ExtractFromEText) &&
                    (currentPage.PdfText.TextLines.Count == 0))
                {
                    return;
                }

                // Check for PDF:
                if (currentPage.PdfText.TextLines.Count > 0)
                {
                    PdfTextToEvroLia PdfEvroLiaText = new PdfTextToEvroLia(currentPage.PdfText, currentPage.Geometry, _resultCenter.UserParams.CharacterSet,
                                                                  _resultCenter.UserParams.RestrictOutputToCharacterSet, _resultCenter.UserParams.MaximalLanguageList);

                    // ProcessingMode=ExtractFromEText --------------------------------------

                    if (_resultCenter.UserParams.ProcessingMode == ProcessingMode.ExtractFromEText)
                    {
                        // Blocks built from the PDF text are appended to the page's existing
                        // children. Later loops therefore see both the original and the added
                        // blocks.
                        List<TextBlock> auxBlockList = PdfEvroLiaText.GenerateTextBlockList(false, false);

                        for (int ab = 0; ab < auxBlockList.Count; ++ab)
                            currentPage.AddChild(auxBlockList[ab]);
                    }

                    if (_resultCenter.UserParams.ProcessingMode == ProcessingMode.VoteOcrAndEText)
                    {
                        // currentPage is passed by ref because a failed synchronization swaps it
                        // for the restored clone. Every later step must use the returned
                        // reference.
                        CallTextSynchronizer(PdfEvroLiaText, serializeInput, serializeFile, ref currentPage);
                    }

                    // Serialization of SyncPage for observation
                    if (serializeAll)
                    {
                        // The synchronized blocks are cloned into a separate page so serializing
                        // them does not reparent or change the live document.
                        Page SyncPage = new Page();
                        foreach (IBlock auxBlock in _resultCenter.Document.Pages[0].Blocks)
                        {
                            // Only text blocks are cloned into the observation page. Non-text
                            // blocks are skipped.
                            TextBlock currentTextBlock = auxBlock as TextBlock;
                            if (currentTextBlock == null)
                            {
                                continue;
                            }
                            TextBlock clonedTextBlock = currentTextBlock.CloneData() as TextBlock;
                            SyncPage.AddChild(clonedTextBlock);
                        }

                        XmlStore.ToFile(serializeFile + ".SyncPage.xml", SyncPage);
                    }

                    // Font statistics are collected only after synchronization, so in
                    // VoteOcrAndEText mode they reflect the merged page.
                    GenerateFontStatisticsWithLayout(_resultCenter.PDFLineFontStatisticsFile, _resultCenter.PDFBlockFontStatisticsFile);

                    SuspiciousCodeReplacer SusCodeReplacer = new SuspiciousCodeReplacer(_resultCenter.UserParams.MaximalLanguageList);

                    // Only ExtractFromEText skips this branch. Suspicious code replacement,
                    // indexed fonts and the final merge run in every other mode, and
                    // mergingApplied is true only for VoteOcrAndEText.
                    if (_resultCenter.UserParams.ProcessingMode != ProcessingMode.ExtractFromEText) // Merging required in VoteOcrAndEText
                    {
                        bool mergingApplied = false;
                        if (_resultCenter.UserParams.ProcessingMode == ProcessingMode.VoteOcrAndEText)
                        {
                            mergingApplied = true;
                        }
                        // Suspicious codes are replaced before indexed font resolution and before
                        // the final merge. The merge then chooses font and codes together from the
                        // corrected proposals.
                        SusCodeReplacer.ProcessSuspiciousCodes(_resultCenter.Document, mergingApplied);

                        if (_resultCenter.UserParams.FontRecognition)
                        {
                            IndexedFontResolver iFontResolver = new IndexedFontResolver(_resultCenter.UserParams.MaximalLanguageList);
                            iFontResolver.ProcessIndexedFonts(_resultCenter.Document, mergingApplied);
                        }

                        // Make final merging decision for Font and UnicodeTable of characters
                        /* Observation of issue:  In TextSynchronization we only merge Unicode code points
                         * but do not select the CodeSource by font, because there is no Font known at this point
                         * Therefore we can first select Font and all Unicode codes by same font decision for Asnyc adaptions
                         * and afterwards continue SyncronizedRefining
                         */
                        FinalPDFProposalMerger FinalMerger = new FinalPDFProposalMerger(null);
                        Document docRef = _resultCenter.Document;
                        // The merge is passed a local copy of the reference. Any reassignment it
                        // makes inside is not written back to _resultCenter.Document.
                        FinalMerger.MergeFinally(ref docRef);
                    }

                }

                if (serializeAll)
                {
                    // Mode All overwrites the input serialization file with the processed
                    // document. In mode Input that file keeps the unprocessed state.
                    XmlStore.ToFile(serializeFile, _resultCenter.Document);
                }

                // Get number of children with typeof(Block)
                long numberOfBlocks = currentPage.GetNumberOfChildren();

                // Store Information about blocks, lines and words for layout analysis
                List<BlockInfo> LayoutInfo = new List<BlockInfo>();

                // Store recognised font of each word for font propagation
                Dictionary<FontFamily, Dictionary<int, List<int>>> fontFamilyToFontSize = new Dictionary<FontFamily, Dictionary<int, List<int>>>();

                // For each block
                for (int b = 0; b < numberOfBlocks; b++)
                {
                    IBlock currentBlock = currentPage.Blocks[b];
                    // Non-text blocks are skipped entirely. They get neither word generation nor
                    // any font handling.
                    if (currentBlock as TextBlock != null)
                    {
                        TextBlock currentTextBlock = (TextBlock)currentBlock;

                        // Get number of children with typeof(TextLine)
                        long numberOfTextLines = currentTextBlock.GetNumberOfChildren();

                        // For each line
                        for (int l = 0; l < numberOfTextLines; l++)
                        {
                            TextLine currentTextLine = currentTextBlock.TextLines[l];

                            // Get number of Children with typeof(TextSegment)
                            long numberOfInitialSegments = currentTextLine.GetNumberOfChildren();

                            // For each segment
                            for (int s = 0; s < numberOfInitialSegments; s++)
                            {
                                TextLineSegment currentSegment = currentTextLine.TextLineSegments[s];
                                // Word generation runs for every segment before the block's font
                                // estimation. The estimators work on the words this step creates.
                                SegmentContext(currentSegment);
                            }
                        }

                        if (_resultCenter.UserParams.FontRecognition)
                        {
                            BlockFontEstimator blockFont = new BlockFontEstimator(currentTextBlock, _resultCenter.UserParams.MaximalLanguageList, fontFamilyToFontSize, _resultCenter.TestOutputFontHomogenizationStartFile);
                            blockFont.HomogenizeFont();
                            if (_resultCenter.TestOutputFontHomogenizationEndFile != null)
                            {
                                // The file is opened in append mode, so output from successive
                                // blocks and runs accumulates in one file. A write error leaves
                                // the writer unclosed.
                                StreamWriter outfile = new StreamWriter(_resultCenter.TestOutputFontHomogenizationEndFile, true);
                                
                                if (outfile != null)
                                {
                                    // Ids are positional, for example B2:, L0:, W3:. Line and word
                                    // counters restart at zero within each block.
                                    string blockId = "B" + b.ToString() + ":";
                                    if (blockFont.FontStatistics != null)
                                    {
                                        blockFont.FontStatistics.PrintStatistics(outfile, blockId);
                                    }

                                    Int32 ilineCounter = 0;
                                    foreach (IFontEstimator lineEstIndex in blockFont.LowerLevelEstimators)
                                    {
                                        // The casts assume a block estimator holds only line
                                        // estimators and a line estimator only word estimators.
                                        // Any other implementation throws here.
                                        LineFontEstimator lineEst = (LineFontEstimator)lineEstIndex;
                                        string lineId = "L" + ilineCounter.ToString() + ":";
                                        if (lineEst.FontStatistics != null)
                                        {
                                            lineEst.FontStatistics.PrintStatistics(outfile, lineId);
                                        }

                                        Int32 iwordCounter = 0;
                                        foreach (IFontEstimator wordEstIndex in lineEst.LowerLevelEstimators)
                                        {
                                            WordFontEstimator wordEst = (WordFontEstimator)wordEstIndex;
                                            string wordId = "W" + iwordCounter.ToString() + ":";
                                            if (wordEst.FontStatistics != null)
                                            {
                                                wordEst.FontStatistics.PrintStatistics(outfile, wordId);
                                            }
                                            outfile.WriteLine(wordId + " " + wordEst.DataInfoToString());
                                            ++iwordCounter;
                                        }
                                        outfile.WriteLine(lineId + " " + lineEst.DataInfoToString());
                                        ++ilineCounter;
                                    }

                                    outfile.WriteLine(blockId + " " + blockFont.DataInfoToString());
                                    outfile.Close();
                                }
                            }
                        }
                        else
                        {
                            // Without font recognition, fonts are set directly from the page's
                            // horizontal resolution and no entries are added to
                            // fontFamilyToFontSize.
                            FinalFontUpdater FonUpdater = new FinalFontUpdater(null, currentPage.HorizontalResolution);
                            FonUpdater.UpdateFont(currentTextBlock, false);

                        }
                    } // end of if currentBlock == TextBlock
                } // end of major for block loop

                // Make font estimate smooth
                PageFontSmoother fontSmoother = new PageFontSmoother(currentPage, fontFamilyToFontSize);
                // Smoothing runs once after all blocks, so it can use the font sizes gathered
                // across the whole page.
                fontSmoother.Smooth();

                // Classify Block Type
                BlockTypeClassifier classifier = new BlockTypeClassifier();

                List<BlockInfo> proposedDocuments = new List<BlockInfo>();
                // LayoutInfo is never filled in this method, so this loop does not run.
                // proposedDocuments stays empty and is not used afterwards.
                foreach (BlockInfo info in LayoutInfo)
                {
                    classifier.Classify(info);
                    if (info.BlockTypeProposals.Contains(BlockType.Document))
                    {
                        proposedDocuments.Add(info);
                    }
                }
            }
            catch (Hint e)
            {
                // Hints are rethrown as they are so their type survives. Every other exception is
                // turned into a Hint carrying the full exception text.
                throw e;
            }
            catch (Exception e)
            {
                String errorMessage = e.ToString();
                throw new Hint(errorMessage);
            }
        }

        /// <summary>
        /// Prepares and performs the call to the PDF text synchronizer.
        /// If the synchronization fails, an exception message is logged and the original input page
        /// is restored as the only page of the document.
        /// </summary>
        /// <param name="PdfEvroLiaText">The PDF text for Syncchonization</param>
        /// <param name="serializeInput">Flag for serializing the PDF and OCR pages</param>
        /// <param name="serializeFile">PLace to store serialization xml</param>
        /// <param name="currentPage">Current input page on which accord the TextSynchronizer will be called</param>
        private void CallTextSynchronizer(PdfTextToEvroLia PdfEvroLiaText, bool serializeInput, string serializeFile,
                                          ref Page currentPage)
        {
            // Page_Orig is used to store the initial input in case syncronization fails because of
            // input errors or plugin failures. Therefore a fallback to the initially
            // processed OCR input is needed. We will log the results so that one can see from the log files, 
            // whether TextSynchronizer has been used for a document or not.
            Page Page_Orig = currentPage.CloneData() as Page;
                    
            // The clone is made before the try block so a complete copy of the OCR page exists
            // whatever synchronization does to currentPage.
            try
            {
                Page pdfEvroLiaPage = PdfEvroLiaText.GeneratePage(true, true);

                // Serialization of PDF page for observation
                if (serializeInput)
                {
                    XmlStore.ToFile(serializeFile + ".PdfPage.xml", pdfEvroLiaPage);
                    XmlStore.ToFile(serializeFile + ".IcrPage.xml", _resultCenter.Document.Pages[0]);
                }

                TextSync.TextSynchronizer synchronizer = new TextSync.TextSynchronizer(currentPage, pdfEvroLiaPage);
                synchronizer.SynchronizePages();
            }
            catch (Hint)
            {
                _resultCenter.AddException("EvroLia Exception in PdfEvroLiaText or TextSynchronizer");
                // On failure the clone replaces every page of the document, so later steps run on
                // the unsynchronized OCR input. The failure is only logged, never rethrown.
                currentPage = Page_Orig;
                _resultCenter.Document.Pages.Clear();
                _resultCenter.Document.Pages.Insert(0, currentPage);
            }
            catch (Exception)
            {
                _resultCenter.AddException("System Exception in in PdfEvroLiaText or TextSynchronizer");
                currentPage = Page_Orig;
                _resultCenter.Document.Pages.Clear();
                _resultCenter.Document.Pages.Insert(0, currentPage);
            }


        
        }

        /// <summary>
        /// Generates file output for font statistics in a specific format.
        /// </summary>
        /// <param name="lineFontStatisticsFile">The output file for line font information.</param>
        /// <param name="blockFontStatisticsFile">The output file for block font information.</param>
        private void GenerateFontStatisticsWithLayout(string lineFontStatisticsFile, string blockFontStatisticsFile)
        {
            // Statistics are written only in VoteOcrAndEText mode. A null file name disables that
            // output, and the generator then receives a null writer.
            if (_resultCenter.UserParams.ProcessingMode == ProcessingMode.VoteOcrAndEText)
            {
                try
                {
                    StreamWriter fileOutputLines = null;
                    if (lineFontStatisticsFile != null)
                    {
                        fileOutputLines = new StreamWriter(lineFontStatisticsFile, true);
                    }

                    StreamWriter fileOutputBlocks = null;
                    if (blockFontStatisticsFile != null)
                    {
                        fileOutputBlocks = new StreamWriter(blockFontStatisticsFile, true);
                    }

                    PDFFontStatisticsGenerator fontStatisticsGenerator = new PDFFontStatisticsGenerator(fileOutputLines, fileOutputBlocks);
                    fontStatisticsGenerator.GenerateDocumentFontInfo(_resultCenter.Document);

                    if (fileOutputLines != null)
                    {
                        fileOutputLines.Close();
                    }
                    if (fileOutputBlocks != null)
                    {
                        fileOutputBlocks.Close();
                    }
                }
                catch (FileNotFoundException)
                {
                    // Only FileNotFoundException is caught. Other I/O errors propagate to the
                    // caller, and a writer that was already opened is not closed.
                    System.Console.WriteLine("Problems opening output files for font statistics.");
                }
            }
        }

        /// <summary>
        /// Finds the best character proposal strings
        /// </summary>
        /// <param name="currentSegment">Segment to process</param>
        public void SegmentContext(TextLineSegment currentSegment)
        {
            // The cast to IList relies on GetResultDataPaths returning a list. Another enumerable
            // type would throw InvalidCastException.
            IList<List<CharacterProposalWithGraphInfo>> charProposalStrings = (IList<List<CharacterProposalWithGraphInfo>>)FindBestCharacterProposalStrings(currentSegment);

            bool errorOccurred = false;
            // An empty result or an empty best path skips word generation and leaves the segment's
            // words unchanged. It does not raise an error.
            if (charProposalStrings == null || charProposalStrings.Count == 0 || charProposalStrings[0].Count == 0)
            {
                errorOccurred = true;
            }

            if (!errorOccurred)
            {
                // Only consider single best path for processing:
                List<CharacterProposal> proposalPath = new List<CharacterProposal>();
                foreach (CharacterProposalWithGraphInfo charProposal in charProposalStrings[0])
                {
                    proposalPath.Add(charProposal.CharacterProposal);
                }

                // Find logical words in this string
                WordGenerator wordIdentifier = new WordGenerator(proposalPath);
                wordIdentifier.GenerateLogicalWordsOfSegment(currentSegment);
            }
        }

        /// <summary>
        /// Finds all character paths in the current segment. This is done by beam search.
        /// </summary>
        /// <param name="segment">The segment to investigate.</param>
        /// <returns>The top beamsearch results for character positions.</returns>
        public IEnumerable<Path_ReferenceBased<Character, int, AverageConfidenceChar>> FindBestCharacterPaths(TextLineSegment segment)
        {
            // Build character graph:
            DirectedGraph_ReferenceBased_WithNodeList<Character, int> charGraph = new DirectedGraph_ReferenceBased_WithNodeList<Character, int>(segment.Characters, segment.GraphTopology);

            // Beam search configuration: ..
            int beamWidth = 10;

            // .. pathfinder config:
            BeamSearch_ReferenceBased<Character, int, AverageConfidenceChar> charPathSearch =
                new BeamSearch_ReferenceBased<Character, int, AverageConfidenceChar>(beamWidth, charGraph);
            charPathSearch.FindPaths();

            // Get result paths:
            IEnumerable<Path_ReferenceBased<Character, int, AverageConfidenceChar>> resultPaths = charPathSearch.GetResultPaths();

            return resultPaths;
        }

        /// <summary>
        /// Finds the character strings
        /// </summary>
        /// <param name="segment">Segment to process</param>
        /// <returns>Best character strings</returns>
        public IEnumerable<List<Character>> FindBestCharacterStrings(TextLineSegment segment)
        {
            // Build character graph:
            DirectedGraph_ReferenceBased_WithNodeList<Character, int> charGraph = new DirectedGraph_ReferenceBased_WithNodeList<Character, int>(segment.Characters, segment.GraphTopology);

            // Beam search configuration: ..
            int beamWidth = 10;

            // .. pathfinder config:
            BeamSearch_ReferenceBased<Character, int, AverageConfidenceChar> charPathSearch =
                new BeamSearch_ReferenceBased<Character, int, AverageConfidenceChar>(beamWidth, charGraph);
            charPathSearch.FindPaths();

            // Get result paths:
            IEnumerable<List<Character>> resultPaths = charPathSearch.GetResultDataPaths();

            return resultPaths;
        }

        /// <summary>
        /// Finds all character proposal paths of the current segment. That is, beam search generates a graph
        /// whose nodes are the now different statistical sources of character code suggestions (OCR, PDF, unified/fused/merged).
        /// Therefore, the character graph has to be resolved to its OCR and PDF proposals for back-tracking and returning these references by Path_ReferenceBased.
        /// </summary>
        /// <param name="segment">The segment to investigate.</param>
        /// <returns>The beam search output at the position of proposal substitutes .</returns>
        public IEnumerable<Path_ReferenceBased<CharacterProposalWithGraphInfo, int, AverageConfidenceProposal>> FindBestCharacterProposalPaths(TextLineSegment segment)
        {
            // Build character graph:
            DirectedGraph_ReferenceBased_WithNodeList<CharacterProposalWithGraphInfo, int> proposalGraph = new DirectedGraph_ReferenceBased_WithNodeList<CharacterProposalWithGraphInfo,int>();
            CharGraphHelper.GenerateProposalGraph(segment.Characters, segment.GraphTopology, out proposalGraph);

            // Beam search configuration: ..
            int beamWidth = 100;

            // .. pathfinder config:
            BeamSearch_ReferenceBased<CharacterProposalWithGraphInfo, int, AverageConfidenceProposal> charPathSearch =
                new BeamSearch_ReferenceBased<CharacterProposalWithGraphInfo, int, AverageConfidenceProposal>(beamWidth, proposalGraph);
            charPathSearch.FindPaths();

            // Get result paths:
            IEnumerable<Path_ReferenceBased<CharacterProposalWithGraphInfo, int, AverageConfidenceProposal>> resultPaths = charPathSearch.GetResultPaths();


            return resultPaths;
        }

        /// <summary>
        /// Finds the character strings
        /// </summary>
        /// <param name="segment">Segment to process</param>
        /// <returns>Best character proposal strings</returns>
        public IEnumerable<List<CharacterProposalWithGraphInfo>> FindBestCharacterProposalStrings(TextLineSegment segment)
        {
            // Segments with no topology get a linear chain before the graph is built, so proposal
            // generation always has edges to follow.
            if (segment.GraphTopology.Count == 0)
            {
                segment.SetLinearTopology();
            }

            // Build character graph:
            DirectedGraph_ReferenceBased_WithNodeList<CharacterProposalWithGraphInfo, int> proposalGraph = new DirectedGraph_ReferenceBased_WithNodeList<CharacterProposalWithGraphInfo,int>();
            CharGraphHelper.GenerateProposalGraph(segment.Characters, segment.GraphTopology, out proposalGraph);

            // Beam search configuration: ..
            int beamWidth = 100;

            // .. pathfinder config:
            BeamSearch_ReferenceBased<CharacterProposalWithGraphInfo, int, PreferPdf_or_AverageConfidenceProposal> charPathSearch =
              new BeamSearch_ReferenceBased<CharacterProposalWithGraphInfo, int, PreferPdf_or_AverageConfidenceProposal>(beamWidth, proposalGraph);
            charPathSearch.FindPaths();

            // Get result paths:
            IEnumerable<List<CharacterProposalWithGraphInfo>> resultPaths = charPathSearch.GetResultDataPaths();

            if (_resultCenter.TestOutputPathsFile != null)
            {
                // Paths are appended per segment, each headed by "Next segment:", so one file
                // collects every segment of a run.
                StreamWriter outfile = new StreamWriter(_resultCenter.TestOutputPathsFile, true);
                PrintCharacterProposalPaths(charPathSearch, outfile);
                outfile.Close();
            }

            return resultPaths;
        }

       
        #endregion // of Public Methods

        #region Protected Methods

        /// <summary>
        /// Generates index references into a dedicated proposal graph in order to navigate word boundaries later.
        /// </summary>
        /// <param name="segment">The segment referenced by the DictionaryMatch result.</param>
        /// <param name="CharacterGraph">The character graph the original character path has been found in.</param>
        /// <param name="ProposalGraph">The derived proposal graph containing different code results.</param>
        /// <param name="indexTranslator">A translator to link the indices of the source graph with its derived graph.</param>
        protected void GenerateProposalGraphIndicesOfDictionaryMatches(TextLineSegment segment, DirectedGraph_ReferenceBased_WithNodeList<Character, int> CharacterGraph, DirectedGraph_ReferenceBased_WithNodeList<CharacterProposalWithGraphInfo, int> ProposalGraph, Dictionary<int, int> indexTranslator)
        {
            // Empty graphs are skipped, and the cost overwrite at the end of this method is
            // skipped with them.
            if (CharacterGraph.IsEmpty() || ProposalGraph.IsEmpty())
            {
                return;
            }

            // First, find index in whole text line, because multiple segments may be part of the match:
            TextLine segmentLine = segment.Parent as TextLine;
            if (segmentLine != null)
            {
                int segmentIndex = -1;
                int segmentCount = segmentLine.GetNumberOfChildren();
                for (int i = 0; i < segmentCount; i++)
                {
                    TextLineSegment tls = segmentLine.GetChild(i) as TextLineSegment;
                    if (tls == segment)
                    {
                        segmentIndex = i;
                        break;
                    }
                }

                if (segmentIndex >= 0)
                {
                    // Process all of the match results:
                    int dictionaryMatchCount = _resultCenter.IntermediateResults.DictionaryMatches.Count;
                    for (int m = 0; m < dictionaryMatchCount; m++)
                    {
                        DictionaryMatch match = _resultCenter.IntermediateResults.DictionaryMatches[m];
                        // A match whose text length differs from its index count ends the loop, so
                        // all later matches are skipped as well, not only this one.
                        if (match.Match.Length != match.CharGraphIndices.Count)
                        {
                            break;
                        }
                        if ((match.TextLineReference == segmentLine) &&
                            (match.TextLineSegmentIndex == segmentIndex))
                        {
                            string matchText = match.Match;
                            int wordLength = matchText.Length;
                            for (int i = 0; i < wordLength; i++)
                            {
                                char matchChar = matchText[i];
                                int graphIndex = match.CharGraphIndices[i];
                                // Graph indices in a match appear to be one-based, since 1 is
                                // subtracted before translating into the character graph. For
                                // example, graph index 5 looks up indexTranslator[4].
                                Character character = CharacterGraph.GetNode(indexTranslator[graphIndex - 1]).Data;
                                CharacterProposal matchingCode = null;
                                CharacterProposal rejectedCode = null;
                                int childrenCount = character.GetNumberOfChildren();
                                for (int j = 0; j < childrenCount; j++)
                                {
                                    CharacterProposal proposal = character.GetChild(j) as CharacterProposal;
                                    if (proposal != null)
                                    {
                                        // An exact code match wins. A case-insensitive match is
                                        // used only when no exact one exists, and the last such
                                        // proposal found is the one kept.
                                        if (proposal.Code == matchChar)
                                        {
                                            matchingCode = proposal;
                                        }
                                        else if (Char.ToUpper(proposal.Code) == Char.ToUpper(matchChar))
                                        {
                                            rejectedCode = proposal;
                                        }
                                    }
                                }
                                if (matchingCode != null)
                                {
                                    // DictMatch stores the position of the match in the shared
                                    // list, so reordering that list invalidates these markers.
                                    matchingCode.DictMatch = m;
                                    match.ProposalGraphReferences.Add(matchingCode);
                                }
                                else if (rejectedCode != null)
                                {
                                    rejectedCode.DictMatch = m;
                                    match.ProposalGraphReferences.Add(rejectedCode);
                                }
                            }
                        }
                    }
                }
            }
            /*///////////////////////////////////////////////////////////////////////
            // TEST CODE BLOCK for Fused Code selection:
            ///////////////////////////////////////////////////////////////////////*/
            for (int i = 2; i < ProposalGraph.GetTotalNumberOfNodes(); i++)
            {
                CharacterProposalWithGraphInfo c = ProposalGraph.GetNode(i).Data;

                // Too elaborate approach - take absolute confidence value instead of looking for options:
                ProposalGraph.GetNode(i).Costs = c.GetTotalConfidence();
            }
            /*///////////////////////////////////////////////////////////////////////
            // Test code block end
            ///////////////////////////////////////////////////////////////////////*/
        }

        #endregion

        #region Private Findings and Printings

        /// <summary>
        /// Prints the resulting character proposal path of the given path finder as graph tree file in separate blocks for userbrowsing in assembly bin folder.
        /// </summary>
        /// <param name="pathFinder">The BeamSearch class the resulting paths are found in.</param>
        /// <param name="outputFile">The file to write the print to.</param>
        private static void PrintCharacterProposalPaths(BeamSearch_ReferenceBased<CharacterProposalWithGraphInfo, int, PreferPdf_or_AverageConfidenceProposal> pathFinder, StreamWriter outputFile)
        {
            IEnumerable<IPath<CharacterProposalWithGraphInfo, int, PreferPdf_or_AverageConfidenceProposal>> resultPaths = pathFinder.GetResultPaths();
            outputFile.Write("\n\nNext segment:");
            int n = 0;
            foreach (IPath<CharacterProposalWithGraphInfo, int, PreferPdf_or_AverageConfidenceProposal> path in resultPaths)
            {
                Path_ReferenceBased<CharacterProposalWithGraphInfo, int, PreferPdf_or_AverageConfidenceProposal> pathRef = (Path_ReferenceBased<CharacterProposalWithGraphInfo, int, PreferPdf_or_AverageConfidenceProposal>)path;

                // Print relative order:
                outputFile.Write("\nAlternative {0}:", n);
                
                // Print path infos:
                List<CharacterProposalWithGraphInfo> dataPath = pathRef.GetPathAsDataSequence();
                if (dataPath != null && dataPath.Count > 0)
                {
                    outputFile.Write("  Total quality {0}.\n", pathRef.Infos.GetTotalQuality());
                    outputFile.Write(pathRef.Infos.ToString() + "\n");
                }

                // Print contained characters:
                foreach (CharacterProposalWithGraphInfo character in dataPath)
                {
                    Character c = character.ParentCharacter;
                    // A null dataPath passes the guard above but throws in this loop.
                    if (character.IsSpace())
                     {
                         outputFile.Write(" Blank ({0}/{1}/{2}-{3})\n", character.CodeSource, character.GetTotalConfidence(), c.Geometry.TopLeft.X, c.Geometry.TopRight.X);
                     }
                     else
                     {
                         // The code is printed both as a character and as a hexadecimal UTF-16
                         // unit, for example A/0x41.
                         outputFile.Write(" {0}/0x{1:X} ({2}/{3}/{4}-{5})\n", character.Code, (UInt16) character.Code, character.CodeSource, character.GetTotalConfidence(), c.Geometry.TopLeft.X, c.Geometry.TopRight.X);
                     }
                }
                n++;
            }

        }

        #endregion Private Findings and Printings

    }
}
