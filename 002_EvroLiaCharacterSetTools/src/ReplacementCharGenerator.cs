/*
 * Decides what to put in place of a recognized character whose top code may lie outside a target
 * character set. FindReplacementCharList keeps the character if its first proposal's code is in
 * the set. Otherwise it asks CodeEquivalents for a code sequence drawn from the set and builds one
 * new character per code. If no sequence is found, it rejects the character, unless
 * UnicodeBlockTools marks the code for replacement.
 */
using System;
using System.Collections.Generic;
using EvroLia.DocumentObjects;
using EvroLia.Geometry;
using System.Windows.Media;

namespace EvroLia.CharacterSetTools
{
    public partial class ReplacementCharGenerator
    {
        protected CharacterSet _charSet;
        protected List<Language> _languages;        

        public ReplacementCharGenerator(CharacterSet charSet, List<Language> languages)
        {            
            _charSet = charSet;
            _languages = languages;
        }

        /// <summary>
        /// The result is empty when the input has no proposals. It is also empty when no equivalent
        /// exists and the code is one that should better be replaced, so callers must handle an
        /// empty list.
        /// </summary>
        public List<Character> FindReplacementCharList(Character inputCharacter)
        {
            List<Character> resultList = new List<Character>();

            if (inputCharacter.Proposals.Count > 0)
            {
                char inputChar = inputCharacter.Proposals[0].Code;
                if (_charSet.Contains(inputChar))
                {
                    resultList.Add(inputCharacter);
                    return resultList;
                }

                char[] altCodeSequence = CodeEquivalents.GetBestEquivalentFromCharSet(inputChar, _charSet);

                if (altCodeSequence != null)
                {
                    GenerateValidReplacementSymbolsList(inputCharacter, resultList, altCodeSequence);
                    return resultList;
                }
                else
                {
                    if (!UnicodeBlockTools.IsCodeWhichShouldBetterBeReplaced(inputChar))
                    {
                        GenerateRejectSymbolList(inputCharacter, resultList);
                        return resultList;
                    }
                }
            
            }
            return resultList;
        }

        private void GenerateValidReplacementSymbolsList(Character inputCharacter, List<Character> resultList, char[] altCodeSequence)
        {
            // Only the first proposal's confidence is carried over. Each new character gets a
            // single proposal, so the input's other proposals are not copied.
            CodeConfidence codeConf = inputCharacter.Proposals[0].CodeConfidence;
            FontSource fontSource;
            FontProperty fontProp;
            FindSuitableFont(inputCharacter, altCodeSequence, out fontSource, out fontProp);

            if (altCodeSequence.Length == 1)
            {
                Character resultCharacter = new Character(inputCharacter.Geometry);
                var c = new CharacterProposal(altCodeSequence[0], Source.ReplacementAlgorithm, codeConf, fontProp, fontSource);
                resultCharacter.AddChild(c);
                resultList.Add(resultCharacter);
                return;
            }
            else
            {
                // For a sequence of n codes, the box is divided into the parts returned by
                // nSplitHorizontally, and part i gets code i. For example, two codes give two
                // characters that share the same font and confidence.
                IntParallelogram charGeometry = inputCharacter.Geometry;
                List<IntParallelogram> charGeoList = charGeometry.nSplitHorizontally(altCodeSequence.Length);

                int i = 0;
                foreach (var item in charGeoList)
                {
                    Character resultCharacter = new Character(item);
                    CharacterProposal ce = null;
                    ce = new CharacterProposal(altCodeSequence[i], Source.ReplacementAlgorithm, codeConf, fontProp, fontSource);
                    resultCharacter.AddChild(ce);
                    resultList.Add(resultCharacter);
                    i++;
                }


                return;
            }

        }

        /// <summary>
        /// The input character itself is marked as reject and returned, not a copy.
        /// </summary>
        private void GenerateRejectSymbolList(Character inputCharacter, List<Character> resultList)
        {
            inputCharacter.MakeToReject();
            resultList.Add(inputCharacter);
        }
    }
}
