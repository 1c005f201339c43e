using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using stdapi;

namespace RecoStar.Result.Parser
{
	/// <summary>
	/// Reads the engine's tagged result records: a record is its tag, its length, the byte count of its values, its values
	/// and the records nested in it. A parser takes one record; a collection walks the records of its tags nested in its
	/// parent's record.
	/// </summary>
	public partial class ResultParser
	{
		internal unsafe delegate bool RecordParser(long* p, int ByteCount);

		// The record being read: its tag, its next value, its nested records and its end.
		internal ETag m_Tag;
		internal long m_Read, m_Nested, m_End;

		internal unsafe long GetPointer()
		{
			return m_Pointer == null ? 0 : CObject.Target<CObject>(m_Pointer).Address;
		}

		internal unsafe void Set(IBlob* pointer)
		{
			m_Pointer = pointer;
		}

		internal unsafe void MyDispose()
		{
			m_Pointer = null;
		}

		/// <summary>Reads the record at *p, within ByteCount bytes, and moves *p past it.</summary>
		internal virtual unsafe bool Parse(long* p, int ByteCount)
		{
			return false;
		}

		internal virtual void SetCount(int count)
		{
		}

		/// <summary>A parser of the same record, apart from this one.</summary>
		internal unsafe object CloneTo(ResultParser clone)
		{
			clone.Init(this);
			long p = GetPointer() + m_Offset;
			clone.Parse(&p, m_ByteCount);
			return clone;
		}

		/// <summary>
		/// Clears the parser, then takes the record at *p when it has one of the tags and lies within byteCount bytes, and
		/// moves *p past it.
		/// </summary>
		internal unsafe bool Begin(long* p, int byteCount, ETag tag, ETag tag2 = 0)
		{
			Clear();
			long at = *p;
			if (byteCount < CObject.RecordHeader)
				return false;
			m_Tag = (ETag)(*(short*)at);
			int length = *(int*)(at + 2), values = *(int*)(at + 6);
			if ((m_Tag != tag && (tag2 == 0 || m_Tag != tag2)) || length > byteCount || values < 0 || CObject.RecordHeader + values > length)
				return false;
			m_Offset = (int)(at - GetPointer());
			m_ByteCount = length;
			m_Read = at + CObject.RecordHeader;
			m_Nested = m_Read + values;
			*p = m_End = at + length;
			return true;
		}

		/// <summary>Lets the collection walk the records of the tags nested in the record being read, and counts them.</summary>
		internal unsafe void Nested(ResultParser collection, ETag tag, ETag tag2 = 0)
		{
			collection.Set(m_Pointer);
			collection.m_Offset = (int)(m_Nested - GetPointer());
			collection.m_ByteCount = (int)(m_End - m_Nested);
			collection.Encoding = Encoding;
			collection.m_RejectChar = m_RejectChar;
			int count = 0;
			long found;
			for (long at = m_Nested; NativeMethods.FindTag(at, (short)tag, (short)(tag2 == 0 ? tag : tag2), (int)(m_End - at), &found); at = found + *(int*)(found + 2))
				count++;
			collection.SetCount(count);
		}

		internal unsafe int ReadInt()
		{
			int value = *(int*)m_Read;
			m_Read += 4;
			return value;
		}

		internal unsafe double ReadReal()
		{
			double value = *(double*)m_Read;
			m_Read += 8;
			return value;
		}

		internal unsafe string ReadText()
		{
			int count = ReadInt();
			string text = new string((char*)m_Read, 0, count);
			m_Read += 2 * count;
			return text;
		}

		internal unsafe byte[] ReadBytes()
		{
			byte[] bytes = new byte[ReadInt()];
			Marshal.Copy((IntPtr)m_Read, bytes, 0, bytes.Length);
			m_Read += bytes.Length;
			return bytes;
		}

		internal int[] ReadInts()
		{
			int[] values = new int[ReadInt()];
			for (int i = 0; i < values.Length; i++)
				values[i] = ReadInt();
			return values;
		}

		internal Point ReadPoint()
		{
			return new Point(ReadInt(), ReadInt());
		}

		internal void ReadGeometry(Geometry geometry)
		{
			geometry.SetPositionX(ReadInt());
			geometry.SetPositionY(ReadInt());
			geometry.SetHorizontalX(ReadInt());
			geometry.SetHorizontalY(ReadInt());
			geometry.SetVerticalX(ReadInt());
			geometry.SetVerticalY(ReadInt());
		}
	}

	internal partial class ResultEnumerator
	{
		/// <summary>Takes the collection's place and the parser that it fills, and stands before the collection's first record.</summary>
		internal T Start<T>(ResultParser collection, T parser) where T : ResultParser
		{
			Init(collection);
			parser.Init(collection);
			Reset();
			return parser;
		}

		/// <summary>Finds the next record of the tags in the collection, parses it and stands after it.</summary>
		internal unsafe bool Step(ResultParser collection, RecordParser parse, ETag tag, ETag tag2 = 0)
		{
			long found;
			if (!(tag2 == 0 ? MoveNext((int)tag, collection, &found) : MoveNext((int)tag, (int)tag2, collection, &found)))
				return false;
			long next = found;
			if (!parse(&next, (int)(GetPointer() + m_Offset + m_ByteCount - found)))
				return false;
			m_Position = next;
			return true;
		}
	}
}
