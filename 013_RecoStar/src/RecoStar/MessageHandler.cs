/*
 * Defines the immutable Message record that handlers receive, and an abstract MessageHandler base
 * whose subclasses implement OnMessage. Register builds a native error handler once, passing it a
 * GCHandle to this object, and registers that handler with the engine. Unregister removes the
 * handler and releases it. Dispose and finalization also release it.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using stdapi;

namespace RecoStar {

  public class Message
  {
    internal EMessageCategory m_Category;
    internal EMessageId m_MessageId;
    internal string m_Description;
    internal string m_SourceClassName;
    internal string m_SourcePath;

    internal Message(
        EMessageCategory category,
        EMessageId messageId,
        string description,
        string sourceClassName,
        string sourcePath )
    {
      m_Category = category;
      m_MessageId = messageId;
      m_Description = description;
      m_SourceClassName = sourceClassName;
      m_SourcePath = sourcePath;
    }

    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();

      sb.Append( "Category = " );
      sb.Append( m_Category.ToString() );

      sb.Append( " MessageId = " );
      sb.Append( m_MessageId.ToString() );

      sb.Append( " Description = '" );
      sb.Append( m_Description );
      sb.Append( "'" );

      // A null SourceClassName throws here; SourcePath never appears in this text.
      if( m_SourceClassName.Length > 0 )
      {
        sb.Append( " SourceClassName = '" );
        sb.Append( m_SourceClassName );
        sb.Append( "'" );
      }

      return sb.ToString();
    }

    public EMessageCategory Category
    {
      get { return m_Category; }
    }

    public EMessageId MessageId
    {
      get { return m_MessageId; }
    }

    public string Description
    {
      get { return m_Description; }
    }

    public string SourceClassName
    {
      get { return m_SourceClassName; }
    }

    public string SourcePath
    {
      get { return m_SourcePath; }
    }
  }


  public abstract partial class MessageHandler : IDisposable
  {
    public abstract void OnMessage( Message message );

    private void Dispose3rdTime()
    {
      ReleaseInternalErrorHandler();
      GC.SuppressFinalize( this );
    }

    /// <summary>
    /// Creates the native handler once, then registers it with the engine; returns false without
    /// registering when Module1.IsStdApiLoaded fails.
    /// </summary>
    public virtual unsafe bool Register()
    {
      bool answer;

      if ( ! Module1.IsStdApiLoaded()) {
        GC.KeepAlive( this );
        return false;
      }

      // The native handler is created only while the field is zero; later calls re-register the
      // existing pointer.
      if ( m_pInternalErrorHandler == IntPtr.Zero ) {
        GCHandle pThis = GCHandle.Alloc( this );

        // Sixteen bytes of native memory are taken for the handler object, which is then
        // constructed in place.
        CInternalErrorHandler * x = (CInternalErrorHandler *) Module1.@new(16);

        bool leaving = false;
        CInternalErrorHandler* temp;
        try {

          if ( x != null ) {
            IntPtr gch = (IntPtr) pThis;
            temp = Module1.ConstructInternalErrorHandler( x, (void*) gch );// CInternalErrorHandler(void*)
          }
          else {
            temp = null;
          }

          // Set only after construction returns, so if construction throws, the finally block
          // frees the 16 bytes and the exception propagates.
          leaving = true;
        }
        finally {
          if ( ! leaving ) {
            Module1.delete( x, 16 ); // operator delete(void * p)
          }
        }

        IntPtr extmp;
        extmp = (IntPtr) temp;
        // If allocation gave null, temp is null and the field stays zero.
        m_pInternalErrorHandler = extmp;

        pThis.Free();
      }
      answer = ( (byte) Module1.StdApiRegisterMessageHandler( (IMessageHandler*) (void*) m_pInternalErrorHandler ) ) != 0;

      // Keeps this object reachable until the native calls finish, so finalization cannot release
      // the handler during them.
      GC.KeepAlive( this );
      return answer;
    }

    public virtual unsafe bool Unregister()
    {
      bool answer;

      // Returns false when Register never created a handler.
      if ( m_pInternalErrorHandler == IntPtr.Zero ) {
        return false;
      }

      answer = ( (byte) Module1.StdApiUnregisterMessageHandler( (IMessageHandler *) (void *) m_pInternalErrorHandler ) ) != 0;

      ReleaseInternalErrorHandler();
      GC.KeepAlive( this );
      return answer;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose( bool disposing )
    {
      // On the finalizer path only the native handler is released; finalizer suppression happens
      // only when disposing.
      if( disposing )
      {
        Dispose3rdTime();
      }
      else
      {
        ReleaseInternalErrorHandler();
      }
    }

    public void Dispose()
    {
      Dispose( true );
      GC.SuppressFinalize( this );
    }

    /// <summary>
    /// Zero until Register creates the native handler; Unregister treats zero as nothing
    /// registered.
    /// </summary>
    internal IntPtr m_pInternalErrorHandler;
  }
}
