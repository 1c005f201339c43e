using EvroLia.DocumentObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvroLia.TextSync.Find
{
    /// <summary>
    /// Die Klasse verwaltet die SyncChars einer Seite.
    /// </summary>
    public class TextSyncFind : TextSynchronizer
    {
        /// <summary>
        /// Finds the prev sync character no in a TextBlock.
        /// </summary>
        /// <param name="syncChars">The sync chars.</param>
        /// <param name="syncCharNo">The sync character no.</param>
        /// <returns></returns>
        public static int FindPrevSyncCharInTextBlock(ref List<SyncCharacter> syncChars, int syncCharNo)
        {
            // Returns the index of the nearest earlier character whose source lies in the same
            // text block as syncCharNo and that has at least one twin, or -1 if none exists.
            int i = syncCharNo - 1;

            if (i >= 0)
            {
                // The start character is assumed to sit in a segment inside a line; otherwise this
                // dereference throws.
                TextLineSegment sourceTextLineSegment = syncChars[syncCharNo].SourceCharacter.Parent as TextLineSegment;
                TextLine sourceTextLine = sourceTextLineSegment.Parent as TextLine;

                for (; i >= 0; i--)
                {
                    TextLineSegment textLineSegment = syncChars[i].SourceCharacter.Parent as TextLineSegment;
                    
                    // The scan stops at the first character not in a segment instead of skipping
                    // it, so a match beyond such a character is never reported.
                    if (textLineSegment == null)
                        return -1;

                    TextLine textLine = textLineSegment.Parent as TextLine;

                    // Characters in other blocks are skipped, not treated as a boundary, so a
                    // match in the same block can be found across characters from other blocks.
                    if (textLine != null
                        && textLine.Parent == sourceTextLine.Parent
                        && syncChars[i].Twins.Count > 0)
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Find the next sync character no in a TextBlock.
        /// </summary>
        /// <param name="syncChars">The sync chars.</param>
        /// <param name="syncCharNo">The sync character no.</param>
        /// <returns></returns>
        public static int FindNextSyncCharInTextBlock(ref List<SyncCharacter> syncChars, int syncCharNo)
        {
            // Mirrors the backward search, but a character not inside a line also ends the scan
            // with -1 instead of being skipped.
            int i = syncCharNo + 1;

            if (i < syncChars.Count)
            {
                TextLineSegment sourceTextLineSegment = syncChars[syncCharNo].SourceCharacter.Parent as TextLineSegment;
                TextLine sourceTextLine = sourceTextLineSegment.Parent as TextLine;

                for (; i < syncChars.Count; i++)
                {
                    TextLineSegment textLineSegment = syncChars[i].SourceCharacter.Parent as TextLineSegment;
                    if (textLineSegment == null)
                        return -1;
                    TextLine textLine = textLineSegment.Parent as TextLine;
                    if (textLine == null)
                        return -1;

                    if (textLine.Parent == sourceTextLine.Parent
                        && syncChars[i].Twins.Count > 0)
                    {
                        return i;
                    }
                }
            }

            return -1;
        }


        /// <summary>
        /// Finds the prev sync character no in a textLineSegm.
        /// </summary>
        /// <param name="syncChars">The sync chars.</param>
        /// <param name="syncCharNo">The sync character no.</param>
        /// <returns></returns>
        public static int FindPrevSyncCharInTextLineSegment(ref List<SyncCharacter> syncChars, int syncCharNo)
        {
            // The search stops at the first character with a different SegmNo, so it assumes that
            // characters of one segment are contiguous in the list.
            for (int i = syncCharNo - 1; i >= 0 && syncChars[i].SegmNo == syncChars[syncCharNo].SegmNo; i--)
            {
                if (syncChars[i].Twins.Count > 0)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Finds the next sync character no in a textLineSegm.
        /// </summary>
        /// <param name="syncChars">The sync chars.</param>
        /// <param name="syncCharNo">The sync character no.</param>
        /// <returns></returns>
        public static int FindNextSyncCharInTextLineSegment(ref List<SyncCharacter> syncChars, int syncCharNo)
        {
            // For example, if indices 4 to 7 share a SegmNo and only index 6 has twins, a call
            // with 4 returns 6 and a call with 6 returns -1.
            for (int i = syncCharNo + 1; i < syncChars.Count && syncChars[i].SegmNo == syncChars[syncCharNo].SegmNo; i++)
            {
                if (syncChars[i].Twins.Count > 0)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Finds the prev sync character no in a textLine.
        /// </summary>
        /// <param name="syncChars">The sync chars.</param>
        /// <param name="syncCharNo">The sync character no.</param>
        /// <returns></returns>
        public static int FindPrevSyncCharInTextLine(ref List<SyncCharacter> syncChars, int syncCharNo)
        {
            // Unlike the block search, any character from another line ends the scan, so this
            // assumes that the characters of a line are contiguous in the list.
            TextLineSegment textSegmSync = syncChars[syncCharNo].SourceCharacter.Parent as TextLineSegment;

            for (int i = syncCharNo - 1; i >= 0; i--)
            {
                TextLineSegment textSegm = syncChars[i].SourceCharacter.Parent as TextLineSegment;

                if (textSegmSync == null || textSegm == null || textSegmSync.Parent != textSegm.Parent)
                {
                    return -1;  // it exists no previous syncChar in the textLine
                }

                if (syncChars[i].Twins.Count > 0)
                {
                    return i;
                }
            }

            return -1;   // it exists no previous syncChar in the textLine
        }

        /// <summary>
        /// Finds the next sync character no in a textLine.
        /// </summary>
        /// <param name="syncChars">The sync chars.</param>
        /// <param name="syncCharNo">The sync character no.</param>
        /// <returns></returns>
        public static int FindNextSyncCharInTextLine(ref List<SyncCharacter> syncChars, int syncCharNo)
        {
            // If the start character is not in a segment, textSegmSync is null and the first step
            // already returns -1.
            TextLineSegment textSegmSync = syncChars[syncCharNo].SourceCharacter.Parent as TextLineSegment;

            for (int i = syncCharNo + 1; i < syncChars.Count; i++)
            {
                TextLineSegment textSegm = syncChars[i].SourceCharacter.Parent as TextLineSegment;
                if (textSegmSync == null || textSegm == null || textSegmSync.Parent != textSegm.Parent)
                {
                    return -1;  // it exists no next syncChar in the textLine
                }

                if (syncChars[i].Twins.Count > 0)
                {
                    return i;
                }
            }

            return -1;   // it exists no next syncChar in the textLine
        }


        /// <summary>
        /// Finds the last sync character no in the same sagment.
        /// </summary>
        /// <param name="syncChars">The sync chars.</param>
        /// <param name="syncCharNo">The sync character no.</param>
        /// <returns></returns>
        public static int FindLastSyncCharNoInSegment(ref List<SyncCharacter> syncChars, int syncCharNo)
        {
            // An out-of-range syncCharNo yields the last index of the list, and an empty list
            // yields -1.
            int characterCount = syncChars.Count - 1;

            if (syncCharNo >= 0 && syncCharNo < syncChars.Count)
            {
                for (int i = syncCharNo; i < syncChars.Count; i++)
                {
                    // Returns the index just before the first change of SegmNo. For example,
                    // SegmNo values 1,1,2 starting at 0 give 1.
                    if (syncChars[i].SegmNo != syncChars[syncCharNo].SegmNo)
                        return i - 1;
                }

                return characterCount;
            }

            return characterCount;
        }

        /// <summary>
        /// Finds the last sync character no in the same textLine.
        /// </summary>
        /// <param name="syncChars">The sync chars.</param>
        /// <param name="syncCharNo">The sync character no.</param>
        /// <returns></returns>
        public static int FindLastSyncCharNoInTextLine(ref List<SyncCharacter> syncChars, int syncCharNo)
        {
            // Walks forward one segment at a time and stops when the next segment belongs to a
            // different line or the list ends. A negative syncCharNo is not guarded here and
            // throws.
            if (syncCharNo < syncChars.Count)
            {
                TextLineSegment textSegm = syncChars[syncCharNo].SourceCharacter.Parent as TextLineSegment;

                while (syncCharNo < syncChars.Count)
                {
                    int lastSyncCharNoTextSegm = FindLastSyncCharNoInSegment(ref syncChars, syncCharNo);
                    int j = lastSyncCharNoTextSegm + 1;

                    if (j < syncChars.Count)
                    {
                        TextLineSegment textSegmAct = syncChars[j].SourceCharacter.Parent as TextLineSegment;

                        if (textSegmAct == null || textSegm == null || textSegmAct.Parent != textSegm.Parent)
                        {
                            return lastSyncCharNoTextSegm;
                        }
                    }
                    else
                    {
                        return lastSyncCharNoTextSegm;
                    }

                    // Continues from the first character of the next segment, which lies in the
                    // same line.
                    syncCharNo = lastSyncCharNoTextSegm + 1;
                }
            }

            return syncChars.Count - 1;
        }

        /// <summary>
        /// Finds the last sync character no in the same textBlock.
        /// </summary>
        /// <param name="syncChars">The sync chars.</param>
        /// <param name="syncCharNo">The sync character no.</param>
        /// <returns></returns>
        public static int FindLastSyncCharNoInTextBlock(ref List<SyncCharacter> syncChars, int syncCharNo)
        {
            // Walks forward one line at a time in the same way, and stops when the next line
            // belongs to a different block.
            if (syncCharNo < syncChars.Count)
            {
                TextLineSegment textSegm = syncChars[syncCharNo].SourceCharacter.Parent as TextLineSegment;
                // Assumes that the start character sits in a segment, and that every segment it
                // reaches sits in a line. A null line here or below throws.
                TextLine textLine = textSegm.Parent as TextLine;

                while (syncCharNo < syncChars.Count)
                {
                    int lastSyncCharNoTextLine = FindLastSyncCharNoInTextLine(ref syncChars, syncCharNo);
                    int j = lastSyncCharNoTextLine + 1;

                    if (j < syncChars.Count)
                    {
                        TextLineSegment textSegmAct = syncChars[j].SourceCharacter.Parent as TextLineSegment;

                        if (textSegmAct == null)
                            return lastSyncCharNoTextLine;

                        TextLine textLineAct = textSegmAct.Parent as TextLine;

                        if (textLineAct.Parent != textLine.Parent)
                        {
                            return lastSyncCharNoTextLine;
                        }
                    }
                    else
                    {
                        return lastSyncCharNoTextLine;
                    }

                    syncCharNo = lastSyncCharNoTextLine + 1;
                }
            }

            return syncChars.Count - 1;
        }


        /// <summary>
        /// Findet die überlappenden Zeichen.
        /// </summary>
        /// <param name="SyncCharAList">The sync character A list.</param>
        /// <param name="SyncCharBList">The sync character B list.</param>
        /// <param name="syncCharListA">The sync character list A.</param>
        /// <param name="syncCharNoB">The sync character no B.</param>
        /// <returns>
        /// Indizes der Zeichen aus syncCharListA, die das Zeichen syncCharNoB minimal überlappen
        ///</returns>
        public static List<int> FindMinOverlappingChars(ref List<SyncCharacter> SyncCharAList, ref List<SyncCharacter> SyncCharBList, ref List<int> syncCharListA, int syncCharNoB)
        {
            // Returns the indices of the candidates in syncCharListA that overlap character
            // syncCharNoB of list B by at least the minimum required amount. Candidate order is
            // kept, and an empty candidate list gives an empty result.
            List<int> _twins = new List<int>();
                // suche die synchCharListA-Liste nach überlappenden Zeichen durch

            foreach (int syncCharNoA in syncCharListA)
            {
                // prüfe, ob eine minimale Überlappung vorhanden ist
                if (Check.TextSyncCheck.IsCharMinOverlap(SyncCharAList[syncCharNoA], SyncCharBList[syncCharNoB]))
                {
                    _twins.Add(syncCharNoA);   // record overlapping characters in twins list
                }
            }

            return _twins;
        }
    }
}
