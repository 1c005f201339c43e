/*
 * Wraps a native class-info pointer plus an optional wrapper for its base class. Disposing
 * disposes the base wrapper first and then drops the pointer; the finalizer path does nothing.
 */
using System;
using RecoStar.Parameter;

namespace RecoStar {

  public partial class ClassInfo : IDisposable
  {
    internal unsafe stdapi.IClassInfo * m_pClassInfo;
    internal ClassInfo m_pBaseClassInfo;

    internal unsafe ClassInfo( stdapi.IClassInfo * classInfo )
    {
      m_pClassInfo = classInfo;
      m_pBaseClassInfo = null;
    }

    private unsafe void Dispose3rdTime()
    {
      // The base wrapper is disposed and cleared, so a repeated Dispose finds null and skips it.
      ClassInfo c = m_pBaseClassInfo;
      if (c != null) {
        c.Dispose();
        m_pBaseClassInfo = null;
      }
      m_pClassInfo = null;
      System.GC.SuppressFinalize( this );
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose( bool disposing )
    {
      if( disposing )
      {
        Dispose3rdTime();
      }
    }

    public void Dispose()
    {
      Dispose( true );
      GC.SuppressFinalize( this );
    }
  }

}
