using System;
using System.Collections.Generic;
using stdapi;

namespace RecoStar.Result
{
	/// <summary>Reads the results of a result file one after another, each as a tag work item.</summary>
	public class ResultFileReader : IDisposable
	{
		private List<CObject> m_Results;
		private int m_Next;

		/// <summary>False when the file cannot be read as a result file.</summary>
		public bool Open(string fileName)
		{
			Close();
			m_Results = NativeMethods.LoadResultFile(fileName);
			return m_Results != null;
		}

		public int GetResultCount()
		{
			return m_Results == null ? 0 : m_Results.Count;
		}

		/// <summary>The next result, or null after the last.</summary>
		public PTagWorkItem Read()
		{
			if (m_Results == null || m_Next >= m_Results.Count)
				return null;
			return (PTagWorkItem)PObject.Wrap(m_Results[m_Next++], null);
		}

		public void Close()
		{
			m_Results = null;
			m_Next = 0;
		}

		public void Dispose()
		{
			Close();
		}
	}
}
