using System;
using System.Collections;
using stdapi;
namespace RecoStar
{
	public partial class PFolder
	{
		/// <summary>
		/// Builds the engine object described by the serial form and hands it back as its wrapper class; null when the
		/// engine refuses the text (its message stays as the last error).
		/// </summary>
		public static PFolder FromString(string serial)
		{
			return PObject.Wrap(CObject.FromString(serial), null) as PFolder;
		}

		public PInfo MemberInfo
		{
			get
			{
				if (this.m_MemberInfo == null && this.Engine != null)
					this.m_MemberInfo = (PInfo)new PInfo().Attach(this);
				return this.m_MemberInfo;
			}
		}

		/// <summary>
		/// Cached wrapper of the member named; null when the folder has no such member.
		/// </summary>
		internal PObject __GetMember(string name)
		{
			if (name == null || this.Engine == null)
				return null;
			if (this.m_Members != null && this.m_Members.ContainsKey(name))
				return (PObject)this.m_Members[name];
			PObject member = PObject.Wrap(this.Engine.Find(name), this);
			if (member != null)
			{
				if (this.m_Members == null)
					this.m_Members = new Hashtable();
				this.m_Members[name] = member;
			}
			return member;
		}

		public PObject InsertMember(string className, string name)
		{
			CClass c = CClass.Get(className);
			if (c == null)
			{
				CObject.Fail(EMessageId.UnknownClass, this.Engine, "Unknown class '{0}'.", className);
				return null;
			}
			CObject member = CObject.New(c, name);
			if (this.Engine == null || !this.Engine.Insert(member))
				return null;
			// Members without a name (file list items) are not found by name.
			return string.IsNullOrEmpty(name) ? PObject.Wrap(member, this) : this.__GetMember(name);
		}

		/// <summary>
		/// Inserts a copy of member's engine object under name.
		/// </summary>
		public bool InsertMember(string name, PObject member)
		{
			if (this.Engine == null || member == null || member.Engine == null)
				return false;
			CObject copy = member.Engine.Copy();
			copy.Name = name;
			return this.Engine.Insert(copy);
		}

		public override bool RemoveMember(string memberName)
		{
			if (this.Engine == null)
				return CObject.Fail("'{0}' has no member '{1}'.", this.Name, memberName);
			// The Insert… wrappers remove a member before they insert it, whether it is there or not.
			int index = this.Engine.IndexOf(memberName);
			if (index < 0)
				return false;
			this.RemoveMemberEx(memberName);
			return this.Engine.Remove(index);
		}

		/// <summary>
		/// A deep copy of the engine object, with no parent.
		/// </summary>
		public object Clone()
		{
			return PObject.Wrap(this.Engine?.Copy(), null);
		}
	}
}
