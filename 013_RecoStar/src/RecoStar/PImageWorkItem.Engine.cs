/*
 * Reports the size, resolution and pixel depth of the engine's bitmap, each reading 0 when there
 * is no engine object or image. It also moves image data between files, unmanaged memory, streams
 * and engine objects. Both loaders first copy the bytes into managed memory, so the engine never
 * reads the caller's file or pointer once the call has returned.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using stdapi;
namespace RecoStar
{
	public partial class PImageWorkItem
	{
		private Bitmap Image => this.Engine?.Image;

		public int PixelWidth => this.Image?.Width ?? 0;

		public int PixelHeight => this.Image?.Height ?? 0;

		public double ResolutionX => this.Image?.HorizontalResolution ?? 0;

		public double ResolutionY => this.Image?.VerticalResolution ?? 0;

		public PointF Resolution => new PointF((float)this.ResolutionX, (float)this.ResolutionY);

		/// <summary>
		/// GetPixelFormatSize gives the bits of one pixel for the format, e.g. 24 for a 24-bit RGB
		/// bitmap.
		/// </summary>
		public int BitsPerPixel => this.Image == null ? 0 : System.Drawing.Image.GetPixelFormatSize(this.Image.PixelFormat);

		/// <summary>
		/// The file's content tells its format, so fileFormat is not needed to read it.
		/// </summary>
		public static PImageWorkItem LoadFromFile(string fileName, string fileFormat)
		{
			if (!File.Exists(fileName))
			{
				CObject.Fail(EMessageId.FileError, null, "The image file '{0}' does not exist.", fileName);
				return null;
			}
			// File.ReadAllBytes closes the file before the image is built, so the file is not held
			// open by the loaded image.
			return PImageWorkItem.LoadFromMemoryStream(new MemoryStream(File.ReadAllBytes(fileName)), fileFormat);
		}

		internal static PImageWorkItem LoadFromMemory(int length, IntPtr memory, string fileFormat)
		{
			byte[] bytes = new byte[length];
			Marshal.Copy(memory, bytes, 0, length);
			CObject image = CObject.NewImage(bytes);
			return image == null ? null : (PImageWorkItem)PObject.Wrap(image, null);
		}

		public MemoryStream SaveToMemoryStream(string fileFormat)
		{
			if (this.Image == null)
				return null;
			MemoryStream stream = new MemoryStream();
			this.Engine.SaveImage(stream, fileFormat);
			return stream;
		}
	}
}
