using System;

namespace RecoStar.Result.Parser
{
	/// <summary> Enumerator class for graphical line parsing.
	/// 
	/// </summary>
	/// <remarks>Access elements only in foreach loops.</remarks>
	/// <example>Forloop for graphical lines.
	/// <code>
	/// GraphicalLines lines = document.GraphicalLines;
	/// 
	/// foreach(GraphicalLineParser lineParser in lines)
	/// {
	///		 RGraphicalLine.EGraphicalLineType lineType = lineParser.Type;
	///		 Geometry g = lineParser.Geometry;
	/// }
	/// 
	/// </code>
	/// </example>
	internal partial class GraphicalLineEnumerator : ResultEnumerator
	{
		private GraphicalLines m_GraphicalLines;

		private GraphicalLineParser m_GraphicalLineParser;

		private int m_Count;

		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static unsafe bool Parse(GraphicalLineParser GraphicalLine, long* p, int ByteCount)
		{
			return GraphicalLine.Parse(p, ByteCount);
		}

		public override object Current
		{
			get
			{
				// The same parser object may be reused across elements, so callers that keep an
				// element should clone it.
				return (GraphicalLineParser) m_GraphicalLineParser;
			}
		}

		protected override void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					m_GraphicalLines = null;
					// The parser is read into a local before disposal so that the field can then
					// be set to null.
					GraphicalLineParser graphicalLine = m_GraphicalLineParser;
					if (graphicalLine != null)
					{
						graphicalLine.Dispose();
					}
					m_GraphicalLineParser = null;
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
