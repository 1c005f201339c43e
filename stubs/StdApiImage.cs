// Stand-in for the native RecoStar engine's image library: not the real engine. An image work item holds a System.Drawing bitmap.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace stdapi
{
	internal partial class CObject
	{
		internal Bitmap Image;

		internal static CObject NewImage(byte[] bytes)
		{
			try
			{
				return new CObject(CClass.Get("BinaryImageWorkItem"), string.Empty) { Image = new Bitmap(new MemoryStream(bytes)) };
			}
			catch (ArgumentException e)
			{
				Fail("The image cannot be read: {0}", e.Message);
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
	}
}
