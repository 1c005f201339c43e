/*
 * Enumerates a GraphicalRegions collection, exposing one GraphicalRegionParser as Current and
 * releasing it when the enumerator is disposed.
 */
namespace RecoStar.Result.Parser
{
	/// <summary> Enumerator class for graphical region parsing.
	/// 
	/// </summary>
	/// <remarks>Access elements only in foreach loops.</remarks>
	internal partial class GraphicalRegionEnumerator : ResultEnumerator
	{
		private GraphicalRegions m_GraphicalRegions;

		private GraphicalRegionParser m_GraphicalRegionParser;

		private int m_Count;

		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static unsafe bool Parse(GraphicalRegionParser GraphicalRegion, long* p, int ByteCount)
		{
			// Delegates to the parser's own Parse with the pointer and byte count and returns its
			// result.
			return GraphicalRegion.Parse(p, ByteCount);
		}

		public override object Current
		{
			get
			{
				return (GraphicalRegionParser)m_GraphicalRegionParser;
			}
		}

		protected override void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					// Only the explicit-dispose path drops the collection reference and disposes
					// the current parser. The finalizer path below calls only the base.
					m_GraphicalRegions = null;
					GraphicalRegionParser graphicalRegion = m_GraphicalRegionParser;
					if (graphicalRegion != null)
					{
						graphicalRegion.Dispose();
					}
					m_GraphicalRegionParser = null;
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
