using System;
using System.Collections.Generic;
using System.Collections;

namespace RecoStar.Result.Parser
{
	/// <summary>
	/// Collection of DocumentParser objects.
	/// </summary>
	public partial class Batch : IDisposable
	{
		/// <summary>
		/// Holds the documents added to the batch; disposing the batch disposes every document in
		/// it.
		/// </summary>
		private List<DocumentParser> m_DocumentsArray;

		/// <summary>Gets the number of Documents in bach.</summary>
		/// <value>Number of documents</value>
		/// <remarks>Gets the number of documents.</remarks>
		public ICollection Documents
		{
			get
			{
				return m_DocumentsArray;
			}
		}

		/// <summary>Gets the number of Documents in bach.</summary>
		/// <value>Number of documents</value>
		/// <remarks>Gets the number of documents.</remarks>
		public int Count
		{
			get
			{
				return m_DocumentsArray.Count;
			}
		}

		/// <summary>Gets all the documents stored in memory.</summary>
		/// <paramref name="index">The zero-based index of the document to get.</paramref>
		/// <value>The document with the specified index.</value>
		/// <remarks>Gets all the documents stored in memory.</remarks>
		[System.Runtime.CompilerServices.IndexerName("Document")]
		public DocumentParser this[int index]
		{
			get
			{
				return m_DocumentsArray[index];
			}
		}

		/// <summary>Initializes a new instance of the <see cref="Batch"/> class.</summary>
		/// <remarks>Initializes a new instance of the <see cref="Batch"/> class.</remarks>
		public Batch()
		{
			m_DocumentsArray = new List<DocumentParser>();
		}

		/// <summary>Destructor.</summary>
		~Batch()
		{
			// do not re-create Dispose clean-up code here.
			// calling Dispose(false) is optimal in terms of
			// readability and maintainability.
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		private void MyDispose()
		{
			if (m_DocumentsArray == null)
			{
				return;
			}
			// Null entries are skipped, because Add does not reject null.
			for (int i = 0; i < m_DocumentsArray.Count; ++i)
			{
				DocumentParser document = m_DocumentsArray[i];
				if (document != null)
				{
					document.Dispose();
				}
			}
			IDisposable list = m_DocumentsArray as IDisposable;
			if (list != null)
			{
				list.Dispose();
			}
			// After disposal the list is null, so Count, the indexer and Add throw.
			m_DocumentsArray = null;
		}

		/// <summary>
		/// Adds a <see cref="DocumentParser"/> to the collection.
		/// </summary>
		/// <param name="document">The document to add to the collection.</param>
		/// <returns>Index of the added item.</returns>
		public int Add(DocumentParser document)
		{
			// The returned index holds only until the list changes.
			m_DocumentsArray.Add(document);
			return m_DocumentsArray.Count - 1;
		}

		/// <summary>Saves the results to a file.</summary>
		/// <param name="fileName">Path and name of the file.</param>
		/// <param name="append">Specifies if results should be appended to the specified file; otherwise, set to <b>false</b>.</param>
		/// <returns>Document Info.</returns>
		/// <remarks>Saves the results to a file.</remarks>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool SaveToFile(string fileName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool append)
		{
			// Only the first document honours the caller's append flag; every later one is
			// appended, so the batch ends up in a single file.
			bool reallyAppend = append;
			for (int i = 0; i < m_DocumentsArray.Count; ++i)
			{
				if (!m_DocumentsArray[i].SaveToFile(fileName, reallyAppend))
				{
					// Stops at the first failure; documents already written stay in the file.
					return false;
				}
				reallyAppend = true;
			}
			return true;
		}

		/// <summary>
		/// The finalizer also calls MyDispose, which disposes the documents.
		/// </summary>
		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				MyDispose();
				System.GC.SuppressFinalize(this);
			}
			else
			{
				MyDispose();
			}
		}
	}
}
