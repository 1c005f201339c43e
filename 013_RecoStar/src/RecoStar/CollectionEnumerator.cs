/*
 * Steps through a PCollection by index and fetches each item through get_Item. The position starts
 * before the first item, and Reset puts it back there.
 */
using System.Collections;
using System.Runtime.InteropServices;
namespace RecoStar
{
	internal class CollectionEnumerator : IEnumerator
	{
		private int m_Position;

		private PCollection m_pCollection;

		public CollectionEnumerator(PCollection Collection)
		{
			this.m_Position = -1;
			this.m_pCollection = Collection;
		}

		public virtual object Current
		{
			get
			{
				return this.m_pCollection.get_Item(this.m_Position);
			}
		}

		/// <summary>
		/// MoveNext reads Count again on each call. With Count 3 the position goes 0, 1, 2, and the
		/// fourth call returns false. An empty collection returns false at once.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool MoveNext()
		{
			int num = this.m_pCollection.Count - 1;
			int position;
			if ((position = this.m_Position) < num)
			{
				this.m_Position = position + 1;
				return true;
			}
			return false;
		}

		public virtual void Reset()
		{
			this.m_Position = -1;
		}
	}
}
