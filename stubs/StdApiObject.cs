// Stand-in for the native RecoStar engine (stdapi object model): not the real engine. An engine object has a class,
// a name, a parent and either ordered named members or a string value (parameters); a stdapi.IObject* is a handle to one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

namespace stdapi
{
	internal partial class CObject
	{
		internal CClass Class;
		internal string Prefix, Name = string.Empty, Value, FileName;
		internal byte[] Bytes;
		internal CObject Parent;
		internal readonly List<CObject> Members = new List<CObject>();
		private IntPtr m_Handle;

		/// <summary>Last error text of the engine; a failed call leaves it, ClearLastError empties it.</summary>
		internal static string LastError = string.Empty;

		internal static bool Fail(string format, params object[] args) => Fail(RecoStar.EMessageId.Error, null, format, args);

		internal CObject(CClass c, string name)
		{
			Class = c;
			Name = name ?? string.Empty;
			if (c.IsParameter)
				Value = c.Default;
		}

		internal bool IsParameter => Class.IsParameter;

		/// <summary>A new object of the class, with the members that its class creates with each object.</summary>
		internal static CObject New(CClass c, string name)
		{
			CObject o = new CObject(c, name);
			o.CreateMembers();
			return o;
		}

		private void CreateMembers()
		{
			foreach (string name in Class.CreatedMembers)
				if (Find(name) == null)
					Insert(New(Class.MemberClass(name), name));
		}

		internal unsafe IObject* Handle
		{
			get
			{
				if (m_Handle == IntPtr.Zero)
					m_Handle = NewHandle(this);
				return (IObject*)m_Handle;
			}
		}

		internal static IntPtr NewHandle(object target) => GCHandle.ToIntPtr(GCHandle.Alloc(target));

		internal static unsafe T Target<T>(void* p) where T : class => p == null ? null : (T)GCHandle.FromIntPtr((IntPtr)p).Target;

		internal static unsafe CObject From(IObject* p) => Target<CObject>(p);

		internal int IndexOf(string name) => Members.FindIndex(m => m.Name == name);

		internal CObject Find(string name)
		{
			int i = IndexOf(name);
			return i < 0 ? null : Members[i];
		}

		internal bool Insert(CObject member)
		{
			if (IsParameter)
				return Fail("'{0}' is a parameter and holds no members.", Name);
			if (member.Name.Length > 0 && Find(member.Name) != null)
				return Fail("'{0}' already has a member '{1}'.", Name, member.Name);
			member.Parent = this;
			Members.Add(member);
			return true;
		}

		internal bool Remove(int index)
		{
			if (index < 0 || index >= Members.Count)
				return Fail("'{0}' has no member at {1}.", Name, index);
			Members[index].Parent = null;
			Members.RemoveAt(index);
			return true;
		}

		/// <summary>Checks the text against the parameter class's rule, then stores it.</summary>
		internal bool SetValue(string text)
		{
			if (!IsParameter)
				return Fail("'{0}' is a folder and holds no value.", Name);
			string error = Class.Check(text ?? string.Empty);
			if (error != null)
				return Fail(RecoStar.EMessageId.InvalidValue, this, "Parameter '{0}' ({1}): {2}", Name, Class.Name, error);
			Value = text ?? string.Empty;
			return true;
		}

		internal CObject Copy()
		{
			CObject c = new CObject(Class, Name) { Prefix = Prefix, Value = Value };
			foreach (CObject m in Members)
				c.Insert(m.Copy());
			return c;
		}

		// Serial form: an element per object named [library:]ClassName with a Name attribute; parameters are attributes
		// of their folder, named by member name, holding the value text; folders are child elements, in member order.
		internal static CObject FromString(string serial)
		{
			return Parse(new XmlTextReader(new StringReader(serial ?? string.Empty)));
		}

		private static CObject Parse(XmlTextReader reader)
		{
			XmlDocument doc = new XmlDocument();
			reader.Namespaces = false;
			try
			{
				using (reader)
					doc.Load(reader);
			}
			catch (XmlException e)
			{
				Fail("The serial form is not well formed: {0}", e.Message);
				return null;
			}
			return FromXml(doc.DocumentElement);
		}

		private static CObject FromXml(XmlElement e)
		{
			int colon = e.Name.IndexOf(':');
			CClass c = CClass.Get(e.Name.Substring(colon + 1));
			if (c == null || c.IsParameter)
			{
				Fail(RecoStar.EMessageId.UnknownClass, null, "Unknown class '{0}'.", e.Name);
				return null;
			}
			CObject o = new CObject(c, e.GetAttribute("Name")) { Prefix = colon < 0 ? null : e.Name.Substring(0, colon) };
			foreach (XmlAttribute a in e.Attributes)
			{
				if (a.Name == "Name")
					continue;
				CObject p = new CObject(c.MemberClass(a.Name), a.Name);
				if (!p.SetValue(a.Value) || !o.Insert(p))
					return null;
			}
			foreach (XmlNode n in e.ChildNodes)
			{
				CObject m = n is XmlElement child ? FromXml(child) : null;
				if (n is XmlElement && (m == null || !o.Insert(m)))
					return null;
			}
			o.CreateMembers();
			return o;
		}

		internal string ToSerial()
		{
			StringBuilder sb = new StringBuilder();
			XmlTextWriter w = new XmlTextWriter(new StringWriter(sb)) { Namespaces = false, Formatting = Formatting.Indented };
			Write(w);
			w.Flush();
			return sb.ToString();
		}

		private void Write(XmlWriter w)
		{
			w.WriteStartElement(string.IsNullOrEmpty(Prefix) ? Class.Name : Prefix + ":" + Class.Name);
			if (Name.Length > 0)
				w.WriteAttributeString("Name", Name);
			foreach (CObject m in Members)
				if (m.IsParameter)
					w.WriteAttributeString(m.Name, m.Value);
			foreach (CObject m in Members)
				if (!m.IsParameter)
					m.Write(w);
			w.WriteEndElement();
		}

		internal static CObject LoadFromFile(string fileName)
		{
			if (!File.Exists(fileName))
			{
				Fail(RecoStar.EMessageId.FileError, null, "The file '{0}' does not exist.", fileName);
				return null;
			}
			CObject o = Parse(new XmlTextReader(fileName));
			if (o != null)
				o.FileName = Path.GetFullPath(fileName);
			return o;
		}

		internal bool SaveToFile(string fileName)
		{
			try
			{
				File.WriteAllText(fileName, ToSerial());
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
			{
				return Fail("Cannot write '{0}': {1}", fileName, e.Message);
			}
			FileName = Path.GetFullPath(fileName);
			return true;
		}
	}
}
