/*
 * Maps a member to a wrapper element named after the member, holding the element written by the
 * value's own serializer. Compile caches the serializer for the declared type. Writing switches to
 * XmlStore when the runtime type differs from that declared type. Reading picks the inner
 * element's serializer by its element name, lets it fill the existing value or build a new one,
 * and stores the result.
 */
using System;
using System.Reflection;
using System.Xml;

namespace EvroLia.Serialization
{
    [AttributeUsage(AttributeTargets.All)]
    public class XmlElementAttribute : XmlAttributeBaseClass
    {
        #region Fields
        /// <summary>
        /// Serializer for the declared value type, resolved once in Compile.
        /// GetOrCreateXmlSerializer throws when that type has no [XmlSerializable], so such a
        /// member fails at compile time.
        /// </summary>
        private XmlSerializableAttribute m_XmlSerializableAttribute;
        #endregion

        #region Constructors

        public XmlElementAttribute()
        {
        }
        #endregion

		public override SerializationScheme SerializationScheme
		{
			get { return SerializationScheme.Element; }
		}
		public override void Compile(MemberInfo memberInfo)
        {
            if (m_MemberInfo != null)
            {
                return;
            }
            m_MemberInfo = memberInfo;

            CompileValueType();

            m_XmlSerializableAttribute = XmlStore.GetOrCreateXmlSerializer(m_ValueType);
        }
		#region Internal API
		public override void PreWriteStep(XmlWriter writer, object instance)
        {
            object valueObject = GetValue(instance);
            if (valueObject != null)
            {
                GetSerializerFor(valueObject).RunPreWriteSteps(writer, valueObject);
            }
        }
		public override void WriteTo(XmlWriter writer, object instance)
        {
            // A null value writes nothing, not even the wrapper, so on reading the member keeps
            // the value the constructor gave it.
            object valueObject = GetValue(instance);
            if (valueObject != null)
            {
                writer.Writer.WriteStartElement(MemberName);
                GetSerializerFor(valueObject).WriteTo(writer, valueObject);
                writer.Writer.WriteEndElement();
            }
        }
		public override void ReadFrom(XmlReader reader, object instance)
        {
            // The wrapper's name is saved before Read moves on, so that its end tag can be checked
            // afterwards.
            string sElementName = reader.Name;
            reader.Reader.Read();

            // Only an element inside the wrapper is read. Otherwise the member keeps its value and
            // the wrapper's end tag is expected next.
            if (reader.Reader.NodeType == XmlNodeType.Element)
            {
                object valueObject = GetValue(instance);

                XmlSerializableAttribute xmlElement = XmlStore.GetXmlSerializer(reader.Reader.Name);
                // The existing value is passed in so that it can be filled in place. The inner
                // serializer builds a new object only when that value is null.
                object newValueObject = xmlElement.ReadFrom(reader, valueObject);

                if (newValueObject != valueObject)
                {
                    SetValue(instance, newValueObject);
                }
            }

            reader.ExpectEndElement(sElementName, this);
            // Moves past the wrapper's end tag, leaving the reader at the owner's next node as the
            // owner's read loop expects.
            reader.Reader.Read();
        }
        #endregion

        /// <summary>
        /// Suppose a member is declared as Shape but holds a Circle. Circle's own serializer and
        /// element name are then used, and the cached serializer is reused only on an exact type
        /// match.
        /// </summary>
        private XmlSerializableAttribute GetSerializerFor(object valueObject)
        {
            Type runtimeType = valueObject.GetType();
            if (runtimeType == m_ValueType)
            {
                return m_XmlSerializableAttribute;
            }
            return XmlStore.GetOrCreateXmlSerializer(runtimeType);
        }
    }
}
