namespace EvroLia.DocumentObjects.Generic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Collections;

    /// <summary>
    /// The enumerator used by classes with IEnumerable to allow enumeration with <b>foreach</b>.
    /// </summary>
    public class DocumentObjectEnumerator<T> : IEnumerator<IDocumentObject> where T : IDocumentObject
    {
        private DocumentObjectList<T> m_List;
		private int m_Index;

		internal DocumentObjectEnumerator( DocumentObjectList<T> list )
		{
			m_List = list;
            // Starts before the first element; Current is valid only after MoveNext has returned
            // true.
            m_Index = -1;
		}

        public void Dispose() { }

        object IEnumerator.Current
        {
            get { return m_List[m_Index]; }
        }

        public IDocumentObject Current
        {
            get { return m_List[m_Index]; }
        }

		public bool MoveNext()
		{
            // Count is read on each step, so changes to the list during enumeration are not
            // detected, unlike with the List<T> enumerator.
            if ((m_Index + 1) >= (m_List.Count))
                return false;
                
			++m_Index;

			return ( true );
		}

		public void Reset()
		{
			m_Index = -1;
		}
    }

    /// <summary>
    /// Superclass for lists of <see cref="IDocumentObject"/>s.
    /// It is IEnumerable to allow the use of foreach in Collaborative Reading.
    /// </summary>
    public class DocumentObjectList<T> : List<T>, IEnumerable<IDocumentObject>
        where T : IDocumentObject
    {
        /// <summary>
        /// Explicit implementation: foreach over the list type itself still uses the List&lt;T&gt;
        /// enumerator. This one is used only through IEnumerable&lt;IDocumentObject&gt;, as in
        /// Document.Children.
        /// </summary>
        IEnumerator<IDocumentObject> IEnumerable<IDocumentObject>.GetEnumerator()
        {
            return new DocumentObjectEnumerator<T>(this);
        }
    }
    
}
