/*
 * Base enumerator that scans a parent result block for tagged entries. Reset puts m_Position at
 * the start of this object's block. The MoveNext overloads work out how many bytes remain before
 * the end of the parent block. They pass that span to NativeMethods.FindTag along with one or two
 * tags and the output address. The parameterless MoveNext and Current only return false and null
 * here.
 */
namespace RecoStar.Result.Parser
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    internal partial class ResultEnumerator : ResultParser, IEnumerator
    {
        // Fields
        protected long m_Position;

        // Properties
        public virtual object Current
        {
            get
            {
                return null;
            }
        }

        // Methods
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool MoveNext(int SearchTag1, int SearchTag2, ResultParser Parent, long* NewAdress)
        {
            // An offset of -1, as set by Clear, means there is no block, so the search stops at
            // once.
            if (m_Offset == -1)
            {
                return false;
            }
            var byteCount = Parent.m_ByteCount;
            var pointer = GetPointer() + m_Offset + byteCount;
            if (m_Position > pointer)
            {
                return false;
            }
            var parentByteCount = Parent.m_ByteCount;
            var parentOffset = Parent.m_Offset;
          
            var position = m_Position;
            
            // Remaining bytes from position to the parent block's end, worked out as parent
            // pointer + parent offset + parent byte count - position. Example: pointer 1000,
            // offset 20, byte count 100 and position 1050 give 70.
            var length = (int) (Parent.GetPointer() + (parentOffset - position) + parentByteCount);

            if (!NativeMethods.FindTag(position, (short) SearchTag1, (short) SearchTag2, length, NewAdress))
            {
                // KeepAlive keeps this object reachable until after the native call returns.
                GC.KeepAlive(this);
                return false;
            }
            GC.KeepAlive(this);
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool MoveNext(int SearchTag, ResultParser Parent, long* NewAdress)
        {
            if (m_Offset == -1)
            {
                return false;
            }
            var byteCount = Parent.m_ByteCount;
            
            var pointer = GetPointer() + m_Offset + byteCount;
            if (m_Position > pointer)
            {
                return false;
            }

            var first = Parent.m_ByteCount;
            var parentOffset = Parent.m_Offset;
            
            var pos = m_Position;
            var length = first - (int) (pos - parentOffset - Parent.GetPointer());
            if (!NativeMethods.FindTag(pos, (short) SearchTag, length, NewAdress))
            {
                GC.KeepAlive(this);
                return false;
            }
            GC.KeepAlive(this);
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool MoveNext()
        {
            return false;
        }

        public virtual void Reset()
        {
            m_Position = GetPointer() + m_Offset;
        }
    }
}
