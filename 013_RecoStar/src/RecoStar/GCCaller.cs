/*
 * Forwards memory-pressure hints to the garbage collector and drops zero or negative byte counts,
 * which GC itself rejects with an exception.
 */
using System;

namespace RecoStar {

  // Utility Class
  internal sealed class GCCaller
  {
    private GCCaller() {}

    public static void AddMemoryPressure( int ByteCount )
    {
      if ( ByteCount > 0 ) GC.AddMemoryPressure( ByteCount );
    }

    public static void RemoveMemoryPressure( int ByteCount )
    {
      if ( ByteCount > 0 ) GC.RemoveMemoryPressure( ByteCount );
    }
  }

}
