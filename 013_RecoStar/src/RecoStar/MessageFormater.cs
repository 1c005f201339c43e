/*
 * Renders a MessageCollection as text in three forms: one string of all messages, one string of
 * the messages up to and including the most severe, and a list with one string per message. Each
 * message gets a header line chosen by its id, short for MethodBegin and MethodEnd and
 * category-and-id for the rest, followed by FormatSource's output. The two single-string forms
 * then add two line breaks after each message.
 */
using System.Text;
using System.Collections.Generic;

namespace RecoStar {
  internal partial class MessageFormater
  {

    // Utility Class

    private MessageFormater()
    {
    }

    public static string GetFormatedMessage(MessageCollection messages)
    {
      // A null collection gives an empty string; an empty one skips the loop and gives the same
      // result.
      if ( messages == null ) return string.Empty;

      StringBuilder sb = new StringBuilder();

      for ( int i = 0; i < messages.Count; i ++ ) {
        Message m = (Message) messages[i];
        switch ( m.m_MessageId ) {
          case EMessageId.MethodBegin:
            FormatMethodBegin( sb, m );
            break;
          case EMessageId.MethodEnd:
            FormatMethodEnd( sb, m );
            break;
          default:
            FormatDefault( sb, m );
            break;
        }
        FormatSource( sb, m );
        AppendCRLF( sb );
        AppendCRLF( sb );
      }
      return sb.ToString();
    }

    public static string GetFormattedErrorInfo(
        MessageCollection messages,
        ref EMessageCategory worstCategory,
        ref EMessageId id
    ) {
      // Both ref outputs are reset before the null and empty checks, so callers get Ok and None
      // for those inputs.
      worstCategory = EMessageCategory.Ok;
      id = EMessageId.None;
      if ( messages == null ) return string.Empty;
      int count = messages.Count;
      if ( count == 0 ) return string.Empty;

      int worstIndex = -1;
      StringBuilder sb = new StringBuilder();

      for ( int i = 0; i < count; i ++ ) {
        Message m = (Message) messages[i];
        EMessageCategory c = m.m_Category;
        // The strict comparison keeps the first message of the highest category: for category
        // values 1, 3, 3, 2 the worst index is 1, its id is returned, and messages 0 and 1 are
        // formatted.
        if ( c > worstCategory ) {
          worstCategory = c;
          worstIndex = i;
          id = m.m_MessageId;
        }
      }

      // When no message ranks above Ok, worstIndex stays -1, this loop runs zero times and the
      // result is empty.
      for ( int i = 0; i <= worstIndex; i ++ ) {
        Message m = (Message) messages[i];
        switch ( m.m_MessageId ) {
          case EMessageId.MethodBegin:
            FormatMethodBegin( sb, m );
            break;
          case EMessageId.MethodEnd:
            FormatMethodEnd( sb, m );
            break;
          default:
            FormatDefault( sb, m );
            break;
        }
        FormatSource( sb, m );
        AppendCRLF( sb );
        AppendCRLF( sb );
      }

      return sb.ToString();
    }



    public static List<string> GetMessageList( MessageCollection messages )
    {
      List<string> ls = new List<string>();

      if ( messages == null || messages.Count == 0 ) return ls;

      StringBuilder sb = new StringBuilder();

      for ( int i = 0; i < messages.Count; i ++ ) {
        // The builder is reused for each message, so each list entry holds only its own text,
        // without the extra line breaks of the single-string forms.
        sb.Length = 0;
        Message m = (Message) messages[i];
        switch ( m.m_MessageId ) {
          case EMessageId.MethodBegin:
            FormatMethodBegin( sb, m );
            break;
          case EMessageId.MethodEnd:
            FormatMethodEnd( sb, m );
            break;
          default:
            FormatDefault( sb, m );
            break;
        }
        FormatSource( sb, m );
        ls.Add( sb.ToString() );
      }
      return ls;
    }



    private static void FormatMethodBegin( StringBuilder sb, Message message )
    {
      sb.Append( "MethodBegin " );
      sb.Append( message.m_Description );
      AppendCRLF( sb );
    }

    private static void FormatMethodEnd( StringBuilder sb, Message message )
    {
      sb.Append( "MethodEnd " );
      sb.Append( message.m_Description );
      AppendCRLF( sb );
    }

    /// <summary>
    /// Produces, for example, "&lt;category&gt; &lt;id&gt; (42) : text" plus CRLF, where 42 is the
    /// id's underlying integer.
    /// </summary>
    private static void FormatDefault( StringBuilder sb, Message message )
    {
      sb.Append( ( (EMessageCategory) message.m_Category ).ToString() );
      sb.Append( " "  );
      sb.Append( ( (EMessageId) message.m_MessageId ).ToString() );
      sb.Append( " (" );
      sb.Append( (int) message.m_MessageId );
      sb.Append( ") : " );
      sb.Append( message.m_Description );
      AppendCRLF( sb );
    }

    /// <summary>
    /// Writes a CR LF pair whatever Environment.NewLine is.
    /// </summary>
    private static void AppendCRLF( StringBuilder sb )
    {
      sb.Append( '\r' );
      sb.Append( '\n' );
    }

  }

}
