/*
 * Checks image handling: loading JPEG, TIFF and PNG data with its size, resolution and depth,
 * pixel-millimetre conversion, and binary serialization. It also covers zone conversion in each
 * unit and corner, multi-page TIFF writing and reading, and a binarize operator's lifecycle. Test
 * images are built in memory as white JPEGs whose resolution is written straight into the JFIF
 * header, so each test knows the exact DPI it expects back. Failures are checked through null or
 * false returns and the library's last error text, which is fetched by reflection.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using RecoStar;
using RecoStar.Parameter;
using RecoStar.Parameter.Imaging;
using RecoStar.Parameter.Recognition;
using Xunit;

public class RecoStarImageTests
{
	// A white 24-bit JPEG whose JFIF header (density unit at byte 13, then X and Y density) gives its resolution in DPI.
	static byte[] Jpeg(int width, int height, int dpiX, int dpiY)
	{
		using (var bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb))
		using (var stream = new MemoryStream())
		{
			using (Graphics g = Graphics.FromImage(bitmap))
				g.Clear(Color.White);
			bitmap.Save(stream, ImageFormat.Jpeg);
			byte[] b = stream.ToArray();
			b[13] = 1;
			// Each density is stored as two bytes, high then low; 300 gives 1 and 44.
			b[14] = (byte)(dpiX >> 8); b[15] = (byte)dpiX; b[16] = (byte)(dpiY >> 8); b[17] = (byte)dpiY;
			return b;
		}
	}

	static PImageWorkItem Image(int width, int height, int dpiX, int dpiY) => PImageWorkItem.LoadFromMemoryStream(new MemoryStream(Jpeg(width, height, dpiX, dpiY)));

	static string Temp(string name) => Path.Combine(Path.GetTempPath(), "RecoStarImage" + name);

	/// <summary>
	/// Reads the text of the most recent failure through an internal static method that returns a
	/// character array.
	/// </summary>
	static string LastError() => new string((char[])typeof(PObject).Assembly.GetType("RecoStar.Globals")
		.GetMethod("GetLastErrorMessage", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));

	/// <summary>
	/// Fixed order used by every comparison: width, height, both resolutions, bits per pixel.
	/// </summary>
	static object[] Values(PImageWorkItem i) => new object[] { i.PixelWidth, i.PixelHeight, i.ResolutionX, i.ResolutionY, i.BitsPerPixel };

	[Fact]
	public void ImageFilesLoadSaveConvertAndSerialize()
	{
		File.WriteAllBytes(Temp(".jpg"), Jpeg(600, 400, 300, 200));
		PImageWorkItem jpeg = PImageWorkItem.LoadFromFile(Temp(".jpg"));
		Assert.Equal(new object[] { 600, 400, 300.0, 200.0, 24 }, Values(jpeg));
		Assert.Equal("PImageWorkItem 600x400 Pixels 300x200 DPI 24 BPP", jpeg.ToString());
		// 300 pixels at 300 DPI and 200 pixels at 200 DPI are both one inch, which is 25.4 mm.
		Assert.Equal(new PointF(25.4f, 25.4f), jpeg.ConvertPixelToMillimeter(300, 200));
		Assert.Equal(new Point(300, 200), jpeg.ConvertMillimeterToPixel(25.4, 25.4));

		File.WriteAllBytes(Temp(".tif"), jpeg.SaveToMemoryStream("TIFF").ToArray());
		// A TIFF round trip through a file keeps all five values.
		Assert.Equal(Values(jpeg), Values(PImageWorkItem.LoadFromFile(Temp(".tif"))));
		Assert.Equal(600, PImageWorkItem.LoadFromMemoryStream(jpeg.SaveToMemoryStream("PNG")).PixelWidth);

		// The image survives binary serialization with all five values intact.
		var formatter = new BinaryFormatter();
		var stream = new MemoryStream();
		formatter.Serialize(stream, jpeg);
		stream.Position = 0;
		Assert.Equal(Values(jpeg), Values((PImageWorkItem)formatter.Deserialize(stream)));

		// Failed loads return null instead of throwing. The last error text comes from the
		// unreadable three-byte stream, the most recent failure.
		Assert.Null(PImageWorkItem.LoadFromFile(Temp("none.tif")));
		Assert.Null(PImageWorkItem.LoadFromMemoryStream(new MemoryStream(new byte[] { 1, 2, 3 })));
		Assert.Contains("cannot be read", LastError());
	}

	[Fact]
	public void ZoneConvertsRectanglesInEachUnitFromItsCorner()
	{
		PImageWorkItem image = Image(600, 400, 300, 200);
		// The zone starts with other values, which FromRectangle overwrites.
		PZone zone = ((BarCodeField)PFolder.FromString("<BarCodeField Name='F' Zone='150 80 600 50'/>")).Zone;
		var rectangle = new Rectangle(60, 40, 120, 80);
		zone.FromRectangle(image, rectangle);
		// 60 pixels at 300 DPI and 40 pixels at 200 DPI are both 0.2 inch, or 508 hundredths of a
		// millimetre. The size of 120 by 80 pixels gives 0.4 inch, or 1016, each way.
		Assert.Equal("508 508 1016 1016 1 0", zone.StringValue);
		// Every unit and corner pair must turn the rectangle back into the same pixels.
		foreach (PZone.EUnit unit in new[] { PZone.EUnit.MM_1, PZone.EUnit.MM_01, PZone.EUnit.INCH_001 })
			foreach (PZone.EOffset offset in new[] { PZone.EOffset.UpperLeft, PZone.EOffset.LowerRight })
			{
				zone.Unit = unit;
				zone.Offset = offset;
				Assert.True(zone.FromRectangle(image, rectangle));
				Assert.Equal(rectangle, zone.ToRectangle(image));
			}
		// The offset left over from the last loop pass is LowerRight, so left and top are measured
		// from the image's lower-right corner. The image is 2 inches, or 5080, each way, and 508
		// minus 5080 is -4572. Width and height stay 1016.
		zone.Unit = PZone.EUnit.MM_01;
		zone.FromRectangle(image, rectangle);
		Assert.Equal(new[] { -4572, -4572, 1016, 1016 }, new[] { zone.Left, zone.Top, zone.Width, zone.Height });
		// One INCH_001 unit is 1/1000 inch: 60 pixels at 300 dpi are 200 units.
		zone.Unit = PZone.EUnit.INCH_001;
		zone.Offset = PZone.EOffset.UpperLeft;
		zone.FromRectangle(image, rectangle);
		Assert.Equal(new[] { 200, 200, 400, 400 }, new[] { zone.Left, zone.Top, zone.Width, zone.Height });
		// An offset value the zone does not accept makes ToRectangle throw with an "invalid
		// offset" message.
		zone.Offset = (PZone.EOffset)4;
		Assert.Contains("invalid offset", Assert.ThrowsAny<Exception>(() => zone.ToRectangle(image)).Message);
	}

	[Fact]
	public void ImageFileWriterWritesPagesThatImageFileReaderReadsFromFileAndStream()
	{
		// Two pages with different sizes and resolutions let each page be told apart when it is
		// read back.
		var writer = new ImageFileWriter();
		Assert.True(writer.Open(Temp("pages.tif")));
		Assert.True(writer.Write(Image(300, 200, 300, 300)));
		Assert.True(writer.Write(Image(150, 100, 200, 200)));
		writer.Close();
		// Open fails when the target folder does not exist.
		Assert.False(new ImageFileWriter().Open(Temp("/no/such/folder/x.tif")));

		var reader = new ImageFileReader();
		Assert.True(reader.Open(Temp("pages.tif")));
		Assert.Equal(2, reader.GetImageCount());
		Assert.Equal("TIFF", reader.ImageFileFormat);
		Assert.Equal(new object[] { 300, 200, 300.0, 300.0, 24 }, Values(reader.Read()));
		Assert.Equal(new object[] { 150, 100, 200.0, 200.0, 24 }, Values(reader.Read()));
		// Sequential reading returns null after the last page, while reading by index still works
		// afterwards.
		Assert.Null(reader.Read());
		Assert.Equal(300, reader.Read(0).PixelWidth);
		reader.Close();
		// Closing clears the page count.
		Assert.Equal(0, reader.GetImageCount());

		// The reader can also open the same bytes from a stream.
		Assert.True(reader.Open(new MemoryStream(File.ReadAllBytes(Temp("pages.tif")))));
		Assert.Equal(2, reader.GetImageCount());
		Assert.Equal(150, reader.Read(1).PixelWidth);
		Assert.False(reader.Open(Temp("none.tif")));
	}

	[Fact]
	public void BinarizeOperatorFromItsSerialFormHandsTheImageOn()
	{
		PImageWorkItem image = Image(300, 200, 300, 300);
		BinarizeSimpleOperator op = BinarizeSimpleOperator.FromString("<BinarizeSimpleOperator Name='B' IgnorePeaks='1' RegionOfInterest='10 20 30 40 1 0'/>");
		Assert.True(op.IgnorePeaks);
		// Setting the generic parameter's text also changes the typed property.
		op.GetParameter("IgnorePeaks").StringValue = "0";
		Assert.False(op.IgnorePeaks);
		// The region's width is the third number of its serial form.
		Assert.Equal(30, op.RegionOfInterest.Width);
		// Requirements are checked and Init is called before any image is processed.
		Assert.True(op.CheckRequirements() && op.Init());
		Assert.True(op.ProcessImage(image, false));
		// Here the output keeps the input's size, resolution and bit depth.
		Assert.Equal(Values(image), Values(op.OutputImage));
		Assert.Equal(300, op.InputImage.PixelWidth);
		// A null image fails with a last error rather than an exception.
		Assert.False(op.ProcessImage(null, false));
		Assert.Contains("no input image", LastError());
		Assert.True(op.Term());
		((IDisposable)op).Dispose();
		// The input image stays usable after the operator is terminated and disposed.
		Assert.Equal(300, image.PixelWidth);
	}
}
