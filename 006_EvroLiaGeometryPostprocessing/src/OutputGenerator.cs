using System;
using System.Collections.Generic;

using CT = EvroLia.CharacterSetTools;
using CG = EvroLia.Geometry;
using CD = EvroLia.DocumentObjects;
using CDG = EvroLia.DocumentObjects.Generic;

namespace EvroLia.GeometryPostprocessing
{
    /// <summary>
    /// Builds the output characters of one word, widening boxes so that base letters and the
    /// non-spacing marks beside them cover each other.
    /// </summary>
    public class OutputGenerator
    {
        private CD.Word _word;

        public OutputGenerator(CD.Word word)
        {
            _word = word;
        }

        public List<CD.Character> ComputeOutputCharGeometries()
        {
            List<CD.Character> result = new List<CD.Character>();

            if (_word.Symbols.Count > 0)
            {
                int wordSymbolIndex = 0;

                // evaluate preceding vector of word
                CG.IntVector2D previousWordAffix = new CG.IntVector2D(0, 0);

                // evaluate base vector for computing distortion correctors to preceding symbols
                CG.IntParallelogram symbolBase = _word.Symbols[0].ParentCharacter.Geometry;
                CG.IntParallelogram wordBase = symbolBase;

                // correct word morphology by affixing preceding adjuncts with respect to base direction
                double distanceInDirection = 0.0;
                foreach (CD.CharacterProposal symbol in _word.Symbols)
                {
                    CD.Character symbolChar;
                    // Arabic words keep every alternative, while other words keep only compatible
                    // ones.
                    if (_word.WordType == CD.WordType.Arabic || _word.WordType == CD.WordType.NormArabic)
                    {
                        // in arabic words take all alternatives
                        symbolChar = symbol.GenerateCharacterWithAllAlternatives();
                    }
                    else
                    {
                        // in non arabic words take only compatible alternatives
                        symbolChar = symbol.GenerateCharacterWithCompatibleAlternatives();
                    }

                    bool isNonSpacingLetter = false;
                    CG.IntVector2D rightDistorter = previousWordAffix;

                    // For a non-spacing mark, P0 and P2 are moved back along the base letter's E1
                    // by the mark's distance from the base's left edge, which stretches the mark's
                    // box over its base.
                    if (symbol.IsNonSpacingLetter())
                    {
                        // symbols that come after preceding (non spacing) adjuncts in order to affix them

                        isNonSpacingLetter = true;

                        // evaluate the bottom right node of this symbol
                        var l0 = symbolChar.Geometry.P0;
                        distanceInDirection = l0.GetAbsoluteDistanceFromLine(symbolBase.P0, symbolBase.E2);
                        rightDistorter = (CG.IntVector2D)((distanceInDirection / symbolBase.E1.Norm()) * symbolBase.E1);
                    }
                    else
                    {
                        // symbols that are preceded by (non spacing) adjuncts
                        symbolBase = symbolChar.Geometry;

                        rightDistorter = previousWordAffix;

                        // wordBase is the next spacing symbol after this one. If there is none, it
                        // stays equal to symbolBase.
                        wordBase = symbolBase;
                        if (wordSymbolIndex + 1 < _word.Symbols.Count)
                        {
                            for (int i = wordSymbolIndex + 1; i < _word.Symbols.Count; i++)
                            {
                                if (!_word.Symbols[i].IsNonSpacingLetter())
                                {
                                    wordBase = _word.Symbols[i].ParentCharacter.Geometry;
                                    break;
                                }
                            }
                        }
                    }

                    // evaluate secure preceding vector for correcting morphology for preceding symbols
                    CD.CharacterProposal nextSymbol = null;
                    CD.CharacterProposal nextNextSymbol = null;
                    CG.IntVector2D leftDistorter = previousWordAffix;
                    if (wordSymbolIndex + 1 < _word.Symbols.Count)
                    {
                        nextSymbol = _word.Symbols[wordSymbolIndex + 1];

                        distanceInDirection = 0.0;
                        // When a mark follows, P1 is pushed forward along E1 by that mark's
                        // distance from this symbol's left edge, widening this box to cover the
                        // mark.
                        if (nextSymbol.IsNonSpacingLetter())
                        {
                            // To avoid indexing of characters like modifiers and apostrophes following the purpose of this evaluation, 
                            // preceding vector of next symbol is given by the position of its left upper node with respect to baseline direction.
                            // This way the non spacing letter will be detached from its predecessor.
                            var l1 = nextSymbol.ParentCharacter.Geometry.P1;
                            distanceInDirection = l1.GetAbsoluteDistanceFromLine(_word.Symbols[wordSymbolIndex].ParentCharacter.Geometry.P1, _word.Symbols[wordSymbolIndex].ParentCharacter.Geometry.E2);
                            leftDistorter = (CG.IntVector2D)((distanceInDirection / _word.Symbols[wordSymbolIndex].ParentCharacter.Geometry.E1.Norm()) * _word.Symbols[wordSymbolIndex].ParentCharacter.Geometry.E1);
                            // The flag is set even when the widening turns out to be zero, so the
                            // character is rebuilt rather than cloned.
                            isNonSpacingLetter = true; // let flag ocure by symbol, even if next nsl isnt effective

                            if (wordSymbolIndex + 2 < _word.Symbols.Count)
                            {
                                nextNextSymbol = _word.Symbols[wordSymbolIndex + 2];
                                // A second mark in a row replaces the extension with its own
                                // distance.
                                if (nextNextSymbol.IsNonSpacingLetter())
                                {
                                    // Using simple regularization for indexing of characters like statistically slanted apostrophes following yet another non spacing letter
                                    var l2 = nextNextSymbol.ParentCharacter.Geometry.P1;
                                    distanceInDirection = l2.GetAbsoluteDistanceFromLine(_word.Symbols[wordSymbolIndex].ParentCharacter.Geometry.P1, _word.Symbols[wordSymbolIndex].ParentCharacter.Geometry.E2);
                                    leftDistorter = (CG.IntVector2D)((distanceInDirection / _word.Symbols[wordSymbolIndex].ParentCharacter.Geometry.E1.Norm()) * _word.Symbols[wordSymbolIndex].ParentCharacter.Geometry.E1);
                                }
                            }
                        }



                        // The extension is limited to the distance of the next spacing symbol's
                        // P0. Example: a mark reaching 40 px with the next letter at 30 px gives
                        // 30, so the box stops at that letter.
                        if (!ReferenceEquals(symbolBase, wordBase))
                        {
                            // Correct erroneous indexing of characters like modifiers (in outputs with less indexing precision)
                            // Using simple regularization for limiting common differences (overhangs)
                            var l3 = wordBase.P0;
                            double check_distance = l3.GetAbsoluteDistanceFromLine(_word.Symbols[wordSymbolIndex].ParentCharacter.Geometry.P1, _word.Symbols[wordSymbolIndex].ParentCharacter.Geometry.E2);

                            if (distanceInDirection > check_distance)
                            {
                                leftDistorter = (CG.IntVector2D)((check_distance / _word.Symbols[wordSymbolIndex].ParentCharacter.Geometry.E1.Norm()) * _word.Symbols[wordSymbolIndex].ParentCharacter.Geometry.E1);
                            }
                        }
                    }

                    if (isNonSpacingLetter)
                    {
                        // Generate character with corrected morphology with respect to secure leftDistorer concerning not indexed characters
                        CG.IntParallelogram symbPara = symbolChar.Geometry;

                        // Only P0, P1 and P2 are passed in. P0 and P2 move by rightDistorter
                        // together, while P1 moves alone by leftDistorter.
                        CD.Character correctedChar = new CD.Character(
                                symbPara.P0.X - rightDistorter.X, symbPara.P0.Y - rightDistorter.Y,
                                symbPara.P1.X + leftDistorter.X, symbPara.P1.Y + leftDistorter.Y,
                                symbPara.P2.X - rightDistorter.X, symbPara.P2.Y - rightDistorter.Y);

                        foreach (CD.CharacterProposal c in symbolChar.Proposals)
                        {
                            // Proposals are cloned, so the output characters share no children
                            // with the input.
                            CD.CharacterProposal cClone = (CD.CharacterProposal)c.CloneData();

                            correctedChar.AddChild(cClone);
                        }

                        result.Add(correctedChar);
                    }
                    else
                    {
                        // Copy indexed character

                        CD.Character toAddChar = (CD.Character)symbolChar.CloneData();
                        result.Add(toAddChar);
                    }
                    // This index must stay in step with the foreach, because the look-ahead
                    // lookups index Symbols by it.
                    wordSymbolIndex++;
                }

            }

            return result;
        }

    }
}
