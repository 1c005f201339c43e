using System;
using System.Runtime.InteropServices;

using stdapi;

namespace RecoStar {

  /// <summary>
  /// Severity of a message, from the lowest (Ok) to the worst; the formatter keeps the worst.
  /// </summary>
  public enum EMessageCategory
  {
    Ok,
    Information,
    Warning,
    Error,
    FatalError,
  }

  /// <summary>
  /// What a message tells: a method trace (MethodBegin, MethodEnd) or the kind of failure the engine met.
  /// </summary>
  public enum EMessageId
  {
    None,
    MethodBegin,
    MethodEnd,
    Error,
    UnknownClass,
    InvalidValue,
    FileError,
    NotSupported,
  }

  public abstract partial class MessageHandler
  {
    /// <summary>
    /// Unregisters and frees the native handler and the GC handle it holds; the engine never calls a freed handler.
    /// </summary>
    private unsafe void ReleaseInternalErrorHandler()
    {
      CInternalErrorHandler* p = (CInternalErrorHandler*) m_pInternalErrorHandler;
      if ( p == null ) return;
      m_pInternalErrorHandler = IntPtr.Zero;
      Module1.StdApiUnregisterMessageHandler( (IMessageHandler*) p );
      GCHandle.FromIntPtr( p->m_Target ).Free();
      Module1.delete( p, 16 );
    }
  }

  /// <summary>
  /// The native handler registered with the engine (16 bytes): the engine's handler part, then the GC handle of the
  /// managed MessageHandler, which gets each message the engine reports.
  /// </summary>
  [StructLayout( LayoutKind.Sequential, Size = 16 )]
  internal unsafe struct CInternalErrorHandler
  {
    internal IntPtr m_Handler;
    internal IntPtr m_Target;

    internal void OnMessage( EMessageCategory category, EMessageId id, string description, string sourceClassName, string sourcePath )
    {
      ( (MessageHandler) GCHandle.FromIntPtr( m_Target ).Target ).OnMessage(
          new Message( category, id, description, sourceClassName, sourcePath ) );
    }
  }
}
