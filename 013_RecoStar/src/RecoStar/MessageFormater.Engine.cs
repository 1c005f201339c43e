using System.Text;

namespace RecoStar {
  internal partial class MessageFormater
  {
    /// <summary>
    /// Same form as PropertyException.FormatSource: "Source &lt;class&gt; path".
    /// </summary>
    private static void FormatSource( StringBuilder sb, Message message )
    {
      sb.Append( "Source <" );
      sb.Append( message.m_SourceClassName );
      sb.Append( "> " );
      sb.Append( message.m_SourcePath );
    }
  }
}
