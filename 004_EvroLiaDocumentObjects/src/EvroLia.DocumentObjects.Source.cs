using System;


namespace EvroLia.DocumentObjects
{
	/// <summary>
	/// The type of source information that brought the document object into existence.
	/// </summary>
	[Flags]
	public enum Source:ulong
	{
		/// <summary>
		/// The source of the document object is not known.
		/// </summary>
		Unknown = 0x0000_0000_0000_0000,

		/// <summary>
		/// The document object was at least partially derived from checking a dictionary.
		/// </summary>
		Dictionary = 0x0000_0000_0000_0001,

		/// <summary>
		/// The document object was at least partially derived from a multiple classifier error model.
		/// </summary>
		ErrorModel = 0x0000_0000_0000_0002,

		/// <summary>
		/// The document object was at least partially derived from the workflow PDF processing.
		/// </summary>
		PDF = 0x0000_0000_0000_0004,

		/// <summary>
		/// The document object was at least partially derived from the PDFNet processing.
		/// </summary>
		RosiMES = 0x0000_0000_0000_0008,

	    /// <summary>
	    /// The information was at least partially derived from a replacement algorithm.
	    /// </summary>
	    ReplacementAlgorithm = 0x0000_0000_0000_0010,

		/// <summary>
		/// The document object was at least partially derived from optical character recognition.
		/// </summary>
		Ocr = 0x0000_0000_0000_0020,

		/// <summary>
		/// The document object was at least partially derived from a genetic algorithm.
		/// </summary>
		Genetic = 0x0000_0000_0000_0040,

		/// <summary>
		/// The document object was at least partially derived from an ASCII text.
		/// </summary>
		ASC_TXT = 0x0000_0000_0000_0080
	}
}
