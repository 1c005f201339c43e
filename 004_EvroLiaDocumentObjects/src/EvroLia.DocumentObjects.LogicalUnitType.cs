/*
 * Byte-sized kinds of logical layout unit, from articles down to single table cells, with zero for
 * unknown.
 */
namespace EvroLia.DocumentObjects
{
	public enum LogicalUnitType : byte
	{
		Unknown = 0,

		//nach RosiMES
		Article = 1,
		Headline = 2,
		Paragraph = 3,
		Table = 4,
		TableRow = 5,
		TableCellHeading = 6,
		TableCellData = 7,
	}
}
