/*
 * Enumerators for search object and pixel counter results, each wrapping one parser that both does
 * the parsing and serves as the current item. Their static Parse helpers take a raw pointer and
 * byte count; the search object helper keeps calling its parser until a parsed entry is flagged as
 * a search object, passing over the others. Disposal drops the collection reference and disposes
 * the owned parser.
 */
using System;

namespace  RecoStar.Result.Parser
{
	internal partial class SearchObjectEnumerator : ResultEnumerator
	{
		SearchObjects				m_SearchObjects;
		SearchObjectParser			m_SearchObjectParser;
		int							m_Count;

		/// <summary>
		/// Returns false only when the parser's Parse returns false before any entry with
		/// m_IsSearchObject set has been reached.
		/// </summary>
		public static unsafe bool Parse(SearchObjectParser searchobject,Int64* p,int ByteCount)
		{
			while (searchobject.Parse(p,ByteCount))
			{
				if (searchobject.m_IsSearchObject)
					return true;
			}
			return false;
		}

		public override object Current
		{
			get { return m_SearchObjectParser; }
		}

#pragma warning disable 0692
		protected override void Dispose(Boolean disposing)
		{
			try
			{
				if (disposing) 
				{
					m_SearchObjects = null;
					if (m_SearchObjectParser != null)
						m_SearchObjectParser.Dispose();
					m_SearchObjectParser = null;
				}
			}
			finally 
			{
				base.Dispose(disposing);
			}
		}
#pragma warning restore 0692
	}

	internal partial class PixelCounterEnumerator : ResultEnumerator
	{
		PixelCounters				m_PixelCounters;
		PixelCounterParser			m_PixelCounterParser;
		int							m_Count;

		public static unsafe bool Parse(PixelCounterParser pixelcounter,Int64* p,int ByteCount)
		{
			return pixelcounter.Parse(p,ByteCount);
		}

		public override object Current
		{
			get { return m_PixelCounterParser; }
		}

#pragma warning disable 0692
		protected override void Dispose(Boolean disposing)
		{
			try
			{
				if (disposing) 
				{
					m_PixelCounters = null;
					if (m_PixelCounterParser != null)
						m_PixelCounterParser.Dispose();
					m_PixelCounterParser = null;
				}
			}
			finally 
			{
				base.Dispose(disposing);
			}
		}
#pragma warning restore 0692
	}

}
