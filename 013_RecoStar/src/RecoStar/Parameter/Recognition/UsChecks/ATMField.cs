using System;
using RecoStar.Parameter;
using RecoStar.Parameter.Recognition;

namespace RecoStar.Parameter.Recognition.UsChecks
{
	/// <summary>
	/// <para><b>Details:</b></para>
	/// <para><b>File:</b> RecoStar/Parameter/Recognition/UsChecks.dll.asm</para>
	/// <para><b>Version removed:</b> -</para>
	/// <para><b>Version introduced:</b> -</para>
	/// <para><b>Used CAL modules:</b> PField.cal, UsATMField.cal</para>
	/// <impinfo type="note">Experimental</impinfo>
	/// <para><b>Obsolete:</b> Don't use this parameter anymore because it will be removed a little later</para>
	/// <para><b>Description:</b> Parameters for the Uschecks read field for ATM like standards.</para>
	///  <para><b>Example:</b></para>
	/// <code><![CDATA[
	/// * Start Field:..: DepositAccountNumber
	///   Type:........: ReadField
	///   Zone:........: 3095 160 992 20            % For more information see examples!
	///   Pattern:.....: "§DepositAccountNumbers">*  % specifying types of DepositAccountNumber
	///   Classifiers:.: "PIGNumbers"                % specifying the dictionary of the read field
	/// * End Field:..: DepositAccountNumber
	/// ]]></code>
	/// </summary>
	/// <remarks>
	/// <para>Documented in source file: RecoStar/Parameter/Recognition/UsChecks/ATMField.cpp</para>
	/// </remarks>
	public class ATMField : PFieldOperator
	{

		#region Nested Types


		/// <summary>
		/// <para>ec::enumElement.</para>
		/// <para>Removed no longer used numeric value.</para>
		/// <para>Documented in source file: RecoStar/Parameter/Recognition/UsChecks/ATMField.cpp</para>
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
		public enum ELogicalContext
		{
			/// <summary>
			/// No logical context.
			/// </summary>
			Off = 0,

			/// <summary>
			/// Use the logical context.
			/// </summary>
			On = 1
		}

		/// <summary>
		/// <para>ec::enumElement.</para>
		/// <para>Removed no longer used numeric value.</para>
		/// <para>Documented in source file: RecoStar/Parameter/Recognition/UsChecks/ATMField.cpp</para>
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
		public enum EMachinetypeHeight
		{
			/// <summary>
			/// Machinetype height is not used.
			/// </summary>
			Unknown = -1
		}

		/// <summary>
		/// <para>ec::enumElement.</para>
		/// <para>Removed no longer used numeric value.</para>
		/// <para>Documented in source file: RecoStar/Parameter/Recognition/UsChecks/ATMField.cpp</para>
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
		public enum EMachinetypePitch
		{
			/// <summary>
			/// Pitch of machinetype is unknown.
			/// </summary>
			Unknown = -1,

			/// <summary>
			/// Machinetype has unknown/varying pitch (i.e. (x,y) coordinates are not located on a grid).
			/// </summary>
			Variable = -2,

			/// <summary>
			/// Machinetype has fixed pitch (i.e. (x,y) coordinates are located on a grid).
			/// </summary>
			Fixed = -3
		}

		/// <summary>
		/// <para>ec::enumElement.</para>
		/// <para>Removed no longer used numeric value.</para>
		/// <para>Documented in source file: RecoStar/Parameter/Recognition/UsChecks/ATMField.cpp</para>
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
		public enum EMinConfidence
		{
			/// <summary>
			/// Min confidence is unspecified.
			/// </summary>
			Unknown = -1
		}

		/// <summary>
		/// <para>ec::enumElement.</para>
		/// <para>Removed no longer used numeric value.</para>
		/// <para>Documented in source file: RecoStar/Parameter/Recognition/UsChecks/ATMField.cpp</para>
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
		public enum EReaderSelection
		{
			/// <summary>
			/// Line reader is used RecoStar (the legacy Nem19d line reader)
			/// </summary>
			RecoStar = 1,

			/// <summary>
			/// Line reader is used BWReaderWraper (the legacy DepAccountRead line reader
			/// </summary>
			LANNERELReader = 2,

			/// <summary>
			/// Line reader is used UsLineReaderVoter (a voter combining results of BWReaderWraper and RecoStar)
			/// </summary>
			Voter = 3
		}
		#endregion  Nested Types


		#region Constructors and Destructor

		/// <summary>
		/// Each clone gets a fresh wrapper whose native pointer starts at zero, not a copy of this
		/// instance's pointer.
		/// </summary>
		internal override PObject CloneWrapper()
		{
			return new ATMField();
		}

		/// <summary>
		/// Internal so that only this library creates instances; callers get them from FromString
		/// or by cloning.
		/// </summary>
		internal unsafe ATMField()
		{
			// The flag stays false if anything in the try block throws, so the finally block can
			// release the partly built base object.
			bool constructionSucceeded = false;
			try
			{
				this.m_Pointer = null;
				constructionSucceeded = true;
			}
			finally
			{
				// Dispose runs only on a failed construction; a successful one leaves the object
				// alive for the caller.
				if (constructionSucceeded == false)
				{
					base.Dispose(true);
				}
			}
		}

		#endregion  Constructors and Destructor

		/// <para><b>Parameter documentation:</b></para><include file="DocML/Parameter/Recognition/UsChecks/ATM_Field.xml" path="ATM_Field/member[@name='FromString']/docs/*" />
		public static new ATMField FromString(string serial)
		{
			// The cast throws InvalidCastException if the serialized text describes another
			// parameter type.
			return (ATMField)RecoStar.PFolder.FromString(serial);
		}
		/// <para><b>Parameter documentation:</b></para><include file="DocML/Parameter/Recognition/UsChecks/ATM_Field.xml" path="ATM_Field/member[@name='Zone']/docs/*" />
		public virtual RecoStar.Parameter.PZone Zone
		{
			get
			{
				// The cast assumes the "Zone" entry is a PZone; any other type stored under that
				// name throws here.
				return (RecoStar.Parameter.PZone)this["Zone"];
			}
		}

		/// <para><b>Parameter documentation:</b></para><include file="DocML/Parameter/Recognition/UsChecks/ATM_Field.xml" path="ATM_Field/member[@name='Classifiers']/docs/*" />
		public virtual string Classifiers
		{
			get
			{
				// A missing "Classifiers" parameter yields an empty string rather than null, so
				// callers can use the value without a null check.
				PParameter p = GetParameter("Classifiers");
				if (p == null)
				{
					return string.Empty;
				}
				return p.StringValue;
			}
		}

		/// <para><b>Parameter documentation:</b></para><include file="DocML/Parameter/Recognition/UsChecks/ATM_Field.xml" path="ATM_Field/member[@name='Pattern']/docs/*" />
		public virtual string Pattern
		{
			get
			{
				// Same rule as Classifiers: a missing "Pattern" gives an empty string, never null.
				PParameter p = GetParameter("Pattern");
				if (p == null)
				{
					return string.Empty;
				}
				return p.StringValue;
			}
		}

	}
}
