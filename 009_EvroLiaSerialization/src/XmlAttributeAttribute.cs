/*
 * Maps one member to an XML attribute string. Compile resolves the member's value type once and
 * takes a stringizer from XmlStore when that type has one; otherwise it accepts only string, int,
 * char, bool, byte or enum types. WriteTo turns the value into attribute text through the
 * stringizer or ToString, and writes chars that are no valid XML as hex. ReadFrom parses the
 * attribute back along the same path and assigns it to the instance. Compile must run before the
 * other methods, because they read the value type and stringizer it sets.
 */
using System;
using System.Reflection;

namespace EvroLia.Serialization
{
    [AttributeUsage(AttributeTargets.All)]
    public class XmlAttributeAttribute : XmlAttributeBaseClass
    {
        #region Fields
        /// <summary>
        /// Stringizer for the value type, or null when that type has no [XmlStringizable]. It is
        /// set in Compile and decides the path for both writing and reading.
        /// </summary>
        private XmlStringizableAttribute m_Stringizer;
        #endregion

        #region Constructors

        public XmlAttributeAttribute()
        {
        }
        #endregion

        public override void Compile(MemberInfo memberInfo)
        {
            // A second call on the same attribute object keeps the first member and changes
            // nothing.
            if (m_MemberInfo != null)
            {
                return;
            }
            m_MemberInfo = memberInfo;

            CompileValueType();

            m_Stringizer = XmlStore.TryGetOrCreateXmlStringizer(m_ValueType);
            // Without a stringizer the type must be one of the simple types, so an unsupported
            // member throws here at compile time rather than on its first write.
            if (m_Stringizer == null)
            {
                CompileSimpleValueType();
            }
        }

        /// <summary>
        /// Chars skip the stringizer and go through their own path. The value's ToString gives a
        /// one-character string, which is written unchanged when both checks pass.
        /// </summary>
        private void WriteChar(XmlWriter writer, object instance)
        {
            object value = GetValue(instance);
            string content = value.ToString();

            try
            {
                // Only the exception matters here: a string that cannot be normalized, or that is
                // no valid XML text, falls back to hex. For example, char 0xD800 is written as "0xD800".
                content.IsNormalized();
                System.Xml.XmlConvert.VerifyXmlChars(content);
            }
            catch (Exception)
            {
                // Only the first character is used, and X4 pads it to four hex digits. For
                // example, char 0x1F is written as "0x001F", which ParseChar turns back into the
                // same char.
                content = string.Format("0x{0:X4}", (int)content[0]);
            }

            writer.Writer.WriteAttributeString(MemberName, content);
        }
        public override void WriteTo(XmlWriter writer, object instance)
        {
            if (m_ValueType == typeof(char))
            {
                WriteChar(writer, instance);
                return;
            }

            object value = GetValue(instance);
            // A null value is an error only for a type that is not a class. For a class, null ends
            // with no attribute being written.
            if (value == null && !m_ValueType.IsClass)
            {
                throw new SerializationException(this, "Cannot retrieve value for attribute {0}.", m_MemberInfo.Name);
            }

            string xmlString = null;
            if (m_Stringizer != null)
            {
                xmlString = m_Stringizer.FormatXmlValue(value);
            }
            else
            {
                xmlString = value != null ? value.ToString() : null;
            }

            // A null string writes no attribute, so ReadFrom later finds the attribute missing and
            // leaves the member unchanged.
            if (xmlString != null)
            {
                writer.Writer.WriteAttributeString(MemberName, xmlString);
            }
        }

        /// <summary>
        /// Reverses WriteChar. A one-character value is taken literally, so "0" is the digit zero
        /// and not a prefix. Text starting with "0x" is parsed as hex, for example "0x00D8" gives
        /// char 216. Any other text, or hex that fails to parse, yields 0x7F instead of throwing.
        /// </summary>
        private char ParseChar(string xmlValue)
        {
            try
            {
                if (xmlValue.Length == 1)
                {
                    return xmlValue[0];
                }

                if (xmlValue.StartsWith("0x"))
                {
                    string nStr = xmlValue.Substring(2);
                    int n = int.Parse(nStr, System.Globalization.NumberStyles.HexNumber);
                    return (char)n;
                }

                return (char)0x7f;
            }
            catch (Exception)
            {
                return (char)0x7f;
            }
        }
        public override void ReadFrom(XmlReader reader, object instance)
        {
            // A missing attribute leaves the member as it is, so any value set by the constructor
            // survives.
            string xmlValue = reader.Reader.GetAttribute(MemberName);
            if (xmlValue == null)
            {
                return;
            }

            if (m_Stringizer != null)
            {
                // The current value goes to the stringizer, which may update it in place and
                // return the same object. Value types are always written back. Reference types are
                // written back only when a different object came back, such as one built because
                // the member was null.
                object stringizable = GetValue(instance);
                object value = m_Stringizer.ParseXmlValue(stringizable, xmlValue);
                if (m_ValueType.IsValueType || value != stringizable)
                {
                    SetValue(instance, value);
                }
            }
            else
            {
                // These branches follow the checks in CompileSimpleValueType. Any type that falls
                // through all of them must be an enum, because Compile rejected every other type.
                if (m_ValueType == typeof(string))
                {
                    SetValue(instance, xmlValue);
                    return;
                }

                if (m_ValueType == typeof(int))
                {
                    SetValue(instance, Convert.ToInt32(xmlValue));
                    return;
                }
                if (m_ValueType == typeof(char))
                {
                    SetValue(instance, ParseChar(xmlValue));
                    return;
                }

                if (m_ValueType == typeof(bool))
                {
                    SetValue(instance, Convert.ToBoolean(xmlValue));
                    return;
                }
                if (m_ValueType == typeof(byte))
                {
                    SetValue(instance, Convert.ToByte(xmlValue));
                    return;
                }

                // Enum.Parse accepts the name that ToString wrote, for example "Element" for
                // SerializationScheme.Element, and it also accepts a numeric string.
                object value = Enum.Parse(m_ValueType, xmlValue);
                SetValue(instance, value);
            }
        }
        #region SimpleValueType compile

        /// <summary>
        /// Only validates the type: it returns for supported types, throws for all others and
        /// stores nothing.
        /// </summary>
        private void CompileSimpleValueType()
        {
            if (m_ValueType == typeof(string))
            {
                return;
            }
            if (m_ValueType == typeof(int))
            {
                return;
            }
            if (m_ValueType == typeof(char))
            {
                return;
            }
            if (m_ValueType == typeof(bool))
            {
                return;
            }
            if (m_ValueType == typeof(byte))
            {
                return;
            }
            if (m_ValueType.IsEnum)
            {
                return;
            }
            throw new SerializationException(this, "Serialization of type is not implemented: {0}", m_ValueType.ToString());
        }
        #endregion
    }
}
