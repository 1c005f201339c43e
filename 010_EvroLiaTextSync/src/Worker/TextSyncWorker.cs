/*
 * Turns a page of text blocks into one flat list of SyncCharacter entries, then uses the twin
 * indices stored on those entries to build or extend destination segments, lines and blocks.
 * CreateSyncCharacterList walks blocks, then lines, then segments, and passes segmNo and lineNo by
 * ref, so the numbering runs on across the whole page. The AddNextCharacterTo* methods form a
 * chain: the block method calls the line method, which calls the segment method. Each returns the
 * index of the last character it consumed, so the caller resumes just after it.
 * AddMixedModeCharsToSegm merges twinned characters or inserts them as segmentation alternatives,
 * and the Is*Used and IsTwinInLine checks scan the neighbours of an index in the flat list.
 */
using System;
using System.Collections.Generic;
using EvroLia.Geometry;
using EvroLia.Graph;
using EvroLia.DocumentObjects;
using EvroLia.DocumentObjects.Generic;


namespace EvroLia.TextSync.Worker
{
    /// <summary>
    /// Every member shown is static and works only on the lists and document objects passed in, so
    /// no instance state is shared between calls.
    /// </summary>
    internal class TextSyncWorker : TextSynchronizer
    {
        static public void CreateSyncCharacterList(List<SyncCharacter> syncCharacters, Page TextPage,
            List<TextBlock> twistTextBlockList)
        {
            int segmNo = 0, lineNo = 0;
            foreach (IBlock block in TextPage.Blocks)
            {
                // Blocks that are not text blocks, such as photo blocks, hold no characters.
                TextBlock tb = block as TextBlock;
                if (tb == null)
                    continue;

                // When a list for twisted blocks is given, only blocks whose direction is
                // Compass.East are flattened; all others are set aside in that list. Without a list,
                // every block is flattened.
                if (twistTextBlockList != null)
                {
                    if (tb.Geometry.GetDirection() == Compass.East)
                    {
                        CreateSyncCharacterListFromBlock(syncCharacters, tb, ref segmNo, ref lineNo);
                    }
                    else
                    {
                        twistTextBlockList.Add(tb);
                    }
                }
                else
                {
                    CreateSyncCharacterListFromBlock(syncCharacters, tb, ref segmNo, ref lineNo);
                }
            }
        }

        /// <summary>
        /// Appends one SyncCharacter per character of each segment in the line, stamped with the
        /// current segmNo and lineNo. segmNo advances once per segment, but lineNo is only read
        /// here, because the block method advances it after the whole line.
        /// </summary>
        static public void CreateSyncCharacterListFromLine(List<SyncCharacter> syncCharacters, 
            TextLine textLine, ref int segmNo, ref int lineNo)
        {
            DirectedGraph_ReferenceBased_WithNodeList<Character, int> topologyWithNodeList;
            foreach(TextLineSegment tlSegm in textLine.TextLineSegments)
            {
                SyncCharacter syncChar;
                // A segment with a non-empty graph topology is read through a directed graph over
                // its Characters, in breadth-first order. Without one, its Children are read in
                // their stored order.
                if (tlSegm.GraphTopology != null && tlSegm.GraphTopology.Count > 0)
                {
                    topologyWithNodeList = new DirectedGraph_ReferenceBased_WithNodeList<Character, int>(tlSegm.Characters, tlSegm.GraphTopology);
                    
                    foreach(Character character in topologyWithNodeList.BreadthFirstDataIterator())
                    {
                        syncChar = new SyncCharacter(character, segmNo, lineNo);
                        syncCharacters.Add(syncChar);
                    }
                }
                else
                {
                    foreach (Character character in tlSegm.Children)
                    {
                        syncChar = new SyncCharacter(character, segmNo, lineNo);
                        syncCharacters.Add(syncChar);
                    }
                }
                // The counter advances even for a segment that produced no characters, so segment
                // numbers stay in step with the segment positions.
                segmNo++;
            }
        }

        /// <summary>
        /// Processes the lines of one block in order and advances lineNo after each line, while the
        /// line method advances segmNo.
        /// </summary>
        static public void CreateSyncCharacterListFromBlock(List<SyncCharacter> syncCharacters, 
            TextBlock TextBlock, ref int segmNo, ref int lineNo)
        {
            foreach (TextLine line in TextBlock.TextLines)
            {
                CreateSyncCharacterListFromLine(syncCharacters, line, ref segmNo, ref lineNo);
                lineNo++;
            }
        }

        // this methods copys all characters which have no twin to a destCharacterList
        // beginning from sourceCharacterList[startCharNo] to the end of the segment
        // and returns the last used charNo.
        // The first charcater with a twin will not added!
        static public int AddCharsWithoutTwinToList(List<SyncCharacter> sourceCharacterList,
            int startCharNo, int lastCharNo, List<Character> destCharacterList)
        {
            // The character at startCharNo is added unconditionally, whether it has twins or not.
            // Each following character is added while it has no twins, has the same parent as the
            // character before it, and passes the left-to-right check against that character.
            // lastCharNo is an exclusive upper bound. Example: with startCharNo 4, entries 5 and 6
            // untwinned in the same segment, and entry 7 twinned, characters 4, 5 and 6 are added
            // and 6 is returned.
            int charNo = startCharNo + 1;
            Character lastChar = sourceCharacterList[startCharNo].SourceCharacter;
            Character actChar;

            destCharacterList.Add(lastChar);

            // If startCharNo + 1 has already reached lastCharNo or the end of the list, only the
            // start character is added and startCharNo is returned unchanged.
            if (charNo < sourceCharacterList.Count && charNo < lastCharNo)
            {
                actChar = sourceCharacterList[charNo].SourceCharacter;
                while (sourceCharacterList[charNo].Twins.Count == 0 &&
                    lastChar.Parent == actChar.Parent &&
                    TextSync.Check.TextSyncCheck.IsCharSequenceLeftRight(lastChar, actChar))
                {
                    destCharacterList.Add(sourceCharacterList[charNo].SourceCharacter);
                    charNo++;
                    // startCharNo moves in step with charNo - 1, so it always holds the index of
                    // the last character added, and it is the return value.
                    startCharNo++;
                    if (charNo == lastCharNo || charNo >= sourceCharacterList.Count)
                    {
                        break;
                    }
                    lastChar = actChar;
                    actChar = sourceCharacterList[charNo].SourceCharacter;
                }
            }
            return startCharNo;
        }

        /// <summary>
        /// Works the same way as the overload above, but with no upper index, so the run can go on
        /// to the end of the list.
        /// </summary>
        static public int AddCharsWithoutTwinToList(List<SyncCharacter> sourceCharacterList,
            int startCharNo, List<Character> destCharacterList)
        {
            int charNo = startCharNo + 1;
            Character lastChar = sourceCharacterList[startCharNo].SourceCharacter;
            Character actChar;

            destCharacterList.Add(lastChar);

            if (charNo < sourceCharacterList.Count)
            {
                actChar = sourceCharacterList[charNo].SourceCharacter;
                while (sourceCharacterList[charNo].Twins.Count == 0 &&
                    lastChar.Parent == actChar.Parent &&
                    TextSync.Check.TextSyncCheck.IsCharSequenceLeftRight(lastChar, actChar))
                {
                    destCharacterList.Add(sourceCharacterList[charNo].SourceCharacter);
                    charNo++;
                    startCharNo++;
                    if (charNo >= sourceCharacterList.Count)
                    {
                        break;
                    }
                    lastChar = actChar;
                    actChar = sourceCharacterList[charNo].SourceCharacter;
                }
            }
            return startCharNo;
        }

        // fill the destTextSegmList with all characters found in the sourceCharacterList
        // beginning with sourceCharacterList[charNo] until the sourceTextSegm changes

        // return the last read SyncCharNo
        static public int AddNextCharacterToSegm( int charNo, TextLineSegment destTextLineSegment,
            List<SyncCharacter> sourceCharacterList, TextLineSegment sourceTextSegm,
            int sourceTextSegmNo)
        {
            // Collects the characters after index charNo, but not the one at charNo itself. It
            // stops at the first entry that has twins, belongs to another SegmNo, or fails the
            // left-to-right check. lastChar is never reassigned, so every candidate is compared
            // against the character at the starting index rather than against its predecessor. The
            // loop also stops if the source segment has no Characters. Example: charNo 10, with 11
            // and 12 qualifying and 13 twinned, collects 11 and 12 and returns 12. If nothing
            // qualifies, charNo is returned unchanged.
            Character lastChar = sourceCharacterList[charNo].SourceCharacter;
            Character actChar;
            int sourceCharNo = charNo + 1;
            List<Character> charList = new List<Character>();
            
            while (sourceCharNo < sourceCharacterList.Count &&
                sourceTextSegm.Characters.Count > 0 &&
                 sourceCharacterList[sourceCharNo].Twins.Count == 0 &&
                 sourceCharacterList[sourceCharNo].SegmNo == sourceTextSegmNo &&
                TextSync.Check.TextSyncCheck.IsCharSequenceLeftRight(lastChar, 
                        sourceCharacterList[sourceCharNo].SourceCharacter))
            {
                actChar = sourceCharacterList[sourceCharNo].SourceCharacter;
                charList.Add(actChar);
                charNo++;
                sourceCharNo++;
            }

            if (charList.Count > 0)
            {
                // A destination segment with no topology yet gets the characters as plain children
                // plus a linear topology. One that already has a topology receives them through
                // InsertOptionalEndCharacters, so its existing graph is kept.
                if (destTextLineSegment.GraphTopology.Count == 0)
                {
                    foreach(Character c in charList)
                    {
                        destTextLineSegment.AddChild(c);
                    }
                    destTextLineSegment.SetLinearTopology();
                }
                else
                {
                    destTextLineSegment.InsertOptionalEndCharacters(charList);
                }
            }
            return charNo;
        }

        // fill the destTextLine with all characters found in the sourceCharacterList
        // begin just after the last in the destination segment existing character
        // beginning with sourceCharacterList[charNo] until the sourceTextLineChanges
        // returns the last used charNo

        static public int AddNextCharacterToLine(int charNo, TextLineSegment destTextLineSegment,
            TextLine destTextLine, List<SyncCharacter> sourceCharacterList,
            TextLineSegment sourceTextSegm, int sourceTextSegmNo, TextLine sourceTextLine)
        {
            // First extends the current destination segment, then scans further characters of
            // sourceTextLine. An untwinned character in a different source segment, where
            // FindNextSyncCharInTextLineSegment reports no later sync character (a negative
            // result), opens a new segment in destTextLine. That segment is seeded with the
            // character and extended with the run that follows it.
            charNo = AddNextCharacterToSegm(charNo, destTextLineSegment, sourceCharacterList,
                sourceTextSegm, sourceTextSegmNo);

            int sourceCharNo = charNo + 1;
            TextLineSegment tlSegm;
            TextLine tLine;

            while (sourceCharNo < sourceCharacterList.Count)
            {
                tlSegm = sourceCharacterList[sourceCharNo].SourceCharacter.Parent as TextLineSegment;
                if (tlSegm == null)
                {
                    break;
                }
                tLine = tlSegm.Parent as TextLine;
                if (tLine == null)
                {
                    break;
                }
                // The first character that has twins, or that lies in another line, ends the scan.
                // charNo, the last copied index, is then returned.
                if (tLine == sourceTextLine && sourceCharacterList[sourceCharNo].Twins.Count == 0)
                {
                    int nextSyncCharInLineSegment = TextSync.Find.TextSyncFind.FindNextSyncCharInTextLineSegment(
                        ref sourceCharacterList, sourceCharNo);

                    // A character in sourceTextSegm itself, or in a segment that still has a sync
                    // character ahead, is passed over without being copied.
                    if (nextSyncCharInLineSegment < 0 && tlSegm != sourceTextSegm)
                    {
                        TextLineSegment newTlSegm = new TextLineSegment();
                        destTextLine.AddChild(newTlSegm);
                        newTlSegm.AddChild(sourceCharacterList[sourceCharNo].SourceCharacter);
                        newTlSegm.SetLinearTopology();

                        charNo = AddNextCharacterToSegm(sourceCharNo, newTlSegm, sourceCharacterList,
                             tlSegm, sourceCharacterList[sourceCharNo].SegmNo);
                        // Setting sourceCharNo to the last copied index, and then incrementing it
                        // below, resumes the scan directly after the run just placed in the new
                        // segment.
                        sourceCharNo = charNo;
                    }
                    sourceCharNo++;
                }
                else
                {
                    return charNo;
                }
            }

            // This point is reached when the list ends or a character's parent chain is not
            // segment-then-line. The index of the last copied character is returned.
            return charNo;
        }

        /// <summary>
        /// Does the same thing one level up. It first fills the current destination line, then
        /// walks the later untwinned characters of sourceTextBlock. A character in another line
        /// with no sync character ahead in that line, as reported by FindNextSyncCharInTextLine,
        /// starts a new destination line holding a single new segment, and AddNextCharacterToLine
        /// continues it. The scan returns at the first character that has twins or belongs to
        /// another block.
        /// </summary>
        static public int AddNextCharacterToBlock(int charNo, TextLineSegment destTextLineSegment,
            TextLine destTextLine, TextBlock destTextBlock, List<SyncCharacter> sourceCharacterList,
            TextLineSegment sourceTextSegm, int sourceTextSegmNo, TextLine sourceTextLine,
            TextBlock sourceTextBlock)
        {
            charNo = AddNextCharacterToLine(charNo, destTextLineSegment, destTextLine, sourceCharacterList,
                sourceTextSegm, sourceTextSegmNo, sourceTextLine);

            int sourceCharNo = charNo + 1;
            TextLineSegment tlSegm;
            TextLine tLine;
            TextBlock tBlock;

            while (sourceCharNo < sourceCharacterList.Count)
            {
                tlSegm = sourceCharacterList[sourceCharNo].SourceCharacter.Parent as TextLineSegment;
                if (tlSegm == null)
                {
                    break;
                }
                tLine = tlSegm.Parent as TextLine;
                if (tLine == null)
                {
                    break;
                }
                tBlock = tLine.Parent as TextBlock;
                if (tBlock == null)
                {
                    break;
                }
                if (tBlock == sourceTextBlock && sourceCharacterList[sourceCharNo].Twins.Count == 0)
                {
                    int nextSyncCharInLine = TextSync.Find.TextSyncFind.FindNextSyncCharInTextLine(
                        ref sourceCharacterList, sourceCharNo);

                    if (nextSyncCharInLine < 0 && tLine != sourceTextLine)
                    {
                        // The new line is attached to destTextBlock before its segment and first
                        // character are added. Its linear topology lets AddNextCharacterToSegm
                        // take the InsertOptionalEndCharacters path when it appends more
                        // characters.
                        TextLine newTLine = new TextLine();
                        destTextBlock.AddChild(newTLine);
                        TextLineSegment newTlSegm = new TextLineSegment();
                        newTLine.AddChild(newTlSegm);
                        newTlSegm.AddChild(sourceCharacterList[sourceCharNo].SourceCharacter);
                        newTlSegm.SetLinearTopology();

                        charNo = AddNextCharacterToLine(sourceCharNo, newTlSegm, newTLine, sourceCharacterList,
                             tlSegm, sourceCharacterList[sourceCharNo].SegmNo, tLine);
                        sourceCharNo = charNo;
                    }
                    sourceCharNo++;
                }
                else
                {
                    return charNo;
                }
            }

            return charNo;
        }

        // copys the content of a textBlock to another one

        static public void CopyBlockToBlock(TextBlock destTextBlock, TextBlock sourceTextBlock)
        {
            // Each pass gives the current first line a linear topology where it has none, then
            // adds it to destTextBlock. The loop ends only once AddChild has taken that line out
            // of sourceTextBlock.TextLines.
            while (sourceTextBlock.TextLines.Count > 0)
            {
                SetLinearTopologyToLine(sourceTextBlock.TextLines[0]);
                destTextBlock.AddChild(sourceTextBlock.TextLines[0]);
            }
        }

        /// <summary>
        /// Applies SetLinearTopologyToLine to each line of the block, which leaves any segment that
        /// already has a topology unchanged.
        /// </summary>
        static public void SetLinearTopologyToBlock(TextBlock textBlock)
        {
            foreach(TextLine tLine in textBlock.TextLines)
            {
                SetLinearTopologyToLine(tLine);
            }
        }

        static public void SetLinearTopologyToLine(TextLine textLine)
        {
            foreach (TextLineSegment tSegm in textLine.TextLineSegments)
            {
                // Only a segment whose topology exists but is empty gets a linear one. A segment
                // with a null topology or a non-empty one is left as it is.
                if (tSegm.GraphTopology != null && tSegm.GraphTopology.Count == 0)
                {
                    tSegm.SetLinearTopology();
                }
            }
        }

        // adds the twin characters of the B list to the current segment of the A list,
        // merged or as segmentation alternative, and returns the last used charNo of the A list

        static public int AddMixedModeCharsToSegm(List<SyncCharacter> SyncCharAList,
            List<SyncCharacter> SyncCharBList,
            int syncCharNoA)
        {
            // The A character at syncCharNoA must have at least one twin, because Twins[0] is read
            // without a check. If its first B twin is already used, nothing changes and
            // syncCharNoA is returned. When neither character has more than one twin, the loop is
            // skipped. charList then holds that single B character and the split end is still the
            // start character, so the two are merged with twin_overlays_char and syncCharNoA is
            // returned.
            TextLineSegment tlSegm = SyncCharAList[syncCharNoA].SourceCharacter.Parent as TextLineSegment;
            if (tlSegm == null)
            {
                return syncCharNoA;
            }
            Character splitCharA1 = SyncCharAList[syncCharNoA].SourceCharacter;
            Character splitCharA = splitCharA1;
            int syncCharNoA1 = syncCharNoA;
            int syncCharNoA2 = syncCharNoA;
            int syncCharNoLastA = syncCharNoA;
            List<Character> charList = new List<Character>();
            int syncCharNoB = SyncCharAList[syncCharNoA].Twins[0];
            int syncCharNoB1 = syncCharNoB;
            if (SyncCharBList[syncCharNoB].IsUsed())
            {
                return syncCharNoA1;
            }
            charList.Add(SyncCharBList[syncCharNoB].SourceCharacter);
            bool again = true;
            // Each pass can add at most one new B character, the first twin of the current A
            // character above the current B index, and can move the A index forward at most once.
            // again stays false after a pass that does neither, which ends the loop.
            while (again && (SyncCharAList[syncCharNoA].Twins.Count > 1 ||
                SyncCharBList[syncCharNoB].Twins.Count > 1))
            {
                again = false;
                syncCharNoA2 = syncCharNoA;
                syncCharNoB1 = syncCharNoB;
                foreach (int i in SyncCharAList[syncCharNoA].Twins)
                {
                    if (syncCharNoB == syncCharNoB1 && i > syncCharNoB)
                    {
                        syncCharNoB = i;
                        // If a later B twin is already used, the method returns the start index
                        // without merging or inserting. B characters marked in earlier passes stay
                        // marked.
                        if( SyncCharBList[i].IsUsed() == true)
                        {
                            return syncCharNoA1;
                        }
                        charList.Add(SyncCharBList[i].SourceCharacter);
                        SyncCharBList[i].SetUsed();
                        if (SyncCharBList[i].Twins.Count > 0)
                        {
                            int j = SyncCharBList[i].Twins[0];
                            // splitCharA ends up as the A character at the last twin index that is
                            // not below Twins[0]. It marks the end of the A range that the
                            // alternative replaces.
                            foreach (int k in SyncCharBList[i].Twins)
                            {
                                if (k >= j)
                                {
                                    splitCharA = SyncCharAList[k].SourceCharacter;
                                    continue;
                                }
                            }
                        }
                        // syncCharNoLastA records the A index at which the most recent B character
                        // was taken, and it becomes the return value once something has been
                        // merged or inserted.
                        syncCharNoLastA = syncCharNoA;
                        again = true;
                    }
                    int l;
                    // The empty loop only advances l to the first twin entry of B[i] that lies
                    // above syncCharNoA. It stops at once if the A index has already moved in this
                    // pass.
                    for (l = 0; l < SyncCharBList[i].Twins.Count && 
                        syncCharNoA == syncCharNoA2 && 
                        SyncCharBList[i].Twins[l] <= syncCharNoA; l++)
                    {
                    }
                    if (l < SyncCharBList[i].Twins.Count && 
                        syncCharNoA == syncCharNoA2 && 
                        SyncCharBList[i].Twins[l] > syncCharNoA)
                    {
                        int i1 = SyncCharBList[i].Twins[l];
                        // The A index moves only to a character in the same segment as the
                        // starting one, so the alternative never spans two segments.
                        if (SyncCharAList[i1].SourceCharacter.Parent as TextLineSegment == tlSegm)
                        {
                            syncCharNoA = SyncCharBList[i].Twins[l];
                            again = true;
                        }
                    }
                }
            }
            // Exactly one B character and an unchanged split end mean a one-to-one twin, which is
            // merged into the A character. Otherwise all the collected B characters are inserted
            // as an alternative to the A range from splitCharA1 to splitCharA.
            if (charList.Count == 1 && splitCharA1 == splitCharA)
            {
                splitCharA1.Merge(charList[0], MergeStrategy.twin_overlays_char);
                return syncCharNoLastA;
            }
            if (charList.Count > 0)
            {
                tlSegm.InsertSegmentationAlternative(charList, splitCharA1, splitCharA);
                return syncCharNoLastA;
            }
            return syncCharNoA1;
        }

        // returns true if a character in the current line has a twin

        static public bool IsTwinInLine(ref List<SyncCharacter> syncCharacters, int charNo)
        {
            // A line is identified here by its TextLine parent object, not by LineNo. An entry
            // whose parent is not a segment of a line makes the method return false.
            TextLineSegment textLineSegment = syncCharacters[charNo].SourceCharacter.Parent as TextLineSegment;
            if (textLineSegment == null)
            {
                return false;
            }
            TextLine textLine = textLineSegment.Parent as TextLine;
            if (textLine == null)
            {
                return false;
            }

            // Walks back to the first list index of the line. Example: if entries 3 to 7 belong to
            // the line and charNo is 6, the walk stops at 3.
            for (; charNo > 0; charNo--)
            {
                TextLineSegment lineSegment = syncCharacters[charNo - 1].SourceCharacter.Parent as TextLineSegment;
                if (lineSegment == null || lineSegment.Parent != textLine)
                {
                    break;
                }
            }

            int ch = charNo;
            TextLineSegment tLineSegment;

            // Scans forward from the line's first entry and reports true as soon as any entry in
            // that line has at least one twin.
            while (ch < syncCharacters.Count)
            {
                tLineSegment = syncCharacters[ch].SourceCharacter.Parent as TextLineSegment;
                if (tLineSegment == null)
                {
                    break;
                }
                if (tLineSegment.Parent != textLine)
                {
                    break;
                }
                if (syncCharacters[ch].Twins.Count > 0)
                {
                    return true;
                }
                ch++;
            }
            return false;
        }

        // returns true if an character in the current segment is used

        static public bool IsOrgSegmUsed(ref List<SyncCharacter> syncCharacters, int charNo)
        {
            // Uses the stored SegmNo rather than parent objects. In a list built by
            // CreateSyncCharacterList, the entries of one segment are adjacent, so scanning
            // backward from charNo (inclusive) and then forward covers exactly that segment.
            int ch = charNo;
            while (ch >= 0 && syncCharacters[ch].SegmNo == syncCharacters[charNo].SegmNo)
            {
                if (syncCharacters[ch].IsUsed())
                {
                    return true;
                }
                ch--;
            }

            ch = charNo + 1;
            while (ch < syncCharacters.Count &&
                syncCharacters[ch].SegmNo == syncCharacters[charNo].SegmNo)
            {
                if( syncCharacters[ch].IsUsed())
                {
                    return true;
                }
                ch++;
            }

            return false;
        }

        // returns true if an character in the current line is used

        static public bool IsOrgLineUsed(ref List<SyncCharacter> syncCharacters, int charNo)
        {
            // Does the same two-way scan as the segment check, keyed on LineNo. Lines are numbered
            // page-wide, so it stops at line boundaries even across blocks.
            int ch = charNo;
            while (ch >= 0 && syncCharacters[ch].LineNo == syncCharacters[charNo].LineNo)
            {
                if (syncCharacters[ch].IsUsed())
                {
                    return true;
                }
                ch--;
            }

            ch = charNo + 1;
            while (ch < syncCharacters.Count && 
                syncCharacters[ch].LineNo == syncCharacters[charNo].LineNo)
            {
                if (syncCharacters[ch].IsUsed())
                {
                    return true;
                }
                ch++;
            }

            return false;
        }

        // returns true if an character in the current block is used

        static public bool IsActBlockUsed(ref List<SyncCharacter> syncCharacters, int charNo)
        {
            // No block number is stored, so the block is found through the parent chain of the
            // character at charNo. If that chain is broken at any level, the method returns false.
            TextLineSegment actSegment = syncCharacters[charNo].SourceCharacter.Parent as TextLineSegment;
            if (actSegment == null)
            {
                return false;
            }
            TextLine actTextLine = actSegment.Parent as TextLine;
            if (actTextLine == null)
            {
                return false;
            }
            TextBlock actTextBlock = actTextLine.Parent as TextBlock;
            if (actTextBlock == null)
            {
                return false;
            }

            TextLineSegment tSegment;
            TextLine tTextLine;
            TextBlock tTextBlock;

            int ch = charNo;
            // An entry whose parent chain is broken counts as outside the block and ends the scan.
            // Setting ch to -1 here, or to Count in the forward loop, is what stops each
            // direction.
            while (ch >= 0)
            {
                tSegment = syncCharacters[ch].SourceCharacter.Parent as TextLineSegment;
                tTextLine = tSegment != null ? tSegment.Parent as TextLine : null;
                tTextBlock = tTextLine != null ? tTextLine.Parent as TextBlock : null;
                if (tTextBlock == actTextBlock)
                {
                    if (syncCharacters[ch].IsUsed())
                    {
                        return true;
                    }
                    ch--;
                }
                else
                {
                    ch = -1;
                }
            }

            ch = charNo + 1;
            while (ch < syncCharacters.Count)
            {
                tSegment = syncCharacters[ch].SourceCharacter.Parent as TextLineSegment;
                tTextLine = tSegment != null ? tSegment.Parent as TextLine : null;
                tTextBlock = tTextLine != null ? tTextLine.Parent as TextBlock : null;
                if (tTextBlock == actTextBlock)
                {
                    if (syncCharacters[ch].IsUsed())
                    {
                        return true;
                    }
                    ch++;
                }
                else
                {
                    ch = syncCharacters.Count;
                }
            }

            return false;
        }


    }
}
