/*
 * Describes how one class maps to one XML element and drives writing and reading of its instances.
 * Compile, reached through XmlStore, registers the attribute by type and by element name and
 * requires a public parameterless constructor. It then gathers the member descriptors of the
 * class, its base classes and its interfaces into attribute and element tables, plus one children
 * descriptor and one add-child descriptor. Writing takes two passes: RunPreWriteSteps lets
 * descriptors create reference identifiers, then WriteTo emits the element. ReadFrom reverses
 * WriteTo, sending each child element to a handler by its name.
 */
using System;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;

namespace EvroLia.Serialization
{
    [AttributeUsage(AttributeTargets.All)]
    public class XmlSerializableAttribute : Attribute, ISerializationExceptionSource
    {
        #region Fields
		private string m_ProgramAttributeName;
        private MemberInfo m_MemberInfo;
        private string m_ElementName;
        private ConstructorInfo m_ConstructorInfo;
        /// <summary>
        /// Position among the parent's children, set by XmlChildrenAttribute just before writing;
        /// -1 means no number. The serializer is shared by every instance of the type, so the value
        /// stays as the last SetNumber call left it.
        /// </summary>
        private int m_Number = -1;
        /// <summary>
        /// Name of the attribute that carries the number; when null or empty, no number is written.
        /// </summary>
        public string Numbering { get; set; }

        /// <summary>
        /// Both tables are keyed by MemberName. ReadFrom matches element tags against that key,
        /// which works because XmlElementAttribute names its wrapper element by MemberName.
        /// </summary>
        private Dictionary<string, IXmlDescriptor> m_XmlAttributes = new Dictionary<string, IXmlDescriptor>();
        private Dictionary<string, IXmlDescriptor> m_XmlElements = new Dictionary<string, IXmlDescriptor>();
        private XmlChildrenAttribute m_Children;
        private XmlAddChildMethodAttribute m_AddChildMethod;
        #endregion

        #region Constructors

        public XmlSerializableAttribute()
        {
			m_ProgramAttributeName = "XmlSerializable";
      	}
        public XmlSerializableAttribute(string elementName)
        {
			m_ProgramAttributeName = "XmlSerializable";
			m_ElementName = elementName;
        }
        #endregion

        #region ISerializationExceptionSource
        public override string ToString()
        {
            // For example, this gives [XmlSerializable("Shapes.Circle")].
            return string.Format("[{0}(\"{1}\")]", m_ProgramAttributeName, m_ElementName);
        }
        public string FormatSource()
        {
            return ToString();
        }
        #endregion

        internal string ElementName
        {
            get { return m_ElementName; }
        }
		#region Internal API
		internal void SetNumber(int number)
        {
            m_Number = number;
        }

		internal void Compile(MemberInfo memberInfo)
        {
            if (m_MemberInfo != null)
            {
                return;
            }
            m_MemberInfo = memberInfo;

            // Only a type can carry this attribute, so any other member throws here.
            Type type = m_MemberInfo as Type;
            if (type == null)
            {
				throw new SerializationException(this, "[XmlSerializable] must be used at class-scope only.");
            }

            // Without an explicit name the element is named after the type's full name, for
            // example "Shapes.Circle".
            if (m_ElementName == null)
            {
                m_ElementName = type.FullName;
            }

            // The serializer is registered before its members are compiled. A member whose type is
            // this same class then finds it in XmlStore instead of having it compiled again.
            XmlStore.RegisterSerializer(type, this);

            // Reading constructs instances through this constructor, so it must be public and take
            // no parameters.
            m_ConstructorInfo = type.GetConstructor(Type.EmptyTypes);
            if (m_ConstructorInfo == null)
            {
                throw new SerializationException(this, "Missing default constructor for class {0}.", type.FullName);
            }

            CompileMembers(type);

            // An add-child method needs a children member. A children member whose collection type
            // has no Add method needs an add-child method.
            if (m_AddChildMethod != null)
            {
                if (m_Children == null)
                {
                    throw new SerializationException(this, "[XmlAddChildMethod] used without [XmlChildren].");
                }
            }
            else if ((m_Children != null) && !m_Children.HasAddMethod)
            {
                throw new SerializationException(this, "Missing [XmlAddChildMethod].");
            }
        }

        /// <summary>
        /// Must cover the whole graph before WriteTo, so that every referenced object has an
        /// identifier even when it is written after the reference.
        /// </summary>
        internal void RunPreWriteSteps(XmlWriter writer, object instance)
        {
            foreach (IXmlDescriptor xmlMember in m_XmlAttributes.Values)
            {
                xmlMember.PreWriteStep(writer, instance);
            }
            foreach (IXmlDescriptor xmlMember in m_XmlElements.Values)
            {
                xmlMember.PreWriteStep(writer, instance);
            }
            if (m_Children != null)
            {
                m_Children.PreWriteStep(writer, instance);
            }
        }
        internal void WriteTo(XmlWriter writer, object instance)
        {
            writer.Writer.WriteStartElement(ElementName);
            // Only objects that some reference pointed to during the pre-write pass have an
            // identifier; all others are written without "id".
            int n = writer.GetIdentifier(instance);
            if (n >= 0)
            {
                writer.Writer.WriteAttributeString("id", n.ToString());
            }
            if (m_Number >= 0 && !string.IsNullOrEmpty(Numbering))
            {
                writer.Writer.WriteAttributeString(Numbering, m_Number.ToString());
            }

            // Attributes are written first, because XML allows them only straight after the start
            // tag and before any child element.
            foreach (IXmlDescriptor xmlMember in m_XmlAttributes.Values)
            {
                xmlMember.WriteTo(writer, instance);
            }
            foreach (IXmlDescriptor xmlMember in m_XmlElements.Values)
            {
                xmlMember.WriteTo(writer, instance);
            }
            if (m_Children != null)
            {
                m_Children.WriteTo(writer, instance);
            }

            writer.Writer.WriteEndElement();
        }
        internal object ReadFrom(XmlReader reader, object instance)
        {
            string currentElementName = reader.Name;

            // The root, and any element member that is null, are built here; otherwise the
            // existing object is filled in place.
            if (instance == null)
            {
                instance = m_ConstructorInfo.Invoke(null);
            }

            // The id is declared before any member is read, so later references to this object,
            // including those from its descendants, resolve at once instead of being deferred.
            if (reader.Reader.HasAttributes)
            {
                string id = reader.GetAttribute("id");
                if (id != null)
                {
                    reader.DeclareIdentifier(id, instance);
                }

                foreach (IXmlDescriptor xmlAttribute in m_XmlAttributes.Values)
                {
                    xmlAttribute.ReadFrom(reader, instance);
                }
            }

            // An element such as <Foo a="1"/> has no content or end tag, so one Read moves past
            // it.
            if (reader.Reader.IsEmptyElement)
            {
                reader.Reader.Read();

                return instance;
            }

            reader.Reader.Read();
            // Each pass of the loop must consume one whole child element, as the descriptors'
            // ReadFrom methods do. Any other node, such as text, goes to ExpectNodeType with
            // Element expected.
            while (reader.Reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ExpectNodeType(XmlNodeType.Element, this);
                // Named element members come first. Any other element is taken as a child when the
                // class has children, and is an error otherwise. For example, <Owner> goes to the
                // Owner member, while an unknown <Circle> is added as a child.
                if (m_XmlElements.ContainsKey(reader.Name))
                {
                    string elementName = reader.Name;
                    IXmlDescriptor xmlElement = m_XmlElements[elementName];
                    xmlElement.ReadFrom(reader, instance);
                }
                else if (m_Children != null)
                {
                    // When an add-child method is present it takes precedence over the
                    // collection's own Add.
                    if (m_AddChildMethod != null)
                    {
                        m_AddChildMethod.ReadFrom(reader, instance);
                    }
                    else
                    {
                        m_Children.ReadFrom(reader, instance);
                    }
                }
                else
                {
                    throw new SerializationException(this, "Unknown member: <{0}>", reader.Name);
                }
            }
            reader.ExpectEndElement(currentElementName, this);
            reader.Reader.Read();

            return instance;
        }
        #endregion

        #region Private API
        /// <summary>
        /// GetMembers returns public members only. Base classes and interfaces are then compiled
        /// too, so attributes declared there are also found.
        /// </summary>
        private void CompileMembers(Type owner)
        {
            foreach (MemberInfo memberInfo in owner.GetMembers())
            {
                CompileMember(memberInfo);
            }
			if (owner.BaseType != null)
			{
				// Compile the attributes declared by the base class as well
				CompileMembers(owner.BaseType);
			}
            foreach (Type interfaceType in owner.GetInterfaces())
            {
				CompileMembers(interfaceType);
            }
        }

        /// <summary>
        /// Only the first descriptor attribute found on a member is used; any others on that member
        /// are ignored.
        /// </summary>
        private void CompileMember(MemberInfo memberInfo)
        {
            IXmlDescriptor xmlDescriptor = SearchXmlDesriptor(memberInfo);
            if (xmlDescriptor != null)
            {
                xmlDescriptor.Compile(memberInfo);

                switch (xmlDescriptor.SerializationScheme)
                {
                    default:
                        return;
                    case SerializationScheme.Attribute:
                        // The first descriptor compiled for a name wins, and later ones with the
                        // same name are dropped.
                        if (m_XmlAttributes.ContainsKey(xmlDescriptor.MemberName))
                        {
                            return;
                        }
                        m_XmlAttributes.Add(xmlDescriptor.MemberName, xmlDescriptor);
                        return;
                    case SerializationScheme.Element:
                        if (m_XmlElements.ContainsKey(xmlDescriptor.MemberName))
                        {
                            return;
                        }
                        m_XmlElements.Add(xmlDescriptor.MemberName, xmlDescriptor);
                        return;
                    case SerializationScheme.Children:
                        // For children and add-child descriptors, the one compiled last is kept.
                        if (m_Children != null)
                        {
                            m_Children = null;
                        }
                        m_Children = xmlDescriptor as XmlChildrenAttribute;
                        return;
                    case SerializationScheme.AddChildMethod:
                        if (m_AddChildMethod != null)
                        {
                            m_AddChildMethod = null;
                        }
                        m_AddChildMethod = xmlDescriptor as XmlAddChildMethodAttribute;
                        return;
                }
            }
        }

        private IXmlDescriptor SearchXmlDesriptor(MemberInfo memberInfo)
        {
            // The false argument limits the search to attributes declared on the member itself.
            foreach (object attrObject in memberInfo.GetCustomAttributes(false))
            {
                IXmlDescriptor xmlDescriptor = attrObject as IXmlDescriptor;
                if (xmlDescriptor != null)
                {
                    return xmlDescriptor;
                }
            }
            return null;
        }
        #endregion
    }
}
