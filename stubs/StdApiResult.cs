// Stand-in for the native RecoStar engine's results: not the real engine, whose byte layout is not known. It defines one
// plain tagged layout and is its only writer. A record is its tag (Int16), its length with all inside it (Int32), the byte
// count of its values (Int32), its values, then the records nested in it. Values are numbers (Int32), reals (Double), texts
// (Int32 count of UTF-16 chars, the chars), bytes and number lists (Int32 count, the bytes or Int32s), points (two Int32)
// and geometries (six Int32: position, horizontal and vertical vector). A result file holds results one after another,
// each its Int32 byte count and its bytes. The recognition operators recognise nothing: they write the document record of
// their image with the read areas that their parameters define, and no text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Linq;
using stdapi;

namespace stdapi
{
	internal enum ETag : short
	{
		Document = 1, ReadArea, CoordinateSystem, GraphicalLine, GraphicalRegion, Corner, TextLine, TextLineSegment, Block, Word,
		Character, UnicodeCharacter, String, FontProposal, BarCode, CheckBox, PixelCounter, SearchObject, SearchObjectCandidate,
	}

	internal partial class CObject
	{
		internal const int RecordHeader = 10;

		// The values of each record in their order, as name:kind (i number, f real, s text, b bytes, l numbers, p point,
		// g geometry). A character's Codes and Confidences hold the character first, then its alternatives; the codes of a
		// Character are code page bytes, those of a UnicodeCharacter UTF-16 chars.
		private static readonly Dictionary<ETag, string[]> g_Values = new Dictionary<ETag, string>
		{
			{ ETag.Document, "Name:s ImageName:s ImageId:i Type:i Info:i ResultCoordinates:i PixelWidth:i PixelHeight:i ResolutionX:i ResolutionY:i "
				+ "Orientation:i CPUTimeIpp:i CPUTimeRecognition:i CountryList:s RejectChar:i FormGeometry:g" },
			{ ETag.ReadArea, "Name:s FullName:s Number:i Type:i Encoding:i ReferenceReadArea:i ReferenceCoordinateSystem:i Geometry:g Info:i "
				+ "SyntaxMode:i PassThrough:s LanguageList:s Orientation:i ProcessingMode:i" },
			{ ETag.CoordinateSystem, "Number:i Position:p Rotation:p Resolution:p Info:i" },
			{ ETag.GraphicalLine, "Type:i Geometry:g" },
			{ ETag.GraphicalRegion, "Geometry:g" },
			{ ETag.Corner, "Position:p" },
			{ ETag.TextLine, "Number:i FontSize:i Pitch:i Font:i FontFamily:i FontFamilySource:i Style:i Reader:i Info:i RegularExpressionInfo:i "
				+ "Geometry:g Orientation:i TextDirection:i" },
			{ ETag.TextLineSegment, "Geometry:g CapitalHeightGeometry:g CapitalHeight:i FontSize:i Thickness:i Pitch:i Font:i FontFamily:i "
				+ "FontFamilySource:i Style:i" },
			{ ETag.Block, "Number:i Alignment:i Geometry:g" },
			{ ETag.Word, "FontSize:i DictionaryInfo:i Type:i Style:i Font:i FontFamily:i FontFamilySource:i Pitch:i Geometry:g TextDirection:i BestWordString:s" },
			{ ETag.Character, "IsReject:i Geometry:g Codes:l Confidences:l" },
			{ ETag.UnicodeCharacter, "IsReject:i Geometry:g Codes:l Confidences:l" },
			{ ETag.String, "String:s Confidence:i Info:i CharConfidences:b" },
			{ ETag.FontProposal, "Confidence:i Value:i" },
			{ ETag.BarCode, "Text:s Bytes:b Quality:i Type:i Geometry:g" },
			{ ETag.CheckBox, "" },
			{ ETag.PixelCounter, "Geometry:g Count:i Percentage:f IsInRange:i" },
			{ ETag.SearchObject, "ReferenceReadArea:i Type:s String:s Geometry:g Position:p" },
			{ ETag.SearchObjectCandidate, "String:s Geometry:g" },
		}.ToDictionary(e => e.Key, e => e.Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));

		internal static CObject NewResult(byte[] bytes) => new CObject(CClass.Get("_Blob"), string.Empty) { Bytes = bytes };

		/// <summary>
		/// Writes a record, given as an element named by its tag whose attributes are its values (a missing one is 0 or
		/// empty) and whose child elements are its nested records.
		/// </summary>
		internal static byte[] WriteResult(XElement record)
		{
			ETag tag = (ETag)Enum.Parse(typeof(ETag), record.Name.LocalName);
			string[] values = g_Values[tag];
			XAttribute unknown = record.Attributes().FirstOrDefault(a => !values.Any(v => v.StartsWith(a.Name.LocalName + ":", StringComparison.Ordinal)));
			if (unknown != null)
				throw new FormatException(string.Format("A {0} record has no value {1}.", tag, unknown.Name));
			MemoryStream body = new MemoryStream();
			BinaryWriter w = new BinaryWriter(body, Encoding.Unicode);
			foreach (string value in values)
			{
				string text = (string)record.Attribute(value.Substring(0, value.Length - 2)) ?? string.Empty;
				char kind = value[value.Length - 1];
				int[] numbers = kind == 's' || kind == 'f' ? null : text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(n => int.Parse(n, CultureInfo.InvariantCulture)).ToArray();
				if (kind == 's')
					w.Write(text.Length);
				if (kind == 's')
					w.Write(text.ToCharArray());
				else if (kind == 'f')
					w.Write(text.Length == 0 ? 0.0 : double.Parse(text, CultureInfo.InvariantCulture));
				else if (kind == 'b' || kind == 'l')
					w.Write(numbers.Length);
				if (kind == 'b')
					w.Write(numbers.Select(n => (byte)n).ToArray());
				else if (kind != 's' && kind != 'f')
					foreach (int n in kind == 'l' ? numbers : numbers.Concat(new int[6]).Take(kind == 'g' ? 6 : kind == 'p' ? 2 : 1))
						w.Write(n);
			}
			w.Flush();
			int valueBytes = (int)body.Length;
			foreach (XElement nested in record.Elements())
				w.Write(WriteResult(nested));
			w.Flush();
			byte[] result = new byte[RecordHeader + body.Length];
			BitConverter.GetBytes((short)tag).CopyTo(result, 0);
			BitConverter.GetBytes(result.Length).CopyTo(result, 2);
			BitConverter.GetBytes(valueBytes).CopyTo(result, 6);
			body.ToArray().CopyTo(result, RecordHeader);
			return result;
		}

		private GCHandle m_Pinned;

		/// <summary>Where a result's bytes lie; they stay pinned while the engine lives.</summary>
		internal long Address
		{
			get
			{
				if (!m_Pinned.IsAllocated)
					m_Pinned = GCHandle.Alloc(Bytes, GCHandleType.Pinned);
				return (long)m_Pinned.AddrOfPinnedObject();
			}
		}

		internal bool IsRecognitionOperator => Class.Is("RecoOperator") || Class.Is("FormOperator") || Class.Is("FullPageOperator");

		/// <summary>
		/// Work writes the document record of the input image: the operator's name (a form operator's: the default form
		/// type, else its first form), the image's pixel size and resolution, orientation 0, and a read area for each
		/// recognition and registration operator in it (a form operator's: in that form), numbered from 1, with its zone in pixels.
		/// </summary>
		internal bool RunRecognitionOperator(string step, CObject input, out CObject output)
		{
			output = null;
			if (step != "Work")
				return true;
			Bitmap image = input?.Image;
			if (image == null)
				return Fail("Work '{0}' ({1}): no input image.", Name, Class.Name);
			CObject root = this;
			if (Class.Is("FormOperator"))
			{
				CObject forms = Find("Forms");
				string type = Find("DefaultFormType")?.Value;
				root = forms?.Find(type ?? string.Empty) ?? forms?.Members.FirstOrDefault(m => !m.IsParameter) ?? this;
			}
			XElement document = new XElement("Document", new XAttribute("Name", root.Name), new XAttribute("ImageName", input.FileName ?? input.Name),
				new XAttribute("PixelWidth", image.Width), new XAttribute("PixelHeight", image.Height),
				new XAttribute("ResolutionX", (int)Math.Round(image.HorizontalResolution)), new XAttribute("ResolutionY", (int)Math.Round(image.VerticalResolution)),
				new XAttribute("Orientation", 0), new XAttribute("RejectChar", (int)'?'));
			foreach (CObject field in Fields(root))
			{
				string fullName = field.Name;
				for (CObject o = field.Parent; o != null; o = o.Parent)
					if (o.HasReadArea)
						fullName = o.Name + "." + fullName;
				document.Add(new XElement("ReadArea", new XAttribute("Name", field.Name), new XAttribute("FullName", fullName),
					new XAttribute("Number", document.Elements().Count() + 1), new XAttribute("Type", field.Class.Is("BarCodeField") ? 2 : 1),
					new XAttribute("Encoding", 1252), new XAttribute("Geometry", field.ZoneInPixels(input)),
					new XAttribute("PassThrough", field.Find("PassThrough")?.Value ?? string.Empty)));
			}
			output = NewResult(WriteResult(document));
			return true;
		}

		private bool HasReadArea => Class.Is("RecoOperator") || Class.Is("RegistrationOperator");

		private static IEnumerable<CObject> Fields(CObject o)
		{
			if (o.HasReadArea)
				yield return o;
			foreach (CObject m in o.Members.Where(m => !m.IsParameter))
				foreach (CObject field in Fields(m))
					yield return field;
		}

		/// <summary>The Zone as a pixel geometry on the image, as the wrapper's PZone.ToRectangle reads it.</summary>
		private string ZoneInPixels(CObject image)
		{
			var path = new Stack<CObject>();
			for (CObject o = this; o != null; o = o.Parent)
				path.Push(o);
			RecoStar.PObject wrapper = RecoStar.PObject.Wrap(path.Pop(), null);
			while (path.Count > 0)
				wrapper = wrapper[path.Pop().Name];
			Rectangle r = (wrapper["Zone"] as RecoStar.Parameter.PZone)?.ToRectangle((RecoStar.PImageWorkItem)RecoStar.PObject.Wrap(image, null)) ?? Rectangle.Empty;
			return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} 0 0 {3}", r.X, r.Y, r.Width, r.Height);
		}
	}
}

namespace RecoStar
{
	internal static partial class NativeMethods
	{
		internal static unsafe bool FindTag(long position, short tag, int length, long* found) => FindTag(position, tag, tag, length, found);

		/// <summary>
		/// Finds the first record of either tag from position within length bytes, looking into the records nested in the
		/// ones of other tags, but not into a found one.
		/// </summary>
		internal static unsafe bool FindTag(long position, short tag1, short tag2, int length, long* found)
		{
			for (long at = position, end = position + length; at + CObject.RecordHeader <= end && *(int*)(at + 6) >= 0; at += CObject.RecordHeader + *(int*)(at + 6))
				if (*(short*)at == tag1 || *(short*)at == tag2)
				{
					*found = at;
					return true;
				}
			return false;
		}

		/// <summary>The results of a result file, or null when it cannot be read or holds something else.</summary>
		internal static List<CObject> LoadResultFile(string fileName)
		{
			if (!File.Exists(fileName))
			{
				CObject.Fail(EMessageId.FileError, null, "The result file '{0}' does not exist.", fileName);
				return null;
			}
			byte[] file = File.ReadAllBytes(fileName);
			List<CObject> results = new List<CObject>();
			for (int at = 0; at < file.Length; at += 4 + results[results.Count - 1].Bytes.Length)
			{
				int length = at + 4 <= file.Length ? BitConverter.ToInt32(file, at) : -1;
				if (length < 0 || length > file.Length - at - 4)
				{
					CObject.Fail("'{0}' is no result file: a result at byte {1} runs past its end.", fileName, at);
					return null;
				}
				results.Add(CObject.NewResult(file.Skip(at + 4).Take(length).ToArray()));
			}
			return results;
		}

		/// <summary>Writes the result to the file, after the results in it if append is set.</summary>
		internal static bool SaveResult(string fileName, byte[] result, bool append)
		{
			try
			{
				using (FileStream stream = new FileStream(fileName, append ? FileMode.Append : FileMode.Create))
				{
					stream.Write(BitConverter.GetBytes(result.Length), 0, 4);
					stream.Write(result, 0, result.Length);
				}
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
			{
				return CObject.Fail("Cannot write the result file '{0}': {1}", fileName, e.Message);
			}
			return true;
		}
	}
}
