using stdapi;
namespace RecoStar
{
	public sealed partial class InternalFunctions
	{
		/// <summary>
		/// Attaches a new engine object of the class to the wrapper; false for a class the engine does not know.
		/// </summary>
		internal static unsafe bool CreateInstance(string className, PObject wrapper)
		{
			CClass c = CClass.Get(className);
			if (c == null)
				return CObject.Fail(EMessageId.UnknownClass, null, "Unknown class '{0}'.", className);
			wrapper.Set(CObject.New(c, string.Empty).Handle);
			return true;
		}

		public static PObject LoadFromFile(string fileName)
		{
			return PObject.Wrap(CObject.LoadFromFile(fileName), null);
		}

		public static bool SaveToFile(PObject pObject, string fileName)
		{
			return pObject.Engine != null && pObject.Engine.SaveToFile(fileName);
		}
	}
}
