using System;
using System.Collections.Generic;
using EvroLia.DocumentObjects;

namespace EvroLia.LogicalLayout
{
	/// <summary> \ingroup PDFOutputInfoII
	/// With this class will allow to treat the information obtained from PDF proposals. </summary>
	public class FinalPDFProposalMerger
	{
		/// <summary>
		/// Stored but not used by the methods shown.
		/// </summary>
		private Dictionary<FontFamily, FontPlusSource> _indexedFontToKnownFont;

		public FinalPDFProposalMerger(Dictionary<FontFamily, FontPlusSource> indexedFontToKnownFont = null)
		{
			_indexedFontToKnownFont = indexedFontToKnownFont;
		}
		/// <summary> In a document removes the PDF extraction alternatives if there is another alternative to check.
		/// In words.xml ONLY PDF extraction proposals are kept. </summary>
		/// <param name="doc"> On entrance, document pointer to work. at output \ref ParseTypes::Document pointer with the
		/// simplified alternatives. Only one alternative is left in each character. </param>
		public void MergeFinally(ref Document doc)
		{
			foreach (Page df in doc.Pages)
			{
				foreach (IBlock bD in df.Blocks)
				{
					TextBlock bloque = bD as TextBlock;
					if (bloque!=null)
					{
						foreach (TextLine line in bloque.TextLines)
						{
							foreach (TextLineSegment tks in line.TextLineSegments)
							{
								int claM = tks.Characters.Count;
								for (int i = 0; i < claM; i++)
								{
									Character inputChar = tks.Characters[i];
									MergeFinally(ref inputChar);
								}
							}
						}
					}
				}
			}
		}
		/// <summary> Finally merges the alternatives that are lft, if the proposals have PDF as origin,
		/// this means, are considered final proposals coming from an eventual PDF information extraction.
		/// In character.xml the resulting state should be a maximum of ONLY n alternatives
		/// when there are n proposals coming from OCR or machine characters, and 1 or 0 when
		/// there are 1 or 0 proposal. For are words n alternatives or n+1 alternatives in OCR
		/// character proposals. In any case after this operation there will be n or n+1 OCR proposals
		/// and the multiple or single PDF proposal. </summary>
		/// <param name="inputChar"> On entering, character with alternatives. It will be modified
		/// as the return state. Only alternatives are kept when they are PDF extraction or if there
		/// are NON PDF extraction alternatives. At the exit, it is considered proposals are classified
		/// as coming from PDF extraction or not. </param>
		public void MergeFinally(ref Character inputChar)
		{
			RemoveSpaceAlternative(ref inputChar);
			// A single PDF proposal is kept, and only other proposals with the same code are
			// removed. With several PDF proposals, all of them are removed.
			int nPropPDF = inputChar.GetNumberOfProposalsOfSource(Source.PDF);
			if (nPropPDF == 1) // One proposal from PDF and possibly others from OCR or MAchine
			{
				CharacterProposal chaP = inputChar.GetBestProposalOfSource(Source.PDF);
				for (int ind = 0; ind < inputChar.Proposals.Count; ind++)
				{
					// Compared by reference so that the PDF proposal itself is never removed, even
					// though its code matches.
					if (!ReferenceEquals(inputChar.Proposals[ind], chaP))
					{
						if (inputChar.Proposals[ind].Code == chaP.Code)
						{
							inputChar.RemoveChild(ind);
							// Steps back after the removal so the proposal that moved into this
							// index is not skipped.
							ind--;
						}
					}
				}
				return;
			}
			else
				if (nPropPDF > 1)
			{
				for (int i = 0; i < inputChar.Proposals.Count; i++)
				{
					if (inputChar.Proposals[i].CodeSource == Source.PDF)
					{
						inputChar.RemoveChild(i);
						i--;
					}
				}
				// A character left with no proposals is marked as rejected rather than left empty.
				if ((inputChar.GetNumberOfChildren()) == 0)
				{
					inputChar.MakeToReject();
				}
				return;
			}
		}

		/// <summary> Removes the space proposals of a character that is not a space, keeping its first proposal. </summary>
		/// <param name="inputChar"> On entering, \ref ParseTypes::Character pointer to the character. At the exit, alternatives are updated. </param>
		private void RemoveSpaceAlternative(ref Character inputChar)
		{
			// Index 0 is never removed, so the first proposal stays even when it is a space.
			if (inputChar.Proposals.Count > 1 && !inputChar.IsSpace())
			{
				int i = 1;
				// The index only advances when nothing is removed, because a removal moves the
				// next proposal into the current index.
				while (i < inputChar.Proposals.Count)
				{
					if (inputChar.Proposals[i].IsSpace())
						inputChar.RemoveChild(i);
					else
						i++;
				}
			}
		}
	}
}
