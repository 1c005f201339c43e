/*
 * Wraps the engine's last-error text, held as a string on CObject. One helper resets it to empty
 * and another copies it out as characters.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using stdapi;
namespace RecoStar
{
	internal static class Globals
	{
		/// <summary>
		/// After this, a read shows only errors raised by later calls.
		/// </summary>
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

    [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "RecoStar.POperator")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ContainsTextFormtypeFeature(RecoStar.POperator pOperator)
    {
        return false;
    }
	}
}
