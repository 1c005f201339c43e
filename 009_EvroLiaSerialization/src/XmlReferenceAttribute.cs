/*
 * Writes a member as an attribute holding the numeric identifier of the referenced object, not the
 * object itself. Identifiers are created in the pre-write pass over the whole graph, so WriteTo
 * can find one for every referenced object. On reading, a reference to an object not yet read is
 * stored as a delayed assignment, and Assign completes it once the whole document has been read.
 */
using System;
using System.Reflection;

namespace EvroLia.Serialization
{
    [AttributeUsage(AttributeTargets.All)]
    public class XmlReferenceAttribute : XmlAttributeAttribute
    {
        #region Constructors

        public XmlReferenceAttribute()
        {
        }
        #endregion

		public override SerializationScheme SerializationScheme
		{
			get { return SerializationScheme.Attribute; }
		}
		/// <summary>
		/// Replaces the inherited Compile without looking up a stringizer or checking for simple
		/// types, so a member of any type can be referenced, because only an identifier is written.
		/// </summary>
		public override void Compile(MemberInfo memberInfo)
        {
            if (m_MemberInfo != null)
            {
                return;
            }
            m_MemberInfo = memberInfo;

            CompileValueType();
        }

        public override void PreWriteStep(XmlWriter writer, object instance)
        {
            object value = GetValue(instance);
            if (value != null)
            {
                writer.CreateIdentifier(value);
            }
        }
        public override void WriteTo(XmlWriter writer, object instance)
        {
            object value = GetValue(instance);
            if (value != null)
            {
                int n = writer.GetIdentifier(value);
                // A negative result means the object got no identifier in the pre-write pass.
                if (n < 0)
                {
                    throw new SerializationException(this, "Object has no identifier: {0}", value.ToString());
                }
                writer.Writer.WriteAttributeString(MemberName, n.ToString());
            }
        }
        public override void ReadFrom(XmlReader reader, object instance)
        {
            string xmlValue = reader.Reader.GetAttribute(MemberName);
            if (xmlValue == null)
            {
                return;
            }
            // A null result means no object with that id has been declared yet. For example,
            // ref="3" may be read before the element carrying id="3", so the assignment is
            // deferred.
            object value = reader.ResolveReference(xmlValue);
            {
                if (value == null)
                {
                    reader.AddDelayedAssignment(this, instance, xmlValue);
                    return;
                }
            }

            SetValue(instance, value);
        }

        /// <summary>
        /// Runs after the whole tree has been read, when an id that still does not resolve can no
        /// longer appear, so it throws.
        /// </summary>
        public override void Assign(XmlReader reader, object instance, string xmlString)
        {
            object value = reader.ResolveReference(xmlString);
            if (value == null)
            {
                throw new SerializationException(this, "Cannot resolve reference: {0}", xmlString);
            }
            SetValue(instance, value);
        }
    }
}
