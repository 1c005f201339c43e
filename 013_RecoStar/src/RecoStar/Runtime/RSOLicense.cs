using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using System.Security.Permissions;
using System.Collections.Generic;

namespace RecoStar.Runtime
{
	/// <summary>
	/// <para><b>Summary:</b>This class is used to connect to the license lib of Recostar172 utilizing the license server. See details for more information.</para>
	/// <para><b>Details:</b>
	/// This class is used to connect to the Recostar Products's license server if you using at least runtime version 1.1.72.
	/// If the custom action line <see langword="CheckForLicenseServer:  <stringlit>configfile</stringlit>"/> is set then publish will check version 
	/// and license server availabilty and fail if both requirements don't fit.
	/// </para> 
	/// <para><b>Preconditions:</b></para>You cant use this function in conjunction with <see cref="RSOLicense.Use(System.String,System.Boolean)"/>.
	/// <para>This function has to be called before the data is loaded from any source (for example <see cref="RecoStar.Persistence.PFile.Open(System.String)"/>, <see cref="RecoStar.Persistence.PFolder.LoadFromFile(System.String)"/>, ...).
	/// The license library is linked dynamically to the process and will therfore not allow modification once data is loaded.</para>
	/// <para><b>Acceptable type and range of arguments:</b></para>
	/// <para><b>File:</b> RecoStar/Runtime/RSOLicense.cpp</para>
	/// <para><b>Version removed:</b> -</para>
	/// <para><b>Version introduced:</b> -</para>
	/// <para><b>Used CAL modules:</b> Runtime.cal</para>
	/// <para><b>See also:</b> <seealso cref="RecoStar.Runtime.RSOLicense.UseLicenseManager(System.String,System.String,RecoStar.Runtime.RSOLicense.ELicenseShareMode)">UseLicenseManager</seealso></para>
	///</summary>
	/// <remarks>
	/// <para>Documented in source file: RecoStar/Runtime/RSOLicense.cpp</para>
	/// <para>To connect to the license server with a different share mode use <see cref="RSOLicense.UseLicenseManager(System.String,System.String,RecoStar.Runtime.RSOLicense.ELicenseShareMode)"/> function.</para>
	/// </remarks>
	public sealed partial class RSOLicense
	{
			


		#region Nested Types

		/// <summary>
		/// <para>ec::enumElement.</para>
		/// <para>Used to determine share-ability of the license.</para> 
		/// <para>Documented in source file: RecoStar/Runtime/RSOLicense.cpp</para>
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
		public enum ELicenseShareMode
		{
			/// <summary>
			/// Allow readers to be connected to just one read thread, acting as if the reader object has been created in a 
			/// single thread system.            
			/// </summary>
			OneLicensePerUser = -1,

			/// <summary>
			/// The license gets shared between all instances of an application (default).   
			/// </summary>
			OneLicensePerProcess = 0,

			/// <summary>
			/// Each batch run occupys a license thats shared between all readers.   
			/// </summary>
			OneLicensePerBatch   = 1
		}
		#endregion  Nested Types

		/// <summary>
		/// Private constructor: the class offers only static members and is never instantiated.
		/// </summary>
		private RSOLicense()
		{
		}

		/// <summary>
		/// <para><b>Summary:</b>Gets if license is loaded.</para>
		/// <para>Documented in source file: RecoStar/Runtime/RSOLicense.cpp</para>
		/// </summary>
		public static bool IsLoaded
		{
			// U1 marshals the result as a single byte boolean for native callers.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Any nonzero native flag counts as loaded.
				return NativeMethods.IsLoaded != 0;
			}
		}

		#region Static Operations

		/// <summary>
		/// <para>Connects Recostar172 runtime to the license server.</para>
		/// <para><b>Parameter documentation:</b></para> 
		/// <include file="DocML/Runtime/Runtime.xml" path="Runtime/member[@name='UseLicenseManager']/docs/*" />
		/// <para><b>Return values:</b> 
		/// If the connection failed false will be returned, otherwise true is returned.
		/// </para> 
		/// 
		/// <para>Documented in source file: RecoStar/Runtime/RSOLicense.cpp</para>
		/// </summary>
		/// <param name="licenseConfiguration"></param>
		/// <param name="license"></param>
		/// <param name="licenseShareMode"></param>		
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool UseLicenseManager(string licenseConfiguration, string license, ELicenseShareMode licenseShareMode)
		{          
		
			// With no license text, the share id string alone is sent; for OneLicensePerUser that
			// string is empty.
			if (string.IsNullOrEmpty(license))
			{
				license = GetLicenseShareIdString(licenseShareMode);
			}
			else
			{
				// The share id is appended after a separator. For example "A" becomes
				// "A;LicenseShareId = 0;" with OneLicensePerProcess.
				license = String.Format("{0};{1}", license, GetLicenseShareIdString(licenseShareMode));
				// Collapses the doubled separator when the caller's text already ends with ';'.
				// For example "A;" plus ";LicenseShareId = 0;" gives "A;LicenseShareId = 0;".
				license = license.Replace(";;", ";");
			}

			return OpenWithLicenseServer(licenseConfiguration, license);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool UseLicenseManager(string licenseConfiguration, string license)
		{
			// This overload passes the license text unchanged, with no share id added.
			return OpenWithLicenseServer(licenseConfiguration, license);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool AddToCallstackList(List<string> assemblyList, string stackAssembly)
		{
			// Linear search, so each call costs time proportional to the list length.
			for(int assemblyListPosition= 0; assemblyListPosition < assemblyList.Count; assemblyListPosition ++)
			{
				// Names are compared without regard to case, so "Foo.dll" and "FOO.DLL" count as
				// the same entry.
				if(String.Compare(assemblyList[assemblyListPosition], stackAssembly, StringComparison.OrdinalIgnoreCase) == 0)
					return false;
			}

			// The name is added only when no entry matched; the return value tells the caller
			// whether it was new.
			assemblyList.Add(stackAssembly);
			return true;

		}

		
		private static string GetLicenseShareIdString(ELicenseShareMode licenseShareMode)
		{
			switch (licenseShareMode)
			{
				case ELicenseShareMode.OneLicensePerUser:
					// Per user mode adds no share id at all.
					return String.Empty;
				case ELicenseShareMode.OneLicensePerBatch:
					// Batch mode keys the share id on the current process id. For example pid 4120
					// gives "LicenseShareId = 4120;".
					int processID = Process.GetCurrentProcess().Id;
					return String.Format("LicenseShareId = {0};",processID.ToString());
				case ELicenseShareMode.OneLicensePerProcess: 
				// Undefined enum values fall through here and use their numeric value. For example
				// 5 gives "LicenseShareId = 5;".
				default:
					return String.Format("LicenseShareId = {0};",((int)licenseShareMode).ToString());
			}
		}

		#endregion  Static Operations

	}
}
