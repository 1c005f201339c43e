/*
 * Tests for a document model of pages, text blocks, lines, segments, characters and their
 * character proposals, covering XML round trips, turning PDF text into pages, font-name
 * standardisation, Unicode helpers, best-reading and word segmentation, whole-document processing,
 * enumeration analysis, and the line system and output boxes. The helpers Box, MakeBlock and
 * MakePdfText build inputs on fixed grids, so expected geometry strings and report lines can be
 * worked out by hand. Text joins proposal codes into one string for comparison. Tests that write
 * files use a unique temporary name or a fixed report path, and delete the file in a finally
 * block.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvroLia.CharacterSetTools;
using EvroLia.ControlCenter;
using EvroLia.DocumentObjects;
using EvroLia.Geometry;
using EvroLia.GeometryPostprocessing;
using EvroLia.LogicalLayout;
using EvroLia.Messaging;
using EvroLia.Serialization;
using Xunit;

namespace Tests
{
    public class DocumentTests
    {
        /// <summary>
        /// Builds an axis-aligned parallelogram from origin, width and height; its points are the
        /// origin, the end of the top edge and the end of the left edge. For example, Box(10, 10,
        /// 18, 50) yields 10,10 / 28,10 / 10,60, which the round-trip test expects to read back as
        /// "10 10 28 10 10 60".
        /// </summary>
        internal static IntParallelogram Box(int x, int y, int w, int h)
        {
            return new IntParallelogram(x, y, x + w, y, x, y + h);
        }

        // One page, block, line and segment; each character of each text holds one OCR proposal.
        internal static TextBlock MakeBlock(Document doc, params string[] lines)
        {
            var page = new Page(300, 300, doc) { Geometry = Box(0, 0, 2000, 3000), PdfText = new EvroLia.PdfText.PdfText() };
            // The block is 500 wide and 60 high per line, so three lines make it 180 high,
            // starting at y 10.
            var block = new TextBlock(Box(10, 10, 500, 60 * lines.Length), page);
            for (int l = 0; l < lines.Length; l++)
            {
                // A line that starts with a lower case letter is indented.
                int x = char.IsLower(lines[l][0]) ? 60 : 10, y = 10 + 60 * l;
                // Each line gets exactly one segment, and both share the same 450 by 50 box at the
                // line's origin.
                var segment = new TextLineSegment(Box(x, y, 450, 50), new TextLine(Box(x, y, 450, 50), block));
                for (int i = 0; i < lines[l].Length; i++)
                {
                    // Character i sits at x + 20i and is 18 wide, leaving a 2-unit gap. In "Ab" at
                    // x 10, 'b' spans 30 to 48. Each character gets one Ocr proposal at confidence
                    // 200 in Arial Regular 10.
                    new Character(Box(x + 20 * i, y, 18, 50), segment).AddChild(
                        new CharacterProposal(lines[l][i], Source.Ocr, new CodeConfidence(200), new FontProperty(FontFamily.Arial, FontStyle.Regular, 10), FontSource.OCR));
                }
            }
            return block;
        }

        internal static string Text(IEnumerable<CharacterProposal> proposals)
        {
            // Keeps the order of the proposals, so a path or word prints in reading order.
            return new string(proposals.Select(p => p.Code).ToArray());
        }

        private static EvroLia.PdfText.PdfText MakePdfText(params string[] lines)
        {
            // The PdfText is built on a fixed grid: character i of line l is at x 100 + 22i and y
            // 200 + 60l, 20 wide and 12 high. The first line is Arial and the later lines are
            // Times New Roman, which a later test checks.
            var pdf = new EvroLia.PdfText.PdfText();
            for (int l = 0; l < lines.Length; l++)
            {
                if (l > 0)
                {
                    // A new line is started only between lines, never before the first one.
                    pdf.AddNewLine();
                }
                for (int i = 0; i < lines[l].Length; i++)
                {
                    pdf.AddCharacter(lines[l][i], 100 + 22 * i, 200 + 60 * l, 20, 12, 0.0, l == 0 ? FontFamily.Arial : FontFamily.TimesNewRoman, FontStyle.Regular);
                }
            }
            return pdf;
        }

        private static UserParams MakeUserParams(ProcessingMode mode)
        {
            // Only the processing mode varies between callers. The character list holds the
            // distinct non-blank characters of "Hello world 12", the text StrategyProcessesOnePage
            // feeds in.
            return new UserParams(Encoding.Unicode, new RejectParams(), false, mode, false, Reader.ReaderVoter, 0,
                null, "", "", "", "", "", false, true, "Helowrd12".ToList(), new List<Language>());
        }

        [Fact]
        public void DocumentRoundTripsThroughXml()
        {
            var doc = new Document();
            var segment = MakeBlock(doc, "Ab").TextLines[0].TextLineSegments[0];
            // Adding PDF as a second source is meant to read back as the combined flags Ocr | PDF.
            segment.Characters[0].Proposals[0].AddSource(Source.PDF);
            segment.AddWord(new Word(segment.Characters.Select(c => c.Proposals[0]).ToList()));
            // A word font without family recognition: family Unknown with a specific style.
            segment.Words[0].FontProperties.Add(new FontProperty(FontFamily.Unknown, FontStyle.Bold, 10));
            // The document holds its page and the page's block.
            Assert.Equal(new[] { true, true }, new[] { doc.HasDescendant(doc.Pages[0]), doc.HasDescendant(doc.Pages[0].Blocks[0]) });
            // A GUID in the name keeps each run's file apart. The finally block removes it even
            // when an assertion fails.
            string file = Path.Combine(Path.GetTempPath(), "evrolia-doc-" + System.Guid.NewGuid() + ".xml");
            try
            {
                XmlStore.ToFile(file, doc);
                // The file is read through Document.ReadFromXmlFile, so writing and reading are
                // checked as a pair.
                var back = ((TextBlock)Document.ReadFromXmlFile(file).Pages[0].Blocks[0]).TextLines[0].TextLineSegments[0];
                Assert.Equal("Ab", Text(back.Characters.Select(c => c.Proposals[0])));
                Assert.Equal(Source.Ocr | Source.PDF, back.Characters[0].Proposals[0].CodeSource);
                Assert.Equal(FontFamily.Arial, back.Characters[0].Proposals[0].FontProperties[0].FontFamily);
                Assert.Equal("10 10 28 10 10 60", back.Characters[0].Geometry.ToString());
                // Assert.Same checks that the word's symbol and the character's proposal are one
                // object after reading, so references are restored rather than duplicated.
                Assert.Same(back.Characters[1].Proposals[0], back.Words[0].Symbols[1]);
                Assert.Equal(FontStyle.Bold, back.Words[0].FontProperties[0].FontStyle);

                // Text properties read back keep apart by family and are found again by their settings.
                var arial = new TextProperties().GetOrAddTextProperty(10, 0, FontFamily.Arial, FontStyle.Bold);
                // Properties made by separate registries are added to one registry. The two
                // entries differ only in family and must stay two entries.
                var loaded = new TextProperties();
                loaded.Add(arial);
                loaded.Add(new TextProperties().GetOrAddTextProperty(10, 0, FontFamily.TimesNewRoman, FontStyle.Bold));
                Assert.Equal(2, loaded.Registry.Count());
                // A lookup with the same size, the same 0 and the same family and style must
                // return the very object that was added.
                Assert.Same(arial, loaded.GetOrAddTextProperty(10, 0, FontFamily.Arial, FontStyle.Bold));
                // So do those of unset size (-1).
                var unsetSize = new TextProperties().GetOrAddTextProperty(-1, 0, FontFamily.Arial, FontStyle.Bold);
                loaded.Add(unsetSize);
                Assert.Same(unsetSize, loaded.GetOrAddTextProperty(-1, 0, FontFamily.Arial, FontStyle.Bold));
                // A lookup for Times New Roman Italic with unset size must not return the Arial
                // entry.
                Assert.Equal(FontFamily.TimesNewRoman, loaded.GetOrAddTextProperty(-1, 0, FontFamily.TimesNewRoman, FontStyle.Italic).FontFamily);

                // A copy of the page keeps the line drawing's geometry.
                new LineDrawingBlock(Box(5, 5, 100, 50), doc.Pages[0]);
                // The line drawing is added after the file was written, so only the clone is
                // checked here. Box(5, 5, 100, 50) prints as "5 5 105 5 5 55", and the
                // null-conditional turns a missing geometry into a failed comparison instead of an
                // exception.
                Assert.Equal("5 5 105 5 5 55", ((Page)doc.Pages[0].CloneData()).Blocks.OfType<LineDrawingBlock>().Single().Geometry?.ToString());
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void LogicalUnitsRoundTripThroughXml()
        {
            // The logical root is set first, because the article and table are attached to it
            // below.
            var doc = new Document { LogicalRoot = new LogicalUnit() };
            var segment = MakeBlock(doc, "Ab").TextLines[0].TextLineSegments[0];
            var article = new Article();
            // The paragraph refers to the same segment that the page's block holds, linking the
            // logical and physical trees.
            article.AddParagraph().AddTextLineSegment(segment);
            var table = new Table();
            table.AddHeadingRow().AddCell();
            TableRow row = table.AddDataRow();
            row.AddCell();
            row.AddCell();
            doc.LogicalRoot.AddChild(article);
            doc.LogicalRoot.AddChild(table);
            string file = Path.Combine(Path.GetTempPath(), "evrolia-units-" + System.Guid.NewGuid() + ".xml");
            try
            {
                XmlStore.ToFile(file, doc);
                Document back = Document.ReadFromXmlFile(file);
                var units = back.LogicalRoot.Children.ToList();
                Assert.Equal(new[] { typeof(Article), typeof(Table) }, units.Select(u => u.GetType()));
                Paragraph paragraph = (Paragraph)((Article)units[0]).Children.Single();
                // After reading, the paragraph must point at the very segment in the read page,
                // not at a copy of it.
                Assert.Same(((TextBlock)back.Pages[0].Blocks[0]).TextLines[0].TextLineSegments[0], paragraph.TextLineSegments.Single<PhysicalUnit>());
                // The heading row was given one cell and the data row two.
                Assert.Equal(new[] { 1, 2 }, ((Table)units[1]).Children.Select(r => ((TableRow)r).CellCount));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void PdfFontNamesAreStandardised()
        {
            // The name patterns are compiled before any standardisation call in this test.
            FontFamilyHelper.CompileNamesToRegEx();
            FontStyleHelper.CompileNamesToRegEx();
            int position;
            // The spaces in the family name and the PS and MT suffixes do not stop it from mapping
            // to Times New Roman. The style comes from the "Bold" part of the same kind of name.
            Assert.Equal(FontFamily.TimesNewRoman, FontFamilyHelper.StandardizeFontFamily("Times New RomanPS-BoldMT"));
            Assert.Equal(FontStyle.Bold, FontStyleHelper.StandardizeFontStyle("TimesNewRomanPS-BoldMT", out position));
            // The families that LanguageData names stand among the named machine fonts.
            Assert.Equal(FontFamily.SourceHanSansCN, FontFamilyHelper.StandardizeFontFamily("SourceHanSansCN-Regular"));
            Assert.Equal(FontFamily.Ubuntu, FontFamilyHelper.StandardizeFontFamily("Ubuntu"));
            Assert.True(FontFamilyHelper.IsMachineFontKnownByName(FontFamily.Ubuntu));
            Assert.False(FontFamilyHelper.IsMachineFontKnownByName(FontFamily.LastTrueFontFamily));
            // These counts pin the size of the named machine font list and of its family-and-style
            // list.
            Assert.Equal(new[] { 72, 288 }, new[] { FontFamilyStyleHelper.GetListOfAllNamedMachineFontFamilies().Count, FontFamilyStyleHelper.GetListOfAllNamedMachineFontFamilyStyles().Count });
            // An unknown name gives UnknownMachineprint, while a recognised style suffix on the
            // same unknown name still gives Italic.
            Assert.Equal(FontFamily.UnknownMachineprint, FontFamilyHelper.StandardizeFontFamily("Foo"));
            Assert.Equal(FontStyle.Italic, FontStyleHelper.StandardizeFontStyle("Foo-itweb", out position));
        }

        [Fact]
        public void PdfTextBecomesPageWhoseProposalsTheMergerFinds()
        {
            // A page box of 2000 by 3000 contains every character of the grid from MakePdfText.
            Page page = new PdfTextToEvroLia(MakePdfText("Hello world", "Second"), Box(0, 0, 2000, 3000), null, false, new List<Language>()).GeneratePage(true, true);
            var block = (TextBlock)page.Blocks.Single();
            Assert.Equal(new[] { "Hello world", "Second" }, block.TextLines.Select(l => Text(l.TextLineSegments.Single().Characters.Select(c => c.Proposals[0]))));
            Character first = block.TextLines[0].TextLineSegments[0].Characters[0];
            // Proposals made from PDF text carry the Electronic font source, not OCR.
            Assert.Equal(FontSource.Electronic, first.Proposals[0].FontSource);
            Assert.Equal(FontFamily.TimesNewRoman, block.TextLines[1].TextLineSegments[0].Characters[0].Proposals[0].FontProperties[0].FontFamily);

            // The merger keeps the PDF proposal and drops the OCR duplicate of its code.
            first.AddChild(new CharacterProposal('H', Source.Ocr, new CodeConfidence(250)));
            first.AddChild(new CharacterProposal('N', Source.Ocr, new CodeConfidence(150)));
            new FinalPDFProposalMerger().MergeFinally(ref first);
            // The OCR 'H' duplicates the PDF code and is dropped. The OCR 'N' stays after the PDF
            // proposal.
            Assert.Equal("PDF,Ocr", string.Join(",", first.Proposals.Select(p => p.CodeSource)));
            Assert.Equal("HN", Text(first.Proposals));

            // A narrow character where it belongs, after a wide one, keeps its place and width.
            var pdf = new EvroLia.PdfText.PdfText();
            pdf.AddCharacter('W', 100, 200, 20, 12, 0.0, FontFamily.Arial, FontStyle.Regular);
            pdf.AddCharacter('i', 122, 200, 2, 12, 0.0, FontFamily.Arial, FontStyle.Regular);
            // The assertions read the input PdfText after generation. 'W' ends at 100 + 20 = 120,
            // so 'i' at 122 follows it and must keep x 122 and width 2.
            new PdfTextToEvroLia(pdf, null, null, false, new List<Language>()).GeneratePage(false, false);
            Assert.Equal(new[] { 100, 20, 122, 2 }, new[] { pdf.TextLines[0].Characters[0].X, pdf.TextLines[0].Characters[0].Width, pdf.TextLines[0].Characters[1].X, pdf.TextLines[0].Characters[1].Width });

            // A nonsense check judges each segment by its own characters.
            pdf = new EvroLia.PdfText.PdfText();
            // The first two characters are 10 high and the last two 12 high. The expected result
            // keeps only 'B' and the private-use character beside it, so the first private-use
            // character and its blank are dropped.
            pdf.AddCharacter('\uE000', 100, 200, 20, 10, 0.0, FontFamily.Arial, FontStyle.Regular);
            pdf.AddCharacter(' ', 122, 200, 20, 10, 0.0, FontFamily.Arial, FontStyle.Regular);
            pdf.AddCharacter('B', 144, 200, 20, 12, 0.0, FontFamily.Arial, FontStyle.Regular);
            pdf.AddCharacter('\uE000', 166, 200, 20, 12, 0.0, FontFamily.Arial, FontStyle.Regular);
            var kept = new PdfTextToEvroLia(pdf, null, null, false, new List<Language>()).GenerateTextBlockList(true, true)[0].TextLines[0].TextLineSegments;
            Assert.Equal("B\uE000", string.Concat(kept.Select(s => Text(s.Characters.Select(c => c.Proposals[0])))));

            // Rotated boxes are clipped to the page along their own extent, and a tilted blank
            // spans the gap to the next character.
            pdf = new EvroLia.PdfText.PdfText();
            // The H at y 990 is 25 high but the page ends at 1000. The expected box is 10 by 10,
            // cut along the character's rotated extent.
            pdf.AddCharacter('H', 500, 990, 10, 25, 180.0, FontFamily.Arial, FontStyle.Regular);
            pdf.AddCharacter('\n', 0, 0, 0, 0, 0.0, FontFamily.Arial, FontStyle.Regular);
            // This H starts at x 1010, beyond the 1000-wide page, and is expected at x 1000.
            pdf.AddCharacter('H', 1010, 500, 10, 25, 270.0, FontFamily.Arial, FontStyle.Regular);
            pdf.AddCharacter('\n', 0, 0, 0, 0, 0.0, FontFamily.Arial, FontStyle.Regular);
            pdf.AddCharacter('a', 79, 79, 10, 25, 45.0, FontFamily.Arial, FontStyle.Regular);
            // The blank has zero width. It sits at 100,100 and 'b' at 121,121 on the same 45°
            // line, so spanning up to 'b' gives 21·√2 ≈ 29.7, inside the asserted range of 28 to
            // 31.
            pdf.AddCharacter(' ', 100, 100, 0, 25, 45.0, FontFamily.Arial, FontStyle.Regular);
            pdf.AddCharacter('b', 121, 121, 10, 25, 45.0, FontFamily.Arial, FontStyle.Regular);
            var rotated = new PdfTextToEvroLia(pdf, Box(0, 0, 1000, 1000), null, false, new List<Language>()).GenerateTextBlockList(false, false)
                .SelectMany(b => b.TextLines).Select(l => l.TextLineSegments[0].Characters).ToList();
            Assert.Equal(new IntParallelogram(500, 990, 10, 10, 180.0).ToString(), rotated[0][0].Geometry.ToString());
            Assert.Equal(new IntParallelogram(1000, 500, 10, 10, 270.0).ToString(), rotated[1][0].Geometry.ToString());
            Assert.InRange(rotated[2][1].Geometry.GetWidth(), 28, 31);
        }

        [Fact]
        public void UnicodeBlocksAndEquivalentsAgree()
        {
            // The Arabic block runs from 0600 to 06FF, which is 0x6FF - 0x600 + 1 = 256 codes.
            // Basic Latin 0 to 7F holds 128 codes.
            Assert.Equal(UnicodeBlock.Arabic, UnicodeBlockTools.GetBlock('\u0627'));
            Assert.Equal('\u0600', UnicodeBlockTools.GetMinCode(UnicodeBlock.Arabic));
            Assert.Equal('\u06FF', UnicodeBlockTools.GetMaxCode(UnicodeBlock.Arabic));
            Assert.Equal(256, UnicodeBlockTools.GetBlockCharList(UnicodeBlock.Arabic).Count);
            Assert.Equal(128, UnicodeBlockTools.GetBlockCharList(UnicodeBlock.BasicLatin).Count);
            Assert.True(UnicodeBlockTools.IsCJK('\u4E00'));
            Assert.False(UnicodeBlockTools.CompatibleBlock('a', '\u4E00'));

            // The division sign maps to '/' only when the target set contains it. Against a set
            // holding just 'a' there is no equivalent, and the result is null.
            Assert.Equal("/", new string(CodeEquivalents.GetBestEquivalentFromCharSet('\u00F7', new CharacterSet(new List<char> { '/' }))));
            Assert.Null(CodeEquivalents.GetBestEquivalentFromCharSet('\u00F7', new CharacterSet(new List<char> { 'a' })));
            // Each quotation-like mark is mapped to its ASCII look-alike within the set from 0 to
            // 7F.
            Assert.Equal("'", new string(CodeEquivalents.GetBestEquivalentFromCharSet('\u201A', new CharacterSet('\0', '\x7F'))));
            Assert.Equal("\"", new string(CodeEquivalents.GetBestEquivalentFromCharSet('\u3003', new CharacterSet('\0', '\x7F'))));
            Assert.True(FontMetricsHelper.IsBaseLiner('\u0E51'));

            // One favourite font per language, in the order of the languages given.
            Assert.Equal("SourceHanSansJP,Ubuntu", string.Join(",", LanguageData.GetFavoriteFontsFor(new List<Language> { Language.Japanese, Language.Greek })));
            Assert.True(LanguageData.WithAsian(new List<Language> { Language.Greek, Language.Korean }));
        }

        [Fact]
        public void BestReadingPrefersPdfProposalAndWordsFollowIt()
        {
            var doc = new Document();
            // The OCR reading has 'c' in place of 'e'. A PDF 'e' at confidence 100 is added to
            // that character, and it wins despite the OCR proposal's 200.
            var segment = MakeBlock(doc, "Hcllo 12").TextLines[0].TextLineSegments[0];
            segment.Characters[1].AddChild(new CharacterProposal('e', Source.PDF, new CodeConfidence(100)));
            var strategy = new DocumentProcessingStrategy1(new ResultCenter());
            Assert.Equal("Hello 12", Text(strategy.FindBestCharacterProposalStrings(segment).First().Select(p => p.CharacterProposal)));

            // Segmentation builds the words from the best reading, so the letters, the blank and
            // the digits come out as three words.
            strategy.SegmentContext(segment);
            Assert.Equal(new[] { "Hello", " ", "12" }, segment.Words.Select(w => Text(w.Symbols)));

            // A topology that reaches the second character first.
            var reversed = MakeBlock(doc, "ab").TextLines[0].TextLineSegments[0];
            // The list holds one successor list per row, each ended by -1: Start→2, character
            // 1→End (0), character 2→1. The only path is therefore b then a.
            reversed.GraphTopology = new List<int> { 2, -1, 0, -1, 1, -1 };
            Assert.Equal("ba", Text(strategy.FindBestCharacterProposalStrings(reversed).First().Select(p => p.CharacterProposal)));
            // Without words the font children are the characters.
            Assert.Equal(2, reversed.FontChildren.Count);

            // A removed character's successors go to its predecessors, each once.
            var four = MakeBlock(doc, "abcd").TextLines[0].TextLineSegments[0];
            // Rows: Start→a, a→b, b→d,c, c→d, d→End. Removing b gives a the successors d,c,
            // renumbered as 3 2. Removing c next adds d to a only once, since a already has it.
            four.GraphTopology = new List<int> { 1, -1, 2, -1, 4, 3, -1, 4, -1, 0, -1 };
            four.RemoveChild(four.Characters[1]);
            Assert.Equal("1 -1 3 2 -1 3 -1 0 -1", four.GraphTopologyToString());
            four.RemoveChild(four.Characters[1]);
            Assert.Equal("1 -1 2 -1 0 -1", four.GraphTopologyToString());

            // A line of punctuation keeps all its words.
            var line = MakeBlock(doc, ". ;").TextLines[0];
            foreach (Character c in line.TextLineSegments[0].Characters)
                line.TextLineSegments[0].AddWord(new Word(new List<CharacterProposal> { c.Proposals[0] }));
            // Each punctuation mark and the blank were made into their own word. Building the
            // final segment list must keep all three.
            line.BuildFinalSegmentList();
            Assert.Equal(". ;", string.Concat(line.TextLineSegments.SelectMany(s => s.Words).Select(w => Text(w.Symbols))));

            // The mean confidence of a path counts its characters, not the step onto the end node.
            var lattice = new EvroLia.Graph.DirectedGraph_ReferenceBased_WithNodeList<Character, int>();
            var a = new Character();
            lattice.InsertNodeBetween(a, 90, lattice.Start, lattice.End);
            // Builds Start→x→y by nested calls and links y to End by hand, as InsertNodeAfter does
            // not. Summed, x and y (160) beat a (90). By mean, a's 90 beats 80, which holds only
            // if the step onto End is not counted as a character.
            lattice.InsertNodeAfter(new Character(), 80, lattice.InsertNodeAfter(new Character(), 80, lattice.Start)).Successors.Add(lattice.End);
            var search = new EvroLia.Graph.BeamSearch_ReferenceBased<Character, int, AverageConfidenceChar>(10, lattice);
            search.FindPaths();
            Assert.Equal(new[] { a }, search.GetResultDataPaths().First());
        }

        [Fact]
        public void StrategyProcessesOnePage()
        {
            var doc = new Document();
            // Building the page with doc places it in doc.Pages, where it is read back below.
            new Page(300, 300, doc) { Geometry = Box(0, 0, 2000, 3000), PdfText = MakePdfText("Hello world 12") };
            // ExtractFromEText mode builds the text from the page's PdfText.
            new DocumentProcessingStrategy1(new ResultCenter(MakeUserParams(ProcessingMode.ExtractFromEText)) { Document = doc }).ProcessWholeDocument();
            var words = ((TextBlock)doc.Pages[0].Blocks.Single()).TextLines[0].TextLineSegments[0].Words;
            Assert.Equal(new[] { "Hello", " ", "world", " ", "12" }, words.Select(w => Text(w.Symbols)));
            // Without font recognition the words keep only their style.
            Assert.Equal(FontFamily.Unknown, words[0].FontProperties[0].FontFamily);
            Assert.Equal(FontStyle.Regular, words[0].FontProperties[0].FontStyle);

            // A second, empty page is added, and processing in OcrFromImage mode is expected to
            // throw a Hint.
            doc.AddPage(new Page());
            Assert.Throws<Hint>(() => new DocumentProcessingStrategy1(new ResultCenter(MakeUserParams(ProcessingMode.OcrFromImage)) { Document = doc }).ProcessWholeDocument());
        }

        [Fact]
        public void EnumerationLevelsAndListBlockType()
        {
            // "a) sub" starts with a lower-case letter, so MakeBlock indents it to x 60.
            TextBlock block = MakeBlock(new Document(), "1. First", "2. Second", "a) sub");
            var strategy = new DocumentProcessingStrategy1(new ResultCenter());
            foreach (TextLine line in block.TextLines)
            {
                // Each line is segmented into words before block features are computed.
                strategy.SegmentContext(line.TextLineSegments[0]);
            }
            var info = new BlockInfo(block);
            new LocalBlockFeatureGenerator(info).ComputeBlockFeatures();
            // The "Left" group of each line's first match holds the item symbol.
            Assert.Equal(new[] { "1.", "2.", "a)" }, info.LineNumber_ItemSymbol.Values.Select(m => m[0].Groups["Left"].Value));
            new BlockTypeClassifier().Classify(info);
            Assert.Equal(BlockType.Enumeration, info.BlockTypeProposals.Single());

            // The analyzer reports into its fixed file; the indented item is one level deeper.
            bool madeFolder = !Directory.Exists("D:/TMP");
            Directory.CreateDirectory("D:/TMP");
            try
            {
                new EnumerationAnalyzer(new List<BlockInfo> { info }).Analyze();
                string report = File.ReadAllText("D:/TMP/EnumerationEvaluation.txt");
                Assert.Contains("Reliable, geometrically sorted list:\nBlock 0, line 0: level 0", report);
                // The indented "a)" item is one level deeper, and its values list the parent item
                // 2 first and then its own 1.
                Assert.Contains("Block 0, line 2: level 1\nSymbol value(s): 2 # 1 #", report);

                // Analyzes one more block and returns the whole report.
                string Analyze(params string[] lines)
                {
                    // Each call builds a fresh block and reuses the strategy, then returns the
                    // report, which the analyzer rewrites for that single block.
                    TextBlock more = MakeBlock(new Document(), lines);
                    foreach (TextLine line in more.TextLines)
                    {
                        strategy.SegmentContext(line.TextLineSegments[0]);
                    }
                    var moreInfo = new BlockInfo(more);
                    new LocalBlockFeatureGenerator(moreInfo).ComputeBlockFeatures();
                    new EnumerationAnalyzer(new List<BlockInfo> { moreInfo }).Analyze();
                    return File.ReadAllText("D:/TMP/EnumerationEvaluation.txt");
                }

                // A second sub-item takes its parent's value from the sibling before it.
                Assert.EndsWith("Reliable, geometrically sorted list:\nBlock 0, line 0: level 0\nSymbol value(s): 1 # \nBlock 0, line 1: level 1\nSymbol value(s): 1 # 1 # \n"
                    + "Block 0, line 2: level 1\nSymbol value(s): 1 # 2 # \nBlock 0, line 3: level 0\nSymbol value(s): 2 # \n", Analyze("1. First", "a) sub", "b) sub2", "2. Second"));

                // An unindented item after an indented one sorts before it: "-" takes level 1, "a)" level 2.
                Assert.Contains("H * \nBlock 0, line 2: level 1 (start distance: 0)", Analyze("1. First", "a) sub", "- dash"));
            }
            finally
            {
                // Deleting a file that does not exist throws nothing, so this runs safely even
                // when the analyzer wrote no report.
                File.Delete("D:/TMP/EnumerationEvaluation.txt");
                if (madeFolder)
                {
                    Directory.Delete("D:/TMP");
                }
            }
        }

        [Fact]
        public void LineSystemAndOutputBoxes()
        {
            var segment = MakeBlock(new Document(), "He\u0301gy").TextLines[0].TextLineSegments[0];
            new DocumentProcessingStrategy1(new ResultCenter()).SegmentContext(segment);
            LineSystem lineSystem = new LineSystemGenerator(segment).ComputeLineSystemData();
            // Every character is 50 high, so the capital height is 50 and the point size is pinned
            // at 50 / 0.78.
            Assert.Equal(50, lineSystem.CapitalHeight, 3);
            Assert.Equal(50 / 0.78, lineSystem.PointSize, 3);

            // The base letter widens over its combining mark, and the mark moves back onto it.
            var boxes = new OutputGenerator(segment.Words[0]).ComputeOutputCharGeometries().Select(c => c.Geometry.ToString());
            // 'e' (30..48) widens to 68 to cover its mark, and the mark's box moves back to
            // 30..68. 'g' and 'y' keep 70..88 and 90..108.
            Assert.Equal(new[] { "10 10 28 10 10 60", "30 10 68 10 30 60", "30 10 68 10 30 60", "70 10 88 10 70 60", "90 10 108 10 90 60" }, boxes);

            // A segment written southwards has its baseline run along E1.
            var southBox = new IntParallelogram(100, 10, 100, 88, 50, 10);
            var south = new TextLineSegment(southBox, new TextLine(southBox, new TextBlock(Box(0, 0, 200, 200), new Page())));
            for (int i = 0; i < 4; i++)
            {
                // The four characters are stacked 20 apart along y, each 18 long on the first
                // edge.
                new Character(new IntParallelogram(100, 10 + 20 * i, 100, 28 + 20 * i, 50, 10 + 20 * i), south).AddChild(new CharacterProposal('H', Source.Ocr, new CodeConfidence(200)));
            }
            new DocumentProcessingStrategy1(new ResultCenter()).SegmentContext(south);
            // A baseline running along the first edge must point towards increasing y.
            Assert.True(new LineSystemGenerator(south).ComputeLineSystemData().BaseLineDirection.Y > 0);
        }
    }
}
