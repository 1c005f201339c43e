/*
 * Tests font handling: coverage queries against the built-in family table, replacement of
 * suspicious OCR codes, PDF text conversion, polishing of a word's font, and block estimation
 * followed by page smoothing. The MakeBlock, Text and Box helpers come from DocumentTests through
 * the static import, and Fonts turns proposals into comparable strings.
 */
using System.Collections.Generic;
using System.Linq;
using EvroLia.CharacterSetTools;
using EvroLia.ControlCenter;
using EvroLia.DocumentObjects;
using EvroLia.LogicalLayout;
using Xunit;
using static Tests.DocumentTests;

namespace Tests
{
    public class FontTests
    {
        private static string Fonts(IEnumerable<CharacterProposal> proposals)
        {
            // Only the first FontProperties entry of each proposal is shown, as code/family/source
            // joined by commas, e.g. "a/Arial/Replacement,o/Arial/OCR".
            return string.Join(",", proposals.Select(p => p.Code + "/" + p.FontProperties[0].FontFamily + "/" + p.FontSource));
        }

        [Fact]
        public async System.Threading.Tasks.Task ShippedFamiliesAnswerCoverageQueries()
        {
            Assert.True(InstallationIndependentFontFamilyCharSetChecker.SupportsCharacter('A', FontFamily.Arial));
            Assert.False(InstallationIndependentFontFamilyCharSetChecker.SupportsCharacter('\u4E2D', FontFamily.Arial));
            // Times New Roman covers one of the two codes, so the fraction is 1 of 2 = 0.5.
            Assert.Equal(0.5f, InstallationIndependentFontFamilyCharSetChecker.GetFractionOfSupportedCharacters(new List<char> { 'A', '\u4E2D' }, FontFamily.TimesNewRoman));
            Assert.Equal("THSarabun", string.Join(",", InstallationIndependentFontFamilyCharSetChecker.FindAllFontsFromDictionarySupportingGivenCharSet(new List<char> { '\u0E01' })));
            // The languages' favourite family goes first; a code no family has finds none.
            Assert.Equal(FontFamily.SourceHanSansJP, InstallationIndependentFontFamilyCharSetChecker.FindFirstFontFromDictionarySupportingGivenCharSet(new List<char> { '\u4E2D' }, new List<Language> { Language.Japanese }));
            Assert.Equal(FontFamily.Unknown, InstallationIndependentFontFamilyCharSetChecker.FindFirstFontFromDictionarySupportingGivenCharSet(new List<char> { '\u0870' }, new List<Language>()));
            // A set that ends at the highest char is built.
            var highest = System.Threading.Tasks.Task.Run(() => new CharacterSet('\uFFFE', '\uFFFF').Count);
            Assert.Same(highest, await System.Threading.Tasks.Task.WhenAny(highest, System.Threading.Tasks.Task.Delay(10000)));
            // Both ends of the range are members, so the set holds 2 codes.
            Assert.Equal(2, await highest);
        }

        [Fact]
        public void SuspiciousCodesTakeTheMostFrequentAlternativeOrAreRejected()
        {
            // The same document is processed with and without OCR information; only the first run
            // keeps alternatives.
            foreach (bool ocrInformation in new[] { true, false })
            {
                var doc = new Document();
                var segment = MakeBlock(doc, "abcde").TextLines[0].TextLineSegments[0];
                // Private-use codes with alternatives; a private-use code alone; a non-character.
                string[] proposals = { "\uE001a", "\uE001ao", "\uE002", "\uFFFEx", "\uE003\u4E2D" };
                // Each string's codes become one character's proposals in order, so the first code
                // is the top proposal.
                for (int i = 0; i < proposals.Length; i++)
                {
                    segment.Characters[i].Proposals.Clear();
                    foreach (char code in proposals[i])
                    {
                        // Every proposal is Arial, italic, size 11, from OCR, so later assertions
                        // can tell which properties a replacement keeps.
                        segment.Characters[i].AddChild(new CharacterProposal(code, Source.Ocr, new CodeConfidence(200), new FontProperty(FontFamily.Arial, FontStyle.Italic, 11), FontSource.OCR));
                    }
                }
                new SuspiciousCodeReplacer(new List<Language>()).ProcessSuspiciousCodes(doc, ocrInformation);
                var c = segment.Characters;
                if (ocrInformation)
                {
                    // The private-use code is dropped; 'a' takes its place with source Replacement
                    // and keeps the Arial family.
                    Assert.Equal("a/Arial/Replacement", Fonts(c[0].Proposals));
                    // 'a' replaces the code while the remaining alternative 'o' stays behind it
                    // with its OCR source.
                    Assert.Equal("a/Arial/Replacement,o/Arial/OCR", Fonts(c[1].Proposals));
                    // The replacement keeps the italic style of the proposal it came from.
                    Assert.Equal(FontStyle.Italic, c[1].Proposals[0].FontProperties[0].FontStyle);
                    // A private-use code with no alternative leaves nothing to fall back on, so
                    // the character is rejected.
                    Assert.True(c[2].IsTotalReject());
                    Assert.Equal("x", Text(c[3].Proposals));
                    // With no languages given, the CJK alternative gets SourceHanSansCN as a
                    // covering family.
                    Assert.Equal("\u4E2D/SourceHanSansCN/Replacement", Fonts(c[4].Proposals));
                }
                else
                {
                    // Without OCR information, every character in the segment ends as a total
                    // reject, including those with ordinary alternatives.
                    Assert.All(c, character => Assert.True(character.IsTotalReject()));
                }
            }
        }

        [Fact]
        public void PdfCodeOutsideTheSetIsReplacedInAFamilyThatCoversIt()
        {
            // Arial is a family the table knows; UnknownMachineprint is one it lacks, which forces
            // a replacement family.
            foreach (FontFamily family in new[] { FontFamily.Arial, FontFamily.UnknownMachineprint })
            {
                var pdf = new EvroLia.PdfText.PdfText();
                pdf.AddCharacter('\u3373', 100, 200, 20, 12, 0.0, family, FontStyle.Bold);
                pdf.AddCharacter('B', 122, 200, 20, 12, 0.0, family, FontStyle.Bold);
                // The set holds A, U and B but not the ligature code, so only B can be kept as it
                // is.
                var set = new CharacterSet(new List<char> { 'A', 'U', 'B' });
                Page page = new PdfTextToEvroLia(pdf, Box(0, 0, 2000, 3000), set, true, new List<Language>()).GeneratePage(true, true);
                var proposals = ((TextBlock)page.Blocks.Single()).TextLines[0].TextLineSegments[0].Characters.Select(c => c.Proposals.Single()).ToList();
                // The AU ligature splits into its letters; a family the table lacks gives way to one that covers them.
                string expected = family == FontFamily.Arial ? "A/Arial/Electronic,U/Arial/Electronic" : "A/Arial/Replacement,U/Arial/Replacement";
                // B is in the set, so it keeps the given family and its Electronic source; the
                // family's enum name appears in the expected string.
                Assert.Equal(expected + ",B/" + family + "/Electronic", Fonts(proposals));
                // The second proposal is U, half of the split ligature, and it keeps the bold
                // style.
                Assert.Equal(FontStyle.Bold, proposals[1].FontProperties[0].FontStyle);
            }
        }

        [Fact]
        public void WordFontIsPolishedToACoveringFamilyAndRepresentativeStyleAndSize()
        {
            foreach (FontFamily family in new[] { FontFamily.Arial, FontFamily.Handwriting })
            {
                var segment = MakeBlock(new Document(), "\u4E2D\u6587x").TextLines[0].TextLineSegments[0];
                var symbols = segment.Characters.Select(c => c.Proposals[0]).ToList();
                for (int i = 0; i < 3; i++)
                {
                    // Handwriting gets unset styles; Arial gets Regular once and Bold twice, so
                    // Bold is the majority, 2 of 3.
                    FontStyle style = family == FontFamily.Handwriting ? FontStyle.Unset : i == 0 ? FontStyle.Regular : FontStyle.Bold;
                    // Sizes are 10, 11 and 12 for the three symbols.
                    symbols[i].FontProperties[0] = new FontProperty(family, style, 10 + i);
                }
                var word = new Word(symbols);
                new FinalFontUpdater(new List<Language> { Language.Korean }, 300).UpdateFont(word);
                IFontProperty font = word.FontProperties.Single();
                // Handwriting keeps its family; a machine family that lacks the word's codes is replaced.
                Assert.Equal(family == FontFamily.Arial ? FontFamily.SourceHanSansK : FontFamily.Handwriting, font.FontFamily);
                Assert.Equal(family == FontFamily.Arial ? FontSource.Replacement : FontSource.OCR, word.FontSource);
                Assert.Equal(family == FontFamily.Arial ? FontStyle.Bold : FontStyle.Unset, font.FontStyle);
                // In both runs the expected size is 12, the largest of the sizes 10, 11 and 12.
                Assert.Equal(12, font.FontSize);
            }
        }

        [Fact]
        public void BlockFontsAreEstimatedAndSmoothed()
        {
            var doc = new Document();
            TextBlock block = MakeBlock(doc, "Ab \u4E2D\u6587 xy", "Cd ef");
            // Each line's first segment goes through SegmentContext before estimation, so the
            // segments have the words that are read below.
            var strategy = new DocumentProcessingStrategy1(new ResultCenter());
            foreach (TextLine line in block.TextLines)
            {
                strategy.SegmentContext(line.TextLineSegments[0]);
            }
            // The estimator and the smoother receive this same dictionary of sizes per family.
            var sizes = new Dictionary<FontFamily, Dictionary<int, List<int>>>();
            new BlockFontEstimator(block, new List<Language> { Language.Japanese }, sizes).HomogenizeFont();
            new PageFontSmoother(doc.Pages[0], sizes).Smooth();
            var words = block.TextLines[0].TextLineSegments[0].Words;
            // Spaces take the family of the word before them, and the CJK word gets the
            // Japanese-preferred family as a Replacement.
            Assert.Equal("Ab/Arial/OCR, /Arial/OCR,\u4E2D\u6587/SourceHanSansJP/Replacement, /SourceHanSansJP/Replacement,xy/Arial/OCR",
                string.Join(",", words.Select(w => Text(w.Symbols) + "/" + w.FontProperties[0].FontFamily + "/" + w.FontSource)));
            // The first line mixes Arial and SourceHanSansJP, so its line font is Inhomogeneous.
            Assert.Equal(FontFamily.Inhomogeneous, block.TextLines[0].FontProperties[0].FontFamily);
            Assert.Equal(FontFamily.Arial, block.TextLines[1].FontProperties[0].FontFamily);
            Assert.Equal(10, block.TextLines[1].FontProperties[0].FontSize);
        }
    }
}
