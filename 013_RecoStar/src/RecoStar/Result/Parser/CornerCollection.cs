using System;
using System.Collections;
using System.ComponentModel;

namespace RecoStar.Result.Parser
{
	/// <summary>
	/// Collection of corners.
	/// </summary>
	[TypeConverter(typeof(ExpandableResultParserConverter))]
	internal class CornerCollection : CollectionBase
	{
		/// <summary>
		/// <see cref="CollectionBase.List"/>
		/// </summary>
		public object this[int index]
		{
			get
			{
				// The cast throws when the slot holds something other than a Corner, which can
				// happen through the object-typed setter.
				return (Corner)(List[index]);
			}
			set
			{
				List[index] = value;
			}
		}

		/// <summary>
		/// <see cref="CollectionBase.Add(object)"/>
		/// </summary>
		public int Add(Corner value)
		{
			return List.Add(value);
		}

		/// <summary>
		/// <see cref="CollectionBase.IndexOf(object)"/>
		/// </summary>
		public int IndexOf(Corner value)
		{
			return List.IndexOf(value);
		}

		/// <summary>
		/// <see cref="CollectionBase.Insert(int,object)"/>
		/// </summary>
		public void Insert(int index, Corner value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// <see cref="CollectionBase.Remove(object)"/>
		/// </summary>
		public void Remove(Corner value)
		{
			List.Remove(value);
		}

		/// <summary>
		/// <see cref="CollectionBase.Contains"/>
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool Contains(Corner value)
		{
			return List.Contains(value);
		}
	}
}
