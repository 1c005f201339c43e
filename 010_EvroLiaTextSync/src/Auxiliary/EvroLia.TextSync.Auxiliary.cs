using System.Collections.Generic;
using EvroLia.DocumentObjects;
using EvroLia.Geometry;

namespace EvroLia.TextSync.Auxiliary
{
    /// <summary>
    /// Die Klasse verwaltet die SyncChars einer Seite.
    /// </summary>
    public class TextSyncAuxiliary : TextSynchronizer
    {

        /// <summary>
        /// löscht die Twins aller SyncCharacter.
        /// </summary>
        /// <param name="syncCharList">The sync character list.</param>
        public static void ClearTwins(ref List<SyncCharacter> syncCharList)
        {
            foreach (SyncCharacter syncChar in syncCharList)
            {
                syncChar.Twins.Clear();
            }
        }

        /// <summary>
        /// löscht die Twins aller Syncharacters in einer TextLine.
        /// </summary>
        /// <param name="syncCharList">The sync character list.</param>
        /// <param name="textLine">The text line.</param>
        public static void ClearTwins(ref List<SyncCharacter> syncCharList,ref TextLine textLine)
        {
            // Characters that do not sit in a segment are skipped.
            foreach (SyncCharacter syncChar in syncCharList)
            {
                TextLineSegment act_textSegm = syncChar.SourceCharacter.Parent as TextLineSegment;

                if(act_textSegm != null && act_textSegm.Parent == textLine)
                    syncChar.Twins.Clear();

            }
        }
        /// <summary>
        /// löscht die Twins aller Syncharacters in einem TextLineSegment.
        /// </summary>
        /// <param name="syncCharList">The sync character list.</param>
        /// <param name="textSegm">The text segment.</param>
        public static void ClearTwins(ref List<SyncCharacter> syncCharList,ref TextLineSegment textSegm)
        {
            foreach (SyncCharacter syncChar in syncCharList)
            {
                // Matches by reference to the segment, so characters in other segments of the same
                // line keep their twins.
                if ( syncChar.SourceCharacter.Parent == textSegm)
                    syncChar.Twins.Clear();
            }
        }

        /// <summary>
        /// Gets the next twin no.
        /// </summary>
        /// <param name="syncCharList">The sync character list.</param>
        /// <param name="startNo">The start no.</param>
        /// <returns></returns>
        public static int GetNextTwinNo(ref List<SyncCharacter> syncCharList, int startNo)
        {
            // A negative startNo starts the scan at 0, and any other value starts just after
            // startNo. Passing -1 therefore includes index 0, which passing 0 would skip.
            if (startNo < 0)
                startNo = 0;
            else
                startNo++;

            for (; startNo < syncCharList.Count; startNo++)
            {
                if (syncCharList[startNo].Twins.Count > 0)
                    return startNo;
            }

            return -1;
        }

        /// <summary>
        /// sucht das nächste Zwillingszeichen im textSegm (mit "startNo+1" beginnend).
        /// </summary>
        /// <param name="syncCharList">The sync character list.</param>
        /// <param name="startNo">The start no.</param>
        /// <param name="textLineSegment">The text line segment.</param>
        /// <returns></returns>
        public static int GetNextTwinNo(ref List<SyncCharacter> syncCharList, int startNo, TextLineSegment textLineSegment)
        {
            if (startNo < 0)
                startNo = 0;
            else
                startNo++;

            for (; startNo < syncCharList.Count; startNo++)
            {
                if (syncCharList[startNo].Twins.Count > 0)
                {
                    TextLineSegment act_textLineSegment = syncCharList[startNo].SourceCharacter.Parent as TextLineSegment;

                    if (act_textLineSegment == textLineSegment)
                        return startNo;
                }
            }

            return -1;
        }

        /// <summary>
        /// Gets the next twin no.
        /// </summary>
        /// <param name="syncCharList">The sync character list.</param>
        /// <param name="startNo">The start no.</param>
        /// <param name="textLine">The text line.</param>
        /// <returns></returns>
        public static int GetNextTwinNo(ref List<SyncCharacter> syncCharList, int startNo, TextLine textLine)
        {
            if (startNo < 0)
                startNo = 0;
            else
                startNo++;

            for (; startNo < syncCharList.Count; startNo++)
            {
                if (syncCharList[startNo].Twins.Count > 0)
                {
                    TextLineSegment act_textLineSegment = syncCharList[startNo].SourceCharacter.Parent as TextLineSegment;

                    // Only characters that have twins are dereferenced, and each of them must sit
                    // in a segment.
                    if (act_textLineSegment.Parent == textLine)
                        return startNo;
                }
            }

            return -1;
        }

        /// <summary>
        /// Gets the next twin no.
        /// </summary>
        /// <param name="syncCharList">The sync character list.</param>
        /// <param name="startNo">The start no.</param>
        /// <param name="textBlock">The text block.</param>
        /// <returns></returns>
        public static int GetNextTwinNo(ref List<SyncCharacter> syncCharList, int startNo,TextBlock textBlock)
        {
            if (startNo < 0)
                startNo = 0;
            else
                startNo++;

            for (; startNo < syncCharList.Count; startNo++)
            {
                if (syncCharList[startNo].Twins.Count > 0)
                {
                    TextLineSegment act_textLineSegment = syncCharList[startNo].SourceCharacter.Parent as TextLineSegment;
                    TextLine act_textLine = act_textLineSegment.Parent as TextLine;

                    if (act_textLine.Parent == textBlock)
                        return startNo;
                }
            }

            return -1;
        }

        /// <summary>
        /// Gets the last twin no same segment.
        /// </summary>
        /// <param name="syncCharListA">The sync character list A.</param>
        /// <param name="syncCharNoA">The sync character no A.</param>
        /// <param name="syncCharListB">The sync character list B.</param>
        /// <returns></returns>
        public static int GetLastTwinNoSameSegm(ref List<SyncCharacter> syncCharListA, int syncCharNoA, ref List<SyncCharacter> syncCharListB)
        {
            // Returns the position within the Twins list, not an index in list B, of the last twin
            // in the leading run of twins that share the first twin's segment. For example, twins
            // in segments S,S,T give 1.
            if (syncCharListA[syncCharNoA].Twins.Count == 0)
                return -1;

            int lastTwinNo = 0;
            int twinNo = syncCharListA[syncCharNoA].Twins[lastTwinNo];
            TextLineSegment firstTwinParentSegm = syncCharListB[twinNo].SourceCharacter.Parent as TextLineSegment;

            for (int i = 1; i < syncCharListA[syncCharNoA].Twins.Count; i++)
            {
                twinNo = syncCharListA[syncCharNoA].Twins[i];

                if (syncCharListB[twinNo].SourceCharacter.Parent == firstTwinParentSegm)
                {
                    lastTwinNo = i;
                }
                else
                {
                    return lastTwinNo;
                }
            }

            return lastTwinNo;
        }

        /// <summary>
        /// Gets the text line.
        /// </summary>
        /// <param name="syncCharList">The sync character list.</param>
        /// <param name="No">The no.</param>
        /// <returns></returns>
        public static TextLine getTextLine(ref List<SyncCharacter> syncCharList, int No)
        {
            TextLineSegment textSegm = syncCharList[No].SourceCharacter.Parent as TextLineSegment;
            if (textSegm == null)
                return null;

            TextLine textLine = textSegm.Parent as TextLine;
            return textLine;
        }

        /// <summary>
        /// Gets the text block.
        /// </summary>
        /// <param name="syncCharList">The sync character list.</param>
        /// <param name="No">The no.</param>
        /// <returns></returns>
        public static TextBlock getTextBlock(ref List<SyncCharacter> syncCharList, int No)
        {
            TextLine textLine = getTextLine(ref syncCharList,No);
            if (textLine == null)
                return null;

            TextBlock textBlock = textLine.Parent as TextBlock;
            return textBlock;
        }

        /// <summary>
        /// entfernt alle leeren Textlines, Textblocks im Document.
        /// </summary>
        /// <param name="page">The page.</param>
        public static void RemoveEmptyChildsInPage(ref EvroLia.DocumentObjects.Page page)
        {
            // Indices advance only when nothing was removed, because removing a child shifts the
            // following items down.
            for (int i = 0; i < page.Blocks.Count; )
            {
                TextBlock textBlock = page.Blocks[i] as TextBlock;

                if (textBlock != null)
                {
                    for (int j = 0; j < textBlock.TextLines.Count; )
                    {
                        TextLine textLine = textBlock.TextLines[j];

                        for (int k = 0; k < textLine.TextLineSegments.Count; )
                        {
                            if (textLine.TextLineSegments[k].Characters.Count == 0)
                                textLine.RemoveChild(textLine.TextLineSegments[k]);
                            else
                                k++;
                        }

                        if (textLine.TextLineSegments.Count == 0)
                            textBlock.RemoveChild(textLine);
                        else
                            j++;
                    }

                    if (textBlock.TextLines.Count == 0)
                        page.RemoveChild(textBlock);
                    else
                        i++;
                }
                else
                    i++;
            }
        }

        /// <summary>
        /// entfernt das zeichen aus dem Document und löscht parent container, wenn es "nötig" s.
        /// </summary>
        /// <param name="character">The character.</param>
        public static void RemoveCharaterAndCleanParent(ref EvroLia.DocumentObjects.Character character)
        {
            TextLineSegment textSegm = character.Parent as TextLineSegment;
            // The character is removed only if its parent is a segment. Emptied segments, lines
            // and blocks are then removed upward in turn.
            if (textSegm != null && textSegm.Characters.Count > 0)
            {
                textSegm.RemoveChildAndAdjustBoundarySpaces(character);

                if (textSegm.Characters.Count == 0)
                    RemoveSegmentAndCleanParent(ref textSegm);
            }
        }

        /// <summary>
        /// entfernt das segment aus dem Document und löscht parent container, wenn es "nötig" s.
        /// </summary>
        /// <param name="textLineSegment">The text line segment.</param>
        public static void RemoveSegmentAndCleanParent(ref TextLineSegment textLineSegment)
        {
            TextLine line = textLineSegment.Parent as TextLine;

            if (line != null)
            {
                line.RemoveChild(textLineSegment);

                if (line.TextLineSegments.Count == 0)
                    RemoveLineAndCleanParent(ref line);
            }
        }

        /// <summary>
        /// entfernt die zeile aus dem Document und löscht parent container, wenn es "nötig" s.
        /// </summary>
        /// <param name="textLine">The text line.</param>
        public static void RemoveLineAndCleanParent(ref TextLine textLine)
        {
            TextBlock block = textLine.Parent as TextBlock;

            if (block != null)
            {
                block.RemoveChild(textLine);

                if (block.TextLines.Count == 0)
                {
                    // The block is assumed to sit in a Page, because a null Page here throws.
                    Page page = block.Parent as Page;
                    page.RemoveChild(block);
                }
            }
        }

        /// <summary>
        /// löscht die SyncChars in einer TextLineSegment.
        /// </summary>
        /// <param name="syncCharListA">The sync character list A.</param>
        /// <param name="syncCharNoA">The sync character no A.</param>
        /// <param name="syncCharListB">The sync character list B.</param>
        public static void DeleteSyncTextLineSegment(ref List<SyncCharacter> syncCharListA, int syncCharNoA, ref List<SyncCharacter> syncCharListB)
        {
            TextLineSegment textSegm = syncCharListA[syncCharNoA].SourceCharacter.Parent as TextLineSegment;  // Parent

            if (textSegm == null)
                return;

            int firstCharIndex = syncCharNoA;  // index auf erstes zeichen in diesen liste im TextLineSegment
            int lastCharIndex = syncCharNoA;   // index auf letzte zeichen in diesen liste im TextLineSegment

            // Widens the range in both directions to cover the contiguous run of characters with
            // the same parent segment.
            for (int j = syncCharNoA; j >= 0 && syncCharListA[j].SourceCharacter.Parent == textSegm; j--)
            {
                firstCharIndex = j;
            }

            for (int j = syncCharNoA; j < syncCharListA.Count && syncCharListA[j].SourceCharacter.Parent == textSegm; j++)
            {
                lastCharIndex = j;
            }

            // Twin links are stored on both sides, so each link is removed from the B character
            // before it is removed from the A character. The loop continues until no twins remain.
            for (int i = firstCharIndex; i <= lastCharIndex; i++)
            { 
                while (syncCharListA[i].Twins.Count > 0)
                {
                    int TwId = syncCharListA[i].Twins[0];
                    syncCharListB[TwId].Twins.Remove(i);
                    syncCharListA[i].Twins.Remove(TwId);
                }

                syncCharListA[i].SetUsed();
            }

            // Removal runs as a second pass so that the parent checks in the first pass still see
            // an intact segment. A character whose parent is already null is skipped.
            for (int i = firstCharIndex; i <= lastCharIndex; i++)
            {
                Character character = syncCharListA[i].SourceCharacter;

                if (syncCharListA[i].SourceCharacter.Parent != null)
                {
                    RemoveCharaterAndCleanParent(ref character);
                }
            }
        }
    }

}
