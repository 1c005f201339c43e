/*
 * Adds disposal, a read-only view and clearing of a check box parser's text lines, plus an
 * enumerator that parses check box results from a pointer and byte count and hands out its single
 * parser as the current item. Disposing the enumerator disposes that parser, which in turn
 * disposes its text lines.
 */
using System;
using System.ComponentModel;
using System.Collections;

namespace RecoStar.Result.Parser
{
	public  partial class CheckBoxParser : ResultParser, ICloneable
	{
		TextLines					m_TextLines;

		#region Dispose
#pragma warning disable 0692
		/// <summary>
		/// When disposing, releases the owned text lines before the base class cleans up; the
		/// finally block makes the base call run even if that disposal throws.
		/// </summary>
		protected override void Dispose(Boolean disposing)
		{
			try
			{
				if (disposing) 
				{
					if (m_TextLines != null)
						m_TextLines.Dispose();
				}
			}
			finally 
			{
				base.Dispose(disposing);
			}
		}
#pragma warning restore 0692
		#endregion

		#region properties
		[Browsable(false)]
		public ICollection TextLines
		{
			get { return m_TextLines; }
		}
		#endregion

		#region Public Methods
		internal override void Clear()
		{
			m_TextLines.Clear();
		}
		#endregion
	}

	internal partial class CheckBoxEnumerator : ResultEnumerator
	{
		CheckBoxes					m_CheckBoxes;
		CheckBoxParser				m_CheckBoxParser;
		int							m_Count;

		public static unsafe bool Parse(CheckBoxParser checkbox,Int64* p,int ByteCount)
		{
			return checkbox.Parse(p,ByteCount);
		}

		public override object Current
		{
			get { return m_CheckBoxParser; }
		}

#pragma warning disable 0692
		protected override void Dispose(Boolean disposing)
		{
			try
			{
				if (disposing) 
				{
					m_CheckBoxes = null;
					if (m_CheckBoxParser != null)
						m_CheckBoxParser.Dispose();
					m_CheckBoxParser = null;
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
