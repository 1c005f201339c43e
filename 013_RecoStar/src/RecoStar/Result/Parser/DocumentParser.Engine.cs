using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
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
			if (*at == 0)
				*at = start;
			if (NativeMethods.FindTag(*at, (short)ETag.Document, (int)(end - *at), &found) && document.Parse(&found, (int)(end - found)))
			{
				*at = found;
				return document;
			}
			document.Dispose();
			return null;
		}

		internal override unsafe bool Parse(long* p, int ByteCount)
		{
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
			using (ReadAreas readAreas = new ReadAreas())
			{
				Nested(readAreas, ETag.ReadArea);
				m_ReadAreas.Init(readAreas);
			}
			long found;
			for (long at = m_Nested; NativeMethods.FindTag(at, (short)ETag.Corner, (int)(m_End - at), &found); at = found + *(int*)(found + 2))
				m_Corners.Add(new Corner(*(int*)(found + CObject.RecordHeader), *(int*)(found + CObject.RecordHeader + 4)));
			return true;
		}

		/// <summary>Writes the document as a result to the file, after the results in it if append is set.</summary>
		public unsafe bool SaveToFile(string fileName, bool append)
		{
			if (m_Pointer == null)
				return false;
			byte[] result = new byte[m_ByteCount];
			System.Runtime.InteropServices.Marshal.Copy((IntPtr)(GetPointer() + m_Offset), result, 0, m_ByteCount);
			return NativeMethods.SaveResult(fileName, result, append);
		}

		/// <summary>
		/// Writes the object as an element named by its class (less "Parser"): its values as attributes (lists of plain values
		/// joined by blanks), its other objects and collections as nested elements, empty collections left out.
		/// </summary>
		internal static void WriteElement(XmlTextWriter w, object obj, bool IncludeTextLineSegments)
		{
			string name = obj.GetType().Name;
			WriteElement(w, obj, IncludeTextLineSegments, name.EndsWith("Parser", StringComparison.Ordinal) ? name.Substring(0, name.Length - 6) : name);
		}

		private static void WriteElement(XmlTextWriter w, object obj, bool IncludeTextLineSegments, string name)
		{
			w.WriteStartElement(name);
			List<KeyValuePair<string, object>> nested = new List<KeyValuePair<string, object>>();
			foreach (PropertyInfo info in obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
			{
				if (IsIndexedProperty(info) || Ignore(info, IncludeTextLineSegments))
					continue;
				object value = info.GetValue(obj, null);
				ICollection list = value is ResultParser || value is IReadAreaCollection ? null : value as ICollection;
				if (value == null || (value is ICollection && ((ICollection)value).Count == 0))
					continue;
				if (list != null && list.Cast<object>().All(IsPlain))
					w.WriteAttributeString(info.Name, string.Join(" ", list.Cast<object>().Select(Plain)));
				else if (IsPlain(value))
					w.WriteAttributeString(info.Name, Plain(value));
				else
					nested.Add(new KeyValuePair<string, object>(info.Name, value));
			}
			MethodInfo additional = obj.GetType().GetMethod("WriteAdditionalAttributes", BindingFlags.Instance | BindingFlags.NonPublic);
			if (additional != null)
				additional.Invoke(obj, new object[] { w });
			foreach (KeyValuePair<string, object> item in nested)
			{
				if (!(item.Value is ICollection))
				{
					WriteElement(w, item.Value, IncludeTextLineSegments, item.Key);
					continue;
				}
				w.WriteStartElement(item.Key);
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

		internal static bool IgnoredDueToTextLineSegments(PropertyInfo info, bool IncludeTextLineSegments)
		{
			return !IncludeTextLineSegments && info.Name == "TextLineSegments";
		}
	}

	public partial class Batch
	{
		/// <summary>All documents of the tag work item's result.</summary>
		public static unsafe Batch LoadFromTagWorkItem(PObject tagWorkItem)
		{
			Batch batch = new Batch();
			long at = 0;
			for (DocumentParser document; (document = DocumentParser.Load(tagWorkItem, &at)) != null; )
				batch.Add(document);
			return batch;
		}
	}
}
