/*
 * Walks the barcode entries of a BarCodes block and exposes the held BarCodeParser as Current,
 * then tears that state down when disposed. Managed references are released only on the disposing
 * path. Either way the base class Dispose runs last from a finally block, so it still runs if the
 * release throws.
 */
namespace RecoStar.Result.Parser
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    internal partial class BarCodeEnumerator : ResultEnumerator
    {
        // Fields
        private BarCodes m_BarCodes;
        private BarCodeParser m_BarCodeParser;
        private int m_Count;

        // Methods
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool Parse(BarCodeParser barcode, long* p, int ByteCount)
        {
            // Hands the raw block pointer and its byte count to the parser's own Parse and returns
            // its success flag.
            return barcode.Parse(p, ByteCount);
        }

        private void ReleaseManagedResources()
        {
            m_BarCodes = null;
            var holder = m_BarCodeParser;
            if (holder != null)
            {
                ((IDisposable) holder).Dispose();
            }
            m_BarCodeParser = null;
        }

        private void ReleaseUnmanagedResources()
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    ReleaseUnmanagedResources();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        // Properties
        public override object Current
        {
            get
            {
                // Returns the field itself, not a copy, so CopyTo in the collections clones each
                // Current before storing it.
                return m_BarCodeParser;
            }
        }
    }
}
