/*
 * Exception for property errors. Given a source object, it sets Source to a description of that
 * object.
 */
using System;
using System.Text;

namespace RecoStar {
  [Serializable]
  public partial class PropertyException : Exception
  {
    public PropertyException( string message, Exception innerException ) : base( message, innerException )
    {
    }

    public PropertyException( PObject source, string message ) : base( message )
    {
      if ( source != null ) {
        StringBuilder sb = new StringBuilder();
        FormatSource( sb, source );
        Source = sb.ToString();
      }
    }

    public PropertyException( string message ) : base( message )
    {
    }

    public PropertyException()
    {
    }

    /// <summary>
    /// Writes "Source &lt;ClassName&gt; " and then FormatName's output; a source with no ClassInfo
    /// gives "Source &lt;&gt; ".
    /// </summary>
    internal static void FormatSource( StringBuilder sb, PObject source )
    {
      sb.Append( "Source <" );
      ClassInfo c = source.ClassInfo;
      if ( c != null ) sb.Append( c.ClassName );
      sb.Append( "> " );
      FormatName( sb, source );
    }

  }

}
