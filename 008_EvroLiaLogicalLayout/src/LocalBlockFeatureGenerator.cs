/*
 * Finds the lines of a block that begin like an enumeration item and stores, per line index, a
 * chain of regex matches: the top-level item symbol first, then inner-level symbols found one
 * after another in the remaining text. Each line is tested on the text of its first segment up to
 * the first space symbol. Both patterns need a named group End holding the unmatched remainder,
 * because the chain continues on that group's value. GenerateLineStructureStatistics separately
 * fills per-line character and geometry histograms into the same BlockInfo.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using EvroLia.DocumentObjects;
using EvroLia.DocumentObjects.Generic;
using EvroLia.Geometry;

namespace EvroLia.LogicalLayout
{
    public class LocalBlockFeatureGenerator
    {

        /// <summary>
        /// Shared with the caller: results are written into this BlockInfo, not returned.
        /// </summary>
        protected BlockInfo _blockFeatures = null;

        public LocalBlockFeatureGenerator(BlockInfo features)
        {
            _blockFeatures = features;
        }

        /// <summary>
        /// Computes block features.
        /// </summary>
        public void ComputeBlockFeatures()
        {
            ExtractSpecialLineCandidates();
        }

        /// <summary>
        /// The match is always replaced by the top-level regex result, even when that fails, so the
        /// caller gets a failed Match rather than null.
        /// </summary>
        public bool MightBeStartOfItem(string input, ref Match match)
        {
            bool startOfItem = false;
            match = null;
            match = _topLevelItemSymbolRegEx.Match(input);
            if (match.Success)
                startOfItem = true;

            return startOfItem;
        }

        private void ExtractSpecialLineCandidates()
        {
            int numLines = _blockFeatures.Block.TextLines.Count;
            for (int i = 0; i < numLines; ++i)
            {
                TextLine currLine = _blockFeatures.Block.TextLines[i];

                // Only the text before the first space symbol is tested, so an item symbol after
                // the first space is not found.
                string input = ExtractStartStringFromLine(currLine);
                Match match = _topLevelItemSymbolRegEx.Match(input);
                if (match.Success)
                {
                    List<Match> sequence = new List<Match>();
                    sequence.Add(match);
                    // Keyed by line index. The top-level match is stored first, and
                    // FindLowerLevelItemSymbols appends inner-level matches to the same list
                    // later.
                    _blockFeatures.LineNumber_ItemSymbol.Add(i, sequence);
                }
            }

            FindLowerLevelItemSymbols();
        }

        /// <summary>
        /// Symbol codes of the first segment's words are concatenated without separators until a
        /// space symbol appears. For example, words 1. and a) with no space symbols give 1.a). A
        /// line without segments gives an empty string.
        /// </summary>
        private string ExtractStartStringFromLine(TextLine line)
        {
            string result = "";
            int numSegment = line.TextLineSegments.Count;
            if (numSegment > 0)
            {
                TextLineSegment segment = line.TextLineSegments[0];

                int numWords = segment.Words.Count;
                for (int i = 0; i < numWords; ++i)
                {
                    Word word = segment.Words[i];
                    bool spaceFound = false;
                    foreach (CharacterProposal current in word.Symbols)
                    {
                        if (current.IsSpace())
                        {
                            spaceFound = true;
                            break;
                        }
                        else
                        {
                            result += current.Code;
                        }
                    }

                    if (spaceFound)
                        break;
                }
            }

            return result;
        }

        private void FindLowerLevelItemSymbols()
        {
            // Only the value lists are changed, not the dictionary itself, so enumerating it while
            // adding matches is valid.
            foreach(KeyValuePair<int, List<Match>> key_val in _blockFeatures.LineNumber_ItemSymbol)
            {
                List<Match> matches = key_val.Value;
                Match match = matches[0];
                // An End group that is absent or does not match yields an empty value, which ends
                // the loop at once.
                string inputSnippet = match.Groups["End"].Value;
                while (inputSnippet != "")
                {
                    Match submatch = _innerLevelItemSymbolRegEx.Match(inputSnippet);
                    if (submatch.Success)
                    {
                        matches.Add(submatch);
                        inputSnippet = submatch.Groups["End"].Value;
                    }
                    else
                    {
                        inputSnippet = "";
                    }
                }
            }
        }

        /// <summary>
        /// Updates the line structure statistics for the block and fills the
        /// LineStructureStatistics of the block features.
        /// </summary>
        private void GenerateLineStructureStatistics()
        {
            // The block origin and its E2 direction define the left border line used for the left
            // border distances below.
            IntVector2D s0 = _blockFeatures.Block.Geometry.P0;
            IntVector2D e2 = _blockFeatures.Block.Geometry.E2;

            _blockFeatures.LineStructureStatistics = new LineStructureStatistics();
            // determine line distance statistics
            // iterate over all lines
            TextLine prevLine = null;
            foreach (TextLine line in _blockFeatures.Block.TextLines)
            {
                int numNormalChars; int numSpecialChars; int avgCharWidth; int varCharWidth;
                int avgCharHeight; int varCharHeight; int avgCharDist; int varCharDist;
                line.GetCharacterSizeStatistics(out avgCharWidth, out varCharWidth, out avgCharHeight, out varCharHeight, out avgCharDist, out varCharDist, out numNormalChars, out numSpecialChars);

                _blockFeatures.LineStructureStatistics.CharWidthAverageHistogram.UpdateEntry(avgCharWidth, line);
                _blockFeatures.LineStructureStatistics.CharWidthVarianceHistogram.UpdateEntry(varCharWidth, line);
                _blockFeatures.LineStructureStatistics.CharHeightAverageHistogram.UpdateEntry(avgCharHeight, line);
                _blockFeatures.LineStructureStatistics.CharHeightVarianceHistogram.UpdateEntry(varCharHeight, line);
                _blockFeatures.LineStructureStatistics.CharDistanceAverageHistogram.UpdateEntry(avgCharDist, line);
                _blockFeatures.LineStructureStatistics.CharDistanceVarianceHistogram.UpdateEntry(varCharDist, line);
                _blockFeatures.LineStructureStatistics.TotalCharCountHistogram.UpdateEntry(numNormalChars, line);
                _blockFeatures.LineStructureStatistics.NonSeparatorCharCountHistogram.UpdateEntry(numSpecialChars, line);

                _blockFeatures.LineStructureStatistics.LineHeightHistogram.UpdateEntry(Constants.DoubleToInt(line.Geometry.GetHeight()), line);

                if (prevLine != null)
                {
                    IntVector2D p0 = line.Geometry.P0;
                    // Distance from the current line's P0 to the line through the previous line's
                    // P2 along the reversed E1 direction. It is recorded only from the second line
                    // on.
                    double dist = p0.GetAbsoluteDistanceFromLine(prevLine.Geometry.P2, -prevLine.Geometry.E1);
                    _blockFeatures.LineStructureStatistics.LineDistanceHistogram.UpdateEntry(Constants.DoubleToInt(dist), line);
                }

                double distLeft = line.Geometry.P2.GetAbsoluteDistanceFromLine(s0, e2);
                _blockFeatures.LineStructureStatistics.LeftBorderDistanceHistogram.UpdateEntry(Constants.DoubleToInt(distLeft), line);
                prevLine = line;
            }
        }
        /// <summary>
        /// Static and shared by all instances. Both patterns come from EnumerationSymbols and must
        /// define the End group used above.
        /// </summary>
        private static Regex _topLevelItemSymbolRegEx = new Regex(EnumerationSymbols.TopLevelLeftmostEntry);
        private static Regex _innerLevelItemSymbolRegEx = new Regex(EnumerationSymbols.InnerLevelLeftmostEntry);
    }
}
