using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using EvroLia.CharacterSetTools;
using EvroLia.ControlCenter;
using EvroLia.DocumentObjects;
using EvroLia.DocumentObjects.Generic;
using EvroLia.TextSync;
using Xunit;
using static Tests.DocumentTests;

namespace Tests
{
    public class TextSyncTests
    {
        private static string Proposals(Character character)
        {
            return string.Join(",", character.Proposals.Select(p => p.Code + "/" + p.CodeSource));
        }

        private static EvroLia.PdfText.PdfText Pdf(string text)
        {
            var pdf = new EvroLia.PdfText.PdfText();
            for (int i = 0; i < text.Length; i++)
            {
                pdf.AddCharacter(text[i], 100 + 22 * i, 200, 20, 12, 0.0, FontFamily.IndexedMachineFont0, FontStyle.Regular);
            }
            return pdf;
        }

        // A page whose OCR characters lie where the PDF page puts the characters of pdfText.
        private static Page OcrPage(Document doc, EvroLia.PdfText.PdfText pdfText, string ocr)
        {
            var pdfSegment = ((TextBlock)new PdfTextToEvroLia(pdfText, Box(0, 0, 2000, 3000), null, false, new List<Language>()).GeneratePage(true, true).Blocks[0]).TextLines[0].TextLineSegments[0];
            var page = new Page(300, 300, doc) { Geometry = Box(0, 0, 2000, 3000), PdfText = pdfText };
            var segment = new TextLineSegment(pdfSegment.Geometry, new TextLine(pdfSegment.Geometry, new TextBlock(pdfSegment.Geometry, page)));
            for (int i = 0; i < ocr.Length; i++)
            {
                new Character(pdfSegment.Characters[i].Geometry, segment).AddChild(
                    new CharacterProposal(ocr[i], Source.Ocr, new CodeConfidence(200), new FontProperty(FontFamily.TimesNewRoman, FontStyle.Regular, 40), FontSource.OCR));
            }
            return page;
        }

        // Links the A and B characters of each index pair as twins and runs the case dispatcher.
        private static void Dispatch(Page a, Page b, params int[] pairs)
        {
            a.Blocks.Cast<TextBlock>().SelectMany(block => block.TextLines).SelectMany(line => line.TextLineSegments).ToList().ForEach(segment => segment.SetLinearTopology());
            var sync = new TextSynchronizer(a, b);
            foreach (int i in Enumerable.Range(0, pairs.Length / 2))
            {
                typeof(TextSynchronizer).GetMethod("ConnectTwins", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sync, new object[] { pairs[2 * i], pairs[2 * i + 1] });
            }
            typeof(TextSynchronizer).GetMethod("SyncronizeCharactersCase_1_3_4_5", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sync, null);
        }

        private static string Readings(TextLineSegment segment)
        {
            return string.Join("|", new DocumentProcessingStrategy1(new ResultCenter()).FindBestCharacterStrings(segment).Select(s => Text(s.Select(c => c.Proposals[0]))));
        }

        [Fact]
        public void MergeStrategiesCombineAlternatives()
        {
            string Merge(MergeStrategy strategy)
            {
                var ocr = new Character(Box(0, 0, 10, 10));
                ocr.AddChild(new CharacterProposal('1', Source.Ocr, new CodeConfidence(200)));
                ocr.AddChild(new CharacterProposal('l', Source.Ocr, new CodeConfidence(150)));
                var pdf = new Character(Box(0, 0, 10, 10));
                pdf.AddChild(new CharacterProposal('l', Source.PDF, new CodeConfidence(255)));
                ocr.Merge(pdf, strategy);
                return Proposals(ocr);
            }
            // The twin's proposals go first; the twin that overlays the character covers its equal code.
            Assert.Equal("l/PDF,1/Ocr,l/Ocr", Merge(MergeStrategy.TakeOnly));
            Assert.Equal("l/PDF,1/Ocr", Merge(MergeStrategy.twin_overlays_char));
            Assert.Equal("1/Ocr,l/PDF, Ocr", Merge(MergeStrategy.ExtendAndUpdateSourceInfo));
            Assert.Equal("1/Ocr,l/Ocr", Merge(MergeStrategy.EnforceThis));
        }

        [Fact]
        public void WrongOcrCharacterTakesThePdfCode()
        {
            var pdfText = Pdf("Hello");
            Page ocrPage = OcrPage(new Document(), pdfText, "Hel1o");
            Page pdfPage = new PdfTextToEvroLia(pdfText, Box(0, 0, 2000, 3000), null, false, new List<Language>()).GeneratePage(true, true);
            new TextSynchronizer(ocrPage, pdfPage).SynchronizePages();
            var characters = ((TextBlock)ocrPage.Blocks.Single()).TextLines[0].TextLineSegments[0].Characters;
            Assert.Equal("Hello", Text(characters.Select(c => c.Proposals[0])));
            Assert.Equal("l/PDF,1/Ocr", Proposals(characters[3]));

            // The alternative of d over "cl" and m over "lrn" replaces the whole A range.
            var doc = new Document();
            TextBlock mixed = MakeBlock(doc, "clrn");
            Dispatch((Page)mixed.Parent, (Page)MakeBlock(doc, "dm").Parent, 0, 0, 1, 0, 1, 1, 2, 1, 3, 1);
            Assert.Equal("dm|clrn", Readings(mixed.TextLines[0].TextLineSegments[0]));

            // A tall B character over two A lines overlaps both, even when the first line has one character.
            TextBlock tall = MakeBlock(doc, "X");
            tall.TextLines[0].TextLineSegments[0].Characters[0].Geometry = Box(10, 10, 18, 110);
            var sync = new TextSynchronizer((Page)MakeBlock(doc, "I", "J").Parent, (Page)tall.Parent);
            Assert.Equal(new[] { 0, 1 }, (List<int>)typeof(TextSynchronizer).GetMethod("FindAllOverlappingChars", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sync, new object[] { 0 }));

            // The first character of a segment gets its alternative too: B's characters move into its segment.
            TextBlock first = MakeBlock(doc, "m");
            new Character(Box(300, 10, 18, 50), new TextLineSegment(Box(300, 10, 18, 50), first.TextLines[0])).AddChild(new CharacterProposal('z', Source.Ocr, new CodeConfidence(200)));
            Character r = MakeBlock(doc, "rn").TextLines[0].TextLineSegments[0].Characters[0];
            Dispatch((Page)first.Parent, ((TextLineSegment)r.Parent).GetPage(), 0, 0, 0, 1, 1, 1);
            Assert.Same(first.TextLines[0].TextLineSegments[0], r.Parent);

            // Segments of no line share no line, so a twin in the second is not in the first one's line.
            var loose = new List<TextSynchronizer.SyncCharacter>();
            foreach (int x in new[] { 10, 300 })
            {
                loose.Add(new TextSynchronizer.SyncCharacter(new Character(Box(x, 10, 18, 50), new TextLineSegment(Box(x, 10, 18, 50), null)), 0, 0));
            }
            loose[1].Twins.Add(0);
            Assert.False((bool)typeof(TextSynchronizer).Assembly.GetType("EvroLia.TextSync.Worker.TextSyncWorker").GetMethod("IsTwinInLine").Invoke(null, new object[] { loose, 0 }));

            // An eastward PDF box moves toward smaller X, the mirror of a westward one: a centre just inside its left edge counts.
            Assert.True(EvroLia.TextSync.Check.TextSyncCheck.IsIcrOverlapPdfParallelogram(Box(0, 0, 4, 40), Box(0, 0, 40, 40)));
        }

        [Fact]
        public void StrategyProcessesOcrAndPdfPageInEveryMode()
        {
            string statistics = Path.GetTempFileName();
            try
            {
                foreach (ProcessingMode mode in new[] { ProcessingMode.OcrFromImage, ProcessingMode.ExtractFromEText, ProcessingMode.VoteOcrAndEText })
                {
                    var userParams = new UserParams(Encoding.Unicode, new RejectParams(), false, mode, false, Reader.ReaderVoter, 0,
                        null, statistics, "", "", "", "", true, false, new List<char>(), new List<Language>());
                    var resultCenter = new ResultCenter(userParams);
                    var strategy = new DocumentProcessingStrategy1(resultCenter);
                    resultCenter.Document = new Document();
                    OcrPage(resultCenter.Document, Pdf("Hello world"), "Hel1o world");
                    strategy.ProcessWholeDocument();

                    var blocks = resultCenter.Document.Pages.Single().Blocks.Cast<TextBlock>().ToList();
                    var segment = blocks.Last().TextLines[0].TextLineSegments[0];
                    var words = segment.Words;
                    // The font metrics started with the strategy give the PDF's x-height letter a lower box.
                    Assert.True(segment.Characters[1].Geometry.GetHeight() < segment.Characters[0].Geometry.GetHeight());
                    string result = string.Join(",", words.Where(w => !w.IsSpace()).Select(w => Text(w.Symbols) + "/" + w.FontProperties[0].FontFamily + "/" + w.FontSource));
                    // OCR alone keeps its reading; the PDF text comes as a block of its own, its indexed font
                    // replaced by a covering family; voting mends the OCR reading and names the indexed font by the OCR font.
                    Assert.Equal(mode == ProcessingMode.OcrFromImage ? "Hel1o/TimesNewRoman/OCR,world/TimesNewRoman/OCR"
                        : mode == ProcessingMode.ExtractFromEText ? "Hello/Arial/Replacement,world/Arial/Replacement"
                        : "Hello/TimesNewRoman/OCRForUnknownElectronic,world/TimesNewRoman/OCRForUnknownElectronic", result);
                    Assert.Equal(mode == ProcessingMode.ExtractFromEText ? 2 : 1, blocks.Count);
                    Assert.Equal(0, resultCenter.GetExceptionCount());
                }
                // Only voting writes the PDF line font statistics.
                Assert.NotEqual("", File.ReadAllText(statistics));

                // A photo block on the page is left out of synchronization and of the saved synchronized page.
                var photoParams = new UserParams(Encoding.Unicode, new RejectParams(), false, ProcessingMode.VoteOcrAndEText, false, Reader.ReaderVoter, 2,
                    statistics, statistics, "", "", "", "", true, false, new List<char>(), new List<Language>());
                var photoCenter = new ResultCenter(photoParams) { Document = new Document() };
                new PhotoBlock(Box(0, 1000, 500, 500), OcrPage(photoCenter.Document, Pdf("Hello"), "Hel1o"));
                new DocumentProcessingStrategy1(photoCenter).ProcessWholeDocument();
                Assert.Equal(0, photoCenter.GetExceptionCount());
                Assert.Equal("Hello", Text(photoCenter.Document.Pages[0].Blocks.OfType<TextBlock>().Single().TextLines[0].TextLineSegments[0].Characters.Select(c => c.Proposals[0])));
                Assert.Equal(Box(0, 1000, 500, 500).ToString(), ((Page)photoCenter.Document.Pages[0].CloneData()).Blocks.OfType<PhotoBlock>().Single().Geometry.ToString());
            }
            finally
            {
                foreach (string file in Directory.GetFiles(Path.GetDirectoryName(statistics), Path.GetFileName(statistics) + "*"))
                    File.Delete(file);
            }
        }
    }
}
