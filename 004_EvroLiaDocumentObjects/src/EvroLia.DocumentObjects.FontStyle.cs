/*
 * Where a font came from, in one byte, and the FontStyle bit flags that fill the low half of a
 * packed family-style word.
 */
namespace EvroLia.DocumentObjects
{
	public enum FontSource : byte
	{
		Unset = 0,
		Unknown = 1,
		Electronic = 2,
		OCR = 3,
		OCRForUnknownElectronic = 4,
		Replacement = 5,
		Mixed = 6
	}

		/// <summary>
		/// font style like Italic or bold
		/// </summary>

		[System.Flags]
		public enum FontStyle : ushort
		{
		Unset							= 0b00000000,
		Spaced 							= 0b00000001,
		Inhomogeneous 				= 0b00000010,
		Regular						= 0b00010000,
		Italic						= 0b00100000,
		Bold							= 0b01000000,
		Oblique						= 0b10000000,
		Narrow						= 0b00000001_00000000,
		Condensed						= 0b00000010_00000000,
		/// <summary>
		/// All sixteen bits set, so every flag test sees this value as carrying every style.
		/// </summary>
		Unknown		   				= 0b11111111_11111111
		}
}
