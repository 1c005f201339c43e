/*
 * These interfaces define the contracts of the document object tree. Objects reach up through
 * Parent and down through Children, and may carry geometry, font data, confidence and source
 * flags. Combined interfaces such as IBlock and IDocumentObjectWithParentAndGeometry only merge
 * these roles and add no state of their own. Font values come both as separate FontFamily and
 * FontStyle members and as a packed uint, the layout FontFamilyStyleHelper builds and reads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using EvroLia.Geometry;

namespace EvroLia.DocumentObjects
{
	public interface IDocumentObjectWithFont
	{
		List<IFontProperty> FontProperties { get; set; }
		FontSource FontSource { get; set; }
		/// <summary>
		/// Only a getter is declared here, so callers can change the list's contents but cannot
		/// replace the list.
		/// </summary>
		List<IDocumentObjectWithFont> FontChildren { get; }

		bool IsCompletelyFontProcessedFromPDF();
		bool IsPartiallyFontProcessedFromPDF();
		bool IsNotFontProcessedFromPDFAtAll();
		/// <summary>
		/// The result and the out flag are separate, so a caller can learn about the family even
		/// when the result is false.
		/// </summary>
		bool HasValidFontInfo(out bool validFamily);
	}

	public interface IDocumentObject
	{
		IDocumentObject CloneData();

		/// <summary>
		/// IConfidence declares the same signature, so a class implementing both interfaces can
		/// satisfy them with one public method.
		/// </summary>
		int GetTotalConfidence();

		bool FinalResultEmpty();// this is the reason for that we need this Interface
	}

	public interface IDocumentObjectWithParent : IDocumentObject
	{
		IDocumentObjectWithChildren Parent { get; set; }

		bool IsChildOf(IDocumentObjectWithChildren other);
		bool IsSiblingOf(IDocumentObject other);
		IDocumentObjectWithChildren GetAncestorOfType(Type type);
		bool HasAncestor(IDocumentObjectWithChildren otherDocObj);
	}

	public interface IDocumentObjectWithChildren : IDocumentObject
	{
		IEnumerable<IDocumentObject> Children { get; }
		int GetNumberOfChildren();
		/// <summary>
		/// Children are addressed by index as well as by reference; RemoveChild(int) returns
		/// nothing, while the reference overload reports whether it found the child.
		/// </summary>
		IDocumentObject GetChild(int i);
		int GetChildIndex(IDocumentObject childCandidate);
		void AddChild(IDocumentObject child);
		bool RemoveChild(IDocumentObject childCandidate);
		void RemoveChild(int i);
		bool HasDescendant(IDocumentObject otherDocObj);
	}

	/// <summary>
	/// Without an access modifier this interface is internal, so only this assembly can see or
	/// implement it.
	/// </summary>
	interface IDocumentObjectWithChildrenAndGeometry : IDocumentObjectWithChildren, IDocumentObjectWithGeometry
	{
		bool GeometryRequiresUpdate { get; }// at RosiMes then we need a DocumentImpl for every IDocumentObject

		void UpdateRecursively();
	}

	/// <summary>
	/// Internal as well; its ToString member is already satisfied by every class through object.
	/// </summary>
	interface ICharacterProposal
	{
		bool Closes(char partner);
		char Code { get; }
		CodeConfidence CodeConfidence { get; }
		Source CodeSource { get; }
		int GetClassifierConfidence();
		Page GetCorrespondingPage();
		int GetTotalConfidence();
		UnicodeCategory GetUnicodeCategory();
		bool IsDigit();
		bool IsDuplicate(CharacterProposal other);
		bool IsLetter();
		bool IsLetterOrDigit();
		bool IsLower();
		Character ParentCharacter { get; }
		bool IsSeparator();
		bool IsSpace();
		bool IsTotalReject();
		bool IsUpper();
		string ToString();
	}

	public interface IDocumentObjectWithDataComparisonAndSource : IDocumentObject
	{
		bool HasEqualDataAs(IDocumentObjectWithDataComparisonAndSource other);
		Source CodeSource { get; }
		void AddSource(Source newSource);
    }

	public interface IDocumentObjectWithGeometry : IDocumentObject
	{
		IntParallelogram Geometry { get; }
	}

	public interface IDocumentObjectWithParentAndGeometry : IDocumentObjectWithParent, IDocumentObjectWithGeometry
	{
	}

	public interface ILogicalUnit : IDocumentObject
	{
	}

	public interface IConfidence
	{
		int GetTotalConfidence();
	}

	#region TextPropeties

	public interface IFontProperty
	{
		FontFamily FontFamily { get; }
		FontStyle FontStyle { get; }
		/// <summary>
		/// The packed uint, the same width FontFamilyStyleHelper builds from a family and a style.
		/// </summary>
		UInt32 FontFamilyStyle { get; }

		int FontSize { get; }
	}

	public interface ITextProperty
	{
		Int32 FontSize { get; }
		double Direction { get; }
		FontFamily FontFamily { get; }
		FontStyle FontStyle { get; }
		UInt32 FontFamilyStyle { get; }
	}

	/// <summary>
	/// A value type with one ulong field, so copies are independent and compare by that field.
	/// </summary>
	internal struct TextPropertyKey
    {
		public ulong SizeDirFont;
    }

	#endregion TextPropeties

	/// <summary>
	/// The four Is… checks classify a block; the interface itself keeps no rule that exactly one of
	/// them holds.
	/// </summary>
	public interface IBlock : IDocumentObjectWithGeometry, IDocumentObjectWithParent, IDocumentObjectWithChildren
	{
		bool IsTextBlock();
		bool IsPhotoBlock();
		bool IsLineDrawingBlock();
		bool IsUnknownBlockType();
	}
}
