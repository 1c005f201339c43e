using System;
using System.ComponentModel;

namespace RecoStar.Result.Parser
{
	/// <summary>
	/// Results for graphical lines.
	/// Allocated by DocumentParser
	/// </summary>
	/// <remarks>Segaments with type NOISE are not included</remarks>
	public partial class GraphicalLineParser : ResultParser, ICloneable
	{
		/// <summary>Supported properties for granphical lines.</summary>
		/// <remarks>Supported properties for granphical lines.</remarks>
		public enum EGraphicalLineType
		{
			/// <summary>Initial value when GraphicalLine is not yet parsed.</summary>
			/// <remarks>Initial value when GraphicalLine is not yet parsed.</remarks>
			None,
			/// <summary>Line is solid.</summary>
			/// <remarks>Line is solid.</remarks>
			Solid,
			/// <summary>Line is dotted.</summary>
			/// <remarks>Line is dotted.</remarks>
			Dotted,
			/// <summary>Line is special type of linesBoxSeparator.</summary>
			/// <remarks>Line is special type of lines.</remarks>
			BoxSeparator
		}

		/// <summary>
		/// Stays None until the line is parsed, and Clear sets it back to None.
		/// </summary>
		private EGraphicalLineType m_Type;

		private Geometry m_Geometry;

		[TypeConverter(typeof(EnumToStringConverter))]
		[Category("General")]
		[Description("Type of graphical line")]
		public EGraphicalLineType Type
		{
			get
			{
				return m_Type;
			}
		}

		[Category("General")]
		public Geometry Geometry
		{
			get
			{
				return m_Geometry;
			}
		}

		/// <summary>
		/// Requires m_Geometry to be set; when it is null this throws.
		/// </summary>
		internal override void Clear()
		{
			m_Geometry.Clear();
			m_Type = EGraphicalLineType.None;
		}

		/// <summary>
		/// The empty try keeps the base disposal in a finally in both branches, so the base class
		/// always runs its cleanup.
		/// </summary>
		protected override void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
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
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

	}
}
