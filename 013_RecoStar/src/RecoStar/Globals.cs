using stdapi;
namespace RecoStar
{
	internal static class Globals
	{
		internal static void ClearLastError()
		{
			CObject.LastError = string.Empty;
		}

		/// <summary>
		/// The text the engine left at its last failed call.
		/// </summary>
		internal static char[] GetLastErrorMessage()
		{
			return CObject.LastError.ToCharArray();
		}
	}
}
