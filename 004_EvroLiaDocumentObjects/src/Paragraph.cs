/*
 * Declares the paragraph logical unit, which passes its Paragraph unit type and name to
 * LogicalUnitText.
 */
using EvroLia.Serialization;
using EvroLia.Messaging;
using EvroLia.Geometry;
using EvroLia.Graph;

namespace EvroLia.DocumentObjects
{
  #region Paragraph
  [XmlSerializable( "Paragraph" )]
  public class Paragraph: LogicalUnitText
  {
    public Paragraph()
      : base( LogicalUnitType.Paragraph, "Paragraph" )
    {
      
    }
  }
  #endregion
}
