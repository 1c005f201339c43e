/*
 * Aligns the characters of two text pages, A and B, and carries B's characters into page A, which
 * is edited in place and returned. Each page is flattened into a list of SyncCharacter entries,
 * and FindTwins links B entries to the A entries whose boxes overlap, storing the links as indexes
 * on both sides. The case passes then act on those links: mutual one-to-one pairs are merged,
 * one-to-many and many-to-one links become segmentation alternatives or moved characters, and B
 * characters without a twin are inserted into A as optional characters, new segments, lines or
 * blocks. Blocks held in the two twist lists are matched afterwards, block by block and line by
 * line, with the sync lists rebuilt each time. The lists, their Twins links, the Used flags and
 * the _lastUsedCharNoA search hint are state that the passes read and rewrite, so the passes
 * depend on the order in which SynchronizePages calls them.
 */
using System;
using System.Collections.Generic;
using EvroLia.DocumentObjects;
using EvroLia.DocumentObjects.Generic;
using EvroLia.Geometry;

namespace EvroLia.TextSync
{
    public class TextSynchronizer
    {
        // Member
        private Page _textPageA = new Page();
        private Page _textPageB = new Page();

        /// <summary>
        /// Flat lists with one SyncCharacter entry per character. An entry's Twins holds indexes
        /// into the other list, so A[i] listing j pairs with B[j] listing i. Because links are
        /// plain indexes, SyncronizeRotatedBlocks clears the twins of both lists whenever it
        /// rebuilds one of them and matches again. Code below assumes that the entries of one
        /// segment sit next to each other in a list.
        /// </summary>
        private List<SyncCharacter> _syncCharactersA = new List<SyncCharacter>();
        private List<SyncCharacter> _syncCharactersB = new List<SyncCharacter>();

        /// <summary>
        /// Blocks that CreateSyncCharacterList places into these lists are matched separately by
        /// SyncronizeRotatedBlocks. A non-empty B list here is enough for SynchronizePages to run
        /// that pass even when a page list is empty.
        /// </summary>
        private List<TextBlock> _twistTextBlockAList = new List<TextBlock>();
        private List<TextBlock> _twistTextBlockBList = new List<TextBlock>();

        /// <summary>
        /// Search hint for FindAllOverlappingChars: the A index of the latest overlap or link, so
        /// that the next B character starts looking near it instead of at index 0. A value of -1
        /// means no hint. FindTwins sets it back to -1 after a B character with no overlap, and the
        /// rotated-block pass resets both fields before each FindTwins call.
        /// </summary>
        private Int32 _lastUsedCharNoA = -1;
        private Int32 _lastUsedCharNoB = -1;

        // Constructor
        public TextSynchronizer()
        {
        }

        /// <summary>
        /// Stores both pages and fills the A and B sync lists and twist lists from them. The
        /// parameterless constructor leaves empty pages and lists, for which SynchronizePages just
        /// returns the empty page A.
        /// </summary>
        public TextSynchronizer(Page PageA, Page PageB)
        {
            _textPageA = PageA;
            _textPageB = PageB;

            Worker.TextSyncWorker.CreateSyncCharacterList(_syncCharactersA, PageA, _twistTextBlockAList);
            Worker.TextSyncWorker.CreateSyncCharacterList(_syncCharactersB, PageB, _twistTextBlockBList);
        }

        // Method
        public Page SynchronizePages()
        {
            // Character matching needs entries on both pages. FindTwins builds the links first,
            // and checkCase1HitCount then decides from those links whether the case passes run at
            // all; when it returns false the page comes back unchanged by this method. The order
            // matters. Cases 1/3/4/5 consume multi-links and mark entries Used. Case 2 then
            // inserts B characters that still have no twins, with emptySegm true also allowing new
            // segments, lines and blocks. Case 7 handles A runs without twins. Rotated blocks come
            // last because they rebuild and overwrite both sync lists.
            if (_syncCharactersA.Count > 0 && _syncCharactersB.Count > 0)
            {
                FindTwins();
                Boolean doCase = Check.TextSyncCheck.checkCase1HitCount(ref _syncCharactersA, ref _syncCharactersB, true);
                if (doCase)
                {
                    SyncronizeCharactersCase_1_3_4_5();
                    SyncronizeCharactersCase_2(true);
                    SyncronizeCharactersCase_7();
                    SyncronizeRotatedBlocks();
                }
            }
            else if (_twistTextBlockBList.Count > 0)
            {
                // With no characters to match on one side, only the twist blocks of B are
                // processed.
                SyncronizeRotatedBlocks();
            }
            // Page A is edited in place, so the returned object is the same page that was passed
            // to the constructor.
            return _textPageA;
        }

        /// <summary>
        /// Walks A with a manually stepped index, because each case helper returns the index where
        /// its work ended and the walk resumes after it. Entries with one twin go to case 1.
        /// Entries with several twins go to case 6 when the twins are spread over lines, to case
        /// 3/4 when they lie in one B line, and otherwise to case 5. Entries with no twin are
        /// stepped over.
        /// </summary>
        private void SyncronizeCharactersCase_1_3_4_5() // go through syncCharList and determin case of SyncChar
        {
            Int32 syncCharNoA = 0;
            while (syncCharNoA < _syncCharactersA.Count)
            {
                if (_syncCharactersA[syncCharNoA].Twins.Count == 1) // case 1 
                {
                    // Case 1 may consume a run of following A entries; it returns the last one
                    // handled, and the ++ moves past it. Example: A10..A12 all linked only to one
                    // B entry come back as 12, and the walk continues at 13.
                    syncCharNoA = SyncronizeCharactersCase_1(syncCharNoA);
                    syncCharNoA++;
                }
                else if (_syncCharactersA[syncCharNoA].Twins.Count > 1)
                {
                    if (Check.TextSyncCheck.IsCharacterBrokenToLines(ref _syncCharactersA, syncCharNoA, ref _syncCharactersB))
                    {
                        // Case 6 receives the first B twin. When it hands off to Case 8 it returns
                        // syncCharNoA - 1, so after the ++ this same entry is read again with its
                        // pruned twin list.
                        syncCharNoA = Case6CharacterBrokenToLines(syncCharNoA, _syncCharactersA[syncCharNoA].Twins[0]);
                        syncCharNoA++;
                    }
                    else if (Check.TextSyncCheck.IsSyncCharsInSameLine(ref _syncCharactersB, _syncCharactersA[syncCharNoA].Twins))
                    {
                        // Case 3/4 returns the last A entry of the range it covered, or the same
                        // index when nothing was inserted; in both cases the walk goes on after
                        // it.
                        syncCharNoA = SyncronizeCharactersCase_3_4(syncCharNoA);

                        syncCharNoA++;
                    }
                    else
                    {
                        // Case 5
                        Case5ManageOneCharSegments(syncCharNoA);
                        // This branch has no ++. If merging one-character B segments left one twin
                        // or none, the same index is read again and handled as case 1 or stepped
                        // over. Otherwise Case 5 strips the twins from the whole A segment and
                        // returns its last index; that entry then has no twins, so the next round
                        // steps past it.
                        if (_syncCharactersA[syncCharNoA].Twins.Count > 1)
                            syncCharNoA = SyncronizeCharactersCase_5(syncCharNoA);
                    }
                }
                else
                    syncCharNoA++;
            }
        }

        /// <summary>
        /// Looks at A runs that have no twin and are not Used. The helper returns the run's last
        /// index, and the loop's ++ moves to the entry after the run.
        /// </summary>
        private void SyncronizeCharactersCase_7()
        {
            for (Int32 syncCharNoA = 0; syncCharNoA < _syncCharactersA.Count; syncCharNoA++)
            {
                if (_syncCharactersA[syncCharNoA].Twins.Count == 0 && !_syncCharactersA[syncCharNoA].IsUsed())
                {
                    syncCharNoA = SyncronizeWorkCase_7(syncCharNoA);
                }
            }
        }

        /// <summary>
        /// Takes the run of adjacent A entries from syncCharNoA onward that share its SegmNo and
        /// have no twins. It calls Deviate on the segment for that run when the run's matched
        /// neighbours in the segment have their first twins in one B segment and the run does not
        /// cover the whole segment. From the run scan on, every return gives the run's last index,
        /// so the caller skips the run even when nothing was changed.
        /// </summary>
        private Int32 SyncronizeWorkCase_7(Int32 syncCharNoA)
        {
            Character source = _syncCharactersA[syncCharNoA].SourceCharacter;
            if (source == null)
                return syncCharNoA;

            TextLineSegment segmentSource = source.Parent as TextLineSegment;
            if (segmentSource == null)
                return syncCharNoA;

            Character lastSource = source;

            Int32 j = syncCharNoA + 1;
            // The run stops at the first entry that has another segment number or a twin. Example:
            // if entries 4..6 share SegmNo 2 with no twins and entry 7 has a twin, lastSource is
            // entry 6's character and syncCharNoA becomes 6.
            while (j < _syncCharactersA.Count && _syncCharactersA[syncCharNoA].SegmNo == _syncCharactersA[j].SegmNo
                 && _syncCharactersA[j].Twins.Count == 0)
            {
                lastSource = _syncCharactersA[j].SourceCharacter;
                j++;
            }
            syncCharNoA = j - 1;

            // These are the positions of the run's ends inside the segment's own character list;
            // they decide below whether the run is only part of the segment.
            Int32 indexFirst = segmentSource.Characters.IndexOf(source);
            Int32 indexLast = segmentSource.Characters.IndexOf(lastSource);

            // Although named NoB, both results are indexes into the A list, as the bound checks
            // and Twins lookups against _syncCharactersA show. A negative result means there is no
            // such neighbour, and the run is then left as it is.
            Int32 prevNoB = Find.TextSyncFind.FindPrevSyncCharInTextLineSegment(ref _syncCharactersA, syncCharNoA);
            Int32 sucNoB = Find.TextSyncFind.FindNextSyncCharInTextLineSegment(ref _syncCharactersA, syncCharNoA);

            if (prevNoB < 0 || sucNoB < 0 || prevNoB >= _syncCharactersA.Count || sucNoB >= _syncCharactersA.Count)
                return syncCharNoA;

            Int32 prevTwin = _syncCharactersA[prevNoB].Twins[0];
            Int32 sucTwin = _syncCharactersA[sucNoB].Twins[0];

            // When the two neighbours' first twins lie in different B segments, the run lies
            // between two B segments, and no deviation is recorded.
            if (prevTwin >= 0 && sucTwin >= 0 && prevTwin < _syncCharactersB.Count && sucTwin < _syncCharactersB.Count 
                && _syncCharactersB[prevTwin].SegmNo != _syncCharactersB[sucTwin].SegmNo)
                return syncCharNoA;

            // Example: in a segment of 8 characters, a run at positions 3..5 gives indexFirst 3,
            // so Deviate is called; a run covering positions 0..7 is left alone.
            if (indexFirst > 0 || indexLast < segmentSource.Characters.Count - 1)
                segmentSource.Deviate(source, lastSource);

            return syncCharNoA;
        }

        /// <summary>
        /// Handles an A entry whose B twin is also linked to A entries in another segment or line.
        /// While that B entry has at least two twins, its first two twins are taken, and for each
        /// one the span of A entries in its segment that link into the B entry's segment is
        /// measured; the longer span is kept. Characters at the start of the shorter span that come
        /// before the kept span's first twin in B order are copied as optional start characters
        /// into the kept segment and unlinked from the B entry. Returns lastNor1NoA when
        /// syncCharNoA lies at or before it, otherwise syncCharNoA.
        /// </summary>
        private Int32 Case6CharacterBrokenToLines(Int32 syncCharNoA, Int32 syncCharNoB)
        {
            //If there is an twin from a segment to more than one lines and one twin exist twice in every line of segm B than all other characters are double in each line

            if (IsCase8(syncCharNoA, syncCharNoB)) 
            {
                // Case 8 takes over when a twin in a second B segment is also tied to another A
                // segment; see IsCase8.
                return Case8_CharacterBrokenToLines(syncCharNoA, syncCharNoB);
            }

            while (_syncCharactersB[syncCharNoB].Twins.Count > 1)
            {
                // Despite the NoB names, these two values are A indexes: the first and second
                // twins of the B entry.
                Int32 firstNr1NoB = _syncCharactersB[syncCharNoB].Twins[0];
                Int32 lastNr1NoB = _syncCharactersB[syncCharNoB].Twins[1];

                // Each pair gives the first and last A index, within that twin's A segment, of
                // entries that have a twin in the B entry's segment. A twin with no such
                // neighbours gives a span of zero.
                Int32 firstNor1NoA = GetFirstSyncCharNoWithTwinInSegmB(firstNr1NoB, syncCharNoB);
                Int32 lastNor1NoA = GetLastSyncCharNoWithTwinInSegmB(firstNr1NoB, syncCharNoB);
                Int32 firstNor2NoA = GetFirstSyncCharNoWithTwinInSegmB(lastNr1NoB, syncCharNoB);
                Int32 lastNor2NoA = GetLastSyncCharNoWithTwinInSegmB(lastNr1NoB, syncCharNoB);

                Int32 firstCharNoA = 0;
                Int32 firstCharNr1NoB = 0;
                Int32 firstCharNr2NoB = 0;

                // The longer span wins, and ties go to the second twin. Example: spans 10..14 and
                // 20..21 have lengths 4 and 1, so firstCharNoA is 10, the kept twin is the first
                // one, and firstCharNr2NoB becomes 20, the start of the shorter span.
                if (lastNor1NoA - firstNor1NoA > lastNor2NoA - firstNor2NoA)
                {
                    firstCharNoA = firstNor1NoA;
                    firstCharNr1NoB = firstNr1NoB;
                    firstCharNr2NoB = firstNor2NoA;
                }
                else
                {
                    firstCharNoA = firstNor2NoA;
                    firstCharNr1NoB = lastNr1NoB;
                    firstCharNr2NoB = firstNor1NoA;
                }

                // This is checked for the segment that holds the shorter span. When its twins all
                // fall in one B segment, an entry of that span is handed to
                // DeleteSyncTextLineSegment below.
                Boolean allTwinsSameSegm = AreAllTwinsOfSegmentAInSameSegmentB(firstCharNr2NoB);


                TextLineSegment sourceSegm = _syncCharactersA[firstCharNr1NoB].SourceCharacter.Parent as TextLineSegment;

                List<Int32> charsToDel = new List<Int32>();
                List<Character> charsToIns = new List<Character>();

                Int32 i = firstCharNr2NoB;

                // Collects entries from the start of the shorter span while they have twins that
                // come before the kept span's first twin in B order, but only when the shorter
                // span starts in a different segment from the kept twin. Example: if the kept span
                // starts at an A entry whose first twin is B50, shorter-span entries linked to B47
                // and B48 are collected, and an entry linked to B51 stops the loop.
                if (_syncCharactersA[firstCharNoA].Twins.Count > 0
                    && _syncCharactersA[i].SourceCharacter.Parent as TextLineSegment != sourceSegm)
                {
                    while (_syncCharactersA[i].Twins.Count > 0 && _syncCharactersA[i].Twins[0] < _syncCharactersA[firstCharNoA].Twins[0])
                    {
                        charsToDel.Add(i);
                        charsToIns.Add(_syncCharactersA[i].SourceCharacter);
                        i++;
                    }
                }

                // The collected characters are offered in front of the kept segment as optional
                // start characters. Their A entries stay in the list and are unlinked from the B
                // entry further down.
                if (charsToIns.Count > 0)
                {
                    sourceSegm.InsertOptionalStartCharacters(charsToIns);
                }

                if (allTwinsSameSegm)
                {
                    // The first index from the start of the shorter span that was not collected
                    // above is passed to DeleteSyncTextLineSegment, and setting i to the list
                    // length then ends the loop.
                    i = firstCharNr2NoB;

                    TextLineSegment sourceSegm2 = _syncCharactersA[firstCharNr2NoB].SourceCharacter.Parent as TextLineSegment;

                    while (i < _syncCharactersA.Count && sourceSegm2 == _syncCharactersA[firstCharNr2NoB].SourceCharacter.Parent)
                    {
                        if (!charsToDel.Contains(i))
                        {
                            Auxiliary.TextSyncAuxiliary.DeleteSyncTextLineSegment(ref _syncCharactersA, i, ref _syncCharactersB);
                            i = _syncCharactersA.Count;
                        }
                        i++;
                    }
                }
                else if(charsToIns.Count == 0)
                {
                    // When nothing was collected and nothing was deleted, nothing changed, so
                    // returning here keeps the outer while loop from repeating the same step.
                    return syncCharNoA;
                }

                // Unlinking both sides shrinks the B entry's twin list, which lets the outer while
                // loop end once only one twin is left.
                foreach (Int32 charNo in charsToDel)
                {
                    _syncCharactersA[charNo].Twins.Remove(syncCharNoB);
                    _syncCharactersB[syncCharNoB].Twins.Remove(charNo);
                }

                // Returning lastNor1NoA, the end of the first twin's span, lets the caller's ++
                // continue after it.
                if (syncCharNoA <= lastNor1NoA)
                    return lastNor1NoA;
            }

            return syncCharNoA;
        }

        /// <summary>
        /// Returns true when every twin of every A entry in nr1's segment lies in one B segment; a
        /// segment whose entries have no twins also gives true. A twin whose parent is not a
        /// TextLineSegment leaves sourceSegmB null, so the next twin sets the reference segment
        /// instead.
        /// </summary>
        private Boolean AreAllTwinsOfSegmentAInSameSegmentB(Int32 nr1)
        {
            Int32 firstSortNo1 = GetNoFirstCharacterInSegm(_syncCharactersA, nr1);
            Int32 lastSortNo1 = GetNoLastCharacterInSegm(_syncCharactersA, nr1);
            TextLineSegment sourceSegmB = null;
            for (Int32 i = firstSortNo1; i <= lastSortNo1; i++)
            {
                foreach (Int32 twinNo in _syncCharactersA[i].Twins)
                {
                    if (sourceSegmB == null)
                    {
                        sourceSegmB = _syncCharactersB[twinNo].SourceCharacter.Parent as TextLineSegment;
                    }
                    else
                    {
                        if (sourceSegmB != _syncCharactersB[twinNo].SourceCharacter.Parent as TextLineSegment)
                            return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Walks back from NoA while the previous entry has the same parent segment and returns the
        /// first index of that run, relying on one segment's entries being adjacent. Example: with
        /// entries 3..7 in one segment and NoA 5, this gives 3 and GetNoLastCharacterInSegm gives
        /// 7.
        /// </summary>
        private Int32 GetNoFirstCharacterInSegm(List<SyncCharacter> SyncCharList, Int32 NoA)
        {
            var i = NoA;
            TextLineSegment segmA = SyncCharList[NoA].SourceCharacter.Parent as TextLineSegment;

            while (i > 0 && segmA == SyncCharList[i - 1].SourceCharacter.Parent as TextLineSegment)
            {
                i--;
            }

            return i;
        }
        private Int32 GetNoLastCharacterInSegm(List<SyncCharacter> SyncCharList, Int32 NoA)
        {
            var i = NoA;
            TextLineSegment segmA = SyncCharList[NoA].SourceCharacter.Parent as TextLineSegment;

            while (i < SyncCharList.Count - 1 && segmA == SyncCharList[i + 1].SourceCharacter.Parent as TextLineSegment)
            {
                i++;
            }

            return i;
        }

        /// <summary>
        /// Scans the A segment of syncCharNoA backwards, from the entry before it to the segment's
        /// first entry, and returns the smallest index whose twins include a B character in the
        /// segment of syncCharNoB. The scan does not stop at gaps; when no entry qualifies, the
        /// start index itself is returned.
        /// </summary>
        private Int32 GetFirstSyncCharNoWithTwinInSegmB(Int32 syncCharNoA, Int32 syncCharNoB)
        {
            TextLineSegment segmAOut = _syncCharactersA[syncCharNoA].SourceCharacter.Parent as TextLineSegment;
            TextLineSegment segmBIn = _syncCharactersB[syncCharNoB].SourceCharacter.Parent as TextLineSegment;

            Int32 out_nr = syncCharNoA;

            syncCharNoA--;
            while (syncCharNoA >= 0 && _syncCharactersA[syncCharNoA].SourceCharacter.Parent as TextLineSegment == segmAOut)
            {
                foreach (Int32 twin in _syncCharactersA[syncCharNoA].Twins)
                {
                    if (_syncCharactersB[twin].SourceCharacter.Parent as TextLineSegment == segmBIn)
                    {
                        out_nr = syncCharNoA;
                    }
                }
                syncCharNoA--;
            }
            return out_nr;
        }

        /// <summary>
        /// Mirror of GetFirstSyncCharNoWithTwinInSegmB: scans forward to the end of the A segment
        /// and returns the largest qualifying index, or the start index when none qualifies.
        /// </summary>
        private Int32 GetLastSyncCharNoWithTwinInSegmB(Int32 syncCharNoA, Int32 syncCharNoB)
        {
            TextLineSegment segmAOut = _syncCharactersA[syncCharNoA].SourceCharacter.Parent as TextLineSegment;
            TextLineSegment segmBIn = _syncCharactersB[syncCharNoB].SourceCharacter.Parent as TextLineSegment;

            Int32 out_nr = syncCharNoA;

            syncCharNoA++;
            while (syncCharNoA < _syncCharactersA.Count && _syncCharactersA[syncCharNoA].SourceCharacter.Parent as TextLineSegment == segmAOut)
            {
                foreach (Int32 twin in _syncCharactersA[syncCharNoA].Twins)
                {
                    if (_syncCharactersB[twin].SourceCharacter.Parent as TextLineSegment == segmBIn)
                    {
                        out_nr = syncCharNoA;
                    }
                }
                syncCharNoA++;
            }
            return out_nr;
        }

        /// <summary>
        /// Detects the case-8 layout. The A entry must have at least two twins, and a twin lying in
        /// a different B segment from the first twin must itself be linked to an A entry outside
        /// this A entry's segment. Example: A5 in segment S links to B3 in segment P and to B9 in
        /// segment Q; if B9 also links to A20 in segment T, the result is true.
        /// </summary>
        private Boolean IsCase8(Int32 syncCharNoA, Int32 syncCharNoB)
        {
            if (_syncCharactersA[syncCharNoA].Twins.Count < 2)
                return false;
            TextLineSegment segmentA = _syncCharactersA[syncCharNoA].SourceCharacter.Parent as TextLineSegment;
            TextLineSegment source1 = _syncCharactersB[_syncCharactersA[syncCharNoA].Twins[0]].SourceCharacter.Parent as TextLineSegment;
            for (Int32 i = 1; i < _syncCharactersA[syncCharNoA].Twins.Count; i++)
            {
                Int32 nr = _syncCharactersA[syncCharNoA].Twins[i];
                TextLineSegment source = _syncCharactersB[nr].SourceCharacter.Parent as TextLineSegment;
                if (source != source1)
                {
                    foreach (Int32 twin in _syncCharactersB[nr].Twins)
                    {
                        TextLineSegment segment = _syncCharactersA[twin].SourceCharacter.Parent as TextLineSegment;
                        if (segment != segmentA)
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Prunes the case-8 links. For each twin of the A entry that lies outside the first twin's
        /// B segment, that twin drops its links to A entries in this A entry's segment, and the A
        /// entry drops the twin. The indexes i and j advance only when nothing was removed, because
        /// Remove shifts later items down into the current slot. Returning syncCharNoA - 1 makes
        /// the caller read this entry again after its ++.
        /// </summary>
        private Int32 Case8_CharacterBrokenToLines(Int32 syncCharNoA, Int32 syncCharNoB)
        {
            //removes all doubled characters an alterntative lines or segments
            TextLineSegment segmentA = _syncCharactersA[syncCharNoA].SourceCharacter.Parent as TextLineSegment;
            TextLineSegment source1 = _syncCharactersB[_syncCharactersA[syncCharNoA].Twins[0]].SourceCharacter.Parent as TextLineSegment;
            for (Int32 i = 1; i < _syncCharactersA[syncCharNoA].Twins.Count;)
            {
                Int32 nr = _syncCharactersA[syncCharNoA].Twins[i];
                TextLineSegment source = _syncCharactersB[nr].SourceCharacter.Parent as TextLineSegment;
                if (source != source1)
                {

                    for (Int32 j = 0; j < _syncCharactersB[nr].Twins.Count;)
                    {
                        Int32 nr2 = _syncCharactersB[nr].Twins[j];
                        TextLineSegment segment = _syncCharactersA[nr2].SourceCharacter.Parent as TextLineSegment;
                        if (segment == segmentA)
                        {
                            _syncCharactersB[nr].Twins.Remove(nr2);
                        }
                        else
                        {
                            j++;
                        }
                    }
                    _syncCharactersA[syncCharNoA].Twins.Remove(nr);
                }
                else
                {
                    i++;
                }
            }
            return syncCharNoA - 1;
        }

        /// <summary>
        /// Works in three passes over the B twist blocks. The first pass matches each B block's
        /// characters against the current A list and lets DeleteCharactersAWrongDirection resolve
        /// direction conflicts. The second pairs each B block with each A twist block: the same
        /// direction leads to the regular case passes, and a different direction leads to the
        /// direction cleanup. The third goes line by line and moves a B line that found no twin in
        /// any A twist block of its direction into a new block on page A.
        /// </summary>
        private void SyncronizeRotatedBlocks()
        {
            // minTopNr and minBottomNr are passed by reference to every list builder in this
            // method, so each call sees the values that earlier calls left. This method only
            // starts them at 0.
            Int32 minTopNr = 0;
            Int32 minBottomNr = 0;

            foreach (TextBlock blockB in _twistTextBlockBList)
            {
                if (blockB.IsTextBlock() && blockB.TextLines.Count > 0)
                {
                    // The B list is replaced by this block's characters, while the A list is not
                    // rebuilt in this pass. The twins of both lists are cleared before FindTwins
                    // because their indexes refer to the lists as they were before.
                    _syncCharactersB.Clear();
                    Worker.TextSyncWorker.CreateSyncCharacterListFromBlock(_syncCharactersB, blockB, ref minTopNr, ref minBottomNr);

                    if (_syncCharactersB.Count > 0)
                    {
                        Auxiliary.TextSyncAuxiliary.ClearTwins(ref _syncCharactersA);
                        Auxiliary.TextSyncAuxiliary.ClearTwins(ref _syncCharactersB);
                        _lastUsedCharNoA = -1;
                        _lastUsedCharNoB = -1;

                        FindTwins();
                        DeleteCharactersAWrongDirection();
                    }
                }
            }

            Compass direction;
            foreach (TextBlock blockB in _twistTextBlockBList)
            {
                if (blockB.IsTextBlock() && blockB.TextLines.Count > 0)
                {
                    _syncCharactersB.Clear();
                    Worker.TextSyncWorker.CreateSyncCharacterListFromBlock(_syncCharactersB, blockB, ref minTopNr, ref minBottomNr);

                    if (_syncCharactersB.Count > 0)
                    {
                        // The direction of the first character stands for the whole B block.
                        direction = _syncCharactersB[0].SourceCharacter.Geometry.GetDirection();


                        foreach (TextBlock blockA in _twistTextBlockAList)
                        {
                            // The A list is overwritten with one A twist block at a time, so after
                            // this pass _syncCharactersA no longer holds page A's full character
                            // list.
                            _syncCharactersA.Clear();
                            Worker.TextSyncWorker.CreateSyncCharacterListFromBlock(_syncCharactersA, blockA, ref minTopNr, ref minBottomNr);

                            if (_syncCharactersA.Count > 0 && blockA.IsTextBlock() && blockA.TextLines.Count > 0)
                            {
                                Auxiliary.TextSyncAuxiliary.ClearTwins(ref _syncCharactersA);
                                Auxiliary.TextSyncAuxiliary.ClearTwins(ref _syncCharactersB);
                                _lastUsedCharNoA = -1;
                                _lastUsedCharNoB = -1;

                                FindTwins();

                                // Blocks with a matching direction go through the regular case
                                // passes. Otherwise the overlapping characters differ in
                                // direction, and DeleteCharactersAWrongDirection resolves them.
                                if (direction == _syncCharactersA[0].SourceCharacter.Geometry.GetDirection())
                                    WorkRotatedBlockSameDirection();
                                else
                                    DeleteCharactersAWrongDirection();
                            }
                        }
                    }
                }
            }

            foreach (TextBlock blockB in _twistTextBlockBList)
            {
                if (blockB.IsTextBlock() && blockB.TextLines.Count > 0)
                {
                    // i advances only when the line keeps its place in blockB; after
                    // LineBToNewBlockA is called, the same index is read again.
                    for (Int32 i = 0; i < blockB.TextLines.Count; )
                    {
                        TextLine lineB = blockB.TextLines[i];
                        if (lineB.TextLineSegments.Count > 0)
                        {
                            _syncCharactersB.Clear();
                            Worker.TextSyncWorker.CreateSyncCharacterListFromLine(_syncCharactersB, lineB, ref minTopNr, ref minBottomNr);

                            if (_syncCharactersB.Count > 0)
                            {
                                Compass direction2 = _syncCharactersB[0].SourceCharacter.Geometry.GetDirection();
                                Boolean foundTwin = false;
                                // The search stops at the first A twist block of the same
                                // direction that gives this line at least one twin, as
                                // IsTwinInLine reports from entry 0.
                                foreach (TextBlock blockA in _twistTextBlockAList)
                                {
                                    _syncCharactersA.Clear();
                                    Worker.TextSyncWorker.CreateSyncCharacterListFromBlock(_syncCharactersA, blockA, ref minTopNr, ref minBottomNr);

                                    if (_syncCharactersA.Count > 0 && _syncCharactersB.Count > 0 && blockA.IsTextBlock() && blockA.TextLines.Count > 0
                                        && direction2 == _syncCharactersA[0].SourceCharacter.Geometry.GetDirection())
                                    {

                                        Auxiliary.TextSyncAuxiliary.ClearTwins(ref _syncCharactersA);
                                        Auxiliary.TextSyncAuxiliary.ClearTwins(ref _syncCharactersB);
                                        _lastUsedCharNoA = -1;
                                        _lastUsedCharNoB = -1;

                                        FindTwins();

                                        if (Worker.TextSyncWorker.IsTwinInLine(ref _syncCharactersB, 0))
                                        {
                                            foundTwin = true;
                                            break;
                                        }
                                    }
                                }

                                // A line with no twin in any A twist block of its direction is
                                // handed to LineBToNewBlockA to become a new block on page A.
                                if (!foundTwin)
                                {
                                    // move line
                                    LineBToNewBlockA(lineB, _textPageA);
                                }
                                else
                                {
                                    i++; // next syncchar no
                                }
                            }
                            else
                            {
                                i++;
                            }
                        }
                        else
                        {
                            i++;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Goes through the B entries that have twins, in the order GetNextTwinNo returns them, and
        /// resolves each first A twin that is not Used and differs in direction. Three outcomes are
        /// tried in order. If both blocks sit at the same position, block A's lines are replaced,
        /// which ends the method. If both lines do, the A line is replaced. Otherwise the A
        /// characters linked to the B entry are deleted, together with neighbouring unused A
        /// characters that have the same segment number.
        /// </summary>
        private void DeleteCharactersAWrongDirection()
        {
            for (Int32 nextTwinB = Auxiliary.TextSyncAuxiliary.GetNextTwinNo(ref _syncCharactersB, -1); nextTwinB >= 0;
                nextTwinB = Auxiliary.TextSyncAuxiliary.GetNextTwinNo(ref _syncCharactersB, nextTwinB))
            {
                Compass directionB = _syncCharactersB[nextTwinB].SourceCharacter.Geometry.GetDirection();
                Int32 firstTwinNrA = _syncCharactersB[nextTwinB].Twins[0];

                if (!_syncCharactersA[firstTwinNrA].IsUsed())
                {
                    Compass directionA = _syncCharactersA[firstTwinNrA].SourceCharacter.Geometry.GetDirection();

                    if (directionA != directionB)
                    {
                        TextBlock blockA = Auxiliary.TextSyncAuxiliary.getTextBlock(ref _syncCharactersA, firstTwinNrA);
                        TextBlock blockB = Auxiliary.TextSyncAuxiliary.getTextBlock(ref _syncCharactersB, nextTwinB);
                        if (blockA != null && blockB != null && !Worker.TextSyncWorker.IsActBlockUsed(ref _syncCharactersA, firstTwinNrA)
                            && Check.TextSyncCheck.IsSamePosition(blockA.Geometry, blockB.Geometry))
                        {
                            // Block A keeps its place on the page while its lines are swapped for
                            // B's lines, each set to linear topology first. Returning right after
                            // stops the scan, so at most one block is replaced per call.
                            while (blockA.TextLines.Count > 0)
                            {
                                blockA.RemoveChild(blockA.TextLines[0]);
                            }
                            while (blockB.TextLines.Count > 0)
                            {
                                Worker.TextSyncWorker.SetLinearTopologyToLine(blockB.TextLines[0]);
                                blockA.AddChild(blockB.TextLines[0]);
                            }

                            return;
                        }

                        TextLine lineA = Auxiliary.TextSyncAuxiliary.getTextLine(ref _syncCharactersA, firstTwinNrA);
                        TextLine lineB = Auxiliary.TextSyncAuxiliary.getTextLine(ref _syncCharactersB, nextTwinB);
                        if (lineA != null && lineB != null && !Worker.TextSyncWorker.IsOrgLineUsed(ref _syncCharactersA, firstTwinNrA)
                            && Check.TextSyncCheck.IsSamePosition(lineA.Geometry, lineB.Geometry))
                        {
                            // The B line takes the A line's index in the block, or goes to the end
                            // when that index is now past the last line. Its B entries lose their
                            // twins first, and continue moves on to the next B entry with twins.
                            Int32 lineNo = blockA.GetChildIndex(lineA);
                            blockA.RemoveChild(lineA);

                            Auxiliary.TextSyncAuxiliary.ClearTwins(ref _syncCharactersB, ref lineB);
                            Worker.TextSyncWorker.SetLinearTopologyToLine(lineB);

                            if (lineNo < blockA.TextLines.Count)
                            {
                                blockA.InsertChild(lineNo, lineB);
                            }
                            else
                            {
                                blockA.AddChild(lineB);
                            }

                            continue;
                        }

                        // Each round unlinks one A twin from both sides before deciding whether to
                        // delete it, so the loop ends when the B entry has no twins left.
                        while (_syncCharactersB[nextTwinB].Twins.Count > 0)
                        {
                            Int32 syncCharNoA = _syncCharactersB[nextTwinB].Twins[0];
                            Character proposalA = _syncCharactersA[syncCharNoA].SourceCharacter;

                            _syncCharactersB[nextTwinB].Twins.Remove(syncCharNoA);
                            _syncCharactersA[syncCharNoA].Twins.Remove(nextTwinB);

                            TextLineSegment segment = proposalA.Parent as TextLineSegment;

                            // Only unused A characters that still hang in a full page tree are
                            // deleted; Used ones were settled by an earlier case.
                            if (segment != null && !_syncCharactersA[syncCharNoA].IsUsed() && isCharacterValid(_syncCharactersA[syncCharNoA]))
                            {
                                Auxiliary.TextSyncAuxiliary.RemoveCharaterAndCleanParent(ref proposalA);

                                // delete sync Twin before

                                Int32 nextSegm = syncCharNoA - 1;
                                // Walks left from the deleted character while the neighbours share
                                // its SegmNo, are unused and valid, and its segment still has
                                // characters. Each such neighbour loses all its twins on both
                                // sides and is removed. The next loop does the same to the right.
                                while (nextSegm >= 0 && segment.Characters.Count > 0 && !_syncCharactersA[nextSegm].IsUsed() && isCharacterValid(_syncCharactersA[nextSegm]) 
                                    && _syncCharactersA[nextSegm].SegmNo == _syncCharactersA[syncCharNoA].SegmNo)
                                {                                
                                    while(_syncCharactersA[nextSegm].Twins.Count > 0)
                                    {
                                        Int32 nextSegTwin = _syncCharactersA[nextSegm].Twins[0];

                                        _syncCharactersB[nextSegTwin].Twins.Remove(nextSegm);
                                        _syncCharactersA[nextSegm].Twins.Remove(nextSegTwin);

                                    }

                                    Character proposalTBeforeDeleted = _syncCharactersA[nextSegm].SourceCharacter;

                                    Auxiliary.TextSyncAuxiliary.RemoveCharaterAndCleanParent(ref proposalTBeforeDeleted);

                                    nextSegm--;
                                }

                                // delete twins of SyncCharA after                           

                                nextSegm = syncCharNoA + 1;
                                while (nextSegm < _syncCharactersA.Count && segment.Characters.Count > 0 && !_syncCharactersA[nextSegm].IsUsed() && isCharacterValid(_syncCharactersA[nextSegm])
                                    && _syncCharactersA[nextSegm].SegmNo == _syncCharactersA[syncCharNoA].SegmNo)
                                {

                                    while(_syncCharactersA[nextSegm].Twins.Count > 0)
                                    {
                                        Int32 nextSegTwin = _syncCharactersA[nextSegm].Twins[0];

                                        _syncCharactersB[nextSegTwin].Twins.Remove(nextSegm);
                                        _syncCharactersA[nextSegm].Twins.Remove(nextSegTwin);

                                    }

                                    Character proposalTBeforeDeleted = _syncCharactersA[nextSegm].SourceCharacter;

                                    Auxiliary.TextSyncAuxiliary.RemoveCharaterAndCleanParent(ref proposalTBeforeDeleted);

                                    nextSegm++;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the character's parents form the full chain of segment, line,
        /// block and page with those types. A broken chain at any level gives false, which keeps
        /// the deletion loops from touching that character.
        /// </summary>
        private Boolean isCharacterValid(SyncCharacter syncChar)
        {
            TextLineSegment lineSegm = syncChar.SourceCharacter.Parent as TextLineSegment;

            if (lineSegm != null)
            {
                TextLine line = lineSegm.Parent as TextLine;

                if (line != null)
                {
                    TextBlock block = line.Parent as TextBlock;

                    if (block != null)
                    {
                        Page page = block.Parent as Page;

                        if (page != null)
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Runs the regular case passes on one pair of rotated blocks. This happens after
        /// checkCase1HitCount accepts the links, with false as its last argument, and only when the
        /// first linked B entry and its first A twin share a direction. Case 2 gets emptySegm false
        /// here, so B characters without a neighbour in their segment are not placed, and case 7 is
        /// not run.
        /// </summary>
        private void WorkRotatedBlockSameDirection()
        {
            Boolean doCase1 = Check.TextSyncCheck.checkCase1HitCount(ref _syncCharactersA, ref _syncCharactersB, false);
            if (doCase1)
            {
                Int32 nextTwinB = Auxiliary.TextSyncAuxiliary.GetNextTwinNo(ref _syncCharactersB, -1);

                if (nextTwinB >= 0)
                {
                    Int32 nextTwinA = _syncCharactersB[nextTwinB].Twins[0];
                    Compass directionA = _syncCharactersA[nextTwinA].SourceCharacter.Geometry.GetDirection();
                    Compass directionB = _syncCharactersB[nextTwinB].SourceCharacter.Geometry.GetDirection();

                    if (directionA == directionB)
                    {
                        SyncronizeCharactersCase_1_3_4_5();
                        SyncronizeCharactersCase_2(false);
                    }
                }
            }
        }

        /// <summary>
        /// Moves one B line into a fresh block appended to destPageA and gives each of its segments
        /// linear topology. Nothing happens for a null line, a line without a TextBlock parent, or
        /// a line whose block already sits on _textPageA.
        /// </summary>
        private void LineBToNewBlockA(TextLine sourceLineB, Page destPageA)
        {
            Page destPage = null;
            TextBlock sourceBlock = null;
            if (sourceLineB != null)
            {
                sourceBlock = sourceLineB.Parent as TextBlock;
                if (sourceBlock != null)
                {                    
                    destPage = sourceBlock.Parent as Page;
                }
            }

            if (sourceLineB == null || sourceBlock == null || (destPage != null && destPage == _textPageA))  
                return;

            TextBlock newBlockPageA = new TextBlock();

            destPageA.AddChild(newBlockPageA);
            newBlockPageA.AddChild(sourceLineB);

            foreach (TextLineSegment segment in sourceLineB.TextLineSegments)
            {
                segment.SetLinearTopology();
            }

        }

        /// <summary>
        /// Clears A material under one B entry's twins, starting at its first A twin. The method
        /// stops early when the A line or A segment sits at the same position as B's; it then
        /// removes that A line or segment and clears B's twins on the matching line or segment.
        /// Otherwise it deletes A characters that have no Genetic proposal, walking left while
        /// character centres lie inside B's segment box and then trying the entry after the first
        /// twin once. Blocks of the touched A characters are added once to syncBlockListA.
        /// </summary>
        private void RemoveTwinCharactersInA(ref Int32 nextTwinNoB, ref List<TextBlock> syncBlockListA)
        {
            TextLineSegment sourceSegmB = _syncCharactersB[nextTwinNoB].SourceCharacter.Parent as TextLineSegment;
            if (sourceSegmB == null)
                return;

            TextLine sourceLineB = sourceSegmB.Parent as TextLine;

            if (sourceLineB == null)
                return;

            // nextTwinNoB is advanced through GetNextTwinNo when the B entry ends up with no
            // twins, and it is set to -1 when an A segment has no TextLine parent.
            Int32 i = _syncCharactersB[nextTwinNoB].Twins[0];
            Int32 stopHere = i;

            // remove character in TextBlock A
            while (i >= 0)
            {
                TextLineSegment sourceSegmA = _syncCharactersA[i].SourceCharacter.Parent as TextLineSegment;

                if (sourceSegmA == null)
                {
                    _syncCharactersB[nextTwinNoB].Twins.Remove(i);
                    if (_syncCharactersB[nextTwinNoB].Twins.Count == 0)
                        nextTwinNoB = Auxiliary.TextSyncAuxiliary.GetNextTwinNo(ref _syncCharactersB, nextTwinNoB);
                    return;
                }

                TextLine sourceLineA = sourceSegmA.Parent as TextLine;

                if (sourceLineA == null)
                {
                    nextTwinNoB = -1;
                    return;
                }

                TextBlock sourceBlockA = sourceLineA.Parent as TextBlock;
                if (Check.TextSyncCheck.IsSamePosition(sourceLineA.Geometry, sourceLineB.Geometry)) // current character in line is completly overlaped by new rotation block
                {
                    Auxiliary.TextSyncAuxiliary.RemoveLineAndCleanParent(ref sourceLineA);
                    Auxiliary.TextSyncAuxiliary.ClearTwins(ref _syncCharactersB, ref sourceLineB);
                    nextTwinNoB = Auxiliary.TextSyncAuxiliary.GetNextTwinNo(ref _syncCharactersB, nextTwinNoB);
                    return;
                }
                if (Check.TextSyncCheck.IsSamePosition(sourceSegmA.Geometry, sourceSegmB.Geometry)) // current character in line is completly overlaped by new rotation block
                {
                    Auxiliary.TextSyncAuxiliary.RemoveSegmentAndCleanParent(ref sourceSegmA);
                    Auxiliary.TextSyncAuxiliary.ClearTwins(ref _syncCharactersB, ref sourceSegmB);
                    nextTwinNoB = Auxiliary.TextSyncAuxiliary.GetNextTwinNo(ref _syncCharactersB, nextTwinNoB);
                    return;
                }

                if (sourceBlockA != null && !syncBlockListA.Contains(sourceBlockA))
                {
                    syncBlockListA.Add(sourceBlockA);
                }

                // delete character
                Character proposalA = _syncCharactersA[i].SourceCharacter;

                if (proposalA.GetNumberOfProposalsOfSource(Source.Genetic) == 0)
                    Auxiliary.TextSyncAuxiliary.RemoveCharaterAndCleanParent(ref proposalA);

                _syncCharactersB[nextTwinNoB].Twins.Remove(i);
                // Example of the walk: the first twin is 12 (stopHere). If the centre of entry 11
                // lies in B's segment box, 11 is handled next, and so on leftwards. At the first
                // centre outside the box, i jumps to 13, which is handled only if its centre is
                // inside; after that, i > stopHere sets i to -1. Inside means Left ≤ X ≤ Right and
                // Top ≤ Y ≤ Bottom.
                if (i <= stopHere)
                {
                    i--;

                    if (i >= 0)
                    {
                        DoubleVector2D topLeftA = _syncCharactersA[i].SourceCharacter.Geometry.Center;
                        if (topLeftA.Y > sourceSegmB.Geometry.Bottom || topLeftA.Y < sourceSegmB.Geometry.Top || topLeftA.X > sourceSegmB.Geometry.Right || topLeftA.X < sourceSegmB.Geometry.Left)
                        {
                            i = stopHere + 1;
                            if (i < _syncCharactersA.Count)
                            {
                                DoubleVector2D topLeftn = _syncCharactersA[i].SourceCharacter.Geometry.Center;
                                if (topLeftn.Y > sourceSegmB.Geometry.Bottom || topLeftn.Y < sourceSegmB.Geometry.Top || topLeftn.X > sourceSegmB.Geometry.Right || _syncCharactersA[i].SourceCharacter.Geometry.Center.X < sourceSegmB.Geometry.Left)
                                {
                                    i = -1;
                                }
                            }
                            else
                                i = -1;
                        }
                    }
                }
                else
                    i = -1;
            }

            // When links remain, nextTwinNoB is left as it is; otherwise it moves on to the next B
            // entry with twins.
            if (_syncCharactersB[nextTwinNoB].Twins.Count > 0)
                return;

            nextTwinNoB = Auxiliary.TextSyncAuxiliary.GetNextTwinNo(ref _syncCharactersB, nextTwinNoB);

        }

        /// <summary>
        /// Collects A characters inside syncBlockA whose geometry overlaps the parallelogram of
        /// textBlockB, testing the line, then the segment, then the character. Afterwards it
        /// removes the collected characters that have no Genetic proposal. Collecting first means
        /// nothing is removed from TextLines, segments or Characters while the foreach loops run
        /// over them. A null syncBlockA does nothing.
        /// </summary>
        private void RemoveTwinCharactersInAInsideBlockB(TextBlock syncBlockA, TextBlock textBlockB)
        {
            if (syncBlockA == null)
                return;

            List<Character> lastLinearCharactersToRemove = new List<Character>();

            foreach (TextLine syncLine in syncBlockA.TextLines)
            {
                if (Check.TextSyncCheck.IsIcrOverlapPdfParallelogram(syncLine.Geometry, textBlockB.Geometry))
                {
                    foreach (TextLineSegment syncSegmentOnLine in syncLine.TextLineSegments)
                    {
                        if (Check.TextSyncCheck.IsIcrOverlapPdfParallelogram(syncSegmentOnLine.Geometry, textBlockB.Geometry))
                        {
                            foreach (Character charInSegment in syncSegmentOnLine.Characters)
                            {
                                if (Check.TextSyncCheck.IsIcrOverlapPdfParallelogram(charInSegment.Geometry, textBlockB.Geometry))
                                {
                                    lastLinearCharactersToRemove.Add(charInSegment);
                                }
                            }
                        }
                    }
                }
            }

            for (Int32 i = 0; i < lastLinearCharactersToRemove.Count; i++)
            {
                Character character = lastLinearCharactersToRemove[i];
                if(character.GetNumberOfProposalsOfSource(Source.Genetic) == 0)
                    Auxiliary.TextSyncAuxiliary.RemoveCharaterAndCleanParent(ref character);
            }
        }

        /// <summary>
        /// Handles an A entry whose twins are not all in one B line. The whole A segment is
        /// unlinked, its entries are marked Used, and the segment is removed from page A, along
        /// with any parent that becomes empty. Then each B segment that had a twin is rebuilt as a
        /// new segment and line in page A, provided none of its entries keeps another twin or is
        /// Used. Returns the last A index of the removed segment, or syncCharNoA + 1 when no B twin
        /// was found.
        /// </summary>
        private Int32 SyncronizeCharactersCase_5(Int32 syncCharNoA)
        {
            // The A character needs a full segment, line, block and page chain, since these casts
            // are dereferenced below.
            Character proposalA = _syncCharactersA[syncCharNoA].SourceCharacter;
            TextLineSegment segmentA = proposalA.Parent as TextLineSegment;
            TextLine lineA = segmentA.Parent as TextLine;
            TextBlock blockA = lineA.Parent as TextBlock;
            Page pageA = blockA.Parent as Page;

            List<Int32> nextTwinNoB = new List<int>();

            Int32 i = syncCharNoA;
            Int32 tempSyncNoA = syncCharNoA;

            // Steps back to the first entry of the A segment, so the unlinking below covers the
            // whole segment and not just the part from syncCharNoA on.
            while (i >= 0 && _syncCharactersA[i].SourceCharacter.Parent as TextLineSegment == segmentA)
            {
                tempSyncNoA = i;
                i--;
            }
            i = tempSyncNoA;
            Int32 lastSyncCharNo = tempSyncNoA;
            while (i < _syncCharactersA.Count && _syncCharactersA[i].SourceCharacter.Parent as TextLineSegment == segmentA)
            {
                lastSyncCharNo = i;
                // Collects each distinct B twin and unlinks it on both sides. A B entry left with
                // no twins is marked not Used, so that it can be picked up again below.
                while (_syncCharactersA[i].Twins.Count > 0)
                {
                    Int32 tempTwin = _syncCharactersA[i].Twins[0];
                    if (!nextTwinNoB.Contains(tempTwin))
                        nextTwinNoB.Add(tempTwin);
                    _syncCharactersA[i].Twins.Remove(tempTwin);
                    _syncCharactersB[tempTwin].Twins.Remove(i);
                    if (_syncCharactersB[tempTwin].Twins.Count == 0)
                    {
                        _syncCharactersB[tempTwin].SetNotUsed();
                    }
                }
                _syncCharactersA[i].SetUsed();
                i++;
            }

            // An emptied line is removed from its block, and an emptied block from the page. The
            // references set to null here feed the placement test below.
            segmentA.RemoveAllChildren();

            lineA.RemoveChild(segmentA);
            if (lineA.TextLineSegments.Count == 0)
            {
                segmentA = null;
                blockA.RemoveChild(lineA);
                if (blockA.TextLines.Count == 0)
                {
                    lineA = null;
                    pageA.RemoveChild(blockA);
                    if (pageA.Blocks.Count == 0)
                    {
                        blockA = null;
                    }
                }
            }

            if (nextTwinNoB.Count == 0)
            {
                return syncCharNoA + 1;
            }

            // Sorting and then keeping only the first listed index per B segment leaves one
            // starting point per B segment, the smallest index in it. Example: twins B4, B9 and B5
            // in segments P, Q and P become 4, 5, 9 and then 4, 9.
            nextTwinNoB.Sort();

            for (i = 0; i < nextTwinNoB.Count; i++)
            {
                TextLineSegment segmB = _syncCharactersB[nextTwinNoB[i]].SourceCharacter.Parent as TextLineSegment;
                Int32 j = i + 1;

                while (j < nextTwinNoB.Count)
                {
                    Int32 tempCharNoB = nextTwinNoB[j];
                    if (segmB == _syncCharactersB[tempCharNoB].SourceCharacter.Parent as TextLineSegment)
                    {
                        nextTwinNoB.Remove(tempCharNoB);
                    }
                    else
                    {
                        j++;
                    }
                }
            }

            while (nextTwinNoB.Count > 0)
            {
                i = nextTwinNoB[0];

                TextLineSegment segmB = _syncCharactersB[i].SourceCharacter.Parent as TextLineSegment;
                Boolean isTwinInSegment = true;

                Int32 firstCharNo = -1;
                i = nextTwinNoB[0];
                // Scans back from the starting index to the segment's first entry, then forward to
                // its last. If any entry on the way has a twin or is Used, the B segment is
                // skipped; otherwise firstCharNo..lastCharNo covers the whole B segment.
                while (isTwinInSegment && i >= 0 && segmB == _syncCharactersB[i].SourceCharacter.Parent as TextLineSegment)
                {
                    firstCharNo = i;

                    if (_syncCharactersB[i].Twins.Count > 0 || _syncCharactersB[i].IsUsed())
                    {
                        isTwinInSegment = false;
                    }
                    else
                    {
                        i--;
                    }
                }

                Int32 lastCharNo = firstCharNo;
                i = firstCharNo;
                while (isTwinInSegment && i < _syncCharactersB.Count && segmB == _syncCharactersB[i].SourceCharacter.Parent as TextLineSegment)
                {
                    lastCharNo = i;

                    if (_syncCharactersB[i].Twins.Count > 0 || _syncCharactersB[i].IsUsed())
                    {
                        isTwinInSegment = false;
                    }
                    else
                    {
                        i++;
                    }
                }

                if (isTwinInSegment == true)
                {
                    // The B characters are moved into a new segment and line, and their entries
                    // are marked Used, so later IsUsed checks skip them.
                    TextLineSegment textSegm = new TextLineSegment();
                    while (firstCharNo <= lastCharNo)
                    {
                        _syncCharactersB[firstCharNo].SetUsed();
                        textSegm.AddChild(_syncCharactersB[firstCharNo].SourceCharacter);
                        firstCharNo++;
                    }
                    if (textSegm.Characters.Count > 0)
                    {
                        textSegm.SetLinearTopology();
                    }
                    TextLine textLine = new TextLine();
                    textLine.AddChild(textSegm);
                    // Because && binds tighter than ||, the new line goes into blockA when blockA
                    // still has lines in the new segment's direction, or when lineA is still a
                    // non-empty line under blockA in that direction. Otherwise a new block is
                    // made.
                    if (blockA != null && blockA.TextLines.Count > 0 && blockA.Geometry != null 
                        && blockA.Geometry.GetDirection() == textSegm.Geometry.GetDirection() || lineA != null && lineA.TextLineSegments.Count > 0 && lineA.Geometry != null && lineA.Parent == blockA 
                        && lineA.Geometry.GetDirection() == textSegm.Geometry.GetDirection())
                    {
                        // Finds the first line of blockA that the new line is not behind, as
                        // IsGeomBBehindGeomA decides, and inserts before it. If the new line is
                        // behind all of them, lineA ends as the last line and the insert goes
                        // after it. Example: with lines L0, L1 and L2, and the new line behind L0
                        // and L1 only, the insert goes before L2.
                        var j = 0;

                        while (j < blockA.TextLines.Count)
                        {
                            lineA = blockA.TextLines[j];
                            if (Check.TextSyncCheck.IsGeomBBehindGeomA(lineA.Geometry, textLine.Geometry))
                            {
                                j++;
                            }
                            else
                            {
                                j = blockA.TextLines.Count;
                            }
                        }

                        if (Check.TextSyncCheck.IsGeomBBehindGeomA(lineA.Geometry, textLine.Geometry))
                        {
                            blockA.InsertLineAfter(lineA, textLine);
                        }
                        else
                        {
                            blockA.InsertLineBefore(lineA, textLine);
                        }

                        lineA = textLine;
                    }
                    else
                    {
                        // The new block becomes blockA, so further B segments from this call can
                        // be placed into it when their direction matches.
                        TextBlock blockAUnhit = new TextBlock();
                        blockAUnhit.AddChild(textLine);
                        pageA.AddChild(blockAUnhit);
                        segmentA = textSegm;
                        lineA = textLine;
                        blockA = blockAUnhit;
                    }
                }
                nextTwinNoB.Remove(nextTwinNoB[0]);
            }
            return lastSyncCharNo;
        }

        /// <summary>
        /// Merges every B twin that is alone in its segment into this A character with
        /// MergeStrategy.TakeOnly, marks both entries Used and unlinks them. i stays put after a
        /// removal, since the next twin slides into slot i. The A entry is marked Used even when
        /// twins from longer B segments remain for case 5.
        /// </summary>
        private void Case5ManageOneCharSegments(Int32 syncCharNoA)
        {
            for (Int32 i = 0; i < _syncCharactersA[syncCharNoA].Twins.Count; )
            {
                Int32 charNoBTemp = _syncCharactersA[syncCharNoA].Twins[i];
                Character oneCharSegCharacterB = _syncCharactersB[charNoBTemp].SourceCharacter;
                TextLineSegment oneCharSegmB = oneCharSegCharacterB.Parent as TextLineSegment;

                if (oneCharSegmB.Characters.Count == 1)
                {
                    _syncCharactersA[syncCharNoA].SourceCharacter.Merge(oneCharSegCharacterB, MergeStrategy.TakeOnly);
                    _syncCharactersA[syncCharNoA].SetUsed();
                    _syncCharactersB[charNoBTemp].SetUsed();

                    _syncCharactersB[charNoBTemp].Twins.Remove(syncCharNoA);
                    _syncCharactersA[syncCharNoA].Twins.Remove(charNoBTemp);
                }
                else
                    i++;
            }
        }

        private void SyncronizeCharactersCase_2(Boolean emptySegm) // There are no twins
        {
            // Visits B entries without twins. workCase2 takes syncCharNoB by reference and may
            // move it to the last entry of the group it placed, so the loop's ++ continues after
            // that group. emptySegm lets entries with no neighbour in their segment be placed
            // through workNoPreAndNoSucCharacters.
            for (Int32 syncCharNoB = 0; syncCharNoB < _syncCharactersB.Count; syncCharNoB++)
            {
                if (_syncCharactersB[syncCharNoB].Twins.Count == 0)
                    workCase2(ref syncCharNoB, emptySegm);
            }
        }

        /// <summary>
        /// Places one unused B character that has no twin, using the B entries before and after it
        /// in the same segment that the Find helpers return. With both neighbours, the characters
        /// go between their A twins. With only a successor, they go in front of its A segment; with
        /// only a predecessor, after its A segment. With neither, they are placed by line and block
        /// neighbours when emptySegm is true.
        /// </summary>
        private void workCase2(ref Int32 syncCharNoB, Boolean emptySegm)
        {
            if (_syncCharactersB[syncCharNoB].IsUsed())
                return;

            // Only continues when IsOrgLineUsed reports true for this entry.
            if (!Worker.TextSyncWorker.IsOrgLineUsed(ref _syncCharactersB, syncCharNoB))
                return;

            Page pageB = null;
            TextBlock blockB = null;
            TextLine lineB = null;
            TextLineSegment segmentB = _syncCharactersB[syncCharNoB].SourceCharacter.Parent as TextLineSegment;
            if (segmentB != null)
            {
                lineB = segmentB.Parent as TextLine;

                if (lineB != null)
                {
                    blockB = lineB.Parent as TextBlock;

                    if (blockB != null)
                    {
                        pageB = blockB.Parent as Page;
                    }
                }
            }

            // A missing segment, line or block stops here. So does a block already on page A,
            // which skips characters that an earlier step moved over.
            if (segmentB == null || lineB == null || blockB == null || pageB != null && pageB == _textPageA)
                return;

            Int32 sourceTextSegmNo = _syncCharactersB[syncCharNoB].SegmNo;

            // Both results index the B list, and a negative value means there is no neighbour of
            // that kind in the segment; the branch below is chosen by which of them exist.
            Int32 preNoB = Find.TextSyncFind.FindPrevSyncCharInTextLineSegment(ref _syncCharactersB, syncCharNoB);

            Int32 sucNoB = Find.TextSyncFind.FindNextSyncCharInTextLineSegment(ref _syncCharactersB, syncCharNoB);

            if (preNoB >= 0 && sucNoB >= 0)
            {
                workPreAndSucCharacters(ref syncCharNoB, sucNoB, preNoB);
            }
            else if (preNoB < 0 && sucNoB >= 0) // character is first character in text line -> look for insertion at the beginning
            {
                //Insert the character in text segment before sucCharacter
                Int32 sucTwinNr = _syncCharactersB[sucNoB].Twins[0];
                TextLineSegment sucTwinSegm = _syncCharactersA[sucTwinNr].SourceCharacter.Parent as TextLineSegment;

                if (sucTwinSegm == null)
                    return;

                List<Character> charsToInsert = new List<Character>();
                // The index returned by AddCharsWithoutTwinToList is stored back into syncCharNoB,
                // and the caller's loop continues from there.
                syncCharNoB = Worker.TextSyncWorker.AddCharsWithoutTwinToList(_syncCharactersB, syncCharNoB, sucNoB, charsToInsert);
                if (charsToInsert.Count > 0)
                {
                    sucTwinSegm.InsertOptionalStartCharacters(charsToInsert);
                }
            }
            else if (preNoB >= 0 && sucNoB < 0) // character is last character in text line -> look for insertion at the end
            {
                Int32 preTwinNr = _syncCharactersB[preNoB].Twins[0];
                TextLineSegment preTwinSegm = _syncCharactersA[preTwinNr].SourceCharacter.Parent as TextLineSegment;

                if (preTwinSegm == null)
                    return;

                List<Character> charsToInsert = new List<Character>();
                // The gathered characters are offered as optional end characters of the
                // predecessor's A segment.
                syncCharNoB = Worker.TextSyncWorker.AddCharsWithoutTwinToList(_syncCharactersB, syncCharNoB, charsToInsert);
                if (charsToInsert.Count > 0)
                {
                    preTwinSegm.InsertOptionalEndCharacters(charsToInsert);
                    sucNoB = Find.TextSyncFind.FindNextSyncCharInTextLine(ref _syncCharactersB, syncCharNoB);
                }
            }
            else if (emptySegm) // there is no char left in line or no char in line at all -> look for insertion in all other characters in block 
            {
                workNoPreAndNoSucCharacters(ref syncCharNoB, sourceTextSegmNo);
            }
        }

        /// <summary>
        /// Places the twin-less B characters between a predecessor and a successor that have A
        /// twins. Each neighbour's first A twin must have segment, line and block parents, or
        /// nothing happens. When both A twins share a segment number, the characters become
        /// optional characters inside that segment, anchored on the neighbours' A twins. Otherwise
        /// they form a new segment placed in the A line of one neighbour.
        /// </summary>
        private void workPreAndSucCharacters(ref Int32 syncCharNoB, Int32 sucSyncCharNoB, Int32 preSyncCharNoB)
        {
            TextLineSegment sucTwinSegmA = null;
            TextLine sucTwinLineA = null;
            TextBlock sucTwinBlockA = null;

            sucTwinSegmA = _syncCharactersA[_syncCharactersB[sucSyncCharNoB].Twins[0]].SourceCharacter.Parent as TextLineSegment;
            if (sucTwinSegmA == null)
                return;

            sucTwinLineA = sucTwinSegmA.Parent as TextLine;
            if (sucTwinLineA == null)
                return;

            sucTwinBlockA = sucTwinLineA.Parent as TextBlock;
            if (sucTwinBlockA == null)
                return;

            TextLineSegment preTwinSegmA = null;
            TextLine preTwinLineA = null;
            TextBlock preTwinBlockA = null;

            preTwinSegmA = _syncCharactersA[_syncCharactersB[preSyncCharNoB].Twins[0]].SourceCharacter.Parent as TextLineSegment;
            if (preTwinSegmA == null)
                return;

            preTwinLineA = preTwinSegmA.Parent as TextLine;
            if (preTwinLineA == null)
                return;

            preTwinBlockA = preTwinLineA.Parent as TextBlock;
            if (preTwinBlockA == null)
                return;

            List<Character> charsToInsert = new List<Character>();
            List<Character> charsToInsertAt1 = new List<Character>();
            List<Character> charsToInsertAt2 = new List<Character>();

            syncCharNoB = Worker.TextSyncWorker.AddCharsWithoutTwinToList(_syncCharactersB, syncCharNoB, sucSyncCharNoB, charsToInsert);

            if (charsToInsert.Count > 0)
            {
                // When both A twins share a segment number, the spans of A indexes tied to each
                // neighbour decide the anchors. Example: predecessor twins A7 and A8 with
                // successor twin A9 give max 8 < min 9; if A7's Right is below A8's, every listed
                // twin becomes an anchor. Predecessor twins A7 and A9 with successor twin A8 fail
                // that test, and since 7 < 8, only A7 and A8 anchor.
                if (_syncCharactersA[_syncCharactersB[preSyncCharNoB].Twins[0]].SegmNo == _syncCharactersA[_syncCharactersB[sucSyncCharNoB].Twins[0]].SegmNo)
                {
                    Int32 numMinPreSyncCharNoA = _syncCharactersB[preSyncCharNoB].Twins[0];
                    Int32 numMaxPreSyncCharNoA = numMinPreSyncCharNoA;
                    foreach (Int32 syncCharNoA in _syncCharactersB[preSyncCharNoB].Twins)
                    {
                        if (syncCharNoA < numMinPreSyncCharNoA)
                            numMinPreSyncCharNoA = syncCharNoA;
                        if (syncCharNoA > numMaxPreSyncCharNoA)
                            numMaxPreSyncCharNoA = syncCharNoA;
                    }

                    Int32 minSucSyncCharNoA = _syncCharactersB[sucSyncCharNoB].Twins[0];
                    Int32 maxSucSyncCharNoA = minSucSyncCharNoA;
                    foreach (Int32 syncCharNoA in _syncCharactersB[sucSyncCharNoB].Twins)
                    {
                        if (syncCharNoA < minSucSyncCharNoA)
                            minSucSyncCharNoA = syncCharNoA;
                        if (syncCharNoA > maxSucSyncCharNoA)
                            maxSucSyncCharNoA = syncCharNoA;
                    }

                    if (numMaxPreSyncCharNoA < minSucSyncCharNoA
                        && (numMinPreSyncCharNoA == numMaxPreSyncCharNoA || _syncCharactersA[numMinPreSyncCharNoA].Right < _syncCharactersA[numMaxPreSyncCharNoA].Right)
                        && (minSucSyncCharNoA == maxSucSyncCharNoA || _syncCharactersA[minSucSyncCharNoA].Right < _syncCharactersA[maxSucSyncCharNoA].Right))
                    {
                        foreach (Int32 syncCharNoA in _syncCharactersB[preSyncCharNoB].Twins)
                        {
                            charsToInsertAt1.Add(_syncCharactersA[syncCharNoA].SourceCharacter);
                        }
                        foreach (Int32 syncCharNoA in _syncCharactersB[sucSyncCharNoB].Twins)
                        {
                            charsToInsertAt2.Add(_syncCharactersA[syncCharNoA].SourceCharacter);
                        }

                        // The neighbour's own B character joins the anchors when it is not Used
                        // yet.
                        if (_syncCharactersB[preSyncCharNoB].IsNotUsed())
                        {
                            charsToInsertAt1.Add(_syncCharactersB[preSyncCharNoB].SourceCharacter);
                        }
                        if (_syncCharactersB[sucSyncCharNoB].IsNotUsed())
                        {
                            charsToInsertAt2.Add(_syncCharactersB[sucSyncCharNoB].SourceCharacter);
                        }
                    }
                    else if (numMinPreSyncCharNoA < maxSucSyncCharNoA)
                    {
                        charsToInsertAt1.Add(_syncCharactersA[numMinPreSyncCharNoA].SourceCharacter);
                        charsToInsertAt2.Add(_syncCharactersA[maxSucSyncCharNoA].SourceCharacter);
                    }

                    // Insertion needs anchors on both sides that share no character; the segment
                    // is taken from the first left anchor.
                    if (charsToInsertAt1.Count > 0 && charsToInsertAt2.Count > 0 && !Check.TextSyncCheck.IsCharacterInList(ref charsToInsertAt1, ref charsToInsertAt2))
                    {
                        TextLineSegment segment = charsToInsertAt1[0].Parent as TextLineSegment;
                        if (segment != null)
                        {
                            segment.InsertOptionalCharacters(charsToInsert, charsToInsertAt1, charsToInsertAt2);
                        }
                    }
                }
                else
                {
                    // generate segment in preTwinLine between preTwinSegm and sucTwinSegm
                    if (preTwinLineA == sucTwinLineA)
                    {
                        // When both twins are in the same A line but in different segments, the
                        // characters form a new segment placed directly after the predecessor's
                        // segment.
                        TextLineSegment segmentNew = new TextLineSegment();

                        foreach (Character charsToIn in charsToInsert)
                        {
                            segmentNew.AddChild(charsToIn);
                        }
                        segmentNew.SetLinearTopology();
                        preTwinLineA.InsertSegmentAfter(preTwinSegmA, segmentNew);
                    }
                    else
                    {
                        TextLineSegment newSegment = new TextLineSegment();
                        foreach (Character charsToIn in charsToInsert)
                        {
                            newSegment.AddChild(charsToIn);
                        }
                        newSegment.SetLinearTopology();

                        // When the twins are in different A lines, the new segment goes after the
                        // predecessor if it is nearer to it, or if both gaps fit within the width
                        // of the character at syncCharNoB as returned by
                        // AddCharsWithoutTwinToList; otherwise it goes before the successor.
                        // Example: gaps of 12 and 5 with a width of 15 give a max of 12 ≤ 15, so
                        // it goes after the predecessor; gaps of 30 and 5 put it before the
                        // successor.
                        Double distToPre = newSegment.Geometry.Left - preTwinSegmA.Geometry.Right;
                        Double distToSuc = sucTwinSegmA.Geometry.Left - newSegment.Geometry.Right;

                        if (distToPre < distToSuc || Math.Max(distToPre, distToSuc) <= _syncCharactersB[syncCharNoB].SourceCharacter.Geometry.GetWidth())
                        {
                            preTwinLineA.InsertSegmentAfter(preTwinSegmA, newSegment);
                        }
                        else
                        {
                            sucTwinLineA.InsertSegmentBefore(sucTwinSegmA, newSegment);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Places a B character whose segment has no matched neighbour. Line neighbours with A
        /// twins are tried first, and the character starts a new segment beside the neighbour's A
        /// segment. Failing that, block neighbours are tried, and the character starts a new line
        /// beside the neighbour's A line if the B segments overlap horizontally and lie close
        /// vertically. Failing that, it starts a new block on page A, or its whole B block moves
        /// over when no neighbour's A segment was found.
        /// </summary>
        private void workNoPreAndNoSucCharacters(ref Int32 syncCharNoB, Int32 sourceTextSegmNo)
        {
            TextLineSegment sourceSegmB = _syncCharactersB[syncCharNoB].SourceCharacter.Parent as TextLineSegment;

            Int32 leftNoB = Find.TextSyncFind.FindPrevSyncCharInTextLine(ref _syncCharactersB, syncCharNoB);
            Int32 rightNoB = Find.TextSyncFind.FindNextSyncCharInTextLine(ref _syncCharactersB, syncCharNoB);

            // Despite the B in their names, these hold the A segment, line and block of a
            // neighbour's first twin.
            TextLineSegment leftTwinSegmB = null;
            TextLineSegment rightTwinSegmB = null;

            TextLine leftTwinLineB = null;
            TextLine rightTwinLineB = null;

            TextBlock leftTwinBlockB = null;
            TextBlock rightTwinBlockB = null;

            if (rightNoB >= 0)
            {
                Int32 rightTwinNr = _syncCharactersB[rightNoB].Twins[0];
                rightTwinSegmB = _syncCharactersA[rightTwinNr].SourceCharacter.Parent as TextLineSegment;
                if (rightTwinSegmB != null)
                {
                    rightTwinLineB = rightTwinSegmB.Parent as TextLine;
                    if (rightTwinLineB != null)
                    {
                        rightTwinBlockB = rightTwinLineB.Parent as TextBlock;
                    }
                }

                // A neighbour whose A twin lacks a full segment, line and block chain is dropped
                // by setting its index to -1.
                if (rightTwinBlockB == null)
                    rightNoB = -1;
            }

            if (leftNoB >= 0)
            {
                Int32 leftTwinNr = _syncCharactersB[leftNoB].Twins[0];
                leftTwinSegmB = _syncCharactersA[leftTwinNr].SourceCharacter.Parent as TextLineSegment;
                if (leftTwinSegmB != null)
                {
                    leftTwinLineB = leftTwinSegmB.Parent as TextLine;
                    if (leftTwinLineB != null)
                    {
                        leftTwinBlockB = leftTwinLineB.Parent as TextBlock;
                    }
                }

                if (leftTwinBlockB == null)
                    leftNoB = -1;
            }

            // The left neighbour wins over the right one. AddNextCharacterToSegm then continues
            // the new segment and returns the index stored in syncCharNoB.
            if (leftNoB >= 0)
            {
                TextLineSegment segmNew = new TextLineSegment();
                segmNew.AddChild(_syncCharactersB[syncCharNoB].SourceCharacter);
                segmNew.SetLinearTopology();

                if (leftTwinLineB != null)
                {
                    leftTwinLineB.InsertSegmentAfter(leftTwinSegmB, segmNew);
                }

                syncCharNoB = Worker.TextSyncWorker.AddNextCharacterToSegm(syncCharNoB, segmNew, _syncCharactersB, sourceSegmB, sourceTextSegmNo);

                return;
            }

            if (rightNoB >= 0)
            {
                TextLineSegment segmNew = new TextLineSegment();
                segmNew.AddChild(_syncCharactersB[syncCharNoB].SourceCharacter);
                segmNew.SetLinearTopology();

                rightTwinLineB.InsertSegmentBefore(rightTwinSegmB, segmNew);

                syncCharNoB = Worker.TextSyncWorker.AddNextCharacterToSegm(syncCharNoB, segmNew, _syncCharactersB, _syncCharactersB[syncCharNoB].SourceCharacter.Parent as TextLineSegment, sourceTextSegmNo);

                return;
            }

            // ========================================================================== no characters in same line or without twin no characters in same text line
            leftNoB = Find.TextSyncFind.FindPrevSyncCharInTextBlock(ref _syncCharactersB, syncCharNoB);
            rightNoB = Find.TextSyncFind.FindNextSyncCharInTextBlock(ref _syncCharactersB, syncCharNoB);

            if (leftNoB >= 0)
            {
                leftTwinSegmB = _syncCharactersA[_syncCharactersB[leftNoB].Twins[0]].SourceCharacter.Parent as TextLineSegment;
                if (leftTwinSegmB != null)
                {
                    leftTwinLineB = leftTwinSegmB.Parent as TextLine;
                    if (leftTwinLineB != null)
                    {
                        leftTwinBlockB = leftTwinLineB.Parent as TextBlock;
                    }
                }

                if (leftTwinBlockB == null)
                    leftNoB = -1;
            }

            if (rightNoB >= 0)
            {
                rightTwinSegmB = _syncCharactersA[_syncCharactersB[rightNoB].Twins[0]].SourceCharacter.Parent as TextLineSegment;
                if (rightTwinSegmB != null)
                {
                    rightTwinLineB = rightTwinSegmB.Parent as TextLine;
                    if (rightTwinLineB != null)
                    {
                        rightTwinBlockB = rightTwinLineB.Parent as TextBlock;
                    }
                }

                if (rightTwinBlockB == null)
                    rightNoB = -1;
            }

            Int32 topLeftDist = 0;
            Int32 topRightDist = 0;

            Character charC = _syncCharactersB[syncCharNoB].SourceCharacter;
            TextLineSegment segmC = charC.Parent as TextLineSegment;

            // A block neighbour counts only when its B segment has the character's direction and
            // overlaps the character's segment horizontally. Its distance is the greater top minus
            // the smaller bottom, which is the vertical gap. Example: if the character's segment
            // spans 100..120 and the neighbour's spans 60..80, the gap is 100 - 80 = 20;
            // overlapping segments give a negative value.
            if (leftNoB >= 0)
            {
                TextLineSegment segment = _syncCharactersB[leftNoB].SourceCharacter.Parent as TextLineSegment;

                if (segment == null || charC.Geometry.GetDirection() != segment.Geometry.GetDirection() || segmC == null ||
                    segmC.Geometry.Left >= segment.Geometry.Right || segmC.Geometry.Right <= segment.Geometry.Left)
                {
                    leftNoB = -1;
                }
                else
                {
                    topRightDist = Math.Max(segmC.Geometry.Top, segment.Geometry.Top) - Math.Min(segmC.Geometry.Bottom, segment.Geometry.Bottom);
                }
            }
            if (rightNoB >= 0)
            {
                TextLineSegment segment = _syncCharactersB[rightNoB].SourceCharacter.Parent as TextLineSegment;

                if (segment == null || charC.Geometry.GetDirection() != segment.Geometry.GetDirection() ||
                    segmC.Geometry.Left >= segment.Geometry.Right || segmC.Geometry.Right <= segment.Geometry.Left)
                {
                    rightNoB = -1;
                }
                else
                {
                    topLeftDist = Math.Max(segmC.Geometry.Top, segment.Geometry.Top) - Math.Min(segmC.Geometry.Bottom, segment.Geometry.Bottom);
                }
            }

            // When both neighbours qualify, the one with the smaller gap stays; equal gaps keep
            // the left one.
            if (leftNoB >= 0 && rightNoB >= 0)
            {
                if (topRightDist > topLeftDist)
                    leftNoB = -1;
                else
                    rightNoB = -1;
            }

            // A neighbour further away than twice the smaller side of the character's segment is
            // dropped. Example: a segment 20 high and 50 wide gives a limit of 40, so a gap of 20
            // keeps the neighbour and a gap of 45 drops it.
            Int32 width = Math.Min(segmC.Geometry.Bottom - segmC.Geometry.Top, segmC.Geometry.Right - segmC.Geometry.Left) * 2;
            if ((leftNoB >= 0 && topRightDist > width))
            {
                leftNoB = -1;
            }
            if ((rightNoB >= 0 && topLeftDist > width))
            {
                rightNoB = -1;
            }

            // The character opens a new line after the left neighbour's A line (or, below, before
            // the right neighbour's line) and is marked Used. AddNextCharacterToBlock then
            // continues with the following B characters and returns the index stored in
            // syncCharNoB.
            if (leftNoB >= 0)
            {
                TextLine sourceResPosLine = sourceSegmB.Parent as TextLine;
                TextBlock sourceResPosBlock = sourceResPosLine.Parent as TextBlock;

                TextLineSegment newSegmente = new TextLineSegment();
                newSegmente.AddChild(_syncCharactersB[syncCharNoB].SourceCharacter);
                newSegmente.SetLinearTopology();

                TextLine newLineA = new TextLine();
                newLineA.AddChild(newSegmente);

                leftTwinBlockB.InsertLineAfter(leftTwinLineB, newLineA);

                _syncCharactersB[syncCharNoB].SetUsed();
                syncCharNoB = Worker.TextSyncWorker.AddNextCharacterToBlock(syncCharNoB, newSegmente, newLineA, leftTwinBlockB, _syncCharactersB,
                    sourceSegmB, sourceTextSegmNo, sourceResPosLine, sourceResPosBlock);
            }
            else if (rightNoB >= 0)
            {
                TextLine sourceResPosLine = sourceSegmB.Parent as TextLine;
                TextBlock sourceResPosBlock = sourceResPosLine.Parent as TextBlock;

                TextLineSegment newSegmente = new TextLineSegment();

                newSegmente.AddChild(_syncCharactersB[syncCharNoB].SourceCharacter);
                newSegmente.SetLinearTopology();

                TextLine newLineA = new TextLine();
                newLineA.AddChild(newSegmente);

                rightTwinBlockB.InsertLineBefore(rightTwinLineB, newLineA);

                _syncCharactersB[syncCharNoB].SetUsed();
                syncCharNoB = Worker.TextSyncWorker.AddNextCharacterToBlock(syncCharNoB, newSegmente, newLineA, rightTwinBlockB, _syncCharactersB,
                    sourceSegmB, sourceTextSegmNo, sourceResPosLine, sourceResPosBlock);
            }
            else if (leftTwinSegmB == null && rightTwinSegmB == null)
            {
                // Neither lookup found a neighbour's A segment, so the whole B block holding the
                // character is given linear topology and added to page A. syncCharNoB jumps to the
                // block's last entry so the caller skips the rest of it.
                TextLine sourceResPosLine = sourceSegmB.Parent as TextLine;
                TextBlock sourceResPosBlock = sourceResPosLine.Parent as TextBlock;

                Worker.TextSyncWorker.SetLinearTopologyToBlock(sourceResPosBlock);
                _textPageA.AddChild(sourceResPosBlock);
                _syncCharactersB[syncCharNoB].SetUsed();
                syncCharNoB = Find.TextSyncFind.FindLastSyncCharNoInTextBlock(ref _syncCharactersB, syncCharNoB);
            }
            else
            {
                // Neighbours were found but were dropped for direction, overlap or distance, so
                // the character starts a block of its own on page A.
                TextLine sourceResPosLine = sourceSegmB.Parent as TextLine;
                TextBlock sourceResPosBlock = sourceResPosLine.Parent as TextBlock;

                TextBlock newBlock = new TextBlock();

                TextLine newLine = new TextLine();
                TextLineSegment newSegm = new TextLineSegment();

                newSegm.AddChild(_syncCharactersB[syncCharNoB].SourceCharacter);
                newSegm.SetLinearTopology();
                newLine.AddChild(newSegm);
                newBlock.AddChild(newLine);
                _textPageA.AddChild(newBlock);

                _syncCharactersB[syncCharNoB].SetUsed();

                syncCharNoB = Worker.TextSyncWorker.AddNextCharacterToBlock(syncCharNoB, newSegm, newLine, newBlock, _syncCharactersB,
                    sourceSegmB, sourceTextSegmNo, sourceResPosLine, sourceResPosBlock);
            }
        }

        /// <summary>
        /// Links an A entry and a B entry both ways and records them as the latest used pair, which
        /// FindAllOverlappingChars uses as its next starting point. List.Add does not check for an
        /// existing link, so calling this twice for one pair stores the index twice on both sides.
        /// </summary>
        private void ConnectTwins(Int32 charNoA, Int32 charNoB)
        {
            _lastUsedCharNoA = charNoA;
            _lastUsedCharNoB = charNoB;
            _syncCharactersA[charNoA].Twins.Add(charNoB);
            _syncCharactersB[charNoB].Twins.Add(charNoA);
        }

        /// <summary>
        /// Removes the link both ways. List.Remove drops only the first occurrence and does nothing
        /// when the index is absent.
        /// </summary>
        private void SplitTwins(Int32 charA, Int32 charB)
        {
            _syncCharactersA[charA].Twins.Remove(charB);
            _syncCharactersB[charB].Twins.Remove(charA);
        }

        /// <summary>
        /// A mutual one-to-one link merges the B character into A and marks both entries Used. When
        /// the B entry links to several A entries in one segment, the run of consecutive A entries
        /// tied to it becomes a segmentation alternative; when those A entries lie in several
        /// segments, the work goes to case 4. When IsLineBrokenToLines holds and the twins share a
        /// block, it goes to case 6. Returns the last A index handled.
        /// </summary>
        private Int32 SyncronizeCharactersCase_1(Int32 syncCharNoA) // syncChar has one Twin
        {
            Int32 nextTwinNoB = _syncCharactersA[syncCharNoA].Twins[0];
            if (_syncCharactersB[nextTwinNoB].Twins.Count == 1 && _syncCharactersB[nextTwinNoB].Twins[0] == syncCharNoA) //one to one connection between characters
            {
                _syncCharactersA[syncCharNoA].SourceCharacter.Merge(_syncCharactersB[nextTwinNoB].SourceCharacter, MergeStrategy.TakeOnly);
                _syncCharactersA[syncCharNoA].SetUsed();
                _syncCharactersB[nextTwinNoB].SetUsed();
            }
            else if (!Check.TextSyncCheck.IsLineBrokenToLines(ref _syncCharactersA, syncCharNoA, ref _syncCharactersB))
            {
                if (_syncCharactersB[nextTwinNoB].Twins.Count > 0 && Check.TextSyncCheck.CheckAllTwinsInSameSegment(ref _syncCharactersA, _syncCharactersB[nextTwinNoB].Twins))
                {
                    List<Character> twinsList = new List<Character>();  // saves all characters of the !!!segments!!! B from which twins8exist to syncChar. // This twins could exist partly after and before an other string!!!
                    twinsList.Add(_syncCharactersB[nextTwinNoB].SourceCharacter);

                    Character firstTwin = _syncCharactersA[syncCharNoA].SourceCharacter;
                    Character lastTwin = firstTwin;

                    // Extends the run while the B entry's next listed twin is the A entry right
                    // after the current one, in the same segment, with this B entry as its first
                    // twin. That A entry may also carry a second twin when it is the next B entry
                    // and that B entry has two twins. Example: A10..A12 in one segment, linked
                    // only to B5, make the run A10..A12.
                    Int32 j = 1;
                    while (j < _syncCharactersB[nextTwinNoB].Twins.Count)
                    {
                        Int32 tempTwin = _syncCharactersB[nextTwinNoB].Twins[j];
                        if (_syncCharactersA[syncCharNoA].SourceCharacter.Parent as TextLineSegment == _syncCharactersA[tempTwin].SourceCharacter.Parent as TextLineSegment
                             && _syncCharactersA[tempTwin].Twins[0] == nextTwinNoB && tempTwin == syncCharNoA + 1)
                        {
                            if (_syncCharactersA[tempTwin].Twins.Count == 1)
                            {
                                syncCharNoA = tempTwin;
                                lastTwin = _syncCharactersA[tempTwin].SourceCharacter;
                                j++;
                            }
                            else if (_syncCharactersA[tempTwin].Twins.Count == 2 && _syncCharactersA[tempTwin].Twins[1] == nextTwinNoB + 1
                                && _syncCharactersB[nextTwinNoB + 1].Twins.Count == 2)
                            {
                                syncCharNoA = tempTwin;
                                lastTwin = _syncCharactersA[tempTwin].SourceCharacter;
                                j++;
                            }
                            else
                                j = _syncCharactersB[nextTwinNoB].Twins.Count;
                        }
                        else
                        {
                            j = _syncCharactersB[nextTwinNoB].Twins.Count;
                        }
                    }

                    // twinsList holds only the B character. A run longer than one A character with
                    // an unused B entry leads to one alternative over the run, and the run's last
                    // A entry and the B entry are marked Used; anything else goes to
                    // AddMixedModeCharsToSegm.
                    if (twinsList.Count == 1 && lastTwin != firstTwin && _syncCharactersB[nextTwinNoB].IsNotUsed())
                    {
                        TextLineSegment segment = _syncCharactersA[syncCharNoA].SourceCharacter.Parent as TextLineSegment;
                        if (segment != null)
                        {
                            segment.InsertSegmentationAlternative(twinsList, firstTwin, lastTwin);

                            _syncCharactersA[syncCharNoA].SetUsed();
                            _syncCharactersB[nextTwinNoB].SetUsed();
                        }
                    }
                    else
                    {
                        syncCharNoA = Worker.TextSyncWorker.AddMixedModeCharsToSegm(_syncCharactersA, _syncCharactersB, syncCharNoA);
                    }
                }
                else
                {
                    syncCharNoA = Case4CharacterBrokenToSegments(syncCharNoA, nextTwinNoB);
                }
            }
            else
            {
                if (Check.TextSyncCheck.CheckAllTwinsInSameBlock(ref _syncCharactersA, _syncCharactersB[nextTwinNoB].Twins))
                {
                    syncCharNoA = Case6CharacterBrokenToLines(syncCharNoA, nextTwinNoB);
                }
            }
            return syncCharNoA;
        }

        /// <summary>
        /// Returns whether No occurs in twinList, by a linear scan.
        /// </summary>
        private Boolean IsNoInTwinList(Int32 No, List<Int32> twinList)
        {
            foreach (Int32 twinNo in twinList)
            {
                if (twinNo == No)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Handles an A entry with several twins in one B line, once IsSyncCharsString accepts
        /// them. If IsSyncCharsSameTwin holds, the B twins become an alternative for this single A
        /// character. If the twin list is linear, the A range and the B range are grown together
        /// until they stop changing, and the B characters of that range become an alternative over
        /// the A range. Either way, nothing is inserted if any B character involved is Used.
        /// </summary>
        private Int32 SyncronizeCharactersCase_3_4(Int32 syncCharNoA)
        {
            if (Check.TextSyncCheck.IsSyncCharsString(ref _syncCharactersB, _syncCharactersA[syncCharNoA].Twins))
            {
                TextLineSegment segmA = _syncCharactersA[syncCharNoA].SourceCharacter.Parent as TextLineSegment;

                if (segmA == null)
                    return syncCharNoA;

                if (Check.TextSyncCheck.IsSyncCharsSameTwin(ref _syncCharactersB, _syncCharactersA[syncCharNoA].Twins))//all characters in segmA are merged with an twin in segm B
                {
                    Character characterA = _syncCharactersA[syncCharNoA].SourceCharacter;
                    List<Character> charList = new List<Character>();
                    Boolean existsNotUsedTwin = true;
                    for (Int32 i = 0; existsNotUsedTwin && i < _syncCharactersA[syncCharNoA].Twins.Count; i++)
                    {
                        Int32 charNo = _syncCharactersA[syncCharNoA].Twins[i];
                        if (_syncCharactersB[charNo].IsUsed())
                        {
                            existsNotUsedTwin = false;
                        }
                        else
                            charList.Add(_syncCharactersB[charNo].SourceCharacter);
                    }

                    if (existsNotUsedTwin)
                        segmA.InsertSegmentationAlternative(charList, characterA, characterA);
                }
                else if (Check.TextSyncCheck.IsTwinListLinear(_syncCharactersA[syncCharNoA].Twins))
                {
                    Character firstCharacterA = _syncCharactersA[syncCharNoA].SourceCharacter;
                    Int32 firstCharNoA = syncCharNoA;

                    // firstCharNoB is fixed, while lastCharNoB and firstCharNoA (which ends as the
                    // last A index of the range) are pushed alternately: the last same-segment
                    // twin of the current last B entry becomes the new A end, and that A entry's
                    // last same-segment twin becomes the new B end. Example: with A3 → {B7, B8},
                    // B8 → {A3, A4}, A4 → {B8, B9} and B9 → {A4}, and when each lookup picks the
                    // last twin, the result is A3..A4 against B7..B9.
                    Int32 firstCharNoB = _syncCharactersA[syncCharNoA].Twins[0];
                    Int32 tempLastIndex = Auxiliary.TextSyncAuxiliary.GetLastTwinNoSameSegm(ref _syncCharactersA, syncCharNoA, ref _syncCharactersB);
                    Int32 lastCharNoB = _syncCharactersA[syncCharNoA].Twins[tempLastIndex];
                    Boolean loop = true;
                    do
                    {
                        if (_syncCharactersB[lastCharNoB].Twins.Count > 1 && Check.TextSyncCheck.IsTwinListLinear(_syncCharactersB[lastCharNoB].Twins))
                        {
                            tempLastIndex = Auxiliary.TextSyncAuxiliary.GetLastTwinNoSameSegm(ref _syncCharactersB, lastCharNoB, ref _syncCharactersA);
                            if (firstCharNoA != _syncCharactersB[lastCharNoB].Twins[tempLastIndex])
                            {
                                firstCharNoA = _syncCharactersB[lastCharNoB].Twins[tempLastIndex];
                            }
                            else
                                loop = false;
                        }
                        else
                            loop = false;
                        tempLastIndex = Auxiliary.TextSyncAuxiliary.GetLastTwinNoSameSegm(ref _syncCharactersA, firstCharNoA, ref _syncCharactersB);
                        if (lastCharNoB != _syncCharactersA[firstCharNoA].Twins[tempLastIndex])
                        {
                            lastCharNoB = _syncCharactersA[firstCharNoA].Twins[tempLastIndex];
                        }
                        else
                            loop = false;
                    } while (loop && firstCharNoA != syncCharNoA 
                    && _syncCharactersA[firstCharNoA].Twins.Count > 1 && Check.TextSyncCheck.IsTwinListLinear(_syncCharactersA[firstCharNoA].Twins));

                    Character lastCharacterA = _syncCharactersA[firstCharNoA].SourceCharacter;

                    List<Character> charList = new List<Character>();
                    Boolean existsNotUsedTwin = true;
                    // The B range is read by index from firstCharNoB to lastCharNoB, so it
                    // includes B entries between them that are not twins; one Used entry cancels
                    // the insert.
                    for (Int32 i = firstCharNoB; existsNotUsedTwin && i <= lastCharNoB; i++)
                    {
                        if (_syncCharactersB[i].IsUsed())
                        {
                            existsNotUsedTwin = false;
                            
                        }
                        else
                            charList.Add(_syncCharactersB[i].SourceCharacter);
                    }

                    if (existsNotUsedTwin && charList.Count > 0 )
                    {
                        Int32 aIndex = segmA.GetChildIndex(lastCharacterA);
                        // No alternative is inserted when the last A character is not in the
                        // segment (GetChildIndex gives -1).
                        if (aIndex >= 0)
                        {
                            segmA.InsertSegmentationAlternative(charList, firstCharacterA, lastCharacterA);
                            // Returning the range end lets the caller's ++ continue after the A
                            // range.
                            syncCharNoA = firstCharNoA;
                        }
                    }
                }
            }

            return syncCharNoA;
        }

        /// <summary>
        /// Handles a B character tied to A characters in several segments. Twins in the first A
        /// character's segment widen the range. A twin from another segment is taken out of its
        /// segment, and an emptied segment goes to RemoveSegmentAndCleanParent. When that segment
        /// had linear topology, the character is added to the first segment, at its end or
        /// otherwise through InsertAdditionalCharacters, and becomes the new range end. The B
        /// character then becomes an alternative over the range unless it already sits in the
        /// range's segment. Returns the index of the B entry's last listed twin.
        /// </summary>
        private Int32 Case4CharacterBrokenToSegments(Int32 syncCharNoA, Int32 syncCharNoB)
        {
            List<Character> charList = new List<Character>();
            charList.Add(_syncCharactersB[syncCharNoB].SourceCharacter);

            Character firstCharacterA = _syncCharactersA[syncCharNoA].SourceCharacter;
            TextLineSegment segmA = firstCharacterA.Parent as TextLineSegment;
            Character lastCharacterA = firstCharacterA;

            for (Int32 i = 1; i < _syncCharactersB[syncCharNoB].Twins.Count; i++)
            {
                syncCharNoA = _syncCharactersB[syncCharNoB].Twins[i];
                if (_syncCharactersA[syncCharNoA].SourceCharacter.Parent as TextLineSegment == firstCharacterA.Parent as TextLineSegment)
                {
                    lastCharacterA = _syncCharactersA[syncCharNoA].SourceCharacter;
                }
                else
                {
                    Character currentChar = _syncCharactersA[syncCharNoA].SourceCharacter;
                    TextLineSegment currentSegm = currentChar.Parent as TextLineSegment;
                    if (currentSegm != null)
                    {
                        Boolean linear = currentSegm.HasLinearTopology();

                        currentSegm.RemoveChild(_syncCharactersA[syncCharNoA].SourceCharacter);

                        if (currentSegm.Characters.Count == 0)
                        {
                            Auxiliary.TextSyncAuxiliary.RemoveSegmentAndCleanParent(ref currentSegm);
                        }

                        if (linear)
                        {
                            Int32 lastCharIndex = lastCharacterA.GetIndexInTextLineSegment();
                            if (lastCharIndex == segmA.Characters.Count - 1)
                            {
                                segmA.InsertAdditionalEndCharacters(new List<Character> { currentChar });

                            }
                            else
                            {
                                segmA.InsertAdditionalCharacters(new List<Character> { currentChar }
                                , new List<Character> { currentChar },
                                new List<Character> { currentChar });
                            }

                            lastCharacterA = currentChar;
                        }
                    }
                }
            }

            Boolean alreadyInSegm = false;
            foreach (Character chara in charList)
            {
                if (chara.Parent == firstCharacterA.Parent || chara.Parent == lastCharacterA.Parent)
                    alreadyInSegm = true;
            }

            if (!alreadyInSegm)
                segmA.InsertSegmentationAlternative(charList, firstCharacterA, lastCharacterA);

            // Only the last processed A entry and the B entry are marked Used.
            _syncCharactersA[syncCharNoA].SetUsed();
            _syncCharactersB[syncCharNoB].SetUsed();

            return syncCharNoA;
        }

        /// <summary>
        /// Links B entries to A entries in B order, where a free A entry is one with no twins yet.
        /// A single free overlap that is also the single minimal overlap is linked directly, and a
        /// non-empty minimal set goes to CheckMultipleTwins. A single free overlap with no minimal
        /// set is also linked. Otherwise the first overlap with an equal proposal code is linked,
        /// or else the first free one, and the B entry may stay without a twin.
        /// </summary>
        private void FindTwins()
        {

            List<Int32> overlapListNoA = null;

            for (Int32 syncCharNoB = 0; syncCharNoB < _syncCharactersB.Count; syncCharNoB++)
            {
                overlapListNoA = FindAllOverlappingChars(syncCharNoB);

                if (overlapListNoA.Count > 0)
                {
                    // overlapListNoA is passed by reference to FindMinOverlappingChars, so the
                    // tests below read it as that call leaves it.
                    List<Int32> minOverlapListNoA = Find.TextSyncFind.FindMinOverlappingChars(ref _syncCharactersA, ref _syncCharactersB, ref overlapListNoA, syncCharNoB);

                    if (overlapListNoA.Count == 1 && minOverlapListNoA.Count == 1 && _syncCharactersA[overlapListNoA[0]].Twins.Count == 0)
                    {
                        ConnectTwins(overlapListNoA[0], syncCharNoB);
                    }
                    else if (minOverlapListNoA.Count > 0)
                    {
                        CheckMultipleTwins(ref syncCharNoB, ref overlapListNoA, ref minOverlapListNoA);
                    }
                    else if (overlapListNoA.Count == 1 && _syncCharactersA[overlapListNoA[0]].Twins.Count == 0)
                    {
                        ConnectTwins(overlapListNoA[0], syncCharNoB);
                    }
                    else
                    {
                        Boolean bestTwinFound = false;
                        for (Int32 i = 0; !bestTwinFound && i < overlapListNoA.Count; i++)
                        {
                            if (Check.TextSyncCheck.IsEqualCharProposalCode(_syncCharactersB[syncCharNoB].SourceCharacter, _syncCharactersA[overlapListNoA[i]].SourceCharacter))
                            {
                                ConnectTwins(overlapListNoA[i], syncCharNoB);
                                bestTwinFound = true;
                            }
                        }
                        for (Int32 i = 0; !bestTwinFound && i < overlapListNoA.Count; i++)
                        {
                            if (_syncCharactersA[overlapListNoA[i]].Twins.Count == 0)
                            {
                                ConnectTwins(overlapListNoA[i], syncCharNoB);
                                bestTwinFound = true;
                            }
                        }
                    }

                    overlapListNoA.Clear();
                }
                else
                {
                    // With no overlap, the search hint is dropped so that the next B entry starts
                    // a full search.
                    _lastUsedCharNoA = -1;
                }
            }
        }

        /// <summary>
        /// Chooses links for a B entry with minimally overlapping A entries. Two minimal A entries
        /// that match this B entry and the next one by proposal code are linked pairwise, and
        /// syncCharNoB is advanced by reference so that FindTwins skips the next B entry. Otherwise
        /// a lone B space may go to a following free A space. Failing that, the B entry is linked
        /// to the minimal entries from the first one that IsTwinSameCode rejects, after pruning
        /// weaker links of those A entries.
        /// </summary>
        private void CheckMultipleTwins(ref Int32 syncCharNoB, ref List<Int32> overlapListNoA, ref List<Int32> minOverlapListNoA)
        {
            if (minOverlapListNoA.Count == 2 && syncCharNoB < _syncCharactersB.Count - 1
                && Check.TextSyncCheck.IsEqualCharProposalCode(_syncCharactersA[minOverlapListNoA[0]].SourceCharacter, _syncCharactersB[syncCharNoB].SourceCharacter)
                && Check.TextSyncCheck.IsEqualCharProposalCode(_syncCharactersA[minOverlapListNoA[1]].SourceCharacter, _syncCharactersB[syncCharNoB + 1].SourceCharacter))
            {
                ConnectTwins(minOverlapListNoA[0], syncCharNoB);
                syncCharNoB += 1;
                ConnectTwins(minOverlapListNoA[1], syncCharNoB);
                return;
            }

            Int32 i = 0;
            while (i < minOverlapListNoA.Count && Check.TextSyncCheck.IsTwinSameCode(_syncCharactersA[minOverlapListNoA[i]], ref _syncCharactersB))
            {
                i++;
            }

            // If IsTwinSameCode accepts every minimal entry, linking starts again from the first
            // one.
            if (i == minOverlapListNoA.Count)
                i = 0;

            Int32 currentSyncA = minOverlapListNoA[i];
            // A B space with a single proposal, whose lone minimal A entry is followed by a free A
            // space with a single proposal, is linked to that following space instead.
            if (minOverlapListNoA.Count == 1 && _syncCharactersB[syncCharNoB].SourceCharacter.Proposals.Count == 1
                && _syncCharactersB[syncCharNoB].SourceCharacter.Proposals[0].Code == ' '
                 && minOverlapListNoA[i] + 1 < _syncCharactersA.Count && _syncCharactersA[minOverlapListNoA[i] + 1].Twins.Count == 0
                 && _syncCharactersA[minOverlapListNoA[i] + 1].SourceCharacter.Proposals.Count == 1
                 && _syncCharactersA[minOverlapListNoA[i] + 1].SourceCharacter.Proposals[0].Code == ' ')
            {
                currentSyncA = minOverlapListNoA[i] + 1;
                ConnectTwins(currentSyncA, syncCharNoB);
                return;
            }

            while (i < minOverlapListNoA.Count)
            {
                currentSyncA = minOverlapListNoA[i];
                if (_syncCharactersA[currentSyncA].Twins.Count > 0)
                {
                    Int32 j = 0;
                    while (j < _syncCharactersA[currentSyncA].Twins.Count)
                    {
                        Int32 lowOverlapNo = _syncCharactersA[currentSyncA].Twins[j];

                        // An existing link of this A entry is split when its B entry has other
                        // twins, IsCharMinOverlap rejects the pair and the proposal codes differ.
                        // j stays put after a split because Remove shifts the list.
                        if (_syncCharactersB[lowOverlapNo].Twins.Count > 1 && !Check.TextSyncCheck.IsCharMinOverlap(_syncCharactersA[currentSyncA], _syncCharactersB[lowOverlapNo])
                            && !Check.TextSyncCheck.IsEqualCharProposalCode(_syncCharactersA[currentSyncA].SourceCharacter, _syncCharactersB[lowOverlapNo].SourceCharacter))
                        {
                            SplitTwins(currentSyncA, lowOverlapNo);
                        }
                        else
                        {
                            j++;
                        }
                    }
                }

                ConnectTwins(currentSyncA, syncCharNoB);
                i++;
            }
        }
        /// <summary>
        /// Returns the A indexes that overlap B entry syncCharNoB. The search starts near
        /// _lastUsedCharNoA when that hint exists and shares the B entry's direction, and otherwise
        /// scans from index 0. From the first hit it takes the following overlaps in the same A
        /// line up to the first gap, then scans later A lines in full while their first entry's Top
        /// is less than the B entry's Bottom. The hint ends at the last overlap found, and an empty
        /// list means no overlap.
        /// </summary>
        private List<Int32> FindAllOverlappingChars(Int32 syncCharNoB)
        {
            List<Int32> overlapList = new List<Int32>();
            Int32 firstOverlapNoA = _lastUsedCharNoA;
            Int32 endNoA = -1;

            if (_lastUsedCharNoA < 0 || _syncCharactersA[_lastUsedCharNoA].SourceCharacter.Geometry.GetDirection() != _syncCharactersB[syncCharNoB].SourceCharacter.Geometry.GetDirection())
            {
                Int32 n = 0;
                while (n < _syncCharactersA.Count && !Check.TextSyncCheck.IsSyncCharOverlap(_syncCharactersA[n], _syncCharactersB[syncCharNoB]))
                {
                    n++;
                }

                if (n == _syncCharactersA.Count)
                    return overlapList;
                else
                    firstOverlapNoA = n;
            }
            else
            {
                Int32 n = _lastUsedCharNoA;
                firstOverlapNoA = -1;

                // Steps back while an entry lies left of its predecessor. It then walks back over
                // entries whose Bottom is greater than the B entry's Top, leaving the hint at the
                // lowest overlapping index found there.
                while (n > 0 && _syncCharactersA[n].Left < _syncCharactersA[n - 1].Left)
                {
                    n--;
                }

                while (n >= 0 && _syncCharactersA[n].Bottom > _syncCharactersB[syncCharNoB].Top)
                {
                    if (Check.TextSyncCheck.IsSyncCharOverlap(_syncCharactersA[n], _syncCharactersB[syncCharNoB]))
                        _lastUsedCharNoA = n;

                    n--;
                }

                n = _lastUsedCharNoA;
                if (n < _syncCharactersA.Count)
                {
                    // If the hint entry does not overlap, the hint is cleared and the search runs
                    // forward to the end of the hint's segment, or to the end of its line when the
                    // hint is the segment's last entry. If that finds nothing, a full scan from 0
                    // follows.
                    if (!Check.TextSyncCheck.IsSyncCharOverlap(_syncCharactersA[n], _syncCharactersB[syncCharNoB]))
                    {
                        _lastUsedCharNoA = -1;

                        endNoA = Find.TextSyncFind.FindLastSyncCharNoInSegment(ref _syncCharactersA, n);
                        if (n == endNoA && firstOverlapNoA < 0)
                        {
                            endNoA = Find.TextSyncFind.FindLastSyncCharNoInTextLine(ref _syncCharactersA, n);
                        }

                        while (n <= endNoA && firstOverlapNoA < 0)
                        {
                            if (Check.TextSyncCheck.IsSyncCharOverlap(_syncCharactersA[n], _syncCharactersB[syncCharNoB]))
                            {
                                firstOverlapNoA = n;
                            }
                            n++;
                        }
                    }
                    else
                        firstOverlapNoA = n;
                }

                if (firstOverlapNoA < 0)
                {
                    n = 0;
                    while (n < _syncCharactersA.Count && !Check.TextSyncCheck.IsSyncCharOverlap(_syncCharactersA[n], _syncCharactersB[syncCharNoB]))
                    {
                        n++;
                    }
                    if (n == _syncCharactersA.Count)
                        return overlapList;
                    else
                        firstOverlapNoA = n;
                }
            }
            if (firstOverlapNoA >= 0)
            {
                overlapList.Add(firstOverlapNoA);
                _lastUsedCharNoA = firstOverlapNoA;
                Int32 lastLineCharA = Find.TextSyncFind.FindLastSyncCharNoInTextLine(ref _syncCharactersA, firstOverlapNoA);
                // Overlaps in the first line must be consecutive: the first non-overlapping entry
                // ends this scan by setting i to the line's last index. Example: hits at 20 and 21
                // and a miss at 22 give [20, 21] from this line.
                Int32 i = firstOverlapNoA + 1;
                while (i <= lastLineCharA)
                {
                    if (Check.TextSyncCheck.IsSyncCharOverlap(_syncCharactersA[i], _syncCharactersB[syncCharNoB]))
                    {
                        overlapList.Add(i);
                        _lastUsedCharNoA = i;
                    }
                    else
                        i = lastLineCharA;
                    i++;
                }
                if (lastLineCharA >= 0)
                {
                    // Later lines are scanned in full while their first entry's Top is less than
                    // the B entry's Bottom, so a tall B character can collect entries from several
                    // A lines; gaps do not stop this scan.
                    Int32 nextLine = lastLineCharA + 1;
                    while (nextLine < _syncCharactersA.Count && _syncCharactersA[nextLine].Top < _syncCharactersB[syncCharNoB].Bottom)
                    {
                        i = lastLineCharA + 1;
                        lastLineCharA = Find.TextSyncFind.FindLastSyncCharNoInTextLine(ref _syncCharactersA, nextLine);
                        while (i <= lastLineCharA)
                        {
                            if (Check.TextSyncCheck.IsSyncCharOverlap(_syncCharactersA[i], _syncCharactersB[syncCharNoB]))
                            {
                                overlapList.Add(i);
                                _lastUsedCharNoA = i;
                            }
                            i++;
                        }
                        nextLine = lastLineCharA + 1;
                    }
                }
            }

            return overlapList;
        }

        /// <summary>
        /// Working record for one character: its box, which FindAllOverlappingChars reads and the
        /// overlap checks receive; the live list of twin indexes into the other page's list; a Used
        /// flag that starts false; and its segment and line numbers.
        /// </summary>
        public class SyncCharacter
        {
            // Member
            private Int32 _top;
            private Int32 _bottom;
            private Int32 _left;
            private Int32 _right;
            private List<Int32> _twins;
            private Character _sourceCharacter;
            private Boolean _used;
            /// <summary>
            /// Code above compares the SegmNo of adjacent entries to find runs that belong to one
            /// segment.
            /// </summary>
            private Int32 _segmNo;
            private Int32 _lineNo;

            // Constructor
            public SyncCharacter(Character character, Int32 segmNo, Int32 lineNo)
            {
                _sourceCharacter = character;
                _twins = new List<Int32>();
                _segmNo = segmNo;
                _lineNo = lineNo;

                // Characters whose first proposal comes from Source.Genetic get a box shifted by
                // fractions of Geometry.E2, using integer division. Example: Top 100, Bottom 130
                // and E2.Y 20 give 105 and 132; Left 40, Right 58 and E2.X 18 give 44 and 60.
                if (character.Proposals.Count > 0 && character.Proposals[0].CodeSource == Source.Genetic)
                {
                    _top = character.Geometry.Top + character.Geometry.E2.Y / 4;
                    _bottom = character.Geometry.Bottom + character.Geometry.E2.Y / 8;
                    _left = character.Geometry.Left + character.Geometry.E2.X / 4;
                    _right = character.Geometry.Right + character.Geometry.E2.X / 9;
                }
                else
                {
                    _top = character.Geometry.Top;
                    _bottom = character.Geometry.Bottom;
                    _left = character.Geometry.Left;
                    _right = character.Geometry.Right;
                }
            }

            public Int32 Top
            {
                get
                {
                    return _top;
                }
            }

            public Int32 Bottom
            {
                get
                {
                    return _bottom;
                }
            }

            public Int32 Left
            {
                get
                {
                    return _left;
                }
            }

            public Int32 Right
            {
                get
                {
                    return _right;
                }
            }

            /// <summary>
            /// Returns the live list, so callers add and remove links on it directly; ConnectTwins
            /// and SplitTwins change both sides together.
            /// </summary>
            public List<Int32> Twins
            {
                get
                {
                    return _twins;
                }
            }

            public Character SourceCharacter
            {
                get
                {
                    return _sourceCharacter;
                }
            }

            /// <summary>
            /// Used marks an entry as settled, and several passes skip or stop at Used entries.
            /// Case 5 clears the flag for B entries that lose their last twin.
            /// </summary>
            public void SetUsed()
            {
                _used = true;
            }

            public void SetNotUsed()
            {
                _used = false;
            }

            public Boolean IsUsed()
            {
                return _used;
            }

            public Boolean IsNotUsed()
            {
                return _used == false;
            }

            public Int32 SegmNo
            {
                get
                {
                    return _segmNo;
                }
            }

            public Int32 LineNo
            {
                get
                {
                    return _lineNo;
                }
            }
        }
    }
}
