/*
 * Walks a ReadAreas collection and exposes a single ReadAreaParser as Current. On dispose it
 * releases that parser and drops its reference to the collection. The static Parse hands a raw
 * data pointer to a parser.
 */
using System;
using System.Runtime.ExceptionServices;

using RecoStar;

namespace RecoStar.Result.Parser
{
	/// <summary>
	/// Summary description for ReadAreaEnumerator.
	/// </summary>
	internal partial class ReadAreaEnumerator : ResultEnumerator
	{
		#region Variables

		/// <summary>
		/// Collection being walked. It is only dereferenced on dispose and is not disposed here.
		/// </summary>
		private ReadAreas m_ReadAreas;

		private ReadAreaParser m_ReadAreaParser;

		private Int32 m_Count = 0;

		#endregion

		#region Parse

		/// <summary>
		/// Forwards the Int64 data pointer and byte count to the parser's own Parse and returns its
		/// result.
		/// </summary>
		public static unsafe bool Parse(ReadAreaParser Area, System.Int64* p, System.Int32 ByteCount)
		{
            return Area.Parse(p, ByteCount);
		}

		#endregion

        #region Current

        public override object Current
		{
			get
			{
				// Always the enumerator's own parser instance, which is why CopyTo clones it.
				return m_ReadAreaParser; 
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
			// base.Dispose runs in finally even if the parser's Dispose throws. Nulling the field
			// lets a second Dispose pass over it.
			try
			{
				if(disposing)
				{
					// Zeiger auf Container zurücksetzen
					m_ReadAreas = null;
					// eigenen Parser freigeben
                    if (m_ReadAreaParser != null)
					{
                        m_ReadAreaParser.Dispose();
                    }
					m_ReadAreaParser = null;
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
