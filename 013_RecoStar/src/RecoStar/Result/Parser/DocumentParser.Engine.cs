/*
 * Reads document records out of the binary result a tag work item holds, and writes parsed result
 * objects as XML. Load looks for the next Document tag from a position it advances, so repeated
 * calls, as in Batch, yield each document in turn. Parse reads the header fields in a fixed order,
 * then the nested coordinate systems, lines, regions and read areas, then the corner records. The
 * XML writer walks public properties by reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using stdapi;

namespace RecoStar.Result.Parser
{
	public partial class DocumentParser
	{
		internal DocumentParser()
		{
			m_ReadAreas = new ReadAreaCollection();
			m_CoordinateSystems = new CoordinateSystems();
			m_GraphicalLines = new GraphicalLines();
			m_GraphicalRegions = new GraphicalRegions();
			m_Corners = new CornerCollection();
			m_FormGeometry = new Geometry();
			Clear();
		}

		internal DocumentParser(DocumentParser document) : this()
		{
			// The default constructor runs first, so CloneTo fills collections that already exist.
			document.CloneTo(this);
		}

		/// <summary>The first document of the tag work item's result; null when it holds none.</summary>
		public static unsafe DocumentParser LoadFromTagWorkItem(PObject tagWorkItem)
		{
			long at = 0;
			return Load(tagWorkItem, &at);
		}

		/// <summary>The document record found from *at (0: the start) in the tag work item's result, with *at moved past it.</summary>
		internal static unsafe DocumentParser Load(PObject tagWorkItem, long* at)
		{
			CObject result = tagWorkItem?.Engine;
			if (result?.Bytes == null)
				return null;
			DocumentParser document = new DocumentParser();
			document.Set((IBlob*)tagWorkItem.m_Pointer);
			long start = document.GetPointer(), end = start + result.Bytes.Length, found;
			// A zero position means the start of the result; otherwise the search resumes from the
			// address the previous call stored.
			if (*at == 0)
				*at = start;
			// The search length is counted from *at, and Parse gets only the bytes from the match
			// to the end, so neither is given a length beyond the result.
			if (NativeMethods.FindTag(*at, (short)ETag.Document, (int)(end - *at), &found) && document.Parse(&found, (int)(end - found)))
			{
				*at = found;
				return document;
			}
			// The unused parser is disposed when no document is found or the one found fails to
			// parse.
			document.Dispose();
			return null;
		}

		internal override unsafe bool Parse(long* p, int ByteCount)
		{
			// Begin checks that the record is a Document and sets up the reads; the Read calls
			// take no position, so the fields must be read in exactly this order.
			if (!Begin(p, ByteCount, ETag.Document))
				return false;
			m_Name = ReadText();
			m_ImageName = ReadText();
			m_ImageId = ReadInt();
			m_Type = ReadInt();
			m_Info = (EDocumentInfo)ReadInt();
			m_ResultCoordinates = (EResultCoordinates)ReadInt();
			m_PixelSize = new Size(ReadInt(), ReadInt());
			m_Resolution = ReadPoint();
			m_Orientation = ReadInt();
			m_CPUTimeIpp = ReadInt();
			m_CPUTimeRecognition = ReadInt();
			m_CountryList = ReadText();
			m_RejectChar = (sbyte)ReadInt();
			ReadGeometry(m_FormGeometry);
			Nested(m_CoordinateSystems, ETag.CoordinateSystem);
			Nested(m_GraphicalLines, ETag.GraphicalLine);
			Nested(m_GraphicalRegions, ETag.GraphicalRegion);
			// Read areas are parsed into a temporary collection that m_ReadAreas is built from;
			// the temporary collection is disposed afterwards.
			using (ReadAreas readAreas = new ReadAreas())
			{
				Nested(readAreas, ETag.ReadArea);
				m_ReadAreas.Init(readAreas);
			}
			long found;
			// Each step jumps from a found Corner record by the length stored two bytes into it,
			// e.g. a record at F of length 16 resumes at F + 16; the two coordinates are the first
			// two ints after the header.
			for (long at = m_Nested; NativeMethods.FindTag(at, (short)ETag.Corner, (int)(m_End - at), &found); at = found + *(int*)(found + 2))
				m_Corners.Add(new Corner(*(int*)(found + CObject.RecordHeader), *(int*)(found + CObject.RecordHeader + 4)));
			return true;
		}

		/// <summary>Writes the document as a result to the file, after the results in it if append is set.</summary>
		public unsafe bool SaveToFile(string fileName, bool append)
		{
			if (m_Pointer == null)
				return false;
			// Only the document's own bytes, m_ByteCount of them from m_Offset, are copied out and
			// saved.
			byte[] result = new byte[m_ByteCount];
			System.Runtime.InteropServices.Marshal.Copy((IntPtr)(GetPointer() + m_Offset), result, 0, m_ByteCount);
			return NativeMethods.SaveResult(fileName, result, append);
		}

		/// <summary>
		/// Writes the object as an element named by its class (less "Parser"): its values as attributes, lists of plain values
		/// as an element with their Values, its other objects and collections as nested elements, empty collections left out.
		/// </summary>
		internal static void WriteElement(XmlTextWriter w, object obj, bool IncludeTextLineSegments)
		{
			string name = obj.GetType().Name;
			// E.g. ReadAreaParser is written as ReadArea; a type whose name does not end in
			// "Parser" keeps its name.
			WriteElement(w, obj, IncludeTextLineSegments, name.EndsWith("Parser", StringComparison.Ordinal) ? name.Substring(0, name.Length - 6) : name);
		}

		private static void WriteElement(XmlTextWriter w, object obj, bool IncludeTextLineSegments, string name)
		{
			w.WriteStartElement(name);
			List<KeyValuePair<PropertyInfo, object>> nested = new List<KeyValuePair<PropertyInfo, object>>();
			foreach (PropertyInfo info in obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
			{
				// Indexed properties are skipped because GetValue with no index arguments cannot
				// read them.
				if (IsIndexedProperty(info) || Ignore(info, IncludeTextLineSegments))
					continue;
				object value = info.GetValue(obj, null);
				if (value == null || (value is ICollection && ((ICollection)value).Count == 0))
					continue;
				if (IsPlain(value))
					w.WriteAttributeString(info.Name, Plain(value));
				else
					nested.Add(new KeyValuePair<PropertyInfo, object>(info, value));
			}
			// A type can add attributes of its own through a non-public
			// WriteAdditionalAttributes(XmlTextWriter); it is called before any nested element,
			// because XML attributes must come before content.
			MethodInfo additional = obj.GetType().GetMethod("WriteAdditionalAttributes", BindingFlags.Instance | BindingFlags.NonPublic);
			if (additional != null)
				additional.Invoke(obj, new object[] { w });
			foreach (KeyValuePair<PropertyInfo, object> item in nested)
			{
				// ResultParser values and read-area collections always get element form, even when
				// their items are plain.
				ICollection list = item.Value is ResultParser || item.Value is IReadAreaCollection ? null : item.Value as ICollection;
				// E.g. a list of ints 3, 5, 8 is written as an element with Values="3 5 8 ".
				if (list != null && list.Cast<object>().All(IsPlain))
				{
					WriteCollectionContentAsAttribute(list, w, item.Key);
					continue;
				}
				if (!(item.Value is ICollection))
				{
					// A nested object takes the property's name as its element name, not its
					// type's.
					WriteElement(w, item.Value, IncludeTextLineSegments, item.Key.Name);
					continue;
				}
				w.WriteStartElement(item.Key.Name);
				IEnumerator e = ((ICollection)item.Value).GetEnumerator();
				try
				{
					while (e.MoveNext())
						WriteElement(w, e.Current, IncludeTextLineSegments);
				}
				finally
				{
					(e as IDisposable)?.Dispose();
				}
				w.WriteEndElement();
			}
			w.WriteEndElement();
		}

		private static bool IsPlain(object value)
		{
			return value is string || value is Enum || value.GetType().IsPrimitive || value is Point || value is Size;
		}

		private static string Plain(object value)
		{
			if (value is Point)
				return string.Format(CultureInfo.InvariantCulture, "{0} {1}", ((Point)value).X, ((Point)value).Y);
			if (value is Size)
				return string.Format(CultureInfo.InvariantCulture, "{0} {1}", ((Size)value).Width, ((Size)value).Height);
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

    [SuppressMessage("Microsoft.Globalization","CA1309:UseOrdinalStringComparison")]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IgnoredDueToTextLineSegments(System.Reflection.PropertyInfo info, [MarshalAs(UnmanagedType.U1)] bool IncludeTextLineSegments)
    {
        // Only TextLineParser properties are filtered: Words is dropped when segments are
        // included, and TextLineSegments when they are not, so a text line is written one way or
        // the other.
        if (info.ReflectedType.Equals(typeof(RecoStar.Result.Parser.TextLineParser)))
        {
            if (string.CompareOrdinal("Words", info.Name) == 0)
            {
                return IncludeTextLineSegments;
            }

            if (string.CompareOrdinal("TextLineSegments", info.Name) == 0)
            {
                return !IncludeTextLineSegments;
            }
        }

        return false;
    }

    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
    [SuppressMessage("Microsoft.Design", "CA1502:AvoidExcessiveComplexity")]
    internal static void WriteCollectionContentAsAttribute(System.Collections.ICollection collection, System.Xml.XmlTextWriter w, System.Reflection.PropertyInfo propInfo)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        IEnumerator enumerator = collection.GetEnumerator();

        enumerator.Reset();
        if (enumerator.MoveNext())
        {
            do
            {
                sb.Append(enumerator.Current.ToString());
                sb.Append(" ");
            }
            while (enumerator.MoveNext());
        }

        if (enumerator.GetType().GetInterface("IDisposable") != null)
        {
            System.IDisposable iDisposable = enumerator as System.IDisposable;
            if (iDisposable != null)
            {
                iDisposable.Dispose();
            }
        }
        w.WriteStartElement(propInfo.Name);
        w.WriteAttributeString("Values", sb.ToString());
        w.WriteEndElement();
    }
	}

	public partial class Batch
	{
		/// <summary>All documents of the tag work item's result.</summary>
		public static unsafe Batch LoadFromTagWorkItem(PObject tagWorkItem)
		{
			Batch batch = new Batch();
			long at = 0;
			// Each Load call resumes at the position the previous one stored in at, and the loop
			// ends when no further document is found; a tag work item without a result gives an
			// empty batch.
			for (DocumentParser document; (document = DocumentParser.Load(tagWorkItem, &at)) != null; )
				batch.Add(document);
			return batch;
		}
	}
}
