/*
 * Static registry and entry points. ToFile, ToString and ToStream write an object graph; FromFile,
 * FromString and FromStream read one back. Three process-wide tables map types and element names
 * to compiled serializers, and types to stringizers. They are filled lazily the first time a type
 * is met, and no code removes entries. A type can be found by element name only after it has been
 * compiled, so FromStream registers the given type before reading.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Reflection;

namespace EvroLia.Serialization
{
    public class XmlStore
    {
        #region Static API
        /// <summary>
        /// Compiling a type here also registers it. A negative result is not cached, so a type
        /// without the attribute is searched again on each call.
        /// </summary>
        public static bool CanSerialize(Type type)
        {
            XmlSerializableAttribute ser = null;
            if (!m_SerializerByType.TryGetValue(type, out ser))
            {
                ser = TryCreateXmlSerializer(type);
            }
            return ser != null;
        }

        public static void ToFile(string fileName, object root)
        {
            try
            {
                // FileMode.Create overwrites any existing file.
                using (Stream stream = File.Open(fileName, FileMode.Create))
                {
                    ToStream(stream, root);
                }
            }
            catch (Exception e)
            {
                string s = e.Message;
                throw;
            }
        }

        /// <summary>
        /// The text is rebuilt line by line, so line breaks become Environment.NewLine and a final
        /// newline is always added. For example, "a\nb" comes back as "a\r\nb\r\n" on Windows.
        /// </summary>
        public static string ToString(object root)
        {
            StringBuilder sb = new StringBuilder();

            using (MemoryStream stream = new MemoryStream())
            {
                ToStream(stream, root);

                // Rewinds to the start, because writing left the position at the end of the
                // stream.
                stream.Seek(0, SeekOrigin.Begin);
                using (StreamReader reader = new StreamReader(stream))
                {
                    string line = reader.ReadLine();
                    while (line != null)
                    {
                        sb.AppendLine(line);
                        line = reader.ReadLine();
                    }
                }
            }

            return sb.ToString();
        }

        public static void ToStream(Stream stream, object root)
        {
            Type type = root.GetType();
            // Throws when the root's type has no [XmlSerializable].
            XmlSerializableAttribute serializer = GetOrCreateXmlSerializer(type);

            using (XmlWriter writer = new XmlWriter())
            {
                writer.Open(stream);
				writer.Writer.WriteStartDocument();
                // Identifiers come from the full pre-pass, so a reference may point to an object
                // that appears later in the document.
                serializer.RunPreWriteSteps(writer, root);
                serializer.WriteTo(writer, root);
            }
        }

        public static object FromFile(string fileName, Type type)
        {
            using (Stream stream = File.OpenRead(fileName))
            {
                return FromStream(stream, type);
            }
        }

        /// <summary>
        /// Flush pushes the text into the stream before rewinding, and FromStream finishes reading
        /// before either stream is disposed.
        /// </summary>
        public static object FromString(string xml, Type type)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (StreamWriter writer = new StreamWriter(stream))
                {
                    writer.Write(xml);
                    writer.Flush();
                    stream.Seek(0, SeekOrigin.Begin);

                    return FromStream(stream, type);
                }
            }
        }

        public static object FromStream(Stream stream, Type type)
        {
            // The type may be null, in which case the root's element name must already be
            // registered from earlier use.
            if (type != null)
            {
                RegisterType(type);
            }

            using (XmlReader reader = new XmlReader())
            {
                reader.Open(stream);

                // The root's serializer is chosen by the current element's name, not by the given
                // type, so any registered type may come back.
                XmlSerializableAttribute serializer = GetXmlSerializer(reader.Reader.Name);

                object root = serializer.ReadFrom(reader, null);
                // Forward references are filled in only after the whole tree has been read.
                reader.CatchUpDelayedAssignments();
                return root;
            }
        }

        /// <summary>
        /// Returns true for a cached type. For any other type GetOrCreateXmlSerializer either
        /// compiles it or throws.
        /// </summary>
        public static bool RegisterType(Type type)
        {
            if (m_SerializerByType.ContainsKey(type))
            {
                return true;
            }
            XmlSerializableAttribute serializer = GetOrCreateXmlSerializer(type);
            return serializer != null;
        }
        #endregion

        #region Find serializer
        /// <summary>
        /// Holds the same serializers as the type table, keyed by element name for reading.
        /// </summary>
        private static Dictionary<string, XmlSerializableAttribute> m_SerializerByElementName = new Dictionary<string, XmlSerializableAttribute>();
        private static Dictionary<Type, XmlSerializableAttribute> m_SerializerByType = new Dictionary<Type, XmlSerializableAttribute>();
        /// <summary>
        /// A null value records that a type has no stringizer, so its attributes are searched only
        /// once.
        /// </summary>
        private static Dictionary<Type, XmlStringizableAttribute> m_StringizerByType = new Dictionary<Type, XmlStringizableAttribute>();

        /// <summary>
        /// Registering the same serializer again changes nothing. A different serializer for the
        /// same type, or two classes sharing an element name such as "Item", throws.
        /// </summary>
        internal static void RegisterSerializer(Type type, XmlSerializableAttribute serializer)
        {
            string elementName = serializer.ElementName;

            if (m_SerializerByType.ContainsKey(type))
            {
                if (m_SerializerByType[type] != serializer)
                {
                    throw new SerializationException(serializer, "Type {0} already has another description.", type.FullName);
                }
            }
            else
            {
                m_SerializerByType.Add(type, serializer);
            }

            if (m_SerializerByElementName.ContainsKey(elementName))
            {
                if (m_SerializerByElementName[elementName] != serializer)
                {
                    throw new SerializationException(serializer, "XML element <{0}> already has another description.", elementName);
                }
            }
            else
            {
                m_SerializerByElementName.Add(elementName, serializer);
            }
        }
        internal static XmlSerializableAttribute GetXmlSerializer(string elementName)
        {
            XmlSerializableAttribute serializer = null;
            if (!m_SerializerByElementName.TryGetValue(elementName, out serializer))
            {
                throw new SerializationException("No serialization registered for <{0}>.", elementName);
            }

            return serializer;
        }
        /// <summary>
        /// Registers the type on demand. The second lookup is needed because RegisterType returns
        /// only a bool.
        /// </summary>
        internal static XmlSerializableAttribute GetXmlSerializer(Type type)
        {
            XmlSerializableAttribute serializer = null;
            if (!m_SerializerByType.TryGetValue(type, out serializer))
            {
                RegisterType(type);
            }

            if (!m_SerializerByType.TryGetValue(type, out serializer))
            {
                throw new SerializationException("No serialization registered for type {0}.", type.FullName);
            }

            return serializer;
        }

        internal static XmlSerializableAttribute GetOrCreateXmlSerializer(Type type)
        {
            XmlSerializableAttribute serializer = null;
            if (!m_SerializerByType.TryGetValue(type, out serializer))
            {
                serializer = TryCreateXmlSerializer(type);
            }

            if (serializer == null)
            {
                throw new SerializationException("Type {0} is not XML serializable.", type.FullName);
            }

            return serializer;
        }

        /// <summary>
        /// Takes the first [XmlSerializable] declared on the type itself and compiles it, which
        /// also registers it in both tables.
        /// </summary>
        private static XmlSerializableAttribute TryCreateXmlSerializer(Type type)
        {
            foreach (object attrObject in type.GetCustomAttributes(false))
            {
                XmlSerializableAttribute xmlSerializable = attrObject as XmlSerializableAttribute;
                if (xmlSerializable != null)
                {
                    xmlSerializable.Compile(type);
                    return xmlSerializable;
                }
            }

            return null;
        }
        #endregion

        #region Find stringizer
        /// <summary>
        /// Returns null when the type has no stringizer, and the result is cached either way.
        /// </summary>
        internal static XmlStringizableAttribute TryGetOrCreateXmlStringizer(Type type)
        {
            XmlStringizableAttribute stringizer = null;
            if (!m_StringizerByType.TryGetValue(type, out stringizer))
            {
                stringizer = CreateXmlStringizer(type);
            }

            return stringizer;
        }
        private static XmlStringizableAttribute SearchXmlStringizer(Type type)
        {
            foreach (object attrObject in type.GetCustomAttributes(false))
            {
                XmlStringizableAttribute xmlStringizable = attrObject as XmlStringizableAttribute;
                if (xmlStringizable != null)
                {
                    return xmlStringizable;
                }
            }
            return null;
        }

        private static XmlStringizableAttribute CreateXmlStringizer(Type type)
        {
            foreach (object attrObject in type.GetCustomAttributes(false))
            {
                XmlStringizableAttribute xmlStringizable = attrObject as XmlStringizableAttribute;
                if (xmlStringizable != null)
                {
                    // The stringizer is cached before Compile runs.
                    m_StringizerByType.Add(type, xmlStringizable);

                    xmlStringizable.Compile(type);
                    return xmlStringizable;
                }
            }

            m_StringizerByType.Add(type, null);
            return null;
        }
        #endregion
    }
}
