/*
 * Wraps a native image and converts pixel coordinates to millimetres using the image resolution.
 * It supports .NET serialization by saving the image as a "TIFF" MemoryStream under the key "mem"
 * and loading it back. LoadFromMemoryStream pins a byte copy of the stream so that LoadFromMemory
 * can read it by address.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
namespace RecoStar
{
	[Serializable]
	public partial class PImageWorkItem : PObject, ISerializable
	{
		internal override PObject CloneWrapper()
		{
			return new PImageWorkItem();
		}

		/// <summary>
		/// Loads the saved stream into a temporary wrapper and takes its native pointer through Set
		/// before that wrapper is disposed. If nothing loads, this object keeps its default pointer
		/// but is still marked m_NeedsDispose.
		/// </summary>
		protected unsafe PImageWorkItem(SerializationInfo info, StreamingContext context)
		{
			bool flag = false;
			try
			{
				PImageWorkItem pImageWorkItem = PImageWorkItem.LoadFromMemoryStream(info.GetValue("mem", typeof(MemoryStream)) as MemoryStream, "TIFF");
				if (pImageWorkItem != null)
				{
					IntPtr intPtr = pImageWorkItem.Get();
					this.Set((stdapi.IObject*)((void*)intPtr));
					((IDisposable)pImageWorkItem).Dispose();
				}
				this.m_NeedsDispose = true;
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		internal unsafe PImageWorkItem()
		{
			bool flag = false;
			try
			{
				this.m_Pointer = (stdapi.IObject*)((void*)IntPtr.Zero);
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Adding 0.5 before truncating rounds the resolutions, so 299.6 becomes 300.
		/// </summary>
		public override string ToString()
		{
			return string.Format(CultureInfo.CurrentCulture, "PImageWorkItem {0}x{1} Pixels {2}x{3} DPI {4} BPP", new object[]
			{
				this.PixelWidth,
				this.PixelHeight,
				(int)(this.ResolutionX + 0.5),
				(int)(this.ResolutionY + 0.5),
				this.BitsPerPixel
			});
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// If SaveToMemoryStream returns null, nothing is written under "mem", and a later
			// deserialization of that entry may find no stream.
			MemoryStream memoryStream = this.SaveToMemoryStream("TIFF");
			if (memoryStream != null)
			{
				info.AddValue("mem", memoryStream, typeof(MemoryStream));
			}
		}

		/// <summary>
		/// Always null, so Path for an image is just its Name and the BuildPath recursion ends
		/// here.
		/// </summary>
		public override PFolder Parent
		{
			get
			{
				return null;
			}
		}

		public static PImageWorkItem LoadFromFile(string fileName)
		{
			return PImageWorkItem.LoadFromFile(fileName, "");
		}

		public static PImageWorkItem LoadFromMemoryStream(MemoryStream stream)
		{
			return PImageWorkItem.LoadFromMemoryStream(stream, "");
		}

		/// <summary>
		/// ToArray copies the whole stream regardless of Position. The copy is pinned so its
		/// address stays valid during LoadFromMemory. The finally block frees the handle even if
		/// loading throws.
		/// </summary>
		public static PImageWorkItem LoadFromMemoryStream(MemoryStream stream, string fileFormat)
		{
			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}
			GCHandle gCHandle = GCHandle.Alloc(stream.ToArray(), GCHandleType.Pinned);
			PImageWorkItem result;
			try
			{
				int len = (int)stream.Length;
				IntPtr intPtr = gCHandle.AddrOfPinnedObject();
				IntPtr mem = intPtr;
				result = PImageWorkItem.LoadFromMemory(len, mem, fileFormat);
			}
			finally
			{
				gCHandle.Free();
			}
			return result;
		}

		[Obsolete("This method is obsolete and held for compatibility of old-styled 32-bit applications.")]
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Only for company internal: purposes, since ImgData is no public type.")]
		public virtual int GetImgData()
		{
			// Every call throws NotSupportedException.
			throw new NotSupportedException("This method is not supported for x64 platform. Use 'PImageWorkItem::GetImgDataIntPtr()' instead.");
		}

		/// <summary>
		/// Pixels divided by dots per inch give inches, and 25.4 turns inches into millimetres.
		/// Example: 600 pixels at 300 DPI gives 50.8 mm.
		/// </summary>
		public PointF ConvertPixelToMillimeter(int pixelX, int pixelY)
		{
			return new PointF(Convert.ToSingle((double)pixelX * 25.4 / (double)this.Resolution.X), Convert.ToSingle((double)pixelY * 25.4 / (double)this.Resolution.Y));
		}

		public PointF ConvertPixelToMillimeter(Point pixelPoint)
		{
			return new PointF(Convert.ToSingle((double)pixelPoint.X * 25.4 / (double)this.Resolution.X), Convert.ToSingle((double)pixelPoint.Y * 25.4 / (double)this.Resolution.Y));
		}

		/// <summary>
		/// The inverse of the conversion above, rounded by Convert.ToInt32. Example: 50.8 mm at 300
		/// DPI gives 600 pixels.
		/// </summary>
		public Point ConvertMillimeterToPixel(double pointX, double pointY)
		{
			return new Point(Convert.ToInt32((double)this.Resolution.X * pointX / 25.4), Convert.ToInt32((double)this.Resolution.Y * pointY / 25.4));
		}

		public Point ConvertMillimeterToPixel(PointF millimeterPoint)
		{
			return new Point(Convert.ToInt32((double)millimeterPoint.X * (double)this.Resolution.X / 25.4), Convert.ToInt32((double)millimeterPoint.Y * (double)this.Resolution.Y / 25.4));
		}
	}
}
