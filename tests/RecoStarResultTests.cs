/*
 * Checks the result side of the library. This covers a form operator's recognition output, parsing
 * of result files down to characters and bar codes, cloning, raw XML export, statistics, refusal
 * of bad input, code-page decoding, parallelogram geometry and PDF operator settings. Result files
 * are produced by turning XML records into result bytes with an internal writer and saving them
 * with an internal method of NativeMethods, both reached by reflection. ResultFileReader then
 * reads a record back, and DocumentParser builds the object tree from it; Items copies parts of
 * that tree into arrays of clones for inspection.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RecoStar;
using RecoStar.Parameter;
using RecoStar.Parameter.Recognition;
using RecoStar.Result;
using RecoStar.Result.Parser;
using RecoStar.Runtime;
using Xunit;

public class RecoStarResultTests
{
	/// <summary>
	/// Both types are internal, so their members are found by name.
	/// </summary>
	static readonly Type Engine = typeof(PObject).Assembly.GetType("stdapi.CObject"), Native = typeof(PObject).Assembly.GetType("RecoStar.NativeMethods");

	static string Temp(string name) => Path.Combine(Path.GetTempPath(), "RecoStarResult" + name);

	// Writes the results through the stand-in's writer (one element per record, its values as attributes) as a result file.
	static string ResultFile(string name, params string[] results)
	{
		// The save flag is false for the first record and true for each later one, so several
		// results end up in the same file.
		for (int i = 0; i < results.Length; i++)
		{
			// BindingFlags 40 is Static plus NonPublic.
			object bytes = Engine.GetMethod("WriteResult", (System.Reflection.BindingFlags)40).Invoke(null, new object[] { XElement.Parse(results[i]) });
			Native.GetMethod("SaveResult", (System.Reflection.BindingFlags)40).Invoke(null, new object[] { Temp(name), bytes, i > 0 });
		}
		return Temp(name);
	}

	/// <summary>
	/// Only the first record in the file is read and parsed.
	/// </summary>
	static DocumentParser Load(string file)
	{
		var reader = new ResultFileReader();
		Assert.True(reader.Open(file));
		return DocumentParser.LoadFromTagWorkItem(reader.Read());
	}

	/// <summary>
	/// Copies a collection into an array of clones so the checks can index and filter it with LINQ.
	/// </summary>
	static object[] Items(ICollection c) => c.Cast<object>().Select(o => ((ICloneable)o).Clone()).ToArray();

	/// <summary>
	/// Two-candidate characters, a text geometry with a slanted horizontal vector, a bar code and a
	/// check box give every parser level something to read. The CPU times of 10 and 30 feed the
	/// statistics test.
	/// </summary>
	const string Form = "<Document Name='Form' PixelWidth='100' PixelHeight='50' ResolutionX='300' ResolutionY='300' CPUTimeIpp='10' CPUTimeRecognition='30'>"
		+ "<ReadArea Name='Text' FullName='Page.Text' Number='1' Type='1' Encoding='1252' Geometry='10 20 30 -5 0 40'><TextLine Number='0' FontSize='10'>"
		+ "<TextLineSegment FontSize='10'><Word BestWordString='\u00e4\u20ac' Type='1'><Character Codes='228 97' Confidences='90 30'/>"
		+ "<UnicodeCharacter IsReject='1' Codes='8364 69' Confidences='20 15'/></Word></TextLineSegment>"
		+ "<String String='\u00e4\u20ac' Confidence='55' CharConfidences='90 20'/></TextLine></ReadArea>"
		+ "<ReadArea Name='Code' Number='2' Type='2'><BarCode Text='4711' Bytes='52 55 49 49' Quality='99' Type='16'/></ReadArea>"
		+ "<ReadArea Name='Box' Number='3' Type='7'><CheckBox><TextLine><Character Codes='88' Confidences='95'/></TextLine></CheckBox></ReadArea></Document>";

	/// <summary>
	/// A minimal document with one two-character word and CPU times of 20 and 50.
	/// </summary>
	const string Plain = "<Document CPUTimeIpp='20' CPUTimeRecognition='50'><ReadArea Type='1' Encoding='1252'><TextLine><Word><Character Codes='66' Confidences='90'/>"
		+ "<Character Codes='32' Confidences='90'/></Word></TextLine></ReadArea></Document>";

	[Fact]
	public void RecognitionOperatorWritesTheDocumentOfItsImage()
	{
		FormOperator op = FormOperator.FromString("<FormOperator Name='Op' DefaultFormType='Invoice'><FormRecoOperatorCollection Name='Forms'>"
			+ "<FormRecoOperator Name='Other'/><FormRecoOperator Name='Invoice'><RecoOperatorCollection Name='RecoOperators'>"
			+ "<IcrField Name='Amount' PassThrough='x'/><BarCodeField Name='Code' Zone='0 0 0 0 2 2'/>"
			+ "</RecoOperatorCollection></FormRecoOperator></FormRecoOperatorCollection></FormOperator>");
		var stream = new MemoryStream();
		new Bitmap(600, 400, PixelFormat.Format24bppRgb).Save(stream, ImageFormat.Jpeg);
		byte[] jpeg = stream.ToArray();
		new byte[] { 1, 1, 44, 0, 200 }.CopyTo(jpeg, 13); // JFIF density: 300 x 200 DPI
		PImageWorkItem image = PImageWorkItem.LoadFromMemoryStream(new MemoryStream(jpeg));
		PRecoOperatorCollection fields = op.Forms["Invoice"].RecoOperators;
		((PZone)fields["Amount"]["Zone"]).FromRectangle(image, new Rectangle(100, 50, 200, 80));
		((BarCodeField)fields["Code"]).Zone.FromRectangle(image, new Rectangle(450, 300, 120, 60));
		Assert.True(op.CheckRequirements() && op.Init());
		Assert.True(op.Work(image, false));

		DocumentParser document = op.OutputDocument;
		// The name is the default form type, and the resolution is held as a point of X and Y DPI.
		Assert.Equal(new object[] { "Invoice", new Size(600, 400), new Point(300, 200), 0, DocumentParser.EDocumentInfo.None },
			new object[] { document.Name, document.PixelSize, document.Resolution, document.Orientation, document.Info });
		var areas = Items(document.ReadAreas).Cast<ReadAreaParser>().ToArray();
		// Areas are numbered in collection order, and the PassThrough text is carried into its
		// area; the Code area has none.
		Assert.Equal(new[] { "Amount:1:TextLine:x:100 50 200 80", "Code:2:BarCode::450 300 120 60" }, areas.Select(a => string.Join(":", a.Name, (int)a.Number, a.Type,
			a.PassThrough, string.Join(" ", a.Geometry.Position.X, a.Geometry.Position.Y, a.Geometry.Horizontal.X, a.Geometry.Vertical.Y))));
		Assert.Equal("Code", document.ReadAreas.GetReadAreaByNumber(2).Name);
		// Neither area gets any lines or bar codes in this run.
		Assert.All(areas, a => Assert.Equal(0, a.TextLines.Count + a.BarCodes.Count));
		document.SaveToRawXml(Temp("op.xml"));
		// The raw XML nests areas under a ReadAreas element, first area first.
		Assert.Equal("Amount", XDocument.Load(Temp("op.xml")).Root.Element("ReadAreas").Element("ReadArea").Attribute("Name").Value);

		// A failed Work leaves no output work item.
		Assert.False(op.Work(null, false));
		Assert.Null(op.OutputWorkItem);
	}

	[Fact]
	public void ResultParsesAtEveryLevelClonesAndSavesAsRawXml()
	{
		DocumentParser document = Load(ResultFile("form.res", Form));
		// Only the area with a FullName attribute has a non-empty one.
		Assert.Equal(new[] { "Page.Text", "", "" }, Items(document.ReadAreas).Cast<ReadAreaParser>().Select(a => a.FullName));
		ReadAreaParser text = document.ReadAreas.GetReadAreaByName("Text");
		// The geometry's corners are (10,20), (40,15), (10,60) and (40,55). The bounding box
		// therefore runs from 10 to 40 and from 15 to 60, giving 30 by 45 at (10,15).
		Assert.Equal(new Rectangle(10, 15, 30, 45), text.Geometry.ToRectangle());

		TextLineParser line = Items(text.TextLines).Cast<TextLineParser>().Single();
		// The best string and its confidence come from the String element. The line holds one
		// segment, one word and two characters.
		Assert.Equal(new object[] { 10, "\u00e4\u20ac", 55, 1, 1, 2 },
			new object[] { line.FontSize, line.BestString, line.BestStringConfidence, line.TextLineSegments.Count, line.Words.Count, line.Characters.Count });
		WordParser word = Items(line.Words).Cast<WordParser>().Single();
		Assert.Equal("\u00e4\u20ac", word.BestWordString);
		IEnumerator characters = word.Characters.GetEnumerator();
		Assert.True(characters.MoveNext());
		var first = (CharacterParser)((ICloneable)characters.Current).Clone();
		Assert.True(characters.MoveNext() && !characters.MoveNext());
		// Character codes go through the area's encoding, so 228 gives ä. Each candidate prints as
		// its character and confidence.
		Assert.Equal(new object[] { '\u00e4', (byte)90, false, "\u00e4 (90)", "a (30)" },
			new object[] { first.UnicodeChar, first.Confidence, first.IsReject, first[0].ToString(), first[1].ToString() });
		var second = (CharacterParser)((IEnumerator)characters).Current;
		Assert.Equal(new object[] { '\u20ac', true, 2, "E (15)" }, new object[] { second.UnicodeChar, second.IsReject, second.Count, second[1].ToString() });
		// Reset puts the enumerator back before the first character.
		characters.Reset();
		Assert.True(characters.MoveNext());
		Assert.Equal('\u00e4', ((CharacterParser)characters.Current).UnicodeChar);

		BarCodeParser code = Items(document.ReadAreas.GetReadAreaByName("Code").BarCodes).Cast<BarCodeParser>().Single();
		// The Bytes attribute gives the raw bar code data, here the same four characters as Text.
		Assert.Equal(new object[] { "4711", 99, BarCodeParser.EBarCodeType.Code128, "4711" },
			new object[] { code.Text, code.Quality, code.Type, System.Text.Encoding.ASCII.GetString(code.Bytes) });
		ReadAreaParser box = document.ReadAreas.GetReadAreaByName("Box");
		CheckBoxParser check = Items(box.CheckBoxes).Cast<CheckBoxParser>().Single();
		Assert.Equal('X', Items(Items(check.TextLines).Cast<TextLineParser>().Single().Characters).Cast<CharacterParser>().Single().UnicodeChar);
		// The check box's line is also counted in the area's own text lines.
		Assert.Equal(1, box.TextLines.Count);

		// The clone keeps its areas after the original is disposed.
		var clone = (DocumentParser)document.Clone();
		document.Dispose();
		Assert.Equal(3, clone.ReadAreas.Count);

		clone.SaveToRawXml(Temp("without.xml"));
		clone.SaveToRawXml(Temp("with.xml"), true);
		XElement without = XDocument.Load(Temp("without.xml")).Root, with = XDocument.Load(Temp("with.xml")).Root;
		// PixelSize joins width and height, and the bar code text is written as Base64.
		Assert.Equal(new object[] { "Form", "100 50", "NDcxMQ==" }, new object[] { (string)without.Attribute("Name"), (string)without.Attribute("PixelSize"),
			(string)without.Descendants("BarCode").Single().Attribute("TextBase64") });
		Assert.Equal(new[] { "\u00e4", "\u20ac" }, without.Descendants("Word").Single().Descendants("Character").Select(c => (string)c.Attribute("UnicodeChar")));
		// Each confidence is followed by a space, the last one included.
		Assert.Equal("90 20 ", (string)without.Descendants("String").Single().Element("CharConfidences").Attribute("Values"));
		// A text line is written with its words, or with its segments, which hold the words.
		Assert.Empty(without.Descendants("TextLineSegments"));
		Assert.Single(with.Descendants("TextLineSegments"));
		Assert.Single(without.Descendants("TextLine").Elements("Words"));
		Assert.Empty(with.Descendants("TextLine").Elements("Words"));
	}

	[Fact]
	public void StatisticsCountResultFilesBatchesAndDocuments()
	{
		var statistics = new Statistics();
		Assert.True(statistics.Add(ResultFile("one.res", Form)));
		Assert.True(statistics.Add(ResultFile("several.res", Form, Plain)));
		statistics.Add(Load(ResultFile("plain.res", Plain)));
		// The four documents come from three files, one of which holds two records, plus the
		// parsed Plain document.
		Assert.Equal(new long[] { 4, 2, 4, 4, 2, 6, 2, 2, 2, 2, 0 }, new long[] { statistics.DocumentCount, statistics.DocumentOkCount, statistics.LineCount,
			statistics.ReadLineAreaCount, statistics.LineNotOkCount, statistics.CharCount, statistics.CharNotOkCount, statistics.BarcodeAreaCount,
			statistics.BarcodeLineOkCount, statistics.CheckBoxOkCount, statistics.CheckBoxNotOkCount });
		// The Ipp times 10, 10, 20 and 20 give 10, 15 and 20. The totals add recognition time,
		// giving 40 for Form and 70 for Plain, so the mean is 55.
		Assert.Equal(new long[] { 10, 15, 20, 40, 55, 70 }, new[] { statistics.MinCpuTimeIpp, statistics.MeanCpuTimeIpp, statistics.MaxCpuTimeIpp,
			statistics.MinCpuTimeAll, statistics.MeanCpuTimeAll, statistics.MaxCpuTimeAll });
		// A missing file is refused without changing the counts.
		Assert.False(statistics.Add(Temp("none.res")));
		Assert.Equal(4, statistics.DocumentCount);
	}

	[Fact]
	public void ResultFilesAndRecordsRefuseWhatTheyDoNotHold()
	{
		// A result file cut to its first 20 bytes cannot be opened, and the reader then holds
		// nothing.
		File.WriteAllBytes(Temp("cut.res"), File.ReadAllBytes(ResultFile("whole.res", Plain)).Take(20).ToArray());
		var reader = new ResultFileReader();
		Assert.False(reader.Open(Temp("cut.res")));
		Assert.Equal(0, reader.GetResultCount());
		Assert.Null(reader.Read());
		// A record whose root is a ReadArea opens, but it is not parsed as a document.
		Assert.True(reader.Open(ResultFile("area.res", "<ReadArea/>")));
		Assert.Null(DocumentParser.LoadFromTagWorkItem(reader.Read()));
		Assert.Null(reader.Read());
		// A null work item gives an empty batch rather than null.
		Assert.Equal(0, Batch.LoadFromTagWorkItem(null).Count);
	}

	[Fact]
	public void CharacterCodesFollowTheReadAreasCodePage()
	{
		// The Replace gives each area the same line with codes 198 and 192, so only the encoding
		// differs between areas.
		DocumentParser document = Load(ResultFile("pages.res", "<Document><ReadArea Encoding='1'/><ReadArea Encoding='1251'/><ReadArea Encoding='1254'/></Document>"
			.Replace("/>", "><TextLine><Character Codes='198 192' Confidences='50 40'/></TextLine></ReadArea>")));
		Assert.Equal(new[] { "\u00c6\u00c0", "\u0416\u0410", "\u018f\u00c0" }, Items(document.ReadAreas).Cast<ReadAreaParser>()
			.Select(a => Items(Items(a.TextLines).Cast<TextLineParser>().Single().Characters).Cast<CharacterParser>().Single())
			.Select(c => new string(new[] { c.UnicodeChar, c[1].UnicodeChar })));

		var p = new Parallelogram { Position = new Point(10, 10), Horizontal = new Point(20, 5), Vertical = new Point(-3, 15) };
		// The corners (10,10), (30,15), (7,25) and (27,30) give x from 7 to 30 and y from 10 to
		// 30.
		Assert.Equal(new Rectangle(7, 10, 23, 20), p.ToRectangle());
		// The text form lists the position, then the horizontal vector, then the vertical vector.
		Assert.Equal("10 10 20 5 -3 15", p.ToString());
		// Equals compares the three points by value.
		Assert.True(Parallelogram.Equals(p, new Parallelogram { Position = p.Position, Horizontal = p.Horizontal, Vertical = p.Vertical }));
		p.Clear();
		// After Clear all points are zero, so the bounding box is empty.
		Assert.Equal(Rectangle.Empty, p.ToRectangle());
	}

	[Fact]
	public void PdfOperatorMetadataAndAttachmentsFromTheirSerialForm()
	{
		var pdf = (SavePdfOperator)PFolder.FromString("<SavePdfOperator Name='Pdf' FileName='out.pdf' SuppressMissingFontError='1'>"
			+ "<MetadataItemCollection Name='Metadata'><MetadataItem Name='Title' MetadataValue='Report'/></MetadataItemCollection></SavePdfOperator>");
		// Parsed attributes map onto typed properties. No attachments are given, so that
		// collection is empty.
		Assert.Equal(new object[] { "out.pdf", true, "Report", 0 }, new object[] { pdf.FileName, pdf.SuppressMissingFontError, pdf.Metadata["Title"].MetadataValue, pdf.Attachments.Count });
		// A new item is appended after the existing one, with an empty value.
		MetadataItem author = pdf.Metadata.InsertMetadataItem("Author");
		Assert.Equal(new[] { "Title", "Author" }, new[] { pdf.Metadata[0].Name, pdf.Metadata[1].Name });
		Assert.Equal(string.Empty, author.MetadataValue);
		Assert.NotNull(pdf.Attachments.InsertAttachmentItem("Data"));

		PAttachmentItemCollection attachments = PAttachmentItemCollection.FromString("<AttachmentItemCollection Name='Attachments'>"
			+ "<AttachmentItem Name='Data' Display='Raw data' FileName='a.csv' MimeType='text/csv' Description='Counts'/></AttachmentItemCollection>");
		AttachmentItem item = attachments["Data"];
		Assert.Equal(new[] { "Raw data", "a.csv", "text/csv", "Counts" }, new[] { item.Display, item.FileName, item.MimeType, item.Description });
		// A string whose root is a different collection type yields null.
		Assert.Null(PMetadataItemCollection.FromString("<AttachmentItemCollection Name='A'/>"));
	}
}
