/*
 * Static yes/no tests used to match characters from two sources. Each test works on character
 * geometry or on two lists of SyncCharacter, where each entry's Twins holds indices into the other
 * list. The geometric tests compare parallelogram edges, centres and overlap percentages, taking
 * into account the orientation returned by GetDirection. The twin tests follow an index from list
 * A into list B and back through B's Twins. They report whether that round trip stays on the same
 * line, segment or character, and the segment and line variants examine only the contiguous run of
 * entries that starts at the given index. checkCase1HitCount combines these checks into one ratio
 * decision. The class keeps no state apart from two overlap constants.
 */
using System;
using System.Linq;
using EvroLia.Geometry;
using System.Collections.Generic;

using EvroLia.TextSync.Helper;
using EvroLia.DocumentObjects;

namespace EvroLia.TextSync.Check
{
	/// <summary>
	/// All members are static, so no instance or inherited state is read by these tests.
	/// </summary>
	public class TextSyncCheck : TextSynchronizer
	{
		/// <summary>
		/// Thresholds for IsCharMinOverlap, which requires each percentage to strictly exceed these
		/// values.
		/// </summary>
		private const int MinOverlapXPecentage = 60;
		private const int MinOverlapYPecentage = 70;
		
		/// <summary>
		/// Shrinks pdfGeom along its orientation and then tests whether icrGeom's centre falls
		/// inside the shrunken edges, with the edges themselves included. For North and South, a
		/// height of 48 gives a margin of 12: P0 and P1 move by 6 and P2 moves by 12. North shifts
		/// toward larger Y and South toward smaller Y.
		/// </summary>
		public static bool IsIcrOverlapPdfParallelogram(IntParallelogram icrGeom, IntParallelogram pdfGeom)
		{
    		int p0X, p0Y, p1X, p1Y, p2X, p2Y;
			switch (pdfGeom.GetDirection()) {
				case Compass.North:
					var margin = (pdfGeom.Bottom - pdfGeom.Top)/4;
					var line1Offset = margin / 2;
		    		p0X 		= pdfGeom.P0.X;
		    		p0Y 		= pdfGeom.P0.Y + line1Offset;
					p1X			= pdfGeom.P1.X;
		    		p1Y    		= pdfGeom.P1.Y + line1Offset;
		    		p2X 		= pdfGeom.P2.X;
		    		p2Y   		= pdfGeom.P2.Y + margin;
					break;
				case Compass.South:
					margin = (pdfGeom.Bottom - pdfGeom.Top)/4;
					line1Offset = margin / 2;
		    		p0X 		= pdfGeom.P0.X;
		    		p0Y 		= pdfGeom.P0.Y - line1Offset;
					p1X			= pdfGeom.P1.X;
					p1Y    		= pdfGeom.P1.Y - line1Offset;
					p2X 		= pdfGeom.P2.X;
					p2Y   		= pdfGeom.P2.Y - margin;
					break;
				case Compass.West:
					// West moves the box toward larger X; with width 40 the edge shifts by 5 and P2
					// by 10.
					var width = (pdfGeom.Right - pdfGeom.Left)/4;
					var style1Offset = width / 2;
		    		p0X 		= pdfGeom.P0.X + style1Offset;
		    		p0Y 		= pdfGeom.P0.Y;
					p1X			= pdfGeom.P1.X + style1Offset;
					p1Y    		= pdfGeom.P1.Y;
					p2X 		= pdfGeom.P2.X + width;
					p2Y   		= pdfGeom.P2.Y;
					break;
				case Compass.East:
					// East is the mirror case, so the points move toward smaller X.
					width = (pdfGeom.Right - pdfGeom.Left)/4;
					style1Offset = width / 2;
		    		p0X 		= pdfGeom.P0.X - style1Offset;
		    		p0Y 		= pdfGeom.P0.Y;
					p1X			= pdfGeom.P1.X - style1Offset;
					p1Y    		= pdfGeom.P1.Y;
					p2X 		= pdfGeom.P2.X - width;
					p2Y   		= pdfGeom.P2.Y;
					break;
				// Any other orientation copies pdfGeom unchanged, so the test becomes a plain
				// centre-in-box check.
				default:
		    		p0X = pdfGeom.P0.X;
		    		p0Y = pdfGeom.P0.Y;
					p1X = pdfGeom.P1.X;
		    		p1Y = pdfGeom.P1.Y;
		    		p2X = pdfGeom.P2.X;
		    		p2Y = pdfGeom.P2.Y;
		    		break;
			}
			var pdfGeomOffsetted = new IntParallelogram(p0X, p0Y, p1X, p1Y, p2X, p2Y);
    
			return (icrGeom.Center.Y >= pdfGeomOffsetted.Top &&
					icrGeom.Center.Y <= pdfGeomOffsetted.Bottom &&
					icrGeom.Center.X >= pdfGeomOffsetted.Left &&
					icrGeom.Center.X <= pdfGeomOffsetted.Right);
		}
		
		/// <summary>
		/// Uses strict comparisons, so boxes that only share an edge do not overlap.
		/// </summary>
		public static bool IsSyncCharOverlap(SyncCharacter syncCharA, SyncCharacter syncCharB)
		{
			return syncCharA.Bottom > syncCharB.Top &&
				syncCharA.Top < syncCharB.Bottom &&
				syncCharA.Right > syncCharB.Left &&
				syncCharA.Left < syncCharB.Right;
		}
		
		/// <summary>
		/// Each of the four edges may differ by up to 15 in either direction, inclusive. For
		/// example, a Top of 100 matches 115 but does not match 116.
		/// </summary>
		public static bool IsSamePosition(IntParallelogram geomA, IntParallelogram geomB)
		{
			return geomA.Top + 15 >= geomB.Top &&
				geomA.Top - 15 <= geomB.Top &&
				geomA.Bottom + 15 >= geomB.Bottom &&
				geomA.Bottom - 15 <= geomB.Bottom &&
				geomA.Left + 15 >= geomB.Left &&
				geomA.Left - 15 <= geomB.Left &&
				geomA.Right + 15 >= geomB.Right &&
				geomA.Right - 15 <= geomB.Right;
		}
		
		/// <summary>
		/// A may stick out of B by up to 10 on each side. For example, A.Top 95 still passes
		/// against B.Top 100, because 95 + 10 &gt;= 100.
		/// </summary>
		public static bool IsAInsideB(IntParallelogram geomA, IntParallelogram geomB)
		{
			return geomA.Top + 10 >= geomB.Top &&
				geomA.Bottom - 10 <= geomB.Bottom &&
				geomA.Left + 10 >= geomB.Left &&
				geomA.Right - 10 <= geomB.Right;
		}
	
		/// <summary>
		/// Requires the same orientation. For North and South the vertical spans must overlap
		/// strictly; for East and West the horizontal spans must. Any orientation outside these
		/// four cases returns false.
		/// </summary>
		public static bool IsGeometryInLine(IntParallelogram geomA, IntParallelogram geomB)
		{
			if (geomA.GetDirection() == geomB.GetDirection()) {
				switch (geomA.GetDirection()) {
					case Compass.North:
					case Compass.South:
						if (geomA.Bottom > geomB.Top && geomA.Top < geomB.Bottom) {
							return true;
						}
						break;
					case Compass.East:
					case Compass.West:
						if (geomA.Left < geomB.Right && geomA.Right > geomB.Left) {
							return true;
						}
						break;
				}
			}
		    return false;
		}
		
		/// <summary>
		/// When the two boxes share a line, the test compares side edges in the reading direction.
		/// Otherwise it compares the far edge across lines. For example, for North, B counts as
		/// behind when its Bottom lies below A's Bottom.
		/// </summary>
		public static bool IsGeomBBehindGeomA(IntParallelogram geomA, IntParallelogram geomB)
		{
		    if (geomA.GetDirection() == geomB.GetDirection()) {
		        if (IsGeometryInLine(geomA, geomB)) {
					switch (geomA.GetDirection()) {
						case Compass.North:
							if (geomA.Left < geomB.Left || geomA.Right < geomB.Right) {
								return true;
							}
							break;
						case Compass.South:
							if (geomA.Left > geomB.Left || geomA.Right > geomB.Right) {
								return true;
							}
							break;
						case Compass.East:
							if (geomA.Top < geomB.Top || geomA.Bottom < geomB.Bottom) {
								return true;
							}
							break;
						case Compass.West:
							if (geomA.Top > geomB.Top || geomA.Bottom > geomB.Bottom) {
								return true;
							}
							break;
					}
		        } else {
					switch (geomA.GetDirection()) {
						case Compass.North:
							if (geomB.Bottom > geomA.Bottom) { return true; }
							break;
						case Compass.South:
							if (geomB.Top < geomA.Top) { return true; }
							break;
						case Compass.East:
							if (geomB.Left < geomA.Left) { return true; }
							break;
						case Compass.West:
							if (geomB.Right > geomA.Right) { return true; }
							break;
					}
		        }
		    }
		    return false;
		}
		
		/// <summary>
		/// Compares every listed entry with the SegmNo of the first entry, so the index list must
		/// not be empty.
		/// </summary>
		public static bool IsSyncCharsInSameSegment(ref List<SyncCharacter> syncChars, List<int> syncCharsNo)
		{
    		int refSegmNo = syncChars[syncCharsNo[0]].SegmNo;
    		foreach (var i in syncCharsNo) {
		        if (syncChars[i].SegmNo != refSegmNo) { return false; }
		    }
		    return true;
		}
		
		public static bool IsSyncCharsInSameLine(ref List<SyncCharacter> syncChars, List<int> syncCharsNo)
		{
    		int refLineNo = syncChars[syncCharsNo[0]].LineNo;
    		foreach (var i in syncCharsNo) {
		        if (syncChars[i].LineNo != refLineNo) { return false; }
		    }
		    return true;
		}

		/// <summary>
		/// Overload for exactly two indices.
		/// </summary>
		public static bool IsSyncCharsInSameLine(ref List<SyncCharacter> syncChars, int syncCharNo1, int syncCharNo2)
		{
		    return syncChars[syncCharNo1].LineNo == syncChars[syncCharNo2].LineNo;
		}
		
		/// <summary>
		/// Returns true when rightChar's P0 is on the line through leftChar's P0 and E2 or on its
		/// non-negative side. A distance of zero therefore counts as left-to-right.
		/// </summary>
		public static bool IsCharSequenceLeftRight(Character leftChar, Character rightChar)
		{
		    return rightChar.Geometry.P0.GetRelativeDistanceFromLine(leftChar.Geometry.P0, leftChar.Geometry.E2) >= 0;
		}

		/// <summary>
		/// Walks consecutive pairs and fails as soon as a character, tested as the left one, has
		/// its predecessor on the non-negative side. A single-entry list passes.
		/// </summary>
		public static bool IsSyncCharsString(ref List<SyncCharacter> syncChars, List<int> syncCharsNo)
		{
		    var charB = syncChars[syncCharsNo[0]].SourceCharacter;
			for (int i = 1; i < syncCharsNo.Count; i++) {
		    	var charA = syncChars[syncCharsNo[i]].SourceCharacter;
		        if (IsCharSequenceLeftRight(charA, charB)) { return false; }
				charB = charA;
		    }
		    return true;
		}
		
		/// <summary>
		/// Each entry must have exactly one twin, and that twin must equal the first entry's twin.
		/// The first entry therefore needs at least one twin, or Twins[0] throws.
		/// </summary>
		public static bool IsSyncCharsSameTwin(ref List<SyncCharacter> syncChars, List<int> syncCharsNo)
		{
    		int refTwin = syncChars[syncCharsNo[0]].Twins[0];
		    foreach (var i in syncCharsNo) {
		        if (syncChars[i].Twins.Count != 1) { return false; }
		        if (refTwin != syncChars[i].Twins[0]) { return false; }
		    }
		    return true;
		}
		
		/// <summary>
		/// Compares with ==, checking every pair, so the cost is the product of the two list
		/// lengths.
		/// </summary>
		public static bool IsCharacterInList(ref List<Character> charListA, ref List<Character> charListB)
		{
		    foreach (var chA in charListA) {
		        foreach (var chB in charListB) {
		            if (chA == chB) { return true; }
		        }
		    }
		    return false;
		}
		
		/// <summary>
		/// Follows a round trip from A through each B twin and back into A. Returns true if any
		/// entry it lands on has a LineNo different from the starting entry's.
		/// </summary>
		public static bool IsCharacterBrokenToLines(ref List<SyncCharacter> charListA, int syncCharNoA, ref List<SyncCharacter> charListB)
		{
		    int lineA = charListA[syncCharNoA].LineNo;
		    foreach (var syncCharNoB in charListA[syncCharNoA].Twins) {
		        foreach (var syncCharNoLineA in charListB[syncCharNoB].Twins) {
		            if (lineA != charListA[syncCharNoLineA].LineNo) { return true; }
		        }
		    }
		    return false;
		}
		
		/// <summary>
		/// Performs the round-trip check for each entry from syncCharNoA onward that has the same
		/// Parent. It stops at the first entry with another Parent, so only a contiguous run is
		/// examined.
		/// </summary>
		public static bool IsSegmentBrokenToLines(ref List<SyncCharacter> charListA, int syncCharNoA, ref List<SyncCharacter> charListB)
		{
		    TextLineSegment segmA;
		    for (segmA = charListA[syncCharNoA].SourceCharacter.Parent as TextLineSegment;
		        syncCharNoA < charListA.Count && segmA == charListA[syncCharNoA].SourceCharacter.Parent; syncCharNoA++) {
		        foreach (var syncCharNoB in charListA[syncCharNoA].Twins) {
		            foreach (var syncCharNoLineA in charListB[syncCharNoB].Twins) {
		                if (segmA != charListA[syncCharNoLineA].SourceCharacter.Parent) { return true; }
		            }
		        }
		    }
		    return false;
		}
	 
		/// <summary>
		/// Same scan as IsSegmentBrokenToLines, but the run is bounded by LineNo and the comparison
		/// is made on LineNo.
		/// </summary>
		public static bool IsLineBrokenToLines(ref List<SyncCharacter> charListA, int syncCharNoA, ref List<SyncCharacter> charListB)
		{
		    int lineA;
		    for (lineA = charListA[syncCharNoA].LineNo;
		        syncCharNoA < charListA.Count && lineA == charListA[syncCharNoA].LineNo; syncCharNoA++) {
		        foreach (var syncCharNoB in charListA[syncCharNoA].Twins) {
		            foreach (var syncCharNoLineA in charListB[syncCharNoB].Twins) {
		                if (lineA != charListA[syncCharNoLineA].LineNo) { return true; }
		            }
		        }
		    }
		    return false;
		}
	 
		/// <summary>
		/// Checks the start entry, then scans backward and forward while the Parent stays the same.
		/// Any used entry makes the result false.
		/// </summary>
		public static bool IsSegmentCharatersNotUsed(ref List<SyncCharacter> charListA, int syncCharNoA)
		{
		    if (charListA[syncCharNoA].IsUsed()) { return false; }
		    var segmA = charListA[syncCharNoA].SourceCharacter.Parent as TextLineSegment;
		    for (int i = syncCharNoA - 1; i >= 0 && segmA == charListA[i].SourceCharacter.Parent ; i--) {
		        if (charListA[i].IsUsed()) { return false; }
		    }
		    for (int i = syncCharNoA + 1; i < charListA.Count && segmA == charListA[i].SourceCharacter.Parent; i++) {
		        if (charListA[i].IsUsed()) { return false; }
		    }
		    return true;
		}
	 
		/// <summary>
		/// Lists shorter than 15 pass outright. A result of false is also returned when fewer than
		/// two thirds of B is usable: for 30 entries, 19 usable fails (57 &lt; 60), while 20 usable
		/// continues.
		/// </summary>
		public static bool checkCase1HitCount(ref List<SyncCharacter> SyncCharAList, ref List<SyncCharacter> SyncCharBList, bool checkOrientation)
		{
        	var hits = 0;
        	var hitsSameCodeProposal = 0;
        	var charCnt = Math.Min(SyncCharAList.Count, SyncCharBList.Count);
		    if (charCnt < 15) { return true; }
		    var useableSyncCharsB = 0;
		    for (var i = 0; i < SyncCharBList.Count; ++i) {
		        if (IsCharacterUsable(SyncCharBList[i].SourceCharacter)) { ++useableSyncCharsB; }
		    }
		    if (useableSyncCharsB * 3 < SyncCharBList.Count * 2) { return false; }
		    // Returns true when the usable B count exceeds 1.5 times A's count.
		    if (useableSyncCharsB * 2 > SyncCharAList.Count * 3) { return true; }
		    // An A index counts as a hit when any B twin links back to it. A shared proposal code
		    // additionally counts it toward hitsSameCodeProposal. The break leaves only the inner
		    // loop, and each index is counted at most once.
		    for (int i = 0; i < SyncCharAList.Count; i++) {
		        bool slotWithSameCodeProposalFound = false;
				bool slotFound = false;
				foreach (int j in SyncCharAList[i].Twins) {
		            // When checkOrientation is set, B twins with a different orientation are
		            // ignored.
		            if (checkOrientation && SyncCharBList[j].SourceCharacter.Geometry.GetDirection() != SyncCharAList[i].SourceCharacter.Geometry.GetDirection()) { continue; }
		            foreach (int k in SyncCharBList[j].Twins) {
		                if (i != k) { continue; }
						slotFound = true;
    		            if (IsEqualCharProposalCode(SyncCharAList[k].SourceCharacter, SyncCharBList[j].SourceCharacter))
						{
		                    slotWithSameCodeProposalFound = true;
		                    break;
		                }
		            }
		        }
		        if (slotFound) { ++hits; }
		        if (slotWithSameCodeProposalFound) { ++hitsSameCodeProposal; }
		    }
		    // Without the orientation check, a B segment in which no character has twins adds its
		    // full length to hits. For example, a segment of four twinless characters adds 4.
		    if (!checkOrientation) {
        		for (int i = 0; i < SyncCharBList.Count; ) {
					if (SyncCharBList[i].Twins.Count == 0) {
						int j;
						for (j = i - 1; j >= 0 && SyncCharBList[j].SourceCharacter.Parent == SyncCharBList[i].SourceCharacter.Parent && SyncCharBList[j].Twins.Count == 0; --j) { }
						// An earlier character of the same segment has twins, so the segment is
						// not fully twinless and the scan moves on by one.
						if (j >= 0 && SyncCharBList[j].SourceCharacter.Parent == SyncCharBList[i].SourceCharacter.Parent && SyncCharBList[j].Twins.Count > 0) {
							i++;
						}
						else {
							int charsWithoutTwin = 0;
							for (j = j + 1; j < SyncCharBList.Count && SyncCharBList[j].SourceCharacter.Parent == SyncCharBList[i].SourceCharacter.Parent; j++) {
								if (SyncCharBList[j].Twins.Count == 0) { charsWithoutTwin++; }
							}
							// Compares the twinless count with the segment's full Characters list.
							// A partial run inside the list does not count.
							if (charsWithoutTwin == ((TextLineSegment)SyncCharBList[i].SourceCharacter.Parent).Characters.Count) {
		                    	hits += ((TextLineSegment)SyncCharBList[i].SourceCharacter.Parent).Characters.Count;
		                	}
		                	// Jumps past the run of the whole segment so that it is counted only
		                	// once.
		                	i = j;
		                }
		            }
		            else {
		                ++i;
		            }
		        }
		    }
		    if (hits > 0) {
		        if (checkOrientation) {
		            // Uses integer percentages. For example, charCnt 40 with hits 5 gives 12,
		            // which exceeds 10; one same-code hit gives 100/5 = 20, so the result is true.
		            if ((hits * 100 / charCnt > 10) && (hitsSameCodeProposal * 100 / hits > 10)) { return true; }
		        }
		        else {
		            // For example, with charCnt 40, 3 hits give 7 and pass, while 2 hits give
		            // exactly 5 and fail.
		            if (hits * 100 / charCnt > 5) { return true; }
		        }
		    }
		    return false;
		}
	 
		/// <summary>
		/// A character is unusable when, along its orientation, it is more than 15 times longer
		/// than its width and that width exceeds 5. For example, width 6 with height 91 fails,
		/// while height 90 passes.
		/// </summary>
		private static bool IsCharacterUsable(Character ch)
		{
	 		var width = ch.Geometry.GetWidth();
	 		var height = ch.Geometry.GetHeight();
			if (ch.Geometry.GetDirection() == Compass.North || ch.Geometry.GetDirection() == Compass.South)
			{
		    	if (width > 5 && height > width * 15) { return false; }
		    }
		    else {
		    	if (height > 5 && width > height * 15) { return false; }
		    }
		    return true;
		}
	 
		/// <summary>
		/// Requires each index to be exactly one more than the previous one: [3,4,5] passes and
		/// [3,5] fails. Empty and single-entry lists pass.
		/// </summary>
		public static bool IsTwinListLinear(List<int> TwinList)
		{
		    for (var i=1; i < TwinList.Count; ++i) {
		        if (TwinList[i-1] + 1 != TwinList[i] ) { return false; }
		    }
		    return true;
		}
	 
		public static bool IsTwinSameCode(SyncCharacter syncChar1, ref List<SyncCharacter> syncCharList2)
		{
		    foreach (var syncCharNo2 in syncChar1.Twins) {
				if (IsEqualCharProposalCode(syncChar1.SourceCharacter, syncCharList2[syncCharNo2].SourceCharacter)) { return true; }
		    }
		    return false;
		}

		/// <summary>
		/// Returns true if any pair of proposals shares a Code. A character with no proposals never
		/// matches.
		/// </summary>
		public static bool IsEqualCharProposalCode(Character charA, Character charB)
		{
			foreach (var prpSB in charB.Proposals) {
				foreach (var prpSA in charA.Proposals) {
					if (prpSA.Code == prpSB.Code) { return true; }
				}
			}
		    return false;
		}
	 
		/// <summary>
		/// Only B characters whose geometry overlaps charA strictly are considered. A match also
		/// needs equal Code, CodeSource and CodeConfidence.
		/// </summary>
		public static bool IsCharInProposalList(Character charA,  List<Character> charListB)
		{
		    foreach (var prpSA in charA.Proposals) {
		        foreach (var chSB in charListB) {
		            if (charA.Geometry.Bottom > chSB.Geometry.Top &&
		                charA.Geometry.Top < chSB.Geometry.Bottom &&
		                charA.Geometry.Right > chSB.Geometry.Left &&
		                charA.Geometry.Left < chSB.Geometry.Right) {
		                foreach (var prpSB in chSB.Proposals) {
		                    if (prpSA.Code == prpSB.Code &&
		                        prpSA.CodeSource == prpSB.CodeSource &&
		                        prpSA.CodeConfidence == prpSB.CodeConfidence) { return true; }
		                }
		            }
		        }
		    }
		    return false;
		}
		
		public static bool IsCharMinOverlap(SyncCharacter syncCharA, SyncCharacter syncCharB)
		{		
			return (GetSyncCharOverlapXPercentage(ref syncCharA, ref syncCharB) > MinOverlapXPecentage) &&
				(GetSyncCharOverlapYPercentage(ref syncCharA, ref syncCharB) > MinOverlapYPecentage);
		}
		
		/// <summary>
		/// Measures the overlap against the narrower width. For example, spans 0–10 and 4–24
		/// overlap by 6 out of 10, which is 60% and does not exceed the 60 threshold. A zero width
		/// makes the overlap non-positive, so the division is never reached.
		/// </summary>
		private static int GetSyncCharOverlapXPercentage(ref SyncCharacter syncCharA, ref SyncCharacter syncCharB)
		{
			int percentOverlapX = 0;
			int diffX = Math.Min(syncCharA.Right, syncCharB.Right) - Math.Max(syncCharA.Left, syncCharB.Left);
			if (diffX > 0) {
				percentOverlapX = diffX * 100 / Math.Min(syncCharA.Right - syncCharA.Left, syncCharB.Right - syncCharB.Left);
			}
			return percentOverlapX;
		}

		private static int GetSyncCharOverlapYPercentage(ref SyncCharacter syncCharA, ref SyncCharacter syncCharB)
		{
			int percentOverlapY = 0;
			int diffY = Math.Min(syncCharA.Bottom, syncCharB.Bottom) - Math.Max(syncCharA.Top, syncCharB.Top);
			if (diffY > 0) {
				percentOverlapY = diffY * 100 / Math.Min(syncCharA.Bottom - syncCharA.Top, syncCharB.Bottom - syncCharB.Top);
			}
			return percentOverlapY;
		}
		
		//consistency checks
		public static bool CheckAllTwinsInSameSegment(ref List<SyncCharacter> syncCharacters, List<int> twinList)
		{
			// An empty list returns false. Twins whose Parent is not a TextLineSegment are
			// skipped.
			if (twinList.Count <= 0) { return false; }
			var segmA = syncCharacters[twinList[0]].SourceCharacter.Parent as TextLineSegment;
			for (int i = 1; i < twinList.Count; i++) {
				var segmB = syncCharacters[twinList[i]].SourceCharacter.Parent as TextLineSegment;
				if (segmB != null && segmB != segmA) {
					return false;
				}
			}
			return true;
		}
		
		public static bool CheckAllTwinsInSameLine(ref List<SyncCharacter> syncCharacters, List<int> twinList)
		{
			// The first entry's Parent is dereferenced without a check, so the list must be
			// non-empty and that Parent must be a TextLineSegment. Later entries that lack a
			// segment or line are skipped.
			var segmA = syncCharacters[twinList[0]].SourceCharacter.Parent as TextLineSegment;
			var lineA = segmA.Parent as TextLine;
			for (int i = 1; i < twinList.Count; i++) {
				var segmB = syncCharacters[twinList[i]].SourceCharacter.Parent as TextLineSegment;
				if (segmB != null) {
					var lineB = segmB.Parent as TextLine;;
					if (lineB != null && lineB != lineA) {
						return false;
					}
				}
			}
			return true;
		}
		
		public static bool CheckAllTwinsInSameBlock(ref List<SyncCharacter> syncCharacters, List<int> twinList)
		{
			// The reference block is the first block that resolves through segment and line.
			// Entries that do not resolve are ignored, and an empty list returns true.
			TextBlock blockA = null;
			for (int i = 0; blockA == null && i < twinList.Count; i++) {
				var segmA = syncCharacters[twinList[i]].SourceCharacter.Parent as TextLineSegment;
				if (segmA != null) {
					var lineA = segmA.Parent as TextLine;;
					if (lineA != null) {
						blockA = lineA.Parent as TextBlock;
					}
				}
			}
			for (int i = 0; i < twinList.Count; i++) {
				var segmB = syncCharacters[twinList[i]].SourceCharacter.Parent as TextLineSegment;
				if (segmB != null) {
	    			var lineB = segmB.Parent as TextLine;;
	    			if (lineB != null) {
	    				var blockB = lineB.Parent as TextBlock;
	    				if (blockB != null && blockB != blockA) {
							return false;
						}
					}
				}
			}
			return true;
		}
	}
}
