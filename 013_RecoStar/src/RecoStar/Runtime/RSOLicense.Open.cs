namespace RecoStar.Runtime
{
	public sealed partial class RSOLicense
	{
		/// <summary>
		/// Asks the licence library to open the licence through the licence server; false when it refuses.
		/// </summary>
		private static bool OpenWithLicenseServer(string licenseConfiguration, string license)
		{
			return NativeMethods.OpenWithLicenseServer(licenseConfiguration, license) != 0;
		}
	}
}
