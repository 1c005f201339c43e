/*
 * Kinds of document, stored in one byte, with zero meaning the kind is unknown.
 */
namespace EvroLia.DocumentObjects
{
	public enum DocumentType : byte
	{
		Unknown = 0,
		Book = 1,
		Check = 2,
		Form = 3,
		Invoice = 4,
		Journal = 5,
		Letter = 6,
		Newspaper = 7
	}
}
