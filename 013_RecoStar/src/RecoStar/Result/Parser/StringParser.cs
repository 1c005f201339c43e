using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Xml.Serialization;

namespace RecoStar.Result.Parser
{

/// <summary>
/// A sequence of characters that are recognized and
/// interpreted as a whole by the recognizer.
/// </summary>
[TypeConverter(typeof(ExpandableResultParserConverter))]
[Browsable(true)]
public partial class StringParser : ResultParser, ICloneable
{
	/// <summary>
	/// Recognition confidence as a percentage, 0 to 100.
	/// </summary>
	private byte					m_Confidence;
	private EStringInfo				m_Info;
	private ByteCollection			m_CharConfidences;
	internal string					m_UnicodeString;

	/// <summary>
	/// Returns a <see cref="System.String" /> that represents
	/// this <see cref="StringParser"/>.
	/// </summary>
	/// 
	/// <returns>A <see cref="System.String" /></returns>
	public override string ToString()
	{
		string			text		= this.m_UnicodeString;

		byte			confidence	= m_Confidence;

		// Formats the text followed by the confidence in parentheses, for example "1234 (87)".
		return	string.Format("{0} ({1})",
						text,
						Convert.ToString(confidence));
	}

	#region "properties"

	/// <summary>
	/// Character sequence as unicode string, internally implemented as string.
	/// </summary>
	public string String
	{
		get
		{
			return this.m_UnicodeString;
		}
	}

	/// <summary>
	/// Confidence value of the recognition as a percent number (0-100).
	/// </summary>
	[Category("General")]
	public byte Confidence
	{
		get
		{
			return m_Confidence;
		}
	}

	/// <summary>
	/// Additional information about the string.
	/// </summary>
	/// 
	/// <seealso cref="EStringInfo"/>
	[Category("General")]
	[Description("Information about the string")]
	[TypeConverter(typeof(EnumToStringConverter))]
	public EStringInfo Info
	{
		get
		{
			return m_Info;
		}
	}

	/// <summary>
	/// A collection of the individual recognition confidences
	/// of the characters in the string, as Byte values.
	/// </summary>
	[Category("General")]
	public ICollection CharConfidences
	{
		get
		{
			return m_CharConfidences;
		}
	}

	#endregion

	#region "additional methods"

	/// <summary>
	/// Reinitializes the object as if it were newly created.
	/// </summary>
	internal override void Clear()
	{
		// Resetting to String.Empty keeps String non-null after a reset.
		m_UnicodeString = String.Empty;

		m_Confidence = 0;
		// 0 is EStringInfo.None.
		m_Info = 0;

		// The confidence collection is cleared in place rather than replaced. A reference obtained
		// from CharConfidences stays the same object after a reset.
		m_CharConfidences.Clear();
	}

	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	protected override void Dispose(bool disposing)
	{
		base.Dispose(disposing);
	}

	/// <summary>
	/// Values can combine. For example, 3 means both AmountSyntaxOK and RejectThreshold.
	/// </summary>
	[Flags]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
	public enum EStringInfo
	{
		None = 0,
		AmountSyntaxOK = 1,
		RejectThreshold = 2
	}
	#endregion
} // class StringParser

/// <summary>
/// The enumerator for <see cref="StringParser" />.
/// </summary>
internal partial class StringEnumerator : ResultEnumerator
{
	private Strings			m_Strings;
	private StringParser	m_StringParser;
	private int				m_Count;

	/// <summary>
	/// Provides static parsing method.
	/// </summary>
	/// <param name="strings">Result item to be filled.</param>
	/// <param name="p">Unsafe pointer to the shared memory containing the
	/// result item.</param>
	/// <param name="ByteCount">Size of the result item in bytes.</param>
	/// <returns><b>false</b> if Current is <b>null</b> (<b>Nothing</b> in
	/// Visual&nbsp;Basic).</returns>
	public static unsafe bool Parse(StringParser strings, long* p, int ByteCount)
	{		
		// Unlike the word and line segment enumerators, this passes on no encoding. The string
		// parses with the encoding it already holds.
		return strings.Parse(p, ByteCount);
	}

	public override object Current
	{
		get
		{
			return (StringParser) m_StringParser;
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
		// current parser is disposed.
		m_Strings = null;

		{
			StringParser String = m_StringParser;
			if (String != null)
			{
				((System.IDisposable) String).Dispose();
			}
		}
		m_StringParser = null;
	}
} // class StringEnumerator
} // RecoStar.Result.Parser
