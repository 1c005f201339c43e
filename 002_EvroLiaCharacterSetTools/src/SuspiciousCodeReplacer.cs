/*
 * Cleans up characters whose best proposal is a code that UnicodeBlockTools flags as one to reject
 * or one to replace, across every text block of a document. With OCR information,
 * UnifySuspiciousCodes first drops rejectable proposals and groups characters by their replaceable
 * top code. For each such code it picks the alternative code proposed most often across the group,
 * then rebuilds each character's proposals around that choice or rejects the character. Without
 * OCR information, every character with a flagged top code is simply rejected. Characters are
 * changed in place, and the static language list set by the constructor is used when choosing a
 * font for a replacement.
 */
using System;
using System.Collections.Generic;
using EvroLia.DocumentObjects;
using EvroLia.Geometry;


namespace EvroLia.CharacterSetTools
{
    public class SuspiciousCodeReplacer
    {
        /// <summary>
        /// '\0' is the value FindMostFrequentEntry returns when no alternative was counted;
        /// ReplaceSuspiciousCodes rejects every character whose code maps to it.
        /// </summary>
        private const char FoundNothing = '\0';
        private const int ReplacementConfidence = 128; //if there were only suspicious replacements they need at least some confidence to be considered in evaluation

        /// <summary>
        /// The field is static, so each new instance overwrites the list that all instances and the
        /// static replacement method use.
        /// </summary>
        protected static List<Language> _languages;

        public SuspiciousCodeReplacer(List<Language> languages)
            :base()
        {
            _languages = languages;
        }

        public void ProcessSuspiciousCodes(Document doc, bool OCRInformationAvailable)
        {
            if (OCRInformationAvailable)
            {
                UnifySuspiciousCodes(doc);
            }
            else
            {
                RemoveSuspiciousCodes(doc);
            }
        }

        public void UnifySuspiciousCodes(Document doc)
        {
            //Suspicious codes and the characters containing these codes are collected in a dictionary with
            //suspicious codes as keys and their character as values.
            Dictionary<char, List<Character>> codeCharacterListDictionary = GenerateSuspiciousCodesStatistics(doc);
            //Select the most frequent codes in the character lists associated with the suspicious codes based on OCR-results
            Dictionary<char, char> finalTranslator = EvaluateSuspiciousCodeStatistics(codeCharacterListDictionary);

            //Replacement result input is ready, modifications can be performed
            ReplaceSuspiciousCodes(codeCharacterListDictionary, finalTranslator);
        }        

        /// <summary>
        /// Visits pages, then only blocks that are TextBlock instances, then lines, segments and
        /// characters. The per-character update can also strip proposals along the way, so this
        /// pass already changes the document.
        /// </summary>
        private Dictionary<char, List<Character>> GenerateSuspiciousCodesStatistics(Document doc)
        {
            Dictionary<char, List<Character>> suspiciousCodesToCharacters = new Dictionary<char, List<Character>>();
            foreach (var page in doc.Pages)
            {
                foreach (var block in page.Blocks)
                {
                    TextBlock textBlock = block as TextBlock;
                    if (textBlock != null)
                    {
                        foreach (var tl in textBlock.TextLines)
                        {
                            foreach (var seg in tl.TextLineSegments)
                            {
                                foreach (var character in seg.Characters)
                                {
                                    UpdateDictionaryWithCharacterData(character, suspiciousCodesToCharacters);
                                }
                            }
                        }
                    }
                }
            }
            return suspiciousCodesToCharacters;
        }

        /// <summary>
        /// Characters with no proposals are ignored. When the top code is rejectable, that proposal
        /// and every later rejectable one are removed, and the character is rejected only if none
        /// remain. Such a character is not recorded, even if its new top code is replaceable.
        /// Otherwise, a replaceable top code adds the character to the list stored under that code.
        /// </summary>
        private void UpdateDictionaryWithCharacterData(Character inputCharacter, Dictionary<char, List<Character>> suspiciousCodesToCharacters)
        {
            if (inputCharacter.Proposals.Count > 0)
            {
                CharacterProposal inputCodeProposal = inputCharacter.Proposals[0];
                if (UnicodeBlockTools.IsCodeWhichShouldBetterBeRejected(inputCodeProposal.Code))
                {                    
                    inputCharacter.Proposals.RemoveAt(0);
                    // After RemoveAt, the next proposal moves into index i, so i is stepped back
                    // to check that proposal too.
                    for (int i = 0; i < inputCharacter.Proposals.Count; i++)
                    {
                        if (UnicodeBlockTools.IsCodeWhichShouldBetterBeRejected(inputCharacter.Proposals[i].Code))
                        {
                            inputCharacter.Proposals.RemoveAt(i);
                            i--;
                        }
                    }
                    if (inputCharacter.Proposals.Count == 0)
                    {
                        inputCharacter.MakeToReject();
                    }
                    return;

                }
                
                if (UnicodeBlockTools.IsCodeWhichShouldBetterBeReplaced(inputCodeProposal.Code))
                {
                    List<Character> tempCharList;
                    if (suspiciousCodesToCharacters.ContainsKey(inputCodeProposal.Code))
                    {
                        tempCharList = suspiciousCodesToCharacters[inputCodeProposal.Code];
                        tempCharList.Add(inputCharacter);                        
                        return;                        
                    }
                    else
                    {
                        List<Character> charL = new List<Character>();
                        charL.Add(inputCharacter);
                        suspiciousCodesToCharacters.Add(inputCodeProposal.Code, charL);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// For each suspicious code, counts every proposal across all of its characters whose code
        /// differs from it and is not itself replaceable. For example, three characters whose
        /// alternatives are 'a', 'a' and 'o' give a:2 and o:1, so 'a' is chosen. Every key gets an
        /// entry, set to FoundNothing when nothing was counted.
        /// </summary>
        private Dictionary<char, char> EvaluateSuspiciousCodeStatistics(Dictionary<char, List<Character>> suspiciousCodesToCharacters)
        {
            Dictionary<char, char> translationDictionary = new Dictionary<char, char>();
            foreach (char c in suspiciousCodesToCharacters.Keys)
            {
                List<Character> tempCharList = suspiciousCodesToCharacters[c];
                Dictionary<char, int> tempDict = new Dictionary<char, int>();
                
                foreach (var character in tempCharList)
                {
                    foreach (var proposal in character.Proposals)
                    {
                        if (proposal.Code != c && !UnicodeBlockTools.IsCodeWhichShouldBetterBeReplaced(proposal.Code))
                        {
                            if (tempDict.ContainsKey(proposal.Code))
                            {
                                tempDict[proposal.Code] = tempDict[proposal.Code] + 1;
                            }
                            else
                            {
                                tempDict.Add(proposal.Code, 1);
                            }
                        }
                    }
                }

                char bestAlt = FindMostFrequentEntry(tempDict);                
                translationDictionary.Add(c, bestAlt);
            }
            return translationDictionary;
        }

        /// <summary>
        /// The score starts at -1 so that any count wins. The comparison is strict, so on a tie the
        /// entry met first in the dictionary's enumeration order is kept; an empty dictionary
        /// returns FoundNothing.
        /// </summary>
        private char FindMostFrequentEntry(Dictionary<char, int> altDict)
        {
            char bestAlt = FoundNothing;
            int bestAltScore = -1;

            foreach (char c in altDict.Keys)
            {
                if (altDict[c] > bestAltScore)
                {
                    
                    bestAltScore = altDict[c];
                    bestAlt = c;
                }
            }
            return bestAlt;
        }

        /// <summary>
        /// Every listed character must have a first proposal with at least one font property;
        /// otherwise IndexOutOfRangeException is thrown. Style and size are read before the
        /// proposals are rebuilt, so the replacement keeps them.
        /// </summary>
        private static void ReplaceSuspiciousCodes(Dictionary<char, List<Character>> codeCharListDictionary, Dictionary<char, char> finalTranslator)
        {
            char bestReplacement;
            List<IFontProperty> fontPropList;
            FontStyle origStyle;
            int origFontSize;

            foreach (char suspCode in codeCharListDictionary.Keys)
            {
                // The replacement is chosen once per suspicious code, so every character listed
                // under that code gets the same code or is rejected alike.
                bestReplacement = finalTranslator[suspCode];
                foreach (var character in codeCharListDictionary[suspCode])
                {
                    if (character.Proposals.Count < 1)
                    {
                        throw new IndexOutOfRangeException();
                    }
                    fontPropList = character.Proposals[0].FontProperties;
                    if (character.Proposals[0].FontProperties == null || character.Proposals[0].FontProperties.Count < 1)
                    {
                        throw new IndexOutOfRangeException();
                    }
                    origStyle = fontPropList[0].FontStyle;
                    origFontSize = fontPropList[0].FontSize;

                    if (bestReplacement != FoundNothing)
                    {
                        ReplaceSuspiciousCodeWithBestAlternativeAndAssignSuitableFontFamily(bestReplacement, character, origStyle, origFontSize);
                    }
                    else
                    {
                        character.MakeToReject();
                    }
                }
            }
        }

        /// <summary>
        /// Expects every character to have at least one proposal, since Proposals[0] is read
        /// directly. Rejectable and replaceable top codes are treated the same way.
        /// </summary>
        private static void RemoveSuspiciousCodes(Document doc)
        {
            foreach (var page in doc.Pages)
            {
                foreach (var block in page.Blocks)
                {
                    TextBlock textBlock = block as TextBlock;
                    if (textBlock != null)
                    {
                        foreach (var tl in textBlock.TextLines)
                        {
                            foreach (var seg in tl.TextLineSegments)
                            {
                                foreach (var character in seg.Characters)
                                {
                                    CharacterProposal bestProp = character.Proposals[0]; //Assumption: The first proposal of a character is the most promising one
                                    bool reject = false;
                                    if (UnicodeBlockTools.IsCodeWhichShouldBetterBeRejected(bestProp.Code))
                                    {
                                        reject = true;
                                    }
                                    else if (UnicodeBlockTools.IsCodeWhichShouldBetterBeReplaced(bestProp.Code))
                                    {
                                        reject = true;
                                    }
                                    if (reject)
                                    {
                                        character.MakeToReject();
                                    }
                                }
                            }
                        }

                    }
                }
            }
        }

        private static void ReplaceSuspiciousCodeWithBestAlternativeAndAssignSuitableFontFamily(char bestReplacement, Character character, FontStyle origStyle, int origSize)
        {
            //Check all subsequent proposals. If they correspond to a suspicious code remove them
            //insert best replacement symbol as the first available alternative
            //handle confidences and source information accordingly

            //Check confidence of first proposal that is not suspicious.
            int nProposals = character.Proposals.Count;

            int confOfBestValidAlt = ReplacementConfidence;
            
            // The first proposal after index 0 whose code is not replaceable lends its total
            // confidence to the replacement; if there is none, ReplacementConfidence (128) stays.
            for (int i = 1; i < nProposals; i++)
            {
                if (!UnicodeBlockTools.IsCodeWhichShouldBetterBeReplaced(character.Proposals[i].Code))
                {
                    confOfBestValidAlt = character.Proposals[i].GetTotalConfidence();
                    break;
                }
            }

            //We need this additional list to be able to remove the suspicious codes from original order even in cases like "AA<-CC"
            List<CharacterProposal> proposalStorage = new List<CharacterProposal>();
            
            int posLast;
            // Proposals are removed from the end down to index 1. Those that are neither
            // replaceable nor equal to the chosen code are stored, so the storage list holds them
            // last-first.
            while (character.Proposals.Count > 1)
            {
                posLast = character.Proposals.Count - 1;
                if (!UnicodeBlockTools.IsCodeWhichShouldBetterBeReplaced(character.Proposals[posLast].Code) 
                    && character.Proposals[posLast].Code != bestReplacement)
                {                    
                   proposalStorage.Add(character.Proposals[posLast]);                    
                }
                character.RemoveChild(posLast);
            }
            // Index 0 held the suspicious code and is always dropped, leaving the character with
            // no proposals until the replacement is added.
            character.RemoveChild(0);  
            FontFamily fontFam = InstallationIndependentFontFamilyCharSetChecker.FindFirstFontFromDictionarySupportingGivenCharacter(bestReplacement, _languages, false);
            FontSource fontSource;
            // If no installed font supports the character, the symbol font source is marked as unknown.
            if ( fontFam == FontFamily.Unknown)
            {
                fontSource = FontSource.Unknown;
            }
            else
            {
                fontSource = FontSource.Replacement;
            }

            CharacterProposal newProposal = new CharacterProposal(bestReplacement,
                Source.ReplacementAlgorithm,
                new CodeConfidence(confOfBestValidAlt),
                new FontProperty(fontFam, origStyle, origSize), fontSource);
            character.AddChild(newProposal);

            //finally add all kept proposals again as alternatives
            nProposals = proposalStorage.Count;
            for (int i = 0; i < nProposals; i++)
            {
                CharacterProposal oldProp = proposalStorage[i];
                CharacterProposal newProp = new CharacterProposal(oldProp.Code,
                    oldProp.CodeSource,
                    new CodeConfidence(oldProp.CodeConfidence.GetTotalConfidence() - 1),
                    oldProp.FontProperties, oldProp.FontSource);
                character.AddChild(newProp);
            }
        }

        /// <summary>
        /// Appends the chosen code as a new proposal, then removes the proposal at
        /// posOfBestReplacement, which is skipped when that position is -1. It then pops every
        /// proposal into storage and re-adds them, which reverses their order and lowers each
        /// confidence by one, the new one included, with FontSource.Unknown for all. For example,
        /// [p, q, r] with position 1 becomes [R, r, p].
        /// </summary>
        private static void ReorderProposals(char bestReplacement, Character character, int confOfBestValidAlt, int posOfBestReplacement)
        {
            //We dont have font information in this use case.
            List<IFontProperty> fontPropList = new List<IFontProperty>();
            CharacterProposal bestRepl = new CharacterProposal(bestReplacement, Source.ReplacementAlgorithm, new CodeConfidence(confOfBestValidAlt), fontPropList, FontSource.Unknown);
            character.AddChild(bestRepl);
            
            //finally remove older replacement
            if (posOfBestReplacement != -1)
            {
                character.RemoveChild(posOfBestReplacement);
            }

            List<CharacterProposal> proposalStorage = new List<CharacterProposal>();
            while (character.Proposals.Count > 0)
            {
                proposalStorage.Add(character.Proposals[character.Proposals.Count - 1]);
                character.RemoveChild(character.Proposals.Count - 1);                
            }

            //finally add all old proposals again
            for (int i = 0; i < proposalStorage.Count; i++)
            {
                CharacterProposal oldProp = proposalStorage[i];
                CharacterProposal newProp = new CharacterProposal(oldProp.Code,
                    oldProp.CodeSource,
                    new CodeConfidence(oldProp.CodeConfidence.GetTotalConfidence() - 1),
                    oldProp.FontProperties, FontSource.Unknown);
                character.AddChild(newProp);
            }
        }
    }
}
