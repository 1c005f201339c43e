/*
 * Packs a font family and a set of style flags into one uint: the family sits in bits 16 to 31 and
 * the style in bits 0 to 15, so Arial (1003 = 0x03EB) with Bold (0x40) becomes 0x03EB0040.
 * ReturnFamilyStyle, SetFamily and SetStyle are the only writers. Each one throws a Hint when a
 * handwriting family would carry a specific style; Unset (0) and Unknown (0xFFFF) are the only
 * styles allowed with it. Every Is… query first splits the word with ExtractFamily or
 * ExtractStyle. It then passes the half it needs to FontFamilyHelper or FontStyleHelper, or
 * compares that half to one enum value.
 */
using EvroLia.Messaging;

namespace EvroLia.DocumentObjects
{
	public static class FontFamilyStyleHelper
	{

		public static uint ReturnFamilyStyle(FontFamily family = FontFamily.Unset, FontStyle style = FontStyle.Unset)
		{
			var helpVar = (uint)0;

			// Only Unset (cast value 0) and Unknown pass with a handwriting family; any flag
			// combination such as Italic throws before a value is built.
			if (FontFamilyHelper.IsHandwriting(family) && (ushort)style != 0 && style != FontStyle.Unknown)
			{
				throw new Hint(HintType.FamilyAndSpecificStyleNozero);

			}

			// The casts run before the shift, and the shift binds tighter than |, so family moves
			// to the high half and style fills the low half untouched.
			helpVar = (uint)(ushort)family << 16 | (ushort)style;

			return helpVar;
		}

		public static uint ReturnUnsetFamilyStyle()
		{
			// Yields 0, equal to FontConstants.UnsetFontFamilyStyle.
			return ReturnFamilyStyle(FontFamily.Unset, FontStyle.Unset );
		}

		public static uint ReturnUnknownHandwriting()
		{
			// The style is Unknown, so the handwriting check cannot throw here; the result is
			// 0x0005FFFF.
			return ReturnFamilyStyle(FontFamily.UnknownHandwriting, FontStyle.Unknown);
		}

		public static uint ReturnUnknownMachinePrint()
		{
			return ReturnFamilyStyle(FontFamily.UnknownMachineprint, FontStyle.Unknown);
		}

		/// <summary>
		/// Replaces the family but keeps the stored style. This throws if the new family is
		/// handwriting and the kept style is specific, as in ReturnFamilyStyle.
		/// </summary>
		public static void SetFamily(ref uint familyStyle, FontFamily family)
		{
			// The check runs before the assignment, so on a throw the caller's familyStyle stays
			// unchanged.
			var helpStyle = ExtractStyle(familyStyle);
			if (FontFamilyHelper.IsHandwriting(family) && (ushort)helpStyle != 0 && helpStyle != FontStyle.Unknown)
			{
				throw new Hint(HintType.FamilyAndSpecificStyleNozero);
			}

			familyStyle = ReturnFamilyStyle(family, helpStyle);
		}

		/// <summary>
		/// Replaces the style but keeps the stored family, under the same no-handwriting rule for
		/// specific styles as SetFamily.
		/// </summary>
		public static void SetStyle(ref uint familyStyle, FontStyle style)
		{
			// As in SetFamily, a throw leaves the ref argument as it was.
			var helpFamily = ExtractFamily(familyStyle);
			if (FontFamilyHelper.IsHandwriting(helpFamily) && (ushort)style != 0 && style != FontStyle.Unknown)
			{
				throw new Hint(HintType.FamilyAndSpecificStyleNozero);
			}

			familyStyle = ReturnFamilyStyle(helpFamily, style);
		}

		public static FontFamily ExtractFamily(uint familyStyle)
		{
			// Masking then shifting right by 16 recovers the family, for example 0x03EB0040 →
			// 0x03EB = Arial.
			var helpFamily = (ushort)((familyStyle & 0xFFFF0000) >> 16);
			return (FontFamily)helpFamily;
		}

		public static FontStyle ExtractStyle(uint familyStyle)
		{
			// The low 16 bits are the style flags, for example 0x03EB0060 → 0x60 = Italic | Bold.
			var helpStyle = (ushort)((familyStyle & 0x0000FFFF));
			return (FontStyle)helpStyle;
		}

		public static bool IsCompletelyUnset(uint familyStyle)
		{
			if (familyStyle == 0)
			{
				return true;
			}

			return false;
		}

		public static bool IsCompletelyUnknown(uint familyStyle)
		{
			// 131071 is 0x0001FFFF. A word with Unset family and Unknown style (0x0000FFFF) fails
			// this test but can still count as completely unspecific.
			if (familyStyle == 131071)
			{
				return true;
			}

			return false;
		}

		public static bool IsCompletelyUnspecific(uint familyStyle)
		{
			var res = false;
			var tmpFamily = ExtractFamily(familyStyle);
			var tmpStyle = ExtractStyle(familyStyle);

			// Both halves must be unspecific, but each may be either unset or unknown, so mixed
			// cases like Unset family with Unknown style count.
			if (FontFamilyHelper.IsUnset(tmpFamily) || FontFamilyHelper.IsUnknown(tmpFamily))
			{
				if (FontStyleHelper.IsUnset(tmpStyle) || FontStyleHelper.IsUnknown(tmpStyle))
				{
					res = true;
				}
			}

			return res;
		}

		public static bool IsPartiallyUnspecific(uint familyStyle)
		{
			var res = false;
			var tmpFamily = ExtractFamily(familyStyle);
			var tmpStyle = ExtractStyle(familyStyle);

			// A single unspecific half is enough, and the chain stops at the first half found
			// unspecific.
			if (FontFamilyHelper.IsUnset(tmpFamily))
			{
				res = true;
			}
			else if (FontFamilyHelper.IsUnknown(tmpFamily))
			{
				res = true;
			}
			else if (FontStyleHelper.IsUnset(tmpStyle))
			{
				res = true;
			}
			else if (FontStyleHelper.IsUnknown(tmpStyle))
			{
				res = true;
			}

			return res;
		}

		public static bool IsMachine(uint familyStyle)
		{
			var res = false;
			var tmpFamily = ExtractFamily(familyStyle);
			// The family queries below all test only the high half, so the style bits never affect
			// their result.
			if (FontFamilyHelper.IsMachine(tmpFamily))
			{
				res = true;
			}

			return res;
		}

		public static bool IsHandwriting(uint familyStyle)
		{
			var res = false;
			var tmpFamily = ExtractFamily(familyStyle);
			if (FontFamilyHelper.IsHandwriting(tmpFamily))
			{
				res = true;
			}

			return res;
		}


		public static bool IsUnknownHandwriting(uint familyStyle)
		{
			var res = false;
			var tmpFamily = ExtractFamily(familyStyle);
			if (FontFamilyHelper.IsUnknownHandwriting(tmpFamily))
			{
				res = true;
			}

			return res;
		}

		public static bool IsMachineFontKnownByName(uint familyStyle)
		{
			var res = false;
			var tmpFamily = ExtractFamily(familyStyle);
			if (FontFamilyHelper.IsMachineFontKnownByName(tmpFamily))
			{
				res = true;
			}

			return res;
		}

		public static bool IsIndexedMachineFont(uint familyStyle)
		{
			var res = false;
			var tmpFamily = ExtractFamily(familyStyle);
			if (FontFamilyHelper.IsIndexedMachineFont(tmpFamily))
			{
				res = true;
			}

			return res;
		}

		public static bool IsUnknownMachineprint(uint familyStyle)
		{
			var res = false;
			var tmpFamily = ExtractFamily(familyStyle);
			// This matches the one enum value directly rather than asking FontFamilyHelper.
			if (tmpFamily == FontFamily.UnknownMachineprint)
			{
				res = true;
			}

			return res;
		}


		public static bool IsSansserif(uint familyStyle)
		{
			var res = false;
			var tmpFamily = ExtractFamily(familyStyle);
			if (FontFamilyHelper.IsSansserif(tmpFamily))
			{
				res = true;
			}

			return res;
		}

		public static bool IsSerif(uint familyStyle)
		{
			var res = false;
			var tmpFamily = ExtractFamily(familyStyle);
			if (FontFamilyHelper.IsSerif(tmpFamily))
			{
				res = true;
			}

			return res;
		}


		public static bool IsMonospaced(uint familyStyle)
		{
			var res = false;
			var tmpFamily = ExtractFamily(familyStyle);
			if (FontFamilyHelper.IsMonospaced(tmpFamily))
			{
				res = true;
			}

			return res;
		}

		public static bool IsInhomogeneousFamily(uint familyStyle)
		{
			var res = false;
			var tmpFamily = ExtractFamily( familyStyle );
			if (tmpFamily == FontFamily.Inhomogeneous)
			{
				res = true;
			}

			return res;
		}

		public static bool IsSlanted(uint familyStyle)
		{
			var res = false;
			var tmpStyle = ExtractStyle( familyStyle );
			// The style queries below test only the low half and delegate the flag logic to
			// FontStyleHelper.
			if (FontStyleHelper.IsSlanted(tmpStyle))
			{
				res = true;
			}

			return res;
		}

		public static bool IsDense(uint familyStyle)
		{
			var res = false;
			var tmpStyle = ExtractStyle(familyStyle);
			if (FontStyleHelper.IsDense(tmpStyle))
			{
				res = true;
			}

			return res;
		}

		public static bool IsBold(uint familyStyle)
		{
			var res = false;
			var tmpStyle = ExtractStyle(familyStyle);
			if (FontStyleHelper.IsBold(tmpStyle))
			{
				res = true;
			}

			return res;
		}

		public static bool IsRegular(uint familyStyle)
		{
			var res = false;
			var tmpStyle = ExtractStyle(familyStyle);
			if (FontStyleHelper.IsRegular(tmpStyle))
			{
				res = true;
			}

			return res;
		}

		public static bool IsSpaced(uint familyStyle)
		{
			var res = false;
			var tmpStyle = ExtractStyle(familyStyle);
			if (FontStyleHelper.IsSpaced(tmpStyle))
			{
				res = true;
			}

			return res;
		}

		public static bool IsInhomogeneousStyle( uint familyStyle )
		{
			var res = false;
			var tmpStyle = ExtractStyle(familyStyle);
			// This is plain equality, so a style that combines Inhomogeneous with other flags,
			// such as 0x12, does not match.
			if (tmpStyle == FontStyle.Inhomogeneous)
			{
				res = true;
			}

			return res;
		}

		public static System.Collections.Generic.List<uint> GetListOfAllNamedMachineFontFamilyStyles( )
		{
			var helpList = new System.Collections.Generic.List<uint>();
			// The cast to ushort below unboxes each value, which works because FontFamily's
			// underlying type is ushort.
			var testEnum = System.Enum.GetValues(typeof(FontFamily));
			var upperBound = (ushort)testEnum.Length;
			for (var i = (ushort)0; i < upperBound ; ++i)
			{
				// Bound 10 is the value of LastSpecialFontInformation, so only the named fonts from
				// 1000 to below LastTrueFontFamily pass. The indexed fonts at 4000 and above are
				// excluded.
				if ((ushort)testEnum.GetValue(i) > 10 && (ushort)testEnum.GetValue(i) < (ushort)FontFamily.LastTrueFontFamily)
				{
					var tmpFamilyStyle = ReturnFamilyStyle( (FontFamily)testEnum.GetValue(i), FontStyle.Regular );
					helpList.Add( tmpFamilyStyle );

					tmpFamilyStyle = ReturnFamilyStyle((FontFamily)testEnum.GetValue(i), FontStyle.Bold);
					helpList.Add(tmpFamilyStyle);

					// Italic | Bold is 0x60, so Arial gives 0x03EB0060 here.
					tmpFamilyStyle = ReturnFamilyStyle((FontFamily)testEnum.GetValue(i), FontStyle.Italic | FontStyle.Bold);
					helpList.Add(tmpFamilyStyle);

					tmpFamilyStyle = ReturnFamilyStyle((FontFamily)testEnum.GetValue(i), FontStyle.Italic);
					helpList.Add(tmpFamilyStyle);
				}
			}

			return helpList;
		}

		public static System.Collections.Generic.List<FontFamily> GetListOfAllNamedMachineFontFamilies()
		{
			var helpList = new System.Collections.Generic.List<FontFamily>();
			var testEnum = System.Enum.GetValues(typeof(FontFamily));
			var upperBound = (ushort)testEnum.Length;
			for (var i = (ushort)0; i < upperBound; ++i)
			{
				// The filter matches the one in GetListOfAllNamedMachineFontFamilyStyles and
				// returns the same 72 families, without styles.
				if ((ushort)testEnum.GetValue(i) > 10 && (ushort)testEnum.GetValue(i) < (ushort)FontFamily.LastTrueFontFamily)
				{
					helpList.Add((FontFamily)testEnum.GetValue(i));
				}
			}

			return helpList;
		}





	}
}
