using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using EvroLia.DocumentObjects;

namespace EvroLia.LogicalLayout
{
	/// <summary> It iterates the characters of a document or a block and generates font and size statistics from those that have a proposal
	/// that comes from PDF </summary>
	public class PDFFontStatisticsGenerator
	{
		private StreamWriter _lineDataStream;
		private StreamWriter _blockDataStream;
		#region Constructor

		/// <summary> Constructor without parameters. No file is used to write the numerical results of the analysis. </summary>
		public PDFFontStatisticsGenerator()
		{
		}

		/// <summary> Constructor with parameters. Writes the information of lines and block into files. The files should be open when using this
		/// constructor. </summary>
		/// <param name="lineDataStream"> File where the information of each line is going to be written. It is allowed to pass a null pointer, and
		/// nothing will be written into it. </param>
		/// <param name="blockDataStream"> File where the information of each block is going to be written. It is allowed to pass a null pointer,
		/// and nothing will be written into it. </param>
		public PDFFontStatisticsGenerator(StreamWriter lineDataStream, StreamWriter blockDataStream)
		{
			_lineDataStream = lineDataStream;
			_blockDataStream = blockDataStream;
		}

		#endregion
		/// <summary> Iterates all the characters of a block to generate the font and size statistics of a text line based on the information that comes from PDF. </summary>
		/// <param name="line">The text line. </param>
		/// <returns> Returns a struct of type PDFLineFontInfo. </returns>
		public PDFLineFontInfo GenerateLineFontInfo(TextLine line)
		{
			PDFLineFontInfo lineInfo = new PDFLineFontInfo();
			lineInfo.FamilyStyles = new List<UInt32>();
			lineInfo.FamilyStyleCounts = new List<UInt32>();
			lineInfo.Sizes = new List<Int32>();
			lineInfo.SizeCounts = new List<UInt32>();
			foreach (IDocumentObject iDocObjt in line.Children)
			{
				TextLineSegment lineSegment = (TextLineSegment)iDocObjt;
				foreach (IDocumentObject iDocObjt2 in lineSegment.Children)
				{
					Character ch = (Character)iDocObjt2;
					// Only the best PDF-extraction proposal of each character counts; characters
					// without one are ignored.
					CharacterProposal pdfProposal = ch.GetBestProposalOfSource(Source.PDF);
					if (pdfProposal != null)
					{
						bool store = EnterFamilyStyleInfo(pdfProposal, ref lineInfo);
						if (store) // Not to store unknown family information
						{
							// The size is counted only when the family is valid, so the size
							// counts and the family-style counts cover the same characters.
							EnterSizeInfo(pdfProposal, ref lineInfo);
						}
					}
				}
			}
			// A line with no valid PDF family gives an empty string and is not written.
			if (_lineDataStream != null)
			{
				string datum = lineInfo.ToString();
				if (datum.Length > 0)
				{
					_lineDataStream.WriteLine(datum);
				}
			}
			return (lineInfo);
		}

		/// <summary> Iterates all the characters of a block to generate the font and size statistics of a block based on the information that comes from PDF. </summary>
		/// <param name="block">The text block. </param>
		/// <returns> Returns a struct of type PDFBlockFontInfo. </returns>
		public PDFBlockFontInfo GenerateBlockFontInfo(TextBlock block)
		{
			PDFBlockFontInfo blockInfo = new PDFBlockFontInfo();
			blockInfo.FamilyStyles = new List<List<UInt32>>();
			blockInfo.FamilyStyleCounts = new List<UInt32>();
			blockInfo.Sizes = new List<List<Int32>>();
			blockInfo.SizeCounts = new List<UInt32>();
			foreach (IDocumentObject iDocObjt in block.Children)
			{
				TextLine line = (TextLine)iDocObjt;
				PDFLineFontInfo lineInfo = GenerateLineFontInfo(line);
				// Lines with no valid PDF family are left out of both the family and size
				// statistics of the block.
				bool store = EnterFamilyStyleInfo(lineInfo, ref blockInfo);
				if (store) // Not to store unknown family information
				{
					EnterSizeInfo(lineInfo, ref blockInfo);
				}
			}
			if (_blockDataStream != null)
			{
				string datum = blockInfo.ToString();
				if (datum.Length > 0)
				{
					_blockDataStream.WriteLine(datum);
				}
			}
			return (blockInfo);
		}

		/// <summary> Iterates all the characters of a document to generate the font and size statistics of the document based on the information that comes from PDF. </summary>
		/// <param name="document">The document. </param>
		public void GenerateDocumentFontInfo(Document document)
		{
			foreach (Page page in document.Pages)
			{
				foreach (IBlock ibloque in page.Blocks)
				{
					TextBlock block = ibloque as TextBlock;
					if (block != null)
					{
						// The returned statistics are dropped; the only effect is what the streams
						// write.
						GenerateBlockFontInfo(block);
					}
				}
			}
		}

		#region static public functions

		/// <summary> To compare two lists of families with styles. </summary>
		/// <param name="list1">The first list. </param>
		/// <param name="list2">The second list.</param>
		/// <returns>Returns -1 if list1 is smaller than list2, 0 of they are the same, 1 if list1 is bigger than list2 </returns>
		static public int CompareFamilyStyles(List<uint> list1, List<uint> list2)
		{
			int ret = 0;
			// A lexicographic comparison. When one list is a prefix of the other, the longer one
			// ranks higher, for example {1,2} < {1,2,3} and {1,3} > {1,2,3}.
			int listToCompareCount = list1.Count < list2.Count ? list1.Count : list2.Count;
			for (int i = 0; i < listToCompareCount; i++)
			{
				if (list1[i] < list2[i])
				{
					ret = -1;
					break;
				}
				else
					if (list1[i] > list2[i])
				{
					ret = 1;
					break;
				}
			}
			if (ret == 0)
			{
				if (list1.Count > listToCompareCount)
					ret = 1;
				else
					if (list2.Count > listToCompareCount)
					ret = -1;
			}
			return (ret);
		}

		/// <summary> To compare two lists of sizes. </summary>
		/// <param name="list1">The first list. </param>
		/// <param name="list2">The second list.</param>
		/// <returns>Returns -1 if list1 is smaller than list2, 0 of they are the same, 1 if list1 is bigger than list2 </returns>
		static public int CompareSizes(List<Int32> list1, List<Int32> list2)
		{
			int ret = 0;
			int listToCompareCount = list1.Count < list2.Count ? list1.Count : list2.Count;
			for (int i = 0; i < listToCompareCount; i++)
			{
				if (list1[i] < list2[i])
				{
					ret = -1;
					break;
				}
				else
					if (list1[i] > list2[i])
				{
					ret = 1;
					break;
				}
			}
			if (ret == 0)
			{
				if (list1.Count > listToCompareCount)
					ret = 1;
				else
					if (list2.Count > listToCompareCount)
					ret = -1;
			}
			return (ret);
		}

		#endregion
		#region private auxiliary functions

		/// <summary> Enters the family-style statistics information of the character in a structure of type PDFLine Font Info. </summary>
		/// <param name="pdfProposal">The pdfProposal. </param>
		/// <param name="lineInfo">A reference to a structure of type PDFLineFontInfo. </param>
		/// <returns>Returns true if the proposal represents a valid family, false otherwise. </returns>
		private bool EnterFamilyStyleInfo(CharacterProposal pdfProposal, ref PDFLineFontInfo lineInfo)
		{
			// Only the first font property of the proposal is read.
			uint FontFamilyStyle = pdfProposal.FontProperties[0].FontFamilyStyle;
			FontFamily family = FontFamilyStyleHelper.ExtractFamily(FontFamilyStyle);
			bool ret = true;
			// Families at or below Unknown, or at or above LastIndexedMachineFont, are treated as
			// invalid and not counted.
			if (family <= FontFamily.Unknown || family >= FontFamily.LastIndexedMachineFont)
				ret = false;
			if (ret)
			{
				// FamilyStyles is kept in ascending order with no duplicates, and
				// FamilyStyleCounts runs in parallel with it. For example, inserting 5 into [3,7]
				// with counts [2,1] gives [3,5,7] with counts [2,1,1].
				int count = lineInfo.FamilyStyles.Count;
				if (count == 0)
				{
					lineInfo.FamilyStyles.Add(FontFamilyStyle);
					lineInfo.FamilyStyleCounts.Add(1);
				}
				else if (FontFamilyStyle < lineInfo.FamilyStyles[0])
				{
					lineInfo.FamilyStyles.Insert(0, FontFamilyStyle);
					lineInfo.FamilyStyleCounts.Insert(0, 1);
				}
				else if (FontFamilyStyle == lineInfo.FamilyStyles[count - 1])
					lineInfo.FamilyStyleCounts[count - 1]++;
				else if (FontFamilyStyle > lineInfo.FamilyStyles[count - 1])
				{
					lineInfo.FamilyStyles.Add(FontFamilyStyle);
					lineInfo.FamilyStyleCounts.Add(1);
				}
				else
				{
					// Reached only when the value lies strictly between the first and last
					// entries, so either a match or a gap is always found.
					for (int i = 0; i <= count - 2; i++)
					{
						if (FontFamilyStyle == lineInfo.FamilyStyles[i])
						{
							lineInfo.FamilyStyleCounts[i]++;
							break;
						}
						else if (FontFamilyStyle > lineInfo.FamilyStyles[i] && FontFamilyStyle < lineInfo.FamilyStyles[i + 1])
						{
							lineInfo.FamilyStyles.Insert(i + 1, FontFamilyStyle);
							lineInfo.FamilyStyleCounts.Insert(i + 1, 1);
							break;
						}
					}
				}
			}
			return (ret);
		}

		/// <summary> Enters the family size statistics information of the character in a structure of type PDFLine Font Info. </summary>
		/// <param name="pdfProposal">The pdfProposal. </param>
		/// <param name="lineInfo">A reference to a structure of type PDFLineFontInfo. </param>
		private void EnterSizeInfo(CharacterProposal pdfProposal, ref PDFLineFontInfo lineInfo)
		{
			Int32 size = pdfProposal.FontProperties[0].FontSize;
			// Keeps Sizes ascending and unique, with SizeCounts running in parallel, using the
			// same insertion rule as the family-style lists.
			int count = lineInfo.Sizes.Count;
			if (count == 0)
			{
				lineInfo.Sizes.Add(size);
				lineInfo.SizeCounts.Add(1);
			}
			else if (size < lineInfo.Sizes[0])
			{
				lineInfo.Sizes.Insert(0, size);
				lineInfo.SizeCounts.Insert(0, 1);
			}
			else if (size == lineInfo.Sizes[count - 1])
				lineInfo.SizeCounts[count - 1]++;
			else if (size > lineInfo.Sizes[count - 1])
			{
				lineInfo.Sizes.Add(size);
				lineInfo.SizeCounts.Add(1);
			}
			else
			{
				for (int i = 0; i <= count - 2; i++)
				{
					if (size == lineInfo.Sizes[i])
					{
						lineInfo.SizeCounts[i]++;
						break;
					}
					else if (size > lineInfo.Sizes[i] && size < lineInfo.Sizes[i + 1])
					{
						lineInfo.Sizes.Insert(i + 1, size);
						lineInfo.SizeCounts.Insert(i + 1, 1);
						break;
					}
				}
			}
		}

		/// <summary> Enters the family-style statistics information of the character in a structure of type PDFLine Font Info. </summary>
		/// <param name="lineInfo">The lineInfo. </param>
		/// <param name="blockInfo">A reference to a structure of type PDFBlockFontInfo. </param>
		/// <returns> Returns true if the proposal represents a valid family, false otherwise. </returns>
		private bool EnterFamilyStyleInfo(PDFLineFontInfo lineInfo, ref PDFBlockFontInfo blockInfo)
		{
			bool ret = false;
			int lineFamilyStylesNumber = lineInfo.FamilyStyles.Count;
			if (lineFamilyStylesNumber > 0)
			{
				ret = true;
				// Each entry is the whole sorted family-style list of a line, counted by how many
				// lines share exactly that list. The outer list is ordered by CompareFamilyStyles.
				int count = blockInfo.FamilyStyles.Count; // Number of different combinations of families
				if (count == 0)
				{
					// The line's list is stored by reference rather than copied.
					blockInfo.FamilyStyles.Add(lineInfo.FamilyStyles);
					blockInfo.FamilyStyleCounts.Add(1);
				}
				else
				{
					if (count == 1)
					{
						// If only one element, only before or equal
						int firstComparison = CompareFamilyStyles(lineInfo.FamilyStyles, blockInfo.FamilyStyles[0]);
						if (firstComparison < 0)
						{
							blockInfo.FamilyStyles.Insert(0, lineInfo.FamilyStyles);
							blockInfo.FamilyStyleCounts.Insert(0, 1);
						}
						else if (firstComparison == 0)
						{
							blockInfo.FamilyStyleCounts[0]++;
						}
						else
						{
							blockInfo.FamilyStyles.Add(lineInfo.FamilyStyles);
							blockInfo.FamilyStyleCounts.Add(1);
						}
					}
					else
					{
						// If more than one element
						int firstComparison = CompareFamilyStyles(lineInfo.FamilyStyles, blockInfo.FamilyStyles[0]);
						bool resuelto = false;
						if (firstComparison < 0)
						{
							blockInfo.FamilyStyles.Insert(0, lineInfo.FamilyStyles);
							blockInfo.FamilyStyleCounts.Insert(0, 1);
							resuelto = true;
						}
						else
						{
							firstComparison = CompareFamilyStyles(lineInfo.FamilyStyles, blockInfo.FamilyStyles[count - 1]);
							if (firstComparison == 0)
							{
								blockInfo.FamilyStyleCounts[count - 1]++;
								resuelto = true;
							}
							else if (firstComparison > 0)
							{
								blockInfo.FamilyStyles.Add(lineInfo.FamilyStyles);
								blockInfo.FamilyStyleCounts.Add(1);
								resuelto = true;
							}
						}
						if (!resuelto)
						{
							// Reached only when the line's list lies strictly between the first
							// and last entries, so the loop finds either a match or a gap.
							for (int i = 0; i <= count - 2; i++)
							{
								int comparison1 = CompareFamilyStyles(lineInfo.FamilyStyles, blockInfo.FamilyStyles[i]);
								int comparison2 = CompareFamilyStyles(lineInfo.FamilyStyles, blockInfo.FamilyStyles[i + 1]);
								if (comparison1 == 0)
								{
									blockInfo.FamilyStyleCounts[i]++;
									break;
								}
								else if (comparison1 > 0 && comparison2 < 0)
								{
									blockInfo.FamilyStyles.Insert(i + 1, lineInfo.FamilyStyles);
									blockInfo.FamilyStyleCounts.Insert(i + 1, 1);
									break;
								}
							}
						}
					}
				}
			}
			return (ret);
		}

		/// <summary> Enters the family size statistics information of the character in a structure of type PDFLine Font Info. </summary>
		/// <param name="lineInfo">The lineInfo. </param>
		/// <param name="blockInfo">A reference to a structure of type PDFLineFontInfo. </param>
		private void EnterSizeInfo(PDFLineFontInfo lineInfo, ref PDFBlockFontInfo blockInfo)
		{
			// Grouped the same way as the family-style lists, but by whole size lists compared
			// with CompareSizes.
			int count = blockInfo.Sizes.Count;
			if (count == 0)
			{
				blockInfo.Sizes.Add(lineInfo.Sizes);
				blockInfo.SizeCounts.Add(1);
			}
			else
			{
				if (count == 1)
				{
					int comparison = CompareSizes(lineInfo.Sizes, blockInfo.Sizes[0]);
					if (comparison < 0)
					{
						blockInfo.Sizes.Insert(0, lineInfo.Sizes);
						blockInfo.SizeCounts.Insert(0, 1);
					}
					else if (comparison == 0)
					{
						blockInfo.SizeCounts[0]++;
					}
					else
					{
						blockInfo.Sizes.Add(lineInfo.Sizes);
						blockInfo.SizeCounts.Add(1);
					}
				}
				else
				{
					int comparison = CompareSizes(lineInfo.Sizes, blockInfo.Sizes[0]);
					bool resuelto = false;
					if (comparison < 0)
					{
						blockInfo.Sizes.Insert(0, lineInfo.Sizes);
						blockInfo.SizeCounts.Insert(0, 1);
						resuelto = true;
					}
					else
					{
						comparison = CompareSizes(lineInfo.Sizes, blockInfo.Sizes[count - 1]);
						if (comparison == 0)
						{
							blockInfo.SizeCounts[count - 1]++;
							resuelto = true;
						}
						else if (comparison > 0)
						{
							blockInfo.Sizes.Add(lineInfo.Sizes);
							blockInfo.SizeCounts.Add(1);
							resuelto = true;
						}
					}
					if (!resuelto)
					{
						for (int i = 0; i <= count - 2; i++)
						{
							int comparison1 = CompareSizes(lineInfo.Sizes, blockInfo.Sizes[i]);
							int comparison2 = CompareSizes(lineInfo.Sizes, blockInfo.Sizes[i + 1]);
							if (comparison1 == 0)
							{
								blockInfo.SizeCounts[i]++;
								break;
							}
							else if (comparison1 > 0 && comparison2 < 0)
							{
								blockInfo.Sizes.Insert(i + 1, lineInfo.Sizes);
								blockInfo.SizeCounts.Insert(i + 1, 1);
								break;
							}
						}
					}
				}
			}
		}

		#endregion
	}

	/// <summary>
	/// Per-line counts, where each value list is sorted ascending and its count list has matching
	/// indexes.
	/// </summary>
	public struct PDFLineFontInfo
	{
		public List<UInt32> FamilyStyles;
		public List<UInt32> FamilyStyleCounts;
		public List<Int32> Sizes;
		public List<UInt32> SizeCounts;
		public override string ToString()
		{
			StringBuilder buff = new StringBuilder();
			if (this.FamilyStyles.Count>0)
			{
			int lim = this.FamilyStyles.Count;
			// Prints family-style pairs separated by spaces, then "@", then the counts, each
			// followed by a space; an empty line gives "".
			for (int i = 0; i < lim - 1; i++)
				buff.Append(FontFamilyStyleHelper.ExtractFamily(FamilyStyles[i]).ToString()+"-"+FontFamilyStyleHelper.ExtractStyle(FamilyStyles[i]).ToString() + " ");
			buff.Append(FontFamilyStyleHelper.ExtractFamily(FamilyStyles[lim-1]).ToString() + "-" + FontFamilyStyleHelper.ExtractStyle(FamilyStyles[lim - 1]).ToString());
			buff.Append("@");
			foreach (UInt32 i in this.FamilyStyleCounts)
				buff.Append(i.ToString() + " ");
			}
			return (buff.ToString());
		}

	}

	/// <summary>
	/// Per-block counts: each entry is one line's whole list, together with the number of lines
	/// that have that exact list.
	/// </summary>
	public struct PDFBlockFontInfo
	{
		public List<List<UInt32>> FamilyStyles;
		public List<UInt32> FamilyStyleCounts;
		public List<List<Int32>> Sizes;
		public List<UInt32> SizeCounts;
		public override string ToString()
		{
			StringBuilder buff = new StringBuilder();
			int count = this.FamilyStyles.Count;
			for (int i=0; i<count; i++)
			{
				List<uint> fS = this.FamilyStyles[i];
				int lim = fS.Count;
				for (int j = 0; j < lim - 1; j++)
					buff.Append(FontFamilyStyleHelper.ExtractFamily(fS[j]).ToString() + "-" + FontFamilyStyleHelper.ExtractStyle(fS[j]).ToString() + " ");
				// Each stored list is not empty, since only lines with at least one valid family
				// are added.
				buff.Append(FontFamilyStyleHelper.ExtractFamily(fS[lim-1]).ToString() + "-" + FontFamilyStyleHelper.ExtractStyle(fS[lim-1]).ToString());
				buff.Append("*");
			}
			if (buff.Length > 0)
			{
				buff.Append("@*");
				foreach (UInt32 i in this.FamilyStyleCounts)
					buff.Append(i.ToString() + "*");
			}
			return (buff.ToString());
		}
	}
}
