// Stand-in for the native RecoStar engine's entry points, its country table and its licence library: not the real
// engine. It runs only the image operators (StdApiImage.cs), and the licence library refuses every licence.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using stdapi;

namespace RecoStar
{
	internal static partial class NativeMethods
	{
		/// <summary>Licence library state: never loaded, as no licence is ever accepted.</summary>
		internal const int IsLoaded = 0;

		/// <summary>Directories searched for libraries, separated by ';'.</summary>
		internal static string LibraryPath = string.Empty;

		internal static bool IsStdApiLoaded() => true;

		internal static bool ChangeLibraryPath(string path, bool append)
		{
			if (string.IsNullOrEmpty(path) || path.Split(';').Any(d => !Directory.Exists(d)))
				return CObject.Fail("The library path '{0}' names a directory that does not exist.", path);
			LibraryPath = append && LibraryPath.Length > 0 ? LibraryPath + ";" + path : path;
			return true;
		}

		/// <summary>The classes are built in; a library loads when a file of its name lies on the library path.</summary>
		internal static bool LoadLibrary(string libraryName)
		{
			if (LibraryPath.Split(';').Any(d => d.Length > 0 && (File.Exists(Path.Combine(d, libraryName)) || File.Exists(Path.Combine(d, libraryName + ".dll")))))
				return true;
			return CObject.Fail("The library '{0}' is not on the library path.", libraryName);
		}

		/// <summary>Asks every thread that runs a phase of a background worker to cancel (StdApiThread.cs).</summary>
		internal static void StdApiAbort()
		{
			RecoStar.Runtime.Module1.Abort();
		}

		internal static int OpenWithLicenseServer(string licenseConfiguration, string license)
		{
			CObject.Fail("The licence server refuses the licence '{0}' (configuration '{1}').", license, licenseConfiguration);
			return 0;
		}

		internal static bool RunOperator(CObject op, string step)
		{
			CObject output;
			return RunOperator(op, step, null, out output);
		}

		/// <summary>Runs an operator step between the engine's progress and batch count (StdApiMessages.cs).</summary>
		internal static bool RunOperator(CObject op, string step, CObject input, out CObject output)
		{
			Module1.BeginStep(op, step);
			bool done = RunStep(op, step, input, out output);
			Module1.EndStep(op, step, done);
			return done;
		}

		/// <summary>A project runs as its Operator. An operator the engine does not implement fails as a missing capability; its Term succeeds, as nothing was initialised.</summary>
		private static bool RunStep(CObject op, string step, CObject input, out CObject output)
		{
			output = null;
			if (op.Class.Is("_Project") && op.Find("Operator") != null)
				return RunStep(op.Find("Operator"), step, input, out output);
			if (op.IsImageOperator)
				return op.RunImageOperator(step, input, out output);
			if (op.IsRecognitionOperator)
				return op.RunRecognitionOperator(step, input, out output);
			return step == "Term" || CObject.Fail(EMessageId.NotSupported, op, "{0} '{1}' ({2}): the engine stand-in implements no operator of this class.", step, op.Name, op.Class.Name);
		}

		// Name, courtesy amount reading (CDR), character set.
		private static readonly object[][] g_Countries =
		{
			new object[] { "Germany", false, "0-9A-Za-z\u00c4\u00d6\u00dc\u00e4\u00f6\u00fc\u00df" },
			new object[] { "France", true, "0-9A-Za-z\u00c0\u00c2\u00c7\u00c8\u00c9\u00ca\u00e0\u00e2\u00e7\u00e8\u00e9\u00ea" },
			new object[] { "USA", true, "0-9A-Za-z$" },
			new object[] { "English", false, "0-9A-Za-z" },
		};

		internal static List<string> GetCountryList(bool cdrOnly)
		{
			return g_Countries.Where(c => !cdrOnly || (bool)c[1]).Select(c => (string)c[0]).ToList();
		}

		/// <summary>Maximum: the set of the operator's country (its own or the nearest ancestor's); default: its CharacterSet, else the maximum.</summary>
		internal static string[] GetCharacterSets(CObject op)
		{
			string country = null;
			for (CObject o = op; o != null && string.IsNullOrEmpty(country); o = o.Parent)
				country = o.Find("Country")?.Value;
			object[] entry = g_Countries.FirstOrDefault(c => (string)c[0] == country);
			string maximum = entry == null ? "0-9A-Za-z" : (string)entry[2];
			string own = op.Find("CharacterSet")?.Value;
			return new[] { string.IsNullOrEmpty(own) ? maximum : own, maximum };
		}
	}
}
