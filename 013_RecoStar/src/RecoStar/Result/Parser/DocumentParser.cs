using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.IO;

namespace RecoStar.Result.Parser
{
	/// <summary>
	/// Serves as root object for parsing results.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Can be cloned. ReadAreas, CoordinateSystems and so on and so on.
	/// </para>
	/// </remarks>
	public partial class DocumentParser : ResultParser, ICloneable, IDisposable
	{
		private ReadAreaCollection m_ReadAreas;
		private CoordinateSystems m_CoordinateSystems;
		private GraphicalLines m_GraphicalLines;
		private GraphicalRegions m_GraphicalRegions;

		[Browsable(false)]
		public IReadAreaCollection ReadAreas
		{
			get
			{
				return m_ReadAreas;
			}
		}

		[Browsable(false)]
		public ICollection CoordinateSystems
		{
			get
			{
				return m_CoordinateSystems;
			}
		}

		[Browsable(false)]
		public ICollection GraphicalLines
		{
			get
			{
				return m_GraphicalLines;
			}
		}

		[Browsable(false)]
		public ICollection GraphicalRegions
		{
			get
			{
				return m_GraphicalRegions;
			}
		}

		/// <summary>
		/// A parser with no underlying data gives null rather than a clone, so callers must check
		/// the result.
		/// </summary>
		public virtual unsafe object Clone()
		{
			if (m_Pointer != null)
			{
				return new DocumentParser(this);
			}
			return null;
		}

		private void MyDispose()
		{
			MyDispose(true);
		}
		private void MyDispose(bool disposing)
		{
			// Each owned part is disposed and then set to null, so a second disposal does nothing.
			if (m_ReadAreas != null)
			{
				m_ReadAreas.Dispose();
				m_ReadAreas = null;
			}
			if (m_CoordinateSystems != null)
			{
				m_CoordinateSystems.Dispose();
				m_CoordinateSystems = null;
			}
			if (m_ResultImage != null)
			{
				m_ResultImage.Dispose();
				m_ResultImage = null;
			}
			if (m_GraphicalLines != null)
			{
				m_GraphicalLines.Dispose();
				m_GraphicalLines = null;
			}
			if (m_GraphicalRegions != null)
			{
				m_GraphicalRegions.Dispose();
				m_GraphicalRegions = null;
			}
		}

		private string m_Name;
		private CornerCollection m_Corners;
		private Geometry m_FormGeometry;
		private string m_ImageName;
		private int m_ImageId;
		private PImageWorkItem m_ResultImage;
		private int m_Type;
		private EDocumentInfo m_Info;
		private EResultCoordinates m_ResultCoordinates;
		private Size m_PixelSize;
		private Point m_Resolution;
		private int m_Orientation;
		private int m_CPUTimeIpp;
		private int m_CPUTimeRecognition;
		private string m_CountryList;

		[Category("General")]
		public string Name
		{
			get
			{
				return m_Name;
			}
		}

		[Category("General")]
		public ICollection Corners
		{
			get
			{
				return m_Corners;
			}
		}

		[Category("General")]
		public Geometry FormGeometry
		{
			get
			{
				return m_FormGeometry;
			}
		}

		[Category("General")]
		public string ImageName
		{
			get
			{
				return m_ImageName;
			}
		}

		[Category("General")]
		public int ImageId
		{
			get
			{
				return m_ImageId;
			}
		}

		[Category("General")]
		public int Type
		{
			get
			{
				return m_Type;
			}
		}

		/// <summary>Values that specify Overall result information.</summary>
		/// <remarks>Values that specify Overall result information.</remarks>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification="Values are not combinable")]
		public enum EDocumentInfo
		{
			/// <summary> Document successfully processed </summary>
			/// <remarks> Document successfully processed </remarks>
			None = 0x000,
			/// <summary> Document (image) cannot be read or processed </summary>
			/// <remarks> Document(image) cannot be read or processed </remarks>
			Reject = 0x001,
			/// <summary> image not found </summary>
			/// <remarks> image not found </remarks>
			ImageNotFound = 0x00D,
			/// <summary> Document image is too large </summary>
			/// <remarks> Document image is too large </remarks>
			ImageTooLarge = 0x002,
			/// <summary> Parameter error </summary>
			/// <remarks> Parameter error </remarks>
			ParameterError = 3,
			/// <summary> Missing corners </summary>
			/// <remarks> Missing corners </remarks>
			MissingCorners = 4,
			/// <summary> More than one corner set for a corner (Form level) </summary>
			/// <remarks> More than one corner set for a corner (Form level) </remarks>
			ParameterEvaluation = 5,
			/// <summary> Processing time exceeded </summary>
			/// <remarks> Processing time exceeded </remarks>
			TimeExceeded = 6,
			/// <summary> Insufficient memory </summary>
			/// <remarks> Insufficient memory </remarks>
			InsufficientMemory = 7,
			/// <summary> Angle not determined </summary>
			/// <remarks> Angle not determined </remarks>
			AngleNotDetermined = 8,
			/// <summary> TAG data is corrupt </summary>
			/// <remarks> TAG data is corrupt </remarks>
			TagCorrupt = 9,
			/// <summary> Document has no key </summary>
			/// <remarks> Document has no key </remarks>
			DocumentKeyMissing = 10,
			/// <summary>
			/// These values have no summary here; 16 follows 12 with 13 to 15 unused, and
			/// ImageNotFound is 0x00D, which is 13.
			/// </summary>
			LicenceAreaReject = 11,
			DemoModeReject = 12,
			DimensionPointReject = 16
		}

		[Category("General")]
		[Description("Information about document")]
		[TypeConverter(typeof(EnumToStringConverter))]
		public EDocumentInfo Info
		{
			get
			{
				return m_Info;
			}
		}

		/// <summary>Values that specify Overall result information.</summary>
		/// <remarks>Values that specify Overall result information.</remarks>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification="Values are not combinable")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
		public enum EResultCoordinates
		{
			/// <summary> relative to the source image(if the resolution is greater than the resolution used for recognition) </summary>
			/// <remarks> relative to the source image(if the resolution is greater than the resolution used for recognition) </remarks>
			OriginalImage,
			/// <summary> relative to the result image (if specfied in document creation) </summary>
			/// <remarks> relative to the result image (if specfied in document creation) </remarks>
			ResultImage
		}
		
		[Category("General")]
		[TypeConverter(typeof(EnumToStringConverter))]
		[Description("Specifies how the result coordinates are returned")]
		public EResultCoordinates ResultCoordinates
		{
			get
			{
				return m_ResultCoordinates;
			}
		}

		[Category("General")]
		[Description("Size of document in units pixel")]
		public Size PixelSize
		{
			get
			{
				return m_PixelSize;
			}
		}

		[Category("General")]
		[Description("Resolution of document")]
		public Point Resolution
		{
			get
			{
				return m_Resolution;
			}
		}

		[Category("General")]
		public int Orientation
		{
			get
			{
				return m_Orientation;
			}
		}

		[Category("Timing")]
		[Description("Time for image preprocessing in milliseconds")]
		public int CPUTimeIpp
		{
			get
			{
				return m_CPUTimeIpp;
			}
		}

		[Category("Timing")]
		[Description("Time for recognition in milliseconds")]
		public int CPUTimeRecognition
		{
			get
			{
				return m_CPUTimeRecognition;
			}
		}

		[Category("General")]
		[Description("Country parameter")]
		public string CountryList
		{
			get
			{
				return m_CountryList;
			}
		}

		internal override void Clear()
		{
			// Resets to the state before parsing; the collections are emptied but not disposed, so
			// they can be reused.
			m_Corners.Clear();
			m_ReadAreas.Clear();
			m_CoordinateSystems.Clear();
			m_GraphicalLines.Clear();
			m_GraphicalRegions.Clear();
			m_PixelSize.Height = 0;
			m_PixelSize.Width = 0;
			m_Resolution.X = 0;
			m_Resolution.Y = 0;
			m_Orientation = 0;
			m_ResultCoordinates = EResultCoordinates.OriginalImage;
			m_Name = string.Empty;
			m_Type = 0;
			m_ImageName = string.Empty;
			m_ImageId = 0;
			m_Info = EDocumentInfo.None;
			m_CPUTimeRecognition = 0;
			// The reject character falls back to '?' after a reset.
			m_RejectChar = (sbyte) '?';
			// The result image is owned by this parser, so it is disposed here rather than only
			// dropped.
			if (m_ResultImage != null)
			{
				m_ResultImage.Dispose();
				m_ResultImage = null;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SaveToRawXml(string fileName, [MarshalAs(UnmanagedType.U1)] bool IncludeTextLineSegments)
		{
			// FileMode.Create truncates an existing file, so this overload always overwrites.
			using (FileStream stream = new FileStream(fileName, FileMode.Create))
			{
				return SaveToRawXml(stream, IncludeTextLineSegments);
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SaveToRawXml(string fileName)
		{
			return SaveToRawXml(fileName, false);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SaveToRawXml(Stream stream, [MarshalAs(UnmanagedType.U1)] bool IncludeTextLineSegments)
		{
			// The reflection caches must exist before WriteElement queries them.
			AssertInitialized();
			// Output is UTF-8 and indented; closing the writer also closes the stream the caller
			// passed in.
			XmlTextWriter w = new XmlTextWriter(stream, System.Text.Encoding.UTF8);
			w.Formatting = Formatting.Indented;
			w.WriteStartDocument();
			WriteElement(w, this, IncludeTextLineSegments);
			w.WriteEndDocument();

			w.Flush();
			w.Close();
			// Always returns true; failures surface as exceptions.
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SaveToRawXml(Stream stream)
		{
			return SaveToRawXml(stream, false);
		}

		/// <summary>
		/// Per-property caches of reflection results, shared by all instances and accessed under
		/// g_CacheLock.
		/// </summary>
		internal static Dictionary<PropertyInfo, bool> g_IsIndexedProperty = null;
		internal static Dictionary<PropertyInfo, bool> g_XmlIgnoreAttribute = null;
		/// <summary>
		/// Separate cache for exports that include text line segments, since the answer differs by
		/// that flag.
		/// </summary>
		internal static Dictionary<PropertyInfo, bool> g_XmlIgnoreAttribute2 = null;

		private static readonly object g_CacheLock = new object();

		internal static void AssertInitialized()
		{
			lock (g_CacheLock)
			{
				if (g_IsIndexedProperty == null)
				{
					g_IsIndexedProperty = new Dictionary<PropertyInfo, bool>();
					g_XmlIgnoreAttribute = new Dictionary<PropertyInfo, bool>();
					g_XmlIgnoreAttribute2 = new Dictionary<PropertyInfo, bool>();
				}
			}
		}

		internal static void WriteElement(XmlTextWriter w, object obj)
		{
			WriteElement(w, obj, true);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool Ignore(PropertyInfo info, [MarshalAs(UnmanagedType.U1)] bool IncludeTextLineSegments)
		{
			lock (g_CacheLock)
			{
				// The cache is chosen by the flag, so the same property can be ignored in one mode and
				// written in the other.
				Dictionary<PropertyInfo, bool> dictionary = g_XmlIgnoreAttribute;
				if (IncludeTextLineSegments == true)
				{
					dictionary = g_XmlIgnoreAttribute2;
				}
				if (dictionary.ContainsKey(info))
				{
					return dictionary[info];
				}
				IEnumerator attributes = info.GetCustomAttributes(true).GetEnumerator();
				attributes.Reset();
				while (attributes.MoveNext())
				{
					// Only an exact XmlIgnoreAttribute matches; derived attribute types are not
					// treated as ignore.
					if (attributes.Current.GetType() == typeof(XmlIgnoreAttribute))
					{
						dictionary.Add(info, true);
						return true;
					}
				}
				// TextLineSegment only available if IncludeTextLineSegments was spcified during SaveToXml
				bool segmentsIgnored = IgnoredDueToTextLineSegments(info, IncludeTextLineSegments);
				dictionary.Add(info, segmentsIgnored);
				return segmentsIgnored;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool IsIndexedProperty(PropertyInfo info)
		{
			lock (g_CacheLock)
			{
				// Requires AssertInitialized to have run first, otherwise the cache is null.
				if (g_IsIndexedProperty.ContainsKey(info))
				{
					return g_IsIndexedProperty[info];
				}
				// A property with index parameters, such as an indexer, cannot be read without
				// arguments, so it is flagged.
				if (info.GetIndexParameters().GetLength(0) == 0)
				{
					g_IsIndexedProperty.Add(info, false);
					return false;
				}
				g_IsIndexedProperty.Add(info, true);
				return true;
			}
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches dispose the owned parts, including during finalization.
			if (disposing)
			{
				try
				{
					MyDispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					MyDispose();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
