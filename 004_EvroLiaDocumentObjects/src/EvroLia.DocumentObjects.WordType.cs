/*
 * Classifies a word by its characters; members have no explicit values, so inserting one renumbers
 * all later ones.
 */
namespace EvroLia.DocumentObjects
{
	public enum WordType
	{
		Unknown,

		Mixed,
		UppercaseLetters,
		LowercaseLetters,
		Capitalized,
		OtherLetters,
		MixedUpperLowercaseLetters,
		MixedEuropeanNonEuropeanLetters,
		DecimalDigitNumbers,
		NonSpaceSeparators,
		Spaces,
		Arabic,
		NormArabic
	}
}
