/*
 * Splits a sequence of character proposals into runs and adds each run as a word to a text line
 * segment. A run breaks where a separator meets a non-separator, where a space meets a separator
 * that is not a space, and where two adjacent non-separators belong to incompatible Unicode
 * blocks. As a result, separators form words of their own.
 */
namespace EvroLia.LogicalLayout
{
    using System.Collections.Generic;
    using EvroLia.CharacterSetTools;
    using EvroLia.DocumentObjects;

    /// <summary>
    /// Class to generate logical words from a character proposal string.
    /// </summary>
    public class WordGenerator
    {
        /// <summary>
        /// Character proposal sequence to be used generating words.
        /// </summary>
        private List<CharacterProposal> _inputCharProposalString;

        /// <summary>
        /// Initializes a new instance of the <see cref="WordGenerator"/> class.
        /// </summary>
        /// <param name="inputCharProposalString">Character proposal sequence to be used generating words.</param>
        public WordGenerator(List<CharacterProposal> inputCharProposalString)
        {
            _inputCharProposalString = inputCharProposalString;
        }

        /// <summary>
        /// Generates logical words for a text line segment.
        /// </summary>
        /// <param name="segment">The segment</param>
        public void GenerateLogicalWordsOfSegment(TextLineSegment segment)
        {
            // Holds the run being built. It is added as a word whenever a break is decided, and
            // once more after the loop.
            List<CharacterProposal> currentCharacterProposalString = new List<CharacterProposal>();
            CharacterProposal previousCharProposal = new CharacterProposal();
            foreach (CharacterProposal charProposal in _inputCharProposalString)
            {
                bool makeNewGroup = false;
                // A previous code of '\0' forces a break. The placeholder created above acts as
                // the previous proposal for the first one, and that break adds nothing because the
                // run is still empty.
                if (previousCharProposal.Code == '\0')
                {
                    makeNewGroup = true;
                }
                else
                {
                    // Between two separators, the run breaks only when exactly one of them is a
                    // space, so runs of spaces stay apart from runs of other separators.
                    if (charProposal.IsSeparator())
                    {
                        if (!previousCharProposal.IsSeparator())
                        {
                            makeNewGroup = true;
                        }
                        else if (!previousCharProposal.IsSpace() && charProposal.IsSpace())
                        {
                            makeNewGroup = true;
                        }
                        else if (previousCharProposal.IsSpace() && !charProposal.IsSpace())
                        {
                            makeNewGroup = true;
                        }
                    }
                    else
                    {
                        // A non-separator after a separator always starts a new run; two
                        // non-separators are split only when their Unicode blocks are
                        // incompatible.
                        if (!charProposal.IsSeparator() && previousCharProposal.IsSeparator())
                        {
                            makeNewGroup = true;
                        }
                        else if (!UnicodeBlockTools.CompatibleBlock(previousCharProposal.Code, charProposal.Code))
                        {
                            makeNewGroup = true;
                        }
                    }
                }

                // For "ab c", with the space counted as both a separator and a space, breaks at
                // the space and at "c" produce the words "ab", " " and "c".
                if (makeNewGroup)
                {
                    if (currentCharacterProposalString.Count > 0)
                    {
                        Word newWord = new DocumentObjects.Word(currentCharacterProposalString);
                        segment.AddWord(newWord);
                    }
                    currentCharacterProposalString.Clear();
                }

                currentCharacterProposalString.Add(charProposal);
                previousCharProposal = charProposal;
            }

            //last word:
            if (currentCharacterProposalString.Count > 0)
            {
                // Adds the final run, which no later proposal can trigger; empty input adds no
                // word at all.
                Word newWord = new DocumentObjects.Word(currentCharacterProposalString);
                segment.AddWord(newWord);
            }
        }
    }
}
