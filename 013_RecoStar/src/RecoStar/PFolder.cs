/*
 * Base for wrappers that contain named members. Member wrappers are cached in m_Members and member
 * metadata in m_MemberInfo, and ClearMembers disposes both. GetReferencePosition climbs the Parent
 * chain until it reaches a root corner or a "FieldRegistration" operator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reflection;
using System.Security;
using RecoStar.Parameter;
namespace RecoStar
{
	public partial class PFolder : PObject, ICloneable
	{
		/// <summary>
		/// Cache of member wrappers keyed by member name. RemoveMemberEx and ClearMembers dispose
		/// the wrappers they take out.
		/// </summary>
		internal Hashtable m_Members;

		private PInfo m_MemberInfo;

		internal override PObject CloneWrapper()
		{
			return new PFolder();
		}

		internal unsafe PFolder()
		{
			bool flag = false;
			try
			{
				this.m_Pointer = (stdapi.IObject*)((void*)IntPtr.Zero);
				this.m_Members = null;
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Scans the parent's members in order. If this folder's own name comes first, the parent's
		/// position is used; if a non-null "FieldRegistration" operator comes first, its position
		/// is used. A folder with no parent uses PZone.GetCorner, and a folder that matches neither
		/// gets (0, 0).
		/// </summary>
		internal virtual PointF GetReferencePosition(PImageWorkItem setupImage, int offset)
		{
			if (this.Parent == null)
			{
				return PZone.GetCorner(setupImage, offset);
			}
			PInfo memberInfo = this.Parent.MemberInfo;
			for (int i = 0; i < memberInfo.Count; i++)
			{
				string name = memberInfo.GetName(i);
				if (name.Equals(base.Name))
				{
					return this.Parent.GetReferencePosition(setupImage, offset);
				}
				if (name.Equals("FieldRegistration"))
				{
					// The cast throws InvalidCastException if the "FieldRegistration" member is
					// not a POperator. A null member lets the scan go on.
					POperator pOperator = (POperator)this.Parent["FieldRegistration"];
					if (pOperator != null)
					{
						return pOperator.GetReferencePosition(setupImage, offset);
					}
				}
			}
			return default(PointF);
		}

		private void RemoveMemberEx(string Name)
		{
			Hashtable members = this.m_Members;
			PObject pObject;
			// A name that is not cached does nothing. A cached entry is disposed before it is
			// removed, so the table never holds a disposed wrapper.
			if (members != null && members.ContainsKey(Name))
			{
				pObject = (PObject)this.m_Members[Name];
				if (pObject != null)
				{
					((IDisposable)pObject).Dispose();
				}
				this.m_Members.Remove(Name);
			}
		}

		internal void ClearMembers()
		{
			Hashtable members = this.m_Members;
			if (members != null)
			{
				IEnumerator enumerator = members.Values.GetEnumerator();
				enumerator.Reset();
				if (enumerator.MoveNext())
				{
					do
					{
						PObject pObject = (PObject)enumerator.Current;
						if (pObject != null)
						{
							((IDisposable)pObject).Dispose();
						}
					}
					while (enumerator.MoveNext());
				}
				// The table is dropped instead of cleared, and the member info is then disposed. A
				// second call finds both null and does nothing.
				this.m_Members = null;
			}
			PInfo memberInfo = this.m_MemberInfo;
			if (memberInfo != null)
			{
				((IDisposable)memberInfo).Dispose();
			}
			this.m_MemberInfo = null;
		}

		public PParameter GetParameter(string name)
		{
			// Returns null both when the member is missing and when it is not a PParameter.
			PObject pObject = this.__GetMember(name);
			if (pObject == null)
			{
				return null;
			}
			return pObject as PParameter;
		}

		public override PObject this[string memberName]
		{
			get
			{
				return this.__GetMember(memberName);
			}
		}
	}
}
