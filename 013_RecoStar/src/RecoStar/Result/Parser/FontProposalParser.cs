using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;

namespace RecoStar.Result.Parser
{

/// <summary>
/// Font Proposal
/// </summary>
[Browsable(true)]
[TypeConverter(typeof(ExpandableResultParserConverter))]
public partial class FontProposalParser : ResultParser, ICloneable
{
	private byte				m_Confidence;
	private EFontValue			m_FontValue;

	#region "methods"

	/// <summary>
	/// Returns a <see cref="System.String" /> that represents
	/// this <see cref="FontProposalParser"/>.
	/// </summary>
	/// 
	/// <returns>A <see cref="System.String" /></returns>
	public override string ToString()
	{
		byte			confidence	= m_Confidence;
		EFontValue		fontValue	= m_FontValue;

		// Formats the font value name followed by the confidence, for example "HandPrint (92)".
		return	string.Format("{0} ({1})",
						fontValue.ToString(),
						Convert.ToString(confidence));
	}
	#endregion

	#region "properties"

	/// <summary>
	/// <para>Confidence value of the recognition as a percent
	/// number (0-100).</para>
	/// </summary>
	public byte Confidence
	{
		get
		{
			return m_Confidence;
		}
	}

	/// <summary>
	/// Value of font proposal
	/// </summary>
	public EFontValue Value
	{
		get
		{
			return m_FontValue;
		}
	}

	#endregion

	#region "helper methods"

	/// <summary>
	/// Reinitializes the object as if it were newly created.
	/// </summary>
	internal override void Clear()
	{
		m_Confidence = 0;
		// 0 is EFontValue.None.
		m_FontValue = 0;
	}

	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	protected override void Dispose(bool disposing)
	{
		base.Dispose(disposing);
	}
	#endregion

	/// <summary>
	/// Identity of the proposed font
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
	[SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
	public enum EFontValue
	{
		/// <summary>
		/// These numbers differ from TextLineSegmentParser.EFont. MachinePrint is 1 here but 2
		/// there, and HandPrint is 2 here but 1 there, so map between the two by name, never by
		/// casting.
		/// </summary>
		None = 0,
		MachinePrint = 1,
		HandPrint = 2,
		HandPrintCursive = 3
	}
} // class FontProposalParser

/// <summary>
/// The enumerator for <see cref="FontProposalParser" />.
/// </summary>
internal partial class FontProposalEnumerator : ResultEnumerator
{
	private FontProposals		m_FontProposals;
	private FontProposalParser	m_FontProposalParser;
	private int					m_Count;

	/// <summary>
	/// Provides static parsing method.
	/// </summary>
	/// <param name="FontProposal">Result item to be filled.</param>
	/// <param name="p">Unsafe pointer to the shared memory containing the
	/// result item.</param>
	/// <param name="ByteCount">Size of the result item in bytes.</param>
	/// <returns><b>false</b> if Current is <b>null</b> (<b>Nothing</b> in
	/// Visual&nbsp;Basic).</returns>
	public static unsafe bool Parse(FontProposalParser FontProposal, long* p, int ByteCount)
	{		
		// No encoding is passed on. A proposal holds only a confidence and a font value.
		return FontProposal.Parse(p, ByteCount);
	}

	public override object Current
	{
		get
		{
			return (FontProposalParser) m_FontProposalParser;
		}
	}

	/// <summary>
	/// Releases the resources used by this <see cref="T:System.Object" />.
	/// </summary>
	/// <param name="disposing">A value of <b>false</b> when disposed implicitly.
	/// Example: by destructor.</param>
	///
	/// <filterpriority>2</filterpriority>
	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	protected override void Dispose(bool disposing)
	{
		// Managed parts are released only on explicit disposal. The finally still runs the base
		// cleanup if that release throws.
		if (disposing)
		{
			try
			{
				// release managed resources
				Dispose();
			}
			finally
			{
				base.Dispose(true);
			}
		}
		else
		{
			base.Dispose(false);
		}
	}

	private void Dispose()
	{
		// The parent collection is not owned here, so its reference is only dropped. Only the
		// current proposal is disposed.
		m_FontProposals = null;

		{
			FontProposalParser FontProposal = m_FontProposalParser;
			if (FontProposal != null)
			{
				((System.IDisposable) FontProposal).Dispose();
			}
		}
		m_FontProposalParser = null;
	}
} // class FontProposalEnumerator
} // RecoStar.Result.Parser
