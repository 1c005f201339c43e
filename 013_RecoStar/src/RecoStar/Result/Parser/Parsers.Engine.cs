/*
 * Each parser class turns one tagged engine record into its own fields. Parse first calls Begin,
 * which clears the parser, checks the tag and the header lengths, and fixes where the values, the
 * nested records and the end lie. It then reads the values with ReadInt, ReadText, ReadBytes,
 * ReadPoint, ReadReal and ReadGeometry, each of which moves one shared read position forward, so
 * the read order must match the record layout exactly. Last, each Nested call points a child
 * collection at the nested part and counts its records of the given tags. Each enumerator later
 * walks such a collection, refilling the one parser it made in Start for every record it steps to.
 */
using System;
using System.Collections;
using stdapi;

namespace RecoStar.Result.Parser
{
	// Each parser reads the values of its record in the engine's order and lets its collections walk the records nested in it.

	public partial class BarCodeParser
	{
		/// <summary>
		/// The geometry and an empty byte array exist from construction, so these members are not
		/// null before any Parse has run.
		/// </summary>
		internal BarCodeParser() { m_Geometry = new Geometry(); m_Bytes = new byte[0]; Clear(); }
		/// <summary>
		/// CloneTo copies this parser's state into the new parser with Init. It then parses the
		/// same record again from the offset and byte count that Begin stored.
		/// </summary>
		public virtual object Clone() => CloneTo(new BarCodeParser());
		internal override unsafe bool Parse(long* p, int ByteCount)
		{
			// Begin fails when fewer bytes than a record header remain, when the tag is not
			// BarCode, or when the lengths do not fit the bytes. It has already called Clear, so a
			// failed parse leaves the fields as Clear set them.
			if (!Begin(p, ByteCount, ETag.BarCode))
				return false;
			// ReadText takes an int count of UTF-16 units and then twice that many bytes. A count
			// of 5 moves the read position 4 + 10 = 14 bytes.
			m_Text = ReadText();
			// The length is the number of chars in the text just read, not a separate value from
			// the record.
			m_TextLen = m_Text.Length;
			// ReadBytes takes an int count and then that many raw bytes. A count of zero gives an
			// empty array and moves the position by only 4 bytes.
			m_Bytes = ReadBytes();
			m_Quality = ReadInt();
			// The int is cast to the enum as it stands, so a number the enum does not name passes
			// through unchanged.
			m_Type = (EBarCodeType)ReadInt();
			// ReadGeometry takes six ints, 24 bytes: position x and y, then horizontal x and y,
			// then vertical x and y.
			ReadGeometry(m_Geometry);
			return true;
		}
	}

	public partial class CharacterParser
	{
		/// <summary>
		/// The alternatives list is made here so that the Set calls below have a list to fill.
		/// </summary>
		internal CharacterParser() { m_Geometry = new Geometry(); m_Alternatives = new ArrayList(); Clear(); }
		public virtual object Clone() => CloneTo(new CharacterParser());

		/// <summary>A Character record holds code page bytes, a UnicodeCharacter record UTF-16 chars; the first is the character, the others its alternatives.</summary>
		internal override unsafe bool Parse(long* p, int ByteCount)
		{
			// Begin accepts either tag and leaves the one it matched in m_Tag. The loop below uses
			// that tag to choose between char and byte codes.
			if (!Begin(p, ByteCount, ETag.Character, ETag.UnicodeCharacter))
				return false;
			// Any nonzero int marks a reject, and only zero does not.
			m_IsReject = ReadInt() != 0;
			ReadGeometry(m_Geometry);
			// Declarators run left to right, so the codes array is read first, then the
			// confidences array. Each array has its own int count in front of it.
			int[] codes = ReadInts(), confidences = ReadInts();
			// Index 0 is the recognised character and every later index is an alternative. With
			// three codes there is one character call and two alternative calls, for i = 1 and i =
			// 2. With no codes the loop does nothing.
			for (int i = 0; i < codes.Length; i++)
			{
				// The casts keep only the low bits: (char) keeps 16 bits and (byte) keeps 8. A
				// confidence of 300 becomes 44, and a code of 0x1E9E becomes 0x9E in the byte
				// case.
				if (m_Tag == ETag.UnicodeCharacter && i == 0)
					SetUCS2Character((char)codes[i], (byte)confidences[i]);
				else if (m_Tag == ETag.UnicodeCharacter)
					SetUCS2Alternative(i, (char)codes[i], (byte)confidences[i]);
				else if (i == 0)
					SetAnsiCharacter((byte)codes[i], (byte)confidences[i]);
				else
					SetAnsiAlternative(i, (byte)codes[i], (byte)confidences[i]);
			}
			// The count passed here includes the first entry, so three codes give 3 and an empty
			// array gives 0.
			SetAlternativeCount(codes.Length);
			return true;
		}
	}

	public partial class CheckBoxParser
	{
		/// <summary>
		/// The check box's line collection is made before Clear so Nested always has an object to
		/// set.
		/// </summary>
		internal CheckBoxParser() { m_TextLines = new TextLines(); Clear(); }
		public virtual object Clone() => CloneTo(new CheckBoxParser());
		internal override unsafe bool Parse(long* p, int ByteCount)
		{
			if (!Begin(p, ByteCount, ETag.CheckBox))
				return false;
			// A check box reads no values of its own here; only its nested TextLine records are
			// counted into m_TextLines, to be read later through that collection.
			Nested(m_TextLines, ETag.TextLine);
			return true;
		}
	}

	public partial class CoordinateSystemParser
	{
		internal CoordinateSystemParser() { Clear(); }
		public virtual object Clone() => CloneTo(new CoordinateSystemParser());
		internal override unsafe bool Parse(long* p, int ByteCount)
		{
			if (!Begin(p, ByteCount, ETag.CoordinateSystem))
				return false;
			// The coordinate system number comes first, so every later read depends on consuming
			// these 4 bytes.
			m_Number = ReadInt();
			// ReadPoint reads x and then y, 8 bytes per point. The three points here take 24 bytes
			// together.
			m_Position = ReadPoint();
			m_Rotation = ReadPoint();
			m_Resolution = ReadPoint();
			// This info value is the last one read, and no nested records are collected for a
			// coordinate system.
			m_Info = (ECoordinateSystemInfo)ReadInt();
			return true;
		}
	}

	public partial class FontProposalParser
	{
		internal FontProposalParser() { Clear(); }
		public virtual object Clone() => CloneTo(new FontProposalParser());
		internal override unsafe bool Parse(long* p, int ByteCount)
		{
			if (!Begin(p, ByteCount, ETag.FontProposal))
				return false;
			// The confidence is an int in the record; casting it to byte keeps only its low 8
			// bits.
			m_Confidence = (byte)ReadInt();
			m_FontValue = (EFontValue)ReadInt();
			return true;
		}
	}

	public partial class GraphicalLineParser
	{
		internal GraphicalLineParser() { m_Geometry = new Geometry(); Clear(); }
		public virtual object Clone() => CloneTo(new GraphicalLineParser());
		internal override unsafe bool Parse(long* p, int ByteCount)
		{
			if (!Begin(p, ByteCount, ETag.GraphicalLine))
				return false;
			// The type comes before the geometry in this record, the reverse of the barcode order.
			m_Type = (EGraphicalLineType)ReadInt();
			ReadGeometry(m_Geometry);
			return true;
		}
	}

	public partial class GraphicalRegionParser
	{
		internal GraphicalRegionParser() { m_Geometry = new Geometry(); Clear(); }
		public virtual object Clone() => CloneTo(new GraphicalRegionParser());
		internal override unsafe bool Parse(long* p, int ByteCount)
		{
			if (!Begin(p, ByteCount, ETag.GraphicalRegion))
				return false;
			// A graphical region's values are only its 24-byte geometry.
			ReadGeometry(m_Geometry);
			return true;
		}
	}

	public partial class PixelCounterParser
	{
		internal PixelCounterParser() { m_Geometry = new Geometry(); Clear(); }
		public virtual object Clone() => CloneTo(new PixelCounterParser());
		internal override unsafe bool Parse(long* p, int ByteCount)
		{
			if (!Begin(p, ByteCount, ETag.PixelCounter))
				return false;
			ReadGeometry(m_Geometry);
			// The count follows the geometry directly.
			m_Count = ReadInt();
			// ReadReal takes the next 8 bytes as a double, so the int after it starts 8 bytes
			// later.
			m_Percentage = ReadReal();
			// Any nonzero int counts as in range.
			m_IsInRange = ReadInt() != 0;
			return true;
		}
	}

	public partial class ReadAreaParser
	{
		/// <summary>
		/// All eight child collections and the geometry are made before Clear, since Parse hands
		/// each collection to Nested.
		/// </summary>
		internal ReadAreaParser()
		{
			m_TextLines = new TextLines();
			m_Blocks = new Blocks();
			m_BarCodes = new BarCodes();
			m_SearchObjects = new SearchObjects();
			m_SearchObjectCandidates = new SearchObjectCandidates();
			m_PixelCounters = new PixelCounters();
			m_CheckBoxes = new CheckBoxes();
			m_SubReadAreas = new ReadAreas();
			m_Geometry = new Geometry();
			Clear();
		}

		public virtual object Clone() => CloneTo(new ReadAreaParser());

		/// <summary>The read area's encoding is that of all characters in it.</summary>
		internal override unsafe bool Parse(long* p, int ByteCount)
		{
			// Only a ReadArea tag is accepted; sub read areas are read later by their own parsers
			// through m_SubReadAreas.
			if (!Begin(p, ByteCount, ETag.ReadArea))
				return false;
			m_Name = ReadText();
			m_FullName = ReadText();
			m_Number = (EReadAreaNumber)ReadInt();
			m_Type = (EReadAreaType)ReadInt();
			// The encoding is stored both here and on the base parser, and this must happen before
			// the Nested calls. Nested copies the base Encoding into each child collection, so a
			// later reordering would pass the old value down.
			base.Encoding = m_Encoding = ReadInt();
			m_ReferenceReadArea = (EReadAreaNumber)ReadInt();
			m_ReferenceCoordinateSystem = (ECoordinateSystemNumber)ReadInt();
			// The geometry sits between the reference numbers and the info value.
			ReadGeometry(m_Geometry);
			m_Info = (EReadAreaInfo)ReadInt();
			m_SyntaxMode = (ESyntaxMode)ReadInt();
			// Two texts in a row: each one's count prefix says where the next value starts.
			m_PassThrough = ReadText();
			m_LanguageList = ReadText();
			m_Orientation = ReadInt();
			m_ProcessingMode = (EProcessingMode)ReadInt();
			// Nested only reads m_Nested and m_End and never moves them, so each call scans the
			// whole nested part again. The order of these calls does not change any count.
			Nested(m_TextLines, ETag.TextLine);
			Nested(m_Blocks, ETag.Block);
			Nested(m_BarCodes, ETag.BarCode);
			Nested(m_SearchObjects, ETag.SearchObject);
			Nested(m_SearchObjectCandidates, ETag.SearchObjectCandidate);
			Nested(m_PixelCounters, ETag.PixelCounter);
			Nested(m_CheckBoxes, ETag.CheckBox);
			// Sub read areas are ReadArea records themselves and are parsed by ReadAreaParser when
			// their collection is walked.
			Nested(m_SubReadAreas, ETag.ReadArea);
			return true;
		}
	}

	public partial class StringParser
	{
		/// <summary>
		/// The confidence collection exists from construction, so the loop in Parse always has a
		/// target to add to.
		/// </summary>
		internal StringParser() { m_CharConfidences = new ByteCollection(); Clear(); }
		public virtual object Clone() => CloneTo(new StringParser());
		internal override unsafe bool Parse(long* p, int ByteCount)
		{
			if (!Begin(p, ByteCount, ETag.String))
				return false;
			// The text comes first, followed by one confidence for the whole string and then the
			// info value.
			m_UnicodeString = ReadText();
			m_Confidence = (byte)ReadInt();
			m_Info = (EStringInfo)ReadInt();
			// Each byte of the array becomes one entry in the confidence collection. An empty
			// array adds nothing.
			foreach (byte confidence in ReadBytes())
				m_CharConfidences.Add(confidence);
			return true;
		}
	}

	public partial class TextLineSegmentParser
	{
		/// <summary>
		/// The two geometries are separate objects so that the two geometry reads do not overwrite
		/// each other.
		/// </summary>
		internal TextLineSegmentParser()
		{
			m_FontProposals = new FontProposals();
			m_Words = new Words();
			m_Characters = new Characters();
			m_Geometry = new Geometry();
			m_CapitalHeightGeometry = new Geometry();
			Clear();
		}

		public virtual object Clone() => CloneTo(new TextLineSegmentParser());

		internal override unsafe bool Parse(long* p, int ByteCount)
		{
			if (!Begin(p, ByteCount, ETag.TextLineSegment))
				return false;
			// Two geometries follow each other, 48 bytes in all: the segment's own, then the
			// capital-height one.
			ReadGeometry(m_Geometry);
			ReadGeometry(m_CapitalHeightGeometry);
			// These five ints after the geometries must stay in this order: capital height, font
			// size, thickness, pitch, font.
			m_CapitalHeight = ReadInt();
			m_FontSize = ReadInt();
			m_Thickness = ReadInt();
			m_Pitch = (EPitch)ReadInt();
			m_Font = (EFont)ReadInt();
			m_FontFamily = (EFontFamily)ReadInt();
			m_FontFamilySource = (EFontFamilySource)ReadInt();
			m_Style = (EStyle)ReadInt();
			// Font proposals, words and characters are each counted with their own tag; characters
			// match both the Character and the UnicodeCharacter tag.
			Nested(m_FontProposals, ETag.FontProposal);
			Nested(m_Words, ETag.Word);
			Nested(m_Characters, ETag.Character, ETag.UnicodeCharacter);
			return true;
		}
	}

	public partial class WordParser
	{
		/// <summary>
		/// The character collection and geometry are made before Clear for the same reason as in
		/// the other parsers.
		/// </summary>
		internal WordParser() { m_Characters = new Characters(); m_Geometry = new Geometry(); Clear(); }
		public virtual object Clone() => CloneTo(new WordParser());
		internal override unsafe bool Parse(long* p, int ByteCount)
		{
			if (!Begin(p, ByteCount, ETag.Word))
				return false;
			// A word's eight ints come before its geometry, and the font order here differs from
			// TextLineSegment, so each parser keeps its own sequence.
			m_FontSize = ReadInt();
			m_DictionaryInfo = (EDictionaryInfo)ReadInt();
			m_Type = (EWordType)ReadInt();
			m_Style = (EStyle)ReadInt();
			m_Font = (EFont)ReadInt();
			m_FontFamily = (EFontFamily)ReadInt();
			m_FontFamilySource = (EFontFamilySource)ReadInt();
			m_Pitch = (EPitch)ReadInt();
			ReadGeometry(m_Geometry);
			m_TextDirection = (ETextDirection)ReadInt();
			// The best word string is read after the text direction and is the last value before
			// the nested characters.
			m_BestWordString = ReadText();
			Nested(m_Characters, ETag.Character, ETag.UnicodeCharacter);
			return true;
		}
	}

	public partial class TextLineParser
	{
		/// <summary>
		/// Four child collections and a geometry are made here, one for each Nested call and for
		/// ReadGeometry.
		/// </summary>
		internal TextLineParser()
		{
			m_TextLineSegments = new TextLineSegments();
			m_Words = new Words();
			m_Strings = new Strings();
			m_Characters = new Characters();
			m_Geometry = new Geometry();
			Clear();
		}

		public virtual object Clone() => CloneTo(new TextLineParser());

		/// <summary>A line's characters are all those in it, its words' too.</summary>
		internal override unsafe bool Parse(long* p, int ByteCount)
		{
			if (!Begin(p, ByteCount, ETag.TextLine))
				return false;
			// Ten ints come before the geometry, in the order that ends with the
			// regular-expression info.
			m_Number = ReadInt();
			m_FontSize = ReadInt();
			m_Pitch = (EPitch)ReadInt();
			m_Font = (EFont)ReadInt();
			m_FontFamily = (EFontFamily)ReadInt();
			m_FontFamilySource = (EFontFamilySource)ReadInt();
			m_Style = (EStyle)ReadInt();
			m_Reader = (EReader)ReadInt();
			m_Info = (ELineInfo)ReadInt();
			m_RegularExpressionInfo = (ERegularExpressionInfo)ReadInt();
			ReadGeometry(m_Geometry);
			// The orientation and text direction follow the geometry, unlike in WordParser, where
			// the direction also follows the geometry but without an orientation.
			m_Orientation = ReadInt();
			m_TextDirection = (ETextDirection)ReadInt();
			// Segments, words, strings and characters are each counted over the same nested part,
			// independently of one another.
			Nested(m_TextLineSegments, ETag.TextLineSegment);
			Nested(m_Words, ETag.Word);
			Nested(m_Strings, ETag.String);
			Nested(m_Characters, ETag.Character, ETag.UnicodeCharacter);
			return true;
		}
	}

	public partial class BlockParser
	{
		/// <summary>
		/// Lines, barcodes and the geometry are made before Clear so Parse can fill them.
		/// </summary>
		internal BlockParser() { m_TextLines = new TextLines(); m_BarCodes = new BarCodes(); m_Geometry = new Geometry(); Clear(); }
		public virtual object Clone() => CloneTo(new BlockParser());
		internal override unsafe bool Parse(long* p, int ByteCount)
		{
			if (!Begin(p, ByteCount, ETag.Block))
				return false;
			// The block number and alignment are the only ints before the geometry.
			m_Number = ReadInt();
			m_Alignment = (EBlockAlignment)ReadInt();
			ReadGeometry(m_Geometry);
			// Text lines and barcodes are counted separately; neither count depends on the other.
			Nested(m_TextLines, ETag.TextLine);
			Nested(m_BarCodes, ETag.BarCode);
			return true;
		}
	}

	public partial class SearchObjectCandidateParser
	{
		internal SearchObjectCandidateParser() { m_Geometry = new Geometry(); Clear(); }
		public virtual object Clone() => CloneTo(new SearchObjectCandidateParser());
		internal override unsafe bool Parse(long* p, int ByteCount)
		{
			if (!Begin(p, ByteCount, ETag.SearchObjectCandidate))
				return false;
			// A candidate holds only its text and its geometry.
			m_String = ReadText();
			ReadGeometry(m_Geometry);
			return true;
		}
	}

	public partial class SearchObjectParser
	{
		internal SearchObjectParser() { m_Candidates = new SearchObjectCandidates(); m_Geometry = new Geometry(); Clear(); }
		public virtual object Clone() => CloneTo(new SearchObjectParser());
		internal override unsafe bool Parse(long* p, int ByteCount)
		{
			// The result of Begin is stored after Begin returns, so the Clear inside Begin cannot
			// overwrite it. After a failed parse this flag is false.
			m_IsSearchObject = Begin(p, ByteCount, ETag.SearchObject);
			if (!m_IsSearchObject)
				return false;
			m_ReferenceReadArea = (EReadAreaNumber)ReadInt();
			// The type and the string are both texts and are read back to back.
			m_Type = ReadText();
			m_String = ReadText();
			ReadGeometry(m_Geometry);
			// The position is a separate point read after the 24-byte geometry.
			m_Position = ReadPoint();
			// The candidates nested in this search object are counted into its own collection,
			// apart from any candidates that the read area counts.
			Nested(m_Candidates, ETag.SearchObjectCandidate);
			return true;
		}
	}

	// The collections: a copy takes the same records; SetCount keeps the number that the parent counted.

	internal partial class BarCodes { internal BarCodes() { Clear(); } internal BarCodes(BarCodes c, int count) { Init(c); m_Count = count; } internal override void SetCount(int count) { m_Count = count; } }
	internal partial class Characters { internal Characters() { Clear(); } internal Characters(Characters c, int count) { Init(c); m_Count = count; } internal override void SetCount(int count) { m_Count = count; } }
	internal partial class CheckBoxes { internal CheckBoxes() { Clear(); } internal CheckBoxes(CheckBoxes c, int count) { Init(c); m_Count = count; } internal override void SetCount(int count) { m_Count = count; } }
	internal partial class CoordinateSystems { internal CoordinateSystems() { Clear(); } internal CoordinateSystems(CoordinateSystems c, int count) { Init(c); m_Count = count; } internal override void SetCount(int count) { m_Count = count; } }
	internal partial class FontProposals { internal FontProposals() { Clear(); } internal FontProposals(FontProposals c, int count) { Init(c); m_Count = count; } internal override void SetCount(int count) { m_Count = count; } }
	internal partial class GraphicalLines { internal GraphicalLines() { Clear(); } internal GraphicalLines(GraphicalLines c, int count) { Init(c); m_Count = count; } internal override void SetCount(int count) { m_Count = count; } }
	internal partial class GraphicalRegions { internal GraphicalRegions() { Clear(); } internal GraphicalRegions(GraphicalRegions c, int count) { Init(c); m_Count = count; } internal override void SetCount(int count) { m_Count = count; } }
	internal partial class PixelCounters { internal PixelCounters() { Clear(); } internal PixelCounters(PixelCounters c, int count) { Init(c); m_Count = count; } internal override void SetCount(int count) { m_Count = count; } }
	internal partial class ReadAreas { internal ReadAreas() { Clear(); } internal ReadAreas(ReadAreas c, int count) { Init(c); m_Count = count; } internal override void SetCount(int count) { m_Count = count; } }
	internal partial class Strings { internal Strings() { Clear(); } internal Strings(Strings c, int count) { Init(c); m_Count = count; } internal override void SetCount(int count) { m_Count = count; } }
	internal partial class TextLineSegments { internal TextLineSegments() { Clear(); } internal TextLineSegments(TextLineSegments c, int count) { Init(c); m_Count = count; } internal override void SetCount(int count) { m_Count = count; } }
	internal partial class Words { internal Words() { Clear(); } internal Words(Words c, int count) { Init(c); m_Count = count; } internal override void SetCount(int count) { m_Count = count; } }
	internal partial class TextLines { internal TextLines() { Clear(); } internal TextLines(TextLines c, int count) { Init(c); m_Count = count; } internal override void SetCount(int count) { m_Count = count; } }
	internal partial class Blocks { internal Blocks() { Clear(); } internal Blocks(Blocks c, int count) { Init(c); m_Count = count; } internal override void SetCount(int count) { m_Count = count; } }
	internal partial class SearchObjectCandidates { internal SearchObjectCandidates() { Clear(); } internal SearchObjectCandidates(SearchObjectCandidates c, int count) { Init(c); m_Count = count; } internal override void SetCount(int count) { m_Count = count; } }
	internal partial class SearchObjects { internal SearchObjects() { Clear(); } internal SearchObjects(SearchObjects c, int count) { Init(c); m_Count = count; } internal override void SetCount(int count) { m_Count = count; } }

	// The enumerators: each walks the records of its kind in its collection, filling one parser.

	internal partial class BarCodeEnumerator { internal BarCodeEnumerator(BarCodes c) { m_BarCodes = c; m_BarCodeParser = Start(c, new BarCodeParser()); } public override unsafe bool MoveNext() => Step(m_BarCodes, (p, n) => Parse(m_BarCodeParser, p, n), ETag.BarCode); }
	internal partial class CharacterEnumerator { internal CharacterEnumerator(Characters c) { m_Characters = c; m_CharacterParser = Start(c, new CharacterParser()); } public override unsafe bool MoveNext() => Step(m_Characters, (p, n) => Parse(m_CharacterParser, p, n), ETag.Character, ETag.UnicodeCharacter); }
	internal partial class CheckBoxEnumerator { internal CheckBoxEnumerator(CheckBoxes c) { m_CheckBoxes = c; m_CheckBoxParser = Start(c, new CheckBoxParser()); } public override unsafe bool MoveNext() => Step(m_CheckBoxes, (p, n) => Parse(m_CheckBoxParser, p, n), ETag.CheckBox); }
	internal partial class CoordinateSystemEnumerator { internal CoordinateSystemEnumerator(CoordinateSystems c) { m_CoordinateSystems = c; m_CoordinateSystemParser = Start(c, new CoordinateSystemParser()); } public override unsafe bool MoveNext() => Step(m_CoordinateSystems, (p, n) => Parse(m_CoordinateSystemParser, p, n), ETag.CoordinateSystem); }
	internal partial class FontProposalEnumerator { internal FontProposalEnumerator(FontProposals c) { m_FontProposals = c; m_FontProposalParser = Start(c, new FontProposalParser()); } public override unsafe bool MoveNext() => Step(m_FontProposals, (p, n) => Parse(m_FontProposalParser, p, n), ETag.FontProposal); }
	internal partial class GraphicalLineEnumerator { internal GraphicalLineEnumerator(GraphicalLines c) { m_GraphicalLines = c; m_GraphicalLineParser = Start(c, new GraphicalLineParser()); } public override unsafe bool MoveNext() => Step(m_GraphicalLines, (p, n) => Parse(m_GraphicalLineParser, p, n), ETag.GraphicalLine); }
	internal partial class GraphicalRegionEnumerator { internal GraphicalRegionEnumerator(GraphicalRegions c) { m_GraphicalRegions = c; m_GraphicalRegionParser = Start(c, new GraphicalRegionParser()); } public override unsafe bool MoveNext() => Step(m_GraphicalRegions, (p, n) => Parse(m_GraphicalRegionParser, p, n), ETag.GraphicalRegion); }
	internal partial class PixelCounterEnumerator { internal PixelCounterEnumerator(PixelCounters c) { m_PixelCounters = c; m_PixelCounterParser = Start(c, new PixelCounterParser()); } public override unsafe bool MoveNext() => Step(m_PixelCounters, (p, n) => Parse(m_PixelCounterParser, p, n), ETag.PixelCounter); }
	internal partial class ReadAreaEnumerator { internal ReadAreaEnumerator(ReadAreas c) { m_ReadAreas = c; m_ReadAreaParser = Start(c, new ReadAreaParser()); } public override unsafe bool MoveNext() => Step(m_ReadAreas, (p, n) => Parse(m_ReadAreaParser, p, n), ETag.ReadArea); }
	internal partial class StringEnumerator { internal StringEnumerator(Strings c) { m_Strings = c; m_StringParser = Start(c, new StringParser()); } public override unsafe bool MoveNext() => Step(m_Strings, (p, n) => Parse(m_StringParser, p, n), ETag.String); }
	internal partial class TextLineSegmentEnumerator { internal TextLineSegmentEnumerator(TextLineSegments c) { m_TextLineSegments = c; m_TextLineSegmentParser = Start(c, new TextLineSegmentParser()); } public override unsafe bool MoveNext() => Step(m_TextLineSegments, (p, n) => Parse(m_TextLineSegmentParser, p, n), ETag.TextLineSegment); }
	internal partial class WordEnumerator { internal WordEnumerator(Words c) { m_Words = c; m_WordParser = Start(c, new WordParser()); } public override unsafe bool MoveNext() => Step(m_Words, (p, n) => Parse(m_WordParser, p, n), ETag.Word); }
	internal partial class TextLineEnumerator { internal TextLineEnumerator(TextLines c) { m_TextLines = c; m_TextLineParser = Start(c, new TextLineParser()); } public override unsafe bool MoveNext() => Step(m_TextLines, (p, n) => Parse(m_TextLineParser, p, n), ETag.TextLine); }
	internal partial class BlockEnumerator { internal BlockEnumerator(Blocks c) { m_Blocks = c; m_BlockParser = Start(c, new BlockParser()); } public override unsafe bool MoveNext() => Step(m_Blocks, (p, n) => Parse(m_BlockParser, p, n), ETag.Block); }
	internal partial class SearchObjectCandidateEnumerator { internal SearchObjectCandidateEnumerator(SearchObjectCandidates c) { m_SearchObjectCandidates = c; m_SearchObjectCandidateParser = Start(c, new SearchObjectCandidateParser()); } public override unsafe bool MoveNext() => Step(m_SearchObjectCandidates, (p, n) => Parse(m_SearchObjectCandidateParser, p, n), ETag.SearchObjectCandidate); }
	internal partial class SearchObjectEnumerator { internal SearchObjectEnumerator(SearchObjects c) { m_SearchObjects = c; m_SearchObjectParser = Start(c, new SearchObjectParser()); } public override unsafe bool MoveNext() => Step(m_SearchObjects, (p, n) => Parse(m_SearchObjectParser, p, n), ETag.SearchObject); }
}
