using System;
using RecoStar.Parameter;
using RecoStar.Parameter.Recognition;

namespace RecoStar.Parameter.Recognition.FrenchChecks
{
	/// <summary>
	/// <para><b>Details:</b></para>
	/// <para><b>File:</b> RecoStar/Parameter/Recognition/FrenchChecks.dll.asm</para>
	/// <para><b>Version removed:</b> -</para>
	/// <para><b>Version introduced:</b> -</para>
	/// <para><b>Used CAL modules:</b> PField.cal</para>
	/// <para><b>Description:</b> This operator represents a read field operator that is capable of reading variable formerly defined by a switch case.</para>
	///  <para><b>Example:</b><c><![CDATA[
	///    * Start Field:.......: CodeBanqueCAR
	///      Type:..............: FrCarStandardReadField
	///      Zone:..............: <global>
	///      Pattern:...........: "[0-9]{5}"
	///      Classifiers:.......: "Numbers"
	///      MinFieldChars:.....: 5
	///      MaxFieldChars:.....: 5
	///      FixedFieldPitch:...: true
	///      SegmentChars:......: false
	///      CharacterSpacing:..: "Medium"
	///      HSegmentationMask:.: 0
	///      MachineTypeCode:...: -1 % see Details for valid values
	///      Fieldname:.........: ""  % used to override the name of the field when used within FrTelecodeField
	///      ExchangeCode12:....: -1  % see Details for valid values
	///      DigitScheme:.........: 0
	///      CheckDigitVerifier:..: -1 % see Details for valid values
	///      StraightRead:...: false
	///    * End Field:.......: CodeBanqueCAR
	/// ]]></c></para>
	/// <para><b>Related parameters</b></para>
	/// <para><see cref="CheckDigit.FrCarFieldVerifier">FrCarFieldVerifier</see></para> 
	/// </summary>
	/// <remarks>
	/// <para>Documented in source file: RecoStar/Parameter/Recognition/FrenchChecks/FrCarStandardField.cpp</para>
	/// </remarks>
	public class FrCarStandardField : PFieldOperator
	{


		#region Constructors and Destructor

		/// <summary>
		/// Returns a new wrapper with a zero native pointer instead of copying this instance's
		/// pointer.
		/// </summary>
		internal override PObject CloneWrapper()
		{
			return new FrCarStandardField();
		}

		/// <summary>
		/// Internal so that instances come only from FromString or cloning inside this library.
		/// </summary>
		internal unsafe FrCarStandardField()
		{
			// Stays false until the body completes, so the finally block knows whether to release
			// the base object.
			bool constructionSucceeded = false;
			try
			{
				this.m_Pointer = null;
				constructionSucceeded = true;
			}
			finally
			{
				// Base resources are released only when construction failed part way.
				if (constructionSucceeded == false)
				{
					base.Dispose(true);
				}
			}
		}

		#endregion  Constructors and Destructor

		/// <para><b>Parameter documentation:</b></para><include file="DocML/Parameter/Recognition/FrenchChecks/Fr_Car_Standard_Field.xml" path="CarStandardField/member[@name='FromString']/docs/*" />
		public static new FrCarStandardField FromString(string serial)
		{
			// Throws InvalidCastException if the serialized text is not a FrCarStandardField.
			return (FrCarStandardField)RecoStar.PFolder.FromString(serial);
		}

	}
}
