/*
 * Walks a CoordinateSystems collection and exposes a single CoordinateSystemParser as Current.
 * When disposed it releases that parser but only drops its reference to the collection. The static
 * Parse passes a raw data pointer straight to a parser.
 */
using System;
using System.Runtime.ExceptionServices;

using RecoStar;

namespace RecoStar.Result.Parser
{
	/// <summary>
	/// Summary description for CoordinateSystemEnumerator.
	/// </summary>
	internal partial class CoordinateSystemEnumerator : ResultEnumerator
	{
		#region Variables

		/// <summary>
		/// The collection being walked. Dispose only clears this reference and does not dispose the
		/// collection, unlike the parser below.
		/// </summary>
		private CoordinateSystems m_CoordinateSystems;

		private CoordinateSystemParser m_CoordinateSystemParser;

		private Int32 m_Count = 0;

		#endregion

		#region Parse

		/// <summary>
		/// Passes the Int64 data pointer and its byte count to the parser's own Parse and returns
		/// that method's success flag unchanged.
		/// </summary>
		public static unsafe bool Parse(CoordinateSystemParser CoordinateSystem, System.Int64* p, System.Int32 ByteCount)
		{
            return CoordinateSystem.Parse(p, ByteCount);
		}

		#endregion

        #region Current

        public override object Current
		{
			get
			{
				// Returns the enumerator's own parser object. This is why collection CopyTo clones
				// each element instead of storing Current.
				return m_CoordinateSystemParser; 
			}
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			// base.Dispose sits in finally, so the base cleanup runs even if disposing the parser
			// throws. Nulling the field afterwards makes a repeated Dispose skip it.
			try
			{
				if(disposing)
				{
					// Zeiger auf Container zurücksetzen
					m_CoordinateSystems = null;
					// eigenen Parser freigeben
                    if (m_CoordinateSystemParser != null)
					{
                        m_CoordinateSystemParser.Dispose();
                    }
					m_CoordinateSystemParser = null;
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		#endregion
	}
}
