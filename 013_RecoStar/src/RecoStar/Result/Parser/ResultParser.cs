/*
 * Holds the parse state for a native result blob: pointer, offset, byte count, encoding and reject
 * character. Init copies this state from another parser, Clear resets the offset and count, and
 * both Dispose paths end in MyDispose.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using RecoStar;
namespace RecoStar.Result.Parser
{
	public partial class ResultParser : IDisposable
	{
		internal sbyte m_RejectChar;

		internal int m_Offset;

		internal int m_ByteCount;

		internal unsafe stdapi.IBlob* m_Pointer;

		internal int m_Encoding;

		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "would be breaking change")]
		public int GetOffset()
		{
			return this.m_Offset;
		}

		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "would be breaking change")]
		public int GetByteCount()
		{
			return this.m_ByteCount;
		}

		internal ResultParser()
		{
		}

		internal void SetOffset(int value)
		{
			this.m_Offset = value;
		}

		internal void SetByteCount(int value)
		{
			this.m_ByteCount = value;
		}

		/// <summary>
		/// Widening the signed byte keeps its sign, so a stored -1 is returned as -1.
		/// </summary>
		internal int GetRejectChar()
		{
			return (int)this.m_RejectChar;
		}

		/// <summary>
		/// The encoding is copied through the Encoding getter, so a source value of 1 or 10 arrives
		/// here as 1252.
		/// </summary>
		internal unsafe void Init(ResultParser H)
		{
			this.Set(H.m_Pointer);
			this.m_Offset = H.m_Offset;
			this.m_ByteCount = H.m_ByteCount;
			this.m_Encoding = H.Encoding;
			this.m_RejectChar = H.m_RejectChar;
		}

		internal virtual void Clear()
		{
			// An offset of -1 together with a count of 0 marks a cleared parser.
			this.m_Offset = -1;
			this.m_ByteCount = 0;
		}

		internal virtual int Encoding
		{
			get
			{
				// Stored values 1 and 10 are both reported as 1252; any other value, including 0,
				// is returned unchanged.
				int encoding = this.m_Encoding;
				switch (encoding)
				{
				case 1:
				case 10:
					return 1252;
				default:
					return encoding;
				}
			}
			set
			{
				this.m_Encoding = value;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both paths call MyDispose; only explicit disposal also suppresses finalization.
			if (disposing)
			{
				this.MyDispose();
				GC.SuppressFinalize(this);
				return;
			}
			this.MyDispose();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
