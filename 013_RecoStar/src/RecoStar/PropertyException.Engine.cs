/*
 * Names the failing object in a message by its Path.
 */
using System.Text;
namespace RecoStar
{
  public partial class PropertyException
  {
    internal static void FormatName( StringBuilder sb, PObject source )
    {
      sb.Append( source.Path );
    }
  }
}
