/*
 * Turns text extracted from a PDF (lines of positioned PdfCharacter objects) into EvroLia
 * TextBlock, TextLine, TextLineSegment and Character objects. GenerateTextBlockList runs the work
 * for each PDF line. First, repair passes for Thai blanks, Thai y positions, ligature widths and a
 * split Thai vowel change the PdfTextLine in place, so a second call works on data that was
 * already adjusted. Then each kept character gets a geometry (font-size-based height, Thai
 * offsets, blank widths, page clipping) and a single proposal. That proposal may be replaced to
 * fit the character set. Characters are grouped into segments, lines and blocks, and blanks are
 * trimmed from line ends. GenerateResult then also splits segments into words, and GeneratePage
 * wraps the non-empty blocks in a Page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvroLia.DocumentObjects;
using EvroLia.PdfText;

namespace EvroLia.CharacterSetTools
{
    /// <summary>
    /// Holds one PDF text source plus the output settings, and converts it on demand. No result is
    /// cached, so every public call rebuilds the blocks from _pdfText.
    /// </summary>
    public class PdfTextToEvroLia
    {
        /// <summary>
        /// Source lines and characters. The repair passes in GenerateTextBlockList edit these
        /// objects in place.
        /// </summary>
        private PdfText.PdfText _pdfText;
        /// <summary>
        /// Target set for ReplacementCharGenerator; it is only consulted when
        /// _restrictOutputToCharacterSet is true.
        /// </summary>
        private CharacterSet _characterSet;
        private bool _restrictOutputToCharacterSet;
        /// <summary>
        /// Page border used by ClipGeometryToPage; when it is null, no clipping happens.
        /// </summary>
        private Geometry.IntParallelogram _pageGeometry;

        /// <summary>
        /// Passed unchanged to every ReplacementCharGenerator created during conversion.
        /// </summary>
        protected List<Language> _languages;

        /// <summary>
        /// Only stores the references; no copy or validation is made, so later changes to pdfText
        /// or languages by the caller are seen by the next conversion.
        /// </summary>
        public PdfTextToEvroLia(PdfText.PdfText pdfText, Geometry.IntParallelogram pageGeometry, CharacterSet charSet, bool restrict, List<Language> languages)
        {
            _pdfText = pdfText;
            _characterSet = charSet;
            _restrictOutputToCharacterSet = restrict;
            _languages = languages;
            _pageGeometry = pageGeometry;
        }

        /// <summary>
        /// Same block list as GenerateTextBlockList, but every segment also gets its Word objects
        /// through GenerateWords. Empty blocks (for example the initial block when the first line
        /// starts a new direction block) stay in the list.
        /// </summary>
        public List<TextBlock> GenerateResult(bool eliminateNonsense, bool eliminateInvisible)
        {
            var textBlockList = GenerateTextBlockList(eliminateNonsense, eliminateInvisible);

            foreach (var textBlock in textBlockList)
            {
                foreach (var textLine in textBlock.TextLines)
                {
                    foreach (var textSegm in textLine.TextLineSegments)
                    {
                        GenerateWords(textSegm);
                    }
                }
            }

            return textBlockList;
        }

        /// <summary>
        /// Newly generates a Page object
        /// Add TextBlocks if it has at least one non-empty TextLine
        /// </summary>
        /// <param name="eliminateInvisible">Flag to indicate if invisible characters should be discarded before further processing</param>
        /// <param name="eliminateNonsense">Flag to indicate if nonsense blocks should be discarded before further processing</param>
        /// <returns>New Page containing the non-empty TextBlocks</returns>
        public Page GeneratePage(bool eliminateNonsense, bool eliminateInvisible)
        {
            // Unlike GenerateResult, no words are built here; segments only hold characters.
            List<TextBlock> blocks = GenerateTextBlockList(eliminateNonsense, eliminateInvisible);
            Page page = new Page();
            foreach (var block in blocks)
            {
                // Only add non-empty blocks
                if (block.TextLines.Count > 0) page.AddChild(block);
            }
            return page;
        }

        /// <summary>
        /// Remove wrong blanks, when a thai character would be on the same drawn positon without blank like ' ก '
        /// </summary>
        /// 
        private void RemoveWrongBlankInThaiTextLine(PdfText.PdfTextLine textLine)
        {
            // Needs at least three characters, because each blank is judged by one neighbour on
            // each side. On removal, i is not advanced and last is kept. The character that slid
            // into slot i is then tested against the same left neighbour. Example: [Thai w=1]['
            // '][Thai w=2] drops the blank; a neighbour wider than 2 keeps it.
            if (textLine.Characters.Count > 2)
            {
                PdfCharacter last = textLine.Characters[0];
                int i = 1;
                while (i < textLine.Characters.Count - 1)
                {
                    PdfCharacter act = textLine.Characters[i];
                    PdfCharacter next = textLine.Characters[i + 1];
                    if (act.Code == ' ' && last.Code != ' ' && next.Code != ' ' && last.Width <= 2 && next.Width <= 2 && UnicodeBlockTools.GetBlock(last.Code) == UnicodeBlock.Thai && UnicodeBlockTools.GetBlock(next.Code) == UnicodeBlock.Thai)
                    {
                        textLine.Characters.Remove(act);
                    }
                    else
                    {
                        last = act;
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// Set y-pos for thai characters, when last and next character is  a thai character but own y-pos is different. A character would a position without blank like ' ก '
        /// proplematic : thai fonts - symbol KMeng - but only one occurance
        /// </summary>
        /// <param name="textLine"></param>
        private void SetYPosInTextLine(PdfText.PdfTextLine textLine)
        {
            // Snaps a Thai character whose Y differs from both neighbours back to the line, when
            // the neighbours share a Y and at least one of them is Thai. Example: Y values 500,
            // 497, 500 become 500, 500, 500. last is set to the already corrected character, so a
            // fix can affect the test for the next one.
            if (textLine.Characters.Count > 2)
            {
                PdfCharacter last = textLine.Characters[0];
                for (int i = 1; i < textLine.Characters.Count - 1; i++)
                {
                    PdfCharacter act = textLine.Characters[i];
                    PdfCharacter next = textLine.Characters[i + 1];
                    if (last.Y == next.Y && act.Y != last.Y && UnicodeBlockTools.GetBlock(act.Code) == UnicodeBlock.Thai)
                    {
                        if (UnicodeBlockTools.GetBlock(last.Code) == UnicodeBlock.Thai || UnicodeBlockTools.GetBlock(next.Code) == UnicodeBlock.Thai)
                        {
                            act.Y = last.Y;
                        }
                    }
                    last = act;
                }
            }
        }

        /// <summary>
        /// If there is a ligature in the text, the following character (normaly thai vowels) will have x-pos on the same position as the form CMV:
        /// Hallo Mark is the end of word Markierung. 
        /// For this Ligature characters the width is set to half of the over width after the wrong x-pos is corrected
        /// Sometimes the same fault is with the last character of textline.
        /// Using this information the position and width is corrected 
        /// </summary>
        /// <param name="textLine"></param>

        private void SetLigaturePosSizeXInTextLine(PdfText.PdfTextLine textLine)
        {
            // Splits a wide glyph (width > 5) with the narrow (width <= 2) non-blank glyph after
            // it. This happens when both start at the same X or end at the same right edge.
            // Integer halving: act X=100, W=13 and next X=100, W=1 give act W=6, next X=106, W=6,
            // so the pair now covers 12 units instead of 13. The last character has no next and is
            // never changed.
            for (int i = 0; i < textLine.Characters.Count; i++)
            {
                PdfCharacter act = textLine.Characters[i];
                PdfCharacter next = null;
                if (i < textLine.Characters.Count - 1)
                {
                    next = textLine.Characters[i + 1];
                }

                if (next != null && next.Code != ' ' && next.Width <= 2 && act.Code != ' ' && act.Width > 5)
                {
                    // Right edge of next before any change, used for the shared right edge test.
                    int nextX_old = next.X + next.Width;

                    if (next.X == act.X || nextX_old == act.X + act.Width)    // character 'ff'  on tt view 6 Q 102 ' ' on the 15 end of textline has the same x-pos but has width = 0!!!          
                    {
                        act.Width = act.Width / 2;
                        next.X = act.X + act.Width;
                        next.Width = act.Width;
                    }
                }
            }
        }

        /// <summary>
        /// Thai font error: symbol for ' = a + 9 
        /// Therefor ' is replace by '  + reduce width of '
        /// </summary>
        private void ReplaceThaiVowelSaraAmInTextLine(PdfText.PdfTextLine textLine)
        {
            // Fewer than two characters cannot hold the pair, so nothing is done.
            if (textLine.Characters.Count < 2)
            {
                return;
            }

            for (int i = 1; i < textLine.Characters.Count; i++)
            {
                PdfCharacter c0 = textLine.Characters[i - 1];
                PdfCharacter act = textLine.Characters[i];
                // Only a first glyph of width 1 counts as the faulty pair; a normally drawn one is
                // left alone.
                if (c0.Code == 0xe4d && act.Code == 0xe32 && c0.Width == 1)
                {

                    // this is a faulty drawn sara am created from [nikhahit][sara a]
                    // activate the nikhahit which contains the whole x-extend of the sara am
                    c0.Code = 'ำ';
                    // Example: c0.X=50, act.Width=10 gives c0.X=45 and c0.Width=15, so the merged
                    // glyph spans half a width left of the old mark plus the old second glyph.
                    // Integer division drops odd halves.
                    c0.X = c0.X - act.Width / 2;
                    c0.Width = act.Width + act.Width / 2;
                    // Removal shifts the list, and the loop then moves on, so the character now at
                    // index i is next compared with the one after it, not with the merged glyph.
                    textLine.Characters.Remove(act);
                }
            }
        }

        /// <summary>
        /// Builds blocks line by line. A new block starts whenever consecutive kept characters
        /// differ in direction by more than 45 degrees. The whole current line is then added to
        /// whichever block is current when the line ends. The list always starts with one block,
        /// even if it stays empty.
        /// </summary>
        public List<TextBlock> GenerateTextBlockList(bool eliminateNonsense, bool eliminateInvisible)
        {
            List<TextBlock> textBlocks = new List<TextBlock>();
            TextBlock blockAct = new TextBlock();
            textBlocks.Add(blockAct);

            TextLine lineAct = null;

            List<PdfText.PdfTextLine> pdfLines = _pdfText.TextLines;
            // Declared outside the line loop, so it carries over between lines. The first
            // character of a line is compared with the last kept character of the previous line
            // for the size, direction and block checks.
            PdfCharacter prevChar = null;
            TextLineSegment segmAct;
            bool insertSegment;
            int goodCharCount, blankCount;
            PdfCharacter preceedingPdfCharAct;
            int index;
            PdfCharacter nextChar;
            bool newSegmRequired;
            PdfCharacter pdfCharAct;
            EvroLia.DocumentObjects.Character character;
            ReplacementCharGenerator replacementCharGenerator;
            List<Character> replacedCharList;
            int numberOfSegments, n;

            foreach (PdfText.PdfTextLine pdfLine in pdfLines)
            {
                // Segment counters and the neighbour reference are reset for every PDF line,
                // unlike prevChar.
                lineAct = new TextLine();
                segmAct = new TextLineSegment();
                insertSegment = true;
                goodCharCount = 0; blankCount = 0;
                preceedingPdfCharAct = null;
                // Order matters: blanks are removed and the vowel pair merged before the Y and
                // ligature fixes, so those fixes see the final neighbours.
                RemoveWrongBlankInThaiTextLine(pdfLine);

                ReplaceThaiVowelSaraAmInTextLine(pdfLine);
                SetYPosInTextLine(pdfLine);
                SetLigaturePosSizeXInTextLine(pdfLine);

                for (index = 0; index < pdfLine.Characters.Count; index++)
                {
                    nextChar = pdfLine.Characters[index];
                    // Skipped invisible characters update neither prevChar nor the neighbour
                    // reference, so the next visible character is compared with the last kept one.
                    if (eliminateInvisible && !nextChar.Visible)
                    {
                        continue;
                    }

                    if (prevChar != null)
                    {
                        // True only when both characters are non-blank; the font size and
                        // direction split below is then skipped. A split happens only where at
                        // least one of the pair is a blank.
                        newSegmRequired = nextChar.Code != ' ' && prevChar.Code != ' ';

                        if (segmAct.Characters.Count > 0 && ! newSegmRequired)
                        {
                            if (nextChar.TextProperty.FontSize != prevChar.TextProperty.FontSize ||
                                nextChar.TextProperty.Direction != prevChar.TextProperty.Direction)
                            {
                                insertSegment = true;
                                if (eliminateNonsense)
                                {
                                    // With eliminateNonsense, the segment being closed may be
                                    // dropped; the counters passed in cover only that segment.
                                    insertSegment = CheckInformationContentOfSegment(segmAct, insertSegment, goodCharCount, blankCount);
                                }
                                if (insertSegment && segmAct.Characters.Count > 0)
                                {
                                    lineAct.AddChild(segmAct);
                                    insertSegment = false;
                                }
                                segmAct = new TextLineSegment();
                                insertSegment = true;
                                goodCharCount = 0; blankCount = 0;
                            }
                        }
                        // The difference is wrapped to at most 180 either way. Example: 350
                        // against 10 gives 20 and no new block, while 90 against 0 gives 90 and
                        // opens one.
                        if (Math.Abs(CalculateDirectionDifference(nextChar.TextProperty.Direction, prevChar.TextProperty.Direction)) > 45)
                        {
                            blockAct = new TextBlock();
                            textBlocks.Add(blockAct);
                        }
                    }

                    if (eliminateNonsense)
                    {
                        // Counted before geometry is built, so characters later dropped by
                        // GenerateCharacter still count toward the segment's good and blank
                        // totals.
                        CheckInformationContentOfCharacter(ref goodCharCount, ref blankCount, nextChar);
                    }


                    // Character after the current one in the already repaired line. It is used to
                    // size a blank, and it is null for the last character.
                    PdfCharacter nextnextChar = null;
                    if (index < pdfLine.Characters.Count - 1)
                    {
                        nextnextChar = pdfLine.Characters[index + 1];
                    }

                    // A null result (clipped off the page, zero size, or a suppressed blank) skips
                    // the character. It then updates neither prevChar nor the neighbour reference.
                    character = GenerateCharacter(nextChar, Source.PDF, preceedingPdfCharAct, nextnextChar);
                    if (character == null)
                    {
                        continue;
                    }

                    bool replaced = false;
                    if (_restrictOutputToCharacterSet)
                    {
                        // A new generator is created for every character. A non-empty list
                        // replaces the original character with all its entries in order; an empty
                        // list keeps the original.
                        replacementCharGenerator = new ReplacementCharGenerator(_characterSet, this._languages);
                        replacedCharList = replacementCharGenerator.FindReplacementCharList(character);

                        if (replacedCharList.Count > 0)
                        {
                            foreach (Character item in replacedCharList)
                            {
                                segmAct.AddChild(item);
                            }
                            replaced = true;
                        }
                    }

                    if (!replaced)
                    {
                        segmAct.AddChild(character);
                    }
                    prevChar = nextChar;
                    preceedingPdfCharAct = nextChar;
                }

                // Closes the last open segment of the line with the same nonsense test as a
                // mid-line split.
                insertSegment = true;
                if (eliminateNonsense)
                {
                    insertSegment = CheckInformationContentOfSegment(segmAct, insertSegment, goodCharCount, blankCount);
                }
                if (insertSegment && segmAct.Characters.Count > 0)
                {
                    lineAct.AddChild(segmAct);
                }

                // Trimming runs before topology is set, so segments emptied by trimming are no
                // longer visited in the loop below.
                RemoveBlanksAtStartAndEnd(lineAct);

                numberOfSegments = lineAct.TextLineSegments.Count;
                for (n = 0; n < numberOfSegments; n++)
                {
                    lineAct.TextLineSegments[n].SetLinearTopology();
                }

                // Lines left without segments are not added, so an all-blank or fully filtered PDF
                // line leaves no trace.
                if (lineAct.TextLineSegments.Count > 0)
                {
                    blockAct.AddChild(lineAct);
                }
            }

            return textBlocks;
        }


        /// <summary>
        /// Each blank becomes a word of its own. Runs of non-blanks between blanks form one word,
        /// and only the first proposal of each Character is used. Example: "ab c" gives the words
        /// "ab", " ", "c". An empty segment gives no words.
        /// </summary>
        private void GenerateWords(TextLineSegment textSegm)
        {
            Word wordAct = new Word();
            foreach (Character objAct in textSegm.Characters)
            {
                // Code(0) decides the split, while the word receives Proposals[0].
                if (objAct.Code(0) == ' ')
                {
                    // if already characters in the actual
                    if (wordAct.Symbols.Count > 0)
                    {
                        textSegm.AddWord(wordAct);
                    }
                    wordAct = new Word();
                    wordAct.AddProposal(objAct.Proposals[0]);
                    textSegm.AddWord(wordAct);
                    wordAct = new Word();

                    continue;
                }
                else
                {
                    wordAct.AddProposal(objAct.Proposals[0]);
                }


            }
            if (wordAct != null && wordAct.Symbols.Count > 0)
            {
                textSegm.AddWord(wordAct);
            }
        }

        /// <summary>
        /// Returns null when the adjusted width or height is not positive, or when
        /// SuppressCharacter rejects a blank. GenerateCharacter then drops the character. Height
        /// starts from the font size, not from any glyph box.
        /// </summary>
        private Geometry.IntParallelogram CalculateEvroLiaGeometry(PdfText.PdfCharacter pdfChar, PdfCharacter prevChar, PdfCharacter nextChar)
        {
            Geometry.IntParallelogram evroLiaGeometry = null;

            double direction = (double)pdfChar.TextProperty.Direction;

            double width = (double)pdfChar.Width;
            int height = pdfChar.TextProperty.FontSize;
            int x = pdfChar.X;
            int y = pdfChar.Y;
            char code = pdfChar.Code;
            // Adjustments run before clipping, so clipping works on the Thai-shifted y and the
            // computed blank width.
            CodeSpecificGeometryAdjustments(code, prevChar, nextChar, direction, pdfChar.TextProperty.FontFamily, ref x, ref y, ref width, ref height);

            ClipGeometryToPage(direction, ref x, ref y, ref width, ref height);

            if (width <= 0.0 || height <= 0)
            {
                return evroLiaGeometry;
            }

            bool suppressChar = false;
            suppressChar = SuppressCharacter(code, width, height);
            if (!suppressChar)
            {
                // The width is truncated to int here, so a blank measured at 7.9 becomes 7.
                evroLiaGeometry = new Geometry.IntParallelogram(x, y, (int)width, height, direction);
            }

            return evroLiaGeometry;
        }

        /// <summary>
        /// Clips the character box to _pageGeometry in one of four direction ranges, treating Top
        /// as the smaller y and Bottom as the larger. A box fully outside the page gets width or
        /// height 0 and returns at once, which makes the caller drop it. Directions below 0 or
        /// above 360 are not wrapped; they fall into the first range.
        /// </summary>
        private void ClipGeometryToPage(double direction, ref int x, ref int y, ref double width, ref int height)
        {
            // No clipping for pages without page border
            if (_pageGeometry == null) return;

            // Near-horizontal text: y is the baseline, the box extends up to y - height and right
            // to x + width.
            if (direction > 315 || direction <= 45)
            {
                if (y < _pageGeometry.Top)
                {
                    height = 0;
                    return;
                }
                if (x > _pageGeometry.Right)
                {
                    width = 0;
                    return;
                }
                if (x + width < _pageGeometry.Left)
                {
                    width = 0;
                    return;
                }
                if (y - height > _pageGeometry.Bottom)
                {
                    height = 0;
                    return;
                }
                // clip required
                if (x < _pageGeometry.Left)
                {
                    // Example: Left=100, x=90, width=30 gives width=20, x=100.
                    width = width + x - _pageGeometry.Left;
                    x = _pageGeometry.Left;
                }
                if (y > _pageGeometry.Bottom)
                {
                    height = _pageGeometry.Bottom - (y - height);
                    y = _pageGeometry.Bottom;
                }
                if (y - height < _pageGeometry.Top)
                {
                    height = y - _pageGeometry.Top;
                }
                if (x + width > _pageGeometry.Right)
                {
                    width = _pageGeometry.Right - x;
                }
            }
            else if (direction > 45 && direction <= 135)
            {
                if (y + width < _pageGeometry.Top)
                {
                    width = 0;
                    return;
                }
                if (x + height < _pageGeometry.Left)
                {
                    height = 0;
                    return;
                }
                if (x > _pageGeometry.Right)
                {
                    height = 0;
                    return;
                }
                if (y > _pageGeometry.Bottom)
                {
                    width = 0;
                    return;
                }
                // clip required
                if (y < _pageGeometry.Top)
                {
                    width = y + width - _pageGeometry.Top;
                    y = _pageGeometry.Top;
                }
                if (x < _pageGeometry.Left)
                {
                    height = x + height - _pageGeometry.Left;
                    x = _pageGeometry.Left;
                }
                if (x + height > _pageGeometry.Right)
                {
                    height = _pageGeometry.Right - x;
                    x = _pageGeometry.Right - height;
                }
                if (y + width > _pageGeometry.Bottom)
                {
                    width = _pageGeometry.Bottom - y;
                    y = _pageGeometry.Bottom - (int)width;
                }
            }
            else if (direction > 135 && direction <= 225)
            {
                if (y + height < _pageGeometry.Top)
                {
                    height = 0;
                    return;
                }
                if (x < _pageGeometry.Left)
                {
                    width = 0;
                    return;
                }
                if (x - width > _pageGeometry.Right)
                {
                    width = 0;
                    return;
                }
                if (y > _pageGeometry.Bottom)
                {
                    height = 0;
                    return;
                }
                // clip required
                if (y < _pageGeometry.Top)
                {
                    height = y + height - _pageGeometry.Top;
                    y = _pageGeometry.Top;
                }
                if (x - width < _pageGeometry.Left)
                {
                    width = x - _pageGeometry.Left;
                    x = _pageGeometry.Left + (int)width;
                }
                if (x > _pageGeometry.Right)
                {
                    width = _pageGeometry.Right - (x - width);
                    x = _pageGeometry.Right;
                }
                if (y + height > _pageGeometry.Bottom)
                {
                    height = _pageGeometry.Bottom - y;
                    y = _pageGeometry.Bottom - height;
                }
            }
            else if (direction > 225 && direction <= 315)
            {
                if (y < _pageGeometry.Top)
                {
                    width = 0;
                    return;
                }
                if (x < _pageGeometry.Left)
                {
                    height = 0;
                    return;
                }
                if (x - height > _pageGeometry.Right)
                {
                    height = 0;
                    return;
                }
                if (y - width > _pageGeometry.Bottom)
                {
                    width = 0;
                    return;
                }
                // clip required
                if (y - width < _pageGeometry.Top)
                {
                    width = y - _pageGeometry.Top;
                    y = _pageGeometry.Top + (int)width;
                }
                if (x - height < _pageGeometry.Left)
                {
                    height = x - _pageGeometry.Left;
                    x = _pageGeometry.Left + height;
                }
                if (x > _pageGeometry.Right)
                {
                    height = _pageGeometry.Right - (x - height);
                    x = _pageGeometry.Right;
                }
                if (y > _pageGeometry.Bottom)
                {
                    width = _pageGeometry.Bottom - (y - width);
                    y = _pageGeometry.Bottom;
                }
            }
        }

        /// <summary>
        /// workarounds for code and direction specific problems - in a perfect world you wouldn you wouldn't need this
        /// (the pdfcharacter hasn't the perfect x, height and width)
        /// characters are overlapping or to far beyond the base line     
        /// </summary>
        /// <param name="code"></param>
        /// <param name="prevChar"></param>
        /// <param name="nextChar"></param>
        /// <param name="direction"></param>
        /// <param name="fontFamily"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private void CodeSpecificGeometryAdjustments(char code, PdfCharacter prevChar, PdfCharacter nextChar, double direction,
                                                      DocumentObjects.FontFamily fontFamily, ref int x, ref int y, ref double width, ref int height)
        {
            // Base scaling of the font size for every character. Example: size 20 gives
            // (int)(15.6+0.5)=16; in a typical Thai family it then becomes (int)(9.6+0.5)=10.
            height = (int)(0.78 * height + 0.5);

            if (FontFamilyHelper.IsTypicalThai(fontFamily))
            {
                height = (int)(0.60 * height + 0.5);
            }

            // Further shrinks codes that FontMetricsHelper reports as base-to-x-height; the
            // scalings add up in this order.
            if (FontMetricsHelper.IsBaseToXHeighter(code))
            {
                height = (int)((double)(height / 1.5) + 0.5);
            }

            // Thai glyphs get a family-specific vertical offset and height by class. The branches
            // are tested in order: capital height, then upper vowel or an upper tone/sign with no
            // upper vowel before it, then a stacked tone/sign, lower symbol, core symbol, and
            // everything else.
            if (UnicodeBlockTools.GetBlock(code) == UnicodeBlock.Thai)
            {
                // A tone or sign after an upper vowel is placed above that vowel instead of
                // directly over the consonant.
                bool previousCharIsUpperVowel = false;
                if (prevChar != null)
                {
                    if (FontMetricsHelper.IsUpperVowel(prevChar.Code))
                    {
                        previousCharIsUpperVowel = true;
                    }
                }

                if (FontFamilyHelper.IsTypicalThai(fontFamily))
                {
                    // THAI-TYPICAL
                    if (FontMetricsHelper.IsCapitalHeightSymbol(code))
                    {
                        height = (int)((double)height / 1.1 + .5);
                    }
                    else if (FontMetricsHelper.IsUpperVowel(code) || (!previousCharIsUpperVowel && (FontMetricsHelper.IsUpperTone(code) || FontMetricsHelper.IsUpperSign(code))))
                    {
                        // Example with height 10: y moves up by 10 and the height becomes
                        // (int)(4.17+0.5)=4.
                        y = y - height;
                        height = (int)((double)height / 2.4 + .5);
                    }
                    else if (FontMetricsHelper.IsUpperTone(code) || FontMetricsHelper.IsUpperSign(code))
                    {
                        // Example with height 10: y moves up by (int)(10+4.17+1)=15 and the height
                        // becomes (int)(4.35+0.5)=4, stacking above the vowel's band.
                        y = y - (int)((double)height + ((double)height / 2.4) + 1);
                        height = (int)((double)height / 2.3 + .5);
                    }
                    else if (FontMetricsHelper.IsLowerSymbol(code))
                    {
                        // Lower symbols move down below the baseline by the same amount they keep
                        // as height.
                        y = y + (int)((double)height / 2.5 + .5);
                        height = (int)((double)height / 2.5 + .5);
                    }
                    else if (FontMetricsHelper.IsCoreSymbol(code))
                    {
                        height = (int)((double)height / 1.0);
                    }
                    else
                    {
                        height = (int)((double)height * 1.6);
                    }

                }
                else if (FontFamilyHelper.IsIndexedMachineFont(fontFamily))
                {
                    // Indexed Machine
                    if (FontMetricsHelper.IsCapitalHeightSymbol(code))
                    {
                        height = (int)((double)height / 1.7 + .5);
                    }
                    else if (FontMetricsHelper.IsUpperVowel(code) || (!previousCharIsUpperVowel && (FontMetricsHelper.IsUpperTone(code) || FontMetricsHelper.IsUpperSign(code))))
                    {
                        y = y - (int)((double)height / 1.6);
                        height = (int)((double)height / 4.0 + .5);
                    }
                    else if (FontMetricsHelper.IsUpperTone(code) || FontMetricsHelper.IsUpperSign(code))
                    {
                        y = y - (int)((double)height / 1.6 + ((double)height / 4.0) + 1);
                        height = (int)((double)height / 4.0 + .5);
                    }
                    else if (FontMetricsHelper.IsLowerSymbol(code))
                    {
                        y = y + (int)((double)height / 4.0 + .5);
                        height = (int)((double)height / 4.0 + .5);
                    }
                    else if (FontMetricsHelper.IsCoreSymbol(code))
                    {
                        height = (int)((double)height / 1.6 + .5);
                    }
                    else
                    {
                        height = (int)((double)height * 1.1);
                    }
                }
                else
                {
                    // Thai - OTHER
                    if (FontMetricsHelper.IsCapitalHeightSymbol(code))
                    {
                        height = (int)((double)height / 1.3 + .5);
                    }
                    else if (FontMetricsHelper.IsUpperVowel(code) || (!previousCharIsUpperVowel && (FontMetricsHelper.IsUpperTone(code) || FontMetricsHelper.IsUpperSign(code))))
                    {
                        y = y - (int)((double)height / 1.25);
                        height = (int)((double)height / 4.0 + .5);
                    }
                    else if (FontMetricsHelper.IsUpperTone(code) || FontMetricsHelper.IsUpperSign(code))
                    {
                        y = y - (int)((double)height / 1.25 + ((double)height / 4.0) + 1);
                        height = (int)((double)height / 4.0 + .5);
                    }
                    else if (FontMetricsHelper.IsLowerSymbol(code))
                    {
                        y = y + (int)((double)height / 4.0 + .5);
                        height = (int)((double)height / 4.0 + .5);
                    }
                    else if (FontMetricsHelper.IsCoreSymbol(code))
                    {
                        height = (int)((double)height / 1.2 + .5);
                    }
                    else
                    {
                        height = (int)((double)height * 1.2);
                    }
                }
            }

            // Blanks take their width from the distance to the next character; the earlier scaling
            // only affects their height. A blank with no next character keeps its PDF width.
            if (code == ' ' && nextChar != null)
            {
                Geometry.IntVector2D actPos = new Geometry.IntVector2D(x, y);
                Geometry.IntVector2D nextPos = new Geometry.IntVector2D(nextChar.X, nextChar.Y);

                // Shortcut for axis-aligned text on one baseline. Example: x=120 and next X=131
                // give width 11, whichever order the two are in.
                if (direction == 0 || direction == 180)
                {
                    if (actPos.Y == nextPos.Y)
                    {
                        width = Math.Abs(nextPos.X - actPos.X);
                        return;
                    }
                }
                if (direction == 90 || direction == 270)
                {
                    if (actPos.X == nextPos.X)
                    {
                        width = Math.Abs(nextPos.Y - actPos.Y);
                        return;
                    }
                }

                // ' ' has no extent otherwise as defined by width and heigth, for reason of space generation estimate size by floor point to next char
                double rad = (Math.PI / 180) * direction;
                double sin = Math.Sin(rad);
                double cos = Math.Cos(rad);

                Geometry.DoubleVector2D start = new Geometry.DoubleVector2D((double)x, (double)y);
                Geometry.DoubleVector2D nextStart = new Geometry.DoubleVector2D((double)nextChar.X, (double)nextChar.Y);
                Geometry.DoubleVector2D floorPoint = new Geometry.DoubleVector2D(-sin, cos);

                width = Math.Abs(start.GetAbsoluteDistanceFromLine(nextStart, floorPoint));
                return;
            }

            // Rotated non-blank glyphs of zero width get width 1, so they survive the width <= 0
            // check. At direction 0 a zero-width glyph is still dropped.
            if (code != ' ' && height > 0 && direction != 0 && width == 0)
            {
                width = 1;
            }

        }

        /// <summary>
        /// Only blanks can be suppressed: those at most 1 unit wide, or whose height is at least 30
        /// times their width. Example: height 60, width 2 gives 60 &lt;= 60, so it is suppressed;
        /// width 3 is kept.
        /// </summary>
        private static bool SuppressCharacter(char code, double width, int height)
        {
            bool suppress = false;

            // at the beginning of a diplicated line, there is a small blank with nonsense (dreh-) direction, delete it
            if (code == ' ')
            {
                if (width <= 1 || width * 30 <= height)
                {
                    suppress = true;
                }
            }

            return suppress;
        }

        /// <summary>
        /// Wraps the computed geometry in a Character with exactly one proposal. The proposal has
        /// the PDF code, confidence 255, the PDF font family, style and size, and
        /// FontSource.Electronic. It returns null whenever the geometry is null.
        /// </summary>
        private Character GenerateCharacter(PdfText.PdfCharacter pdfChar, Source source, PdfCharacter prevChar, PdfCharacter nextChar)
        {
            Geometry.IntParallelogram evroLiaGeometry = CalculateEvroLiaGeometry(pdfChar, prevChar, nextChar);
            if (evroLiaGeometry == null)
            {
                return null;
            }

            Character character = new Character(evroLiaGeometry);
            CodeConfidence codeConfidence = new CodeConfidence(255);

            IFontProperty objFontProp = new FontProperty(pdfChar.TextProperty.FontFamily, pdfChar.TextProperty.FontStyle, pdfChar.TextProperty.FontSize);

            CharacterProposal charPropAct = new CharacterProposal(pdfChar.Code, source, codeConfidence, objFontProp, FontSource.Electronic);
            character.AddChild(charPropAct);

            return character;
        }

        /// <summary>
        /// Wraps the signed difference into the range -180 to 180 by whole turns. Example: 10 minus
        /// 350 is -340, which becomes 20.
        /// </summary>
        private double CalculateDirectionDifference(double direction1, double direction2)
        {
            double difference = direction1 - direction2;

            while (difference > 180)
            {
                difference -= 360;
            }
            while (difference < -180)
            {
                difference += 360;
            }

            return difference;
        }

        /// <summary>
        /// A character is good when it is not a blank and UnicodeBlockTools flags it neither for
        /// replacement nor for rejection. Blanks are counted separately; flagged codes count as
        /// neither.
        /// </summary>
        private static void CheckInformationContentOfCharacter(ref int goodCharCount, ref int blankCount, PdfCharacter actChar)
        {
            if (!UnicodeBlockTools.IsCodeWhichShouldBetterBeReplaced(actChar.Code)
                && !UnicodeBlockTools.IsCodeWhichShouldBetterBeRejected(actChar.Code)
                && actChar.Code != ' '
                )
            {
                goodCharCount++;
            }
            if (actChar.Code == ' ')
            {
                blankCount++;
            }
        }

        /// <summary>
        /// Drops a segment only when it has no good characters, holds more than one character, and
        /// is not made of blanks alone. Example: three flagged codes are dropped, while a single
        /// flagged code or an all-blank segment is kept. blankCount counts PDF characters, while
        /// the size is taken from the segment, which may hold replacements.
        /// </summary>
        private static bool CheckInformationContentOfSegment(TextLineSegment outLineSegm, bool insertSegment,
                                                             int goodCharCount, int blankCount)
        {

            if (goodCharCount <= 0 && blankCount != outLineSegm.Characters.Count && outLineSegm.Characters.Count > 1)
            {
                insertSegment = false;
            }
            return insertSegment;
        }


        /// <summary>
        /// Strips trailing blanks and no-break spaces from the segment and reports whether anything
        /// was removed. After each removal CleanParent may detach the emptied segment from its
        /// line.
        /// </summary>
        private static bool RemoveBlanksAtEnd(TextLineSegment lineSegm)
        {
            bool removeWhile = false;
            while (lineSegm.Characters.Count > 0)
            {
                Character character = lineSegm.Characters[lineSegm.Characters.Count - 1];
                if (character.Proposals[0].Code == ' ' || character.Proposals[0].Code == '\xA0')
                {
                    lineSegm.Characters.Remove(character);
                    CleanParent(lineSegm);
                    removeWhile = true;
                }
                else
                {
                    return removeWhile;
                }
            }
            return removeWhile;
        }

        /// <summary>
        /// Mirror of RemoveBlanksAtEnd, except that a leading blank is detected with IsSpace()
        /// instead of the ' ' code.
        /// </summary>
        private static bool RemoveBlanksAtBegin(TextLineSegment lineSegm)
        {
            bool removeWhile = false;
            while (lineSegm.Characters.Count > 0)
            {
                Character character = lineSegm.Characters[0];
                if (character.IsSpace() || character.Proposals[0].Code == '\xA0')
                {
                    lineSegm.Characters.Remove(character);
                    CleanParent(lineSegm);
                    removeWhile = true;
                }
                else
                {
                    return removeWhile;
                }
            }
            return removeWhile;
        }

        /// <summary>
        /// Repeats on the first segment while the last pass removed something. A segment emptied
        /// and detached by CleanParent lets the next segment be trimmed too; a partly trimmed
        /// segment ends the loop on the next pass. The same applies to the end of the line.
        /// </summary>
        private static void RemoveBlanksAtStartAndEnd(TextLine textLine)
        {
            bool removeWhile = true;
            while (removeWhile && textLine.TextLineSegments.Count > 0)
            {
                TextLineSegment lineSegm = textLine.TextLineSegments[0];
                removeWhile = RemoveBlanksAtBegin(lineSegm);
            }
            removeWhile = true;
            while (removeWhile && textLine.TextLineSegments.Count > 0)
            {
                TextLineSegment lineSegm = textLine.TextLineSegments[textLine.TextLineSegments.Count - 1];
                removeWhile = RemoveBlanksAtEnd(lineSegm);
            }
        }

        /// <summary>
        /// Removes an empty segment from its parent line and then checks that line. It only acts
        /// when Parent is a TextLine.
        /// </summary>
        private static void CleanParent(TextLineSegment textSegm)
        {
            if (null != textSegm && 0 == textSegm.Characters.Count)
            {
                TextLine textLine = textSegm.Parent as TextLine;
                if (null != textLine)
                {
                    textLine.RemoveChild(textSegm);
                    CleanParent(textLine);
                }
            }
        }

        /// <summary>
        /// Removes an empty line from its parent block and goes on upward; only a TextBlock parent
        /// is handled.
        /// </summary>
        private static void CleanParent(TextLine textLine)
        {
            if (null != textLine && 0 == textLine.TextLineSegments.Count)
            {
                TextBlock textBlock = textLine.Parent as TextBlock;
                if (null != textBlock)
                {
                    textBlock.RemoveChild(textLine);
                    CleanParent(textBlock);
                }
            }
        }

        /// <summary>
        /// Last step of the upward cleanup: removes an empty block from a Page parent. Any other
        /// parent leaves it in place.
        /// </summary>
        private static void CleanParent(TextBlock textBlock)
        {
            if (null != textBlock && 0 == textBlock.TextLines.Count)
            {
                Page page = textBlock.Parent as Page;
                if (null != page)
                {
                    page.RemoveChild(textBlock);
                }
            }
        }
    }

}
