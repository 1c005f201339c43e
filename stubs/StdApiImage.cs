// Stand-in for the native RecoStar engine's image library: not the real engine. An image work item holds a System.Drawing
// bitmap. TIFF files are written with LibTiff.NET, each page as 24-bit RGB with its resolution (System.Drawing under Mono
// writes neither a TIFF resolution nor a second page); the other formats as System.Drawing writes them. The image file
// operators read and write files; every image processing operator hands its input image on unchanged.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using BitMiracle.LibTiff.Classic;

namespace stdapi
{
	internal partial class CObject
	{
		internal Bitmap Image;

		/// <summary>The stream that an image read operator opens in place of its FileName.</summary>
		internal Stream Source;

		private Bitmap m_File;
		private List<Bitmap> m_Pages;

		internal static CObject NewImage(byte[] bytes) => NewImage(Decode(bytes));

		internal static CObject NewImage(Bitmap image) => image == null ? null : new CObject(CClass.Get("BinaryImageWorkItem"), string.Empty) { Image = image };

		private static Bitmap Decode(byte[] bytes)
		{
			try
			{
				// Under Mono, bytes that hold no image fail only when the bitmap is first used.
				Bitmap image = new Bitmap(new MemoryStream(bytes));
				return image.Size.IsEmpty ? null : image;
			}
			catch (ArgumentException e)
			{
				Fail(RecoStar.EMessageId.FileError, null, "The image cannot be read: {0}", e.Message);
				return null;
			}
		}

		internal static ImageFormat ImageFormatOf(string fileFormat)
		{
			switch ((fileFormat ?? string.Empty).ToUpperInvariant())
			{
				case "JPEG": case "JFIF": case "JPG": return ImageFormat.Jpeg;
				case "PNG": return ImageFormat.Png;
				case "BMP": return ImageFormat.Bmp;
				case "GIF": return ImageFormat.Gif;
				default: return ImageFormat.Tiff;
			}
		}

		internal void SaveImage(Stream stream, string fileFormat)
		{
			ImageFormat format = ImageFormatOf(fileFormat);
			if (format.Guid == ImageFormat.Tiff.Guid)
				SaveTiff(stream, new[] { Image });
			else
				Image.Save(stream, format);
		}

		private static void SaveTiff(Stream stream, IEnumerable<Bitmap> pages)
		{
			using (Tiff tiff = Tiff.ClientOpen("image", "w", stream, new KeptOpenStream()))
				foreach (Bitmap page in pages)
				{
					tiff.SetField(TiffTag.SUBFILETYPE, FileType.PAGE);
					tiff.SetField(TiffTag.IMAGEWIDTH, page.Width);
					tiff.SetField(TiffTag.IMAGELENGTH, page.Height);
					tiff.SetField(TiffTag.BITSPERSAMPLE, 8);
					tiff.SetField(TiffTag.SAMPLESPERPIXEL, 3);
					tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.RGB);
					tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
					tiff.SetField(TiffTag.XRESOLUTION, page.HorizontalResolution);
					tiff.SetField(TiffTag.YRESOLUTION, page.VerticalResolution);
					tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
					BitmapData data = page.LockBits(new Rectangle(Point.Empty, page.Size), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
					byte[] row = new byte[page.Width * 3];
					for (int y = 0; y < page.Height; y++)
					{
						Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, row.Length);
						for (int x = 0; x < row.Length; x += 3)
						{
							byte blue = row[x];
							row[x] = row[x + 2];
							row[x + 2] = blue;
						}
						tiff.WriteScanline(row, y);
					}
					page.UnlockBits(data);
					tiff.WriteDirectory();
				}
		}

		/// <summary>Leaves the caller's stream open when LibTiff.NET closes the file.</summary>
		private sealed class KeptOpenStream : TiffStream
		{
			public override void Close(object clientData)
			{
			}
		}

		internal bool IsImageOperator => Class.Is("ImageOperator") || Class.Is("MultipleImageReadOperator") || Class.Is("MultipleImageWriteOperator");

		/// <summary>
		/// Init of the read operator opens the file (or Source) and sets Count, FileFormat and Index (-1, before the first
		/// image); its Work reads the image at Index. Init of the write operator starts a new file; each Work adds a page
		/// and writes the file anew as a multi-page TIFF. Any other image operator hands its input image on as its output.
		/// </summary>
		internal bool RunImageOperator(string step, CObject input, out CObject output)
		{
			output = null;
			bool read = Class.Is("MultipleImageReadOperator"), write = Class.Is("MultipleImageWriteOperator");
			string file = Find("FileName")?.Value;
			if (step == "Term")
			{
				m_File = null;
				m_Pages = null;
			}
			else if (step == "Init" && read)
			{
				if (Source == null && !File.Exists(file))
					return Fail(RecoStar.EMessageId.FileError, this, "The image file '{0}' does not exist.", file);
				MemoryStream bytes = new MemoryStream();
				if (Source != null)
					Source.CopyTo(bytes);
				m_File = Decode(Source != null ? bytes.ToArray() : File.ReadAllBytes(file));
				if (m_File == null)
					return false;
				Find("Count").Value = m_File.GetFrameCount(FrameDimension.Page).ToString(CultureInfo.InvariantCulture);
				Find("FileFormat").Value = new[] { "TIFF", "JPEG", "PNG", "BMP", "GIF" }.FirstOrDefault(f => ImageFormatOf(f).Guid == m_File.RawFormat.Guid) ?? string.Empty;
				Find("Index").Value = "-1";
			}
			else if (step == "Init" && write)
			{
				if (string.IsNullOrEmpty(file) || !Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(file))))
					return Fail(RecoStar.EMessageId.FileError, this, "Cannot write the image file '{0}': its folder does not exist.", file);
				m_Pages = new List<Bitmap>();
			}
			else if (step == "Work" && (read ? m_File == null : write && m_Pages == null))
				return Fail("Work '{0}' ({1}): no image file is open.", Name, Class.Name);
			else if (step == "Work" && read)
			{
				int index = int.Parse(Find("Index").Value, CultureInfo.InvariantCulture), count = m_File.GetFrameCount(FrameDimension.Page);
				if (index < 0 || index >= count)
					return Fail("The image file holds images 0 .. {0}, no image {1}.", count - 1, index);
				m_File.SelectActiveFrame(FrameDimension.Page, index);
				output = NewImage(m_File.Clone(new Rectangle(Point.Empty, m_File.Size), m_File.PixelFormat));
			}
			else if (step == "Work" && input?.Image == null)
				return Fail("Work '{0}' ({1}): no input image.", Name, Class.Name);
			else if (step == "Work" && write)
			{
				m_Pages.Add(input.Image);
				try
				{
					using (FileStream stream = File.Create(file))
						SaveTiff(stream, m_Pages);
				}
				catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
				{
					return Fail(RecoStar.EMessageId.FileError, this, "Cannot write '{0}': {1}", file, e.Message);
				}
			}
			else if (step == "Work")
				output = NewImage((Bitmap)input.Image.Clone());
			return true;
		}
	}
}
