using System;

namespace RecoStar.Result.Parser
{
	/// <summary>
	/// GraphicalRegion is used to display a selected region and to obtain information about selected lines.  
	/// </summary>
	public partial class GraphicalRegionParser : ResultParser, ICloneable
	{
		private Geometry m_Geometry;

		[System.ComponentModel.Category("General")]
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
		}

		/// <summary>
		/// The empty try keeps the base disposal in a finally, so it always runs.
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
