/*
 * Sentinel values for packed font family-style words and font sizes.
 */
namespace EvroLia.DocumentObjects
{
	public static class FontConstants
	{
		public const uint UnsetFontFamilyStyle = 0x00000000;
		/// <summary>
		/// This is FontFamily.Unknown (1) in the high 16 bits and FontStyle.Unknown (0xFFFF) in the
		/// low 16, so 0x0001FFFF = 131071, the literal IsCompletelyUnknown tests against.
		/// </summary>
		public const uint UnknownFontFamilyStyle = 0x0001FFFF;
		public const int InhomogeneousFontSize = -2;

	}
}
