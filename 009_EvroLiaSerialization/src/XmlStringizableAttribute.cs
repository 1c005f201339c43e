/*
 * Marks a class or struct whose instances are written as a single attribute string. Compile looks
 * up the named getter and setter methods on the type, searching its interfaces too, and for
 * classes also a parameterless constructor and one taking a string. FormatXmlValue produces the
 * string through the getter or ToString. ParseXmlValue applies a string by calling the setter on
 * an existing value, or builds a new value.
 */
using System;
using System.Reflection;
using System.Text;

namespace EvroLia.Serialization
{
    [AttributeUsage(AttributeTargets.All)]
    public class XmlStringizableAttribute : Attribute, ISerializationExceptionSource
    {
        #region Fields
        private MemberInfo m_MemberInfo;
        private ConstructorInfo m_DefaultConstructorInfo;
        private ConstructorInfo m_InitializingConstructorInfo;
        private MethodInfo m_GetXmlValueMethodInfo;
        private MethodInfo m_SetXmlValueMethodInfo;

        /// <summary>
        /// Name of a parameterless method that gives the value to write; it can be set as a named
        /// attribute argument.
        /// </summary>
        public string GetXmlValue { get; set; }
        /// <summary>
        /// Name of a method that takes the XML string; it can be set only through the constructor.
        /// </summary>
        private string SetXmlValue { get; set; }

        /// <summary>
        /// A one-slot argument array that is reused on every invoke.
        /// </summary>
        private object[] m_InvokeParameter = new object[1];
        #endregion

        #region Constructors

        public XmlStringizableAttribute()
        {
            GetXmlValue = null;
            SetXmlValue = null;
        }
        public XmlStringizableAttribute(string setXmlValue)
        {
            GetXmlValue = null;
            SetXmlValue = setXmlValue;
        }
        #endregion

        #region ISerializationExceptionSource
        /// <summary>
        /// For example, setter "Parse" with GetXmlValue "Format" gives [XmlStringizable("Parse",
        /// GetXmlValue="Format")], and no arguments give [XmlStringizable(null)].
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("[XmlStringizable(");
            TellString(sb, SetXmlValue);
            if (GetXmlValue != null)
            {
                sb.Append(", GetXmlValue=");
                TellString(sb, GetXmlValue);
            }
            sb.Append(")]");

            return sb.ToString();
        }
        public string FormatSource()
        {
            return ToString();
        }
        #endregion

        #region Internal API
        public void Compile(MemberInfo memberInfo)
        {
            if (m_MemberInfo != null)
            {
                return;
            }
            m_MemberInfo = memberInfo;

            Type type = m_MemberInfo as Type;
            if (type == null)
            {
				throw new SerializationException("[XmlStringizable] must be used at class- or struct-scope only.");
            }

            // Structs get no constructors here. A struct member always holds a boxed value, never
            // null, so ParseXmlValue takes the setter path for it.
            if (type.IsClass)
            {
				m_DefaultConstructorInfo = type.GetConstructor(Type.EmptyTypes);
				m_InitializingConstructorInfo = type.GetConstructor(new Type[] { typeof(string) });
            }

            // Throws if a named method is not found; a method left unnamed stays null.
            m_SetXmlValueMethodInfo = GetMethodInfo(SetXmlValue);
            m_GetXmlValueMethodInfo = GetMethodInfo(GetXmlValue);
        }

        public string FormatXmlValue(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (m_GetXmlValueMethodInfo == null)
            {
                return value.ToString();
            }
            object resultObject = m_GetXmlValueMethodInfo.Invoke(value, null);
            // The getter's result is written through ToString, so a getter returning the int 42
            // gives "42".
            return resultObject.ToString();
        }

        /// <summary>
        /// Tries three ways in order: call the setter on the existing value, build with the string
        /// constructor, or build with the default constructor and then call the setter. When none
        /// applies it throws.
        /// </summary>
        public object ParseXmlValue(object stringizable, string xmlValue)
        {
            m_InvokeParameter[0] = xmlValue;

            if (stringizable != null)
            {
                // Returns the same object, so XmlAttributeAttribute skips SetValue for reference
                // types.
                m_SetXmlValueMethodInfo.Invoke(stringizable, m_InvokeParameter);
                return stringizable;
            }

            if (m_InitializingConstructorInfo != null)
            {
                stringizable = m_InitializingConstructorInfo.Invoke(m_InvokeParameter);
                return stringizable;
            }

            if (m_DefaultConstructorInfo != null)
            {
                stringizable = m_DefaultConstructorInfo.Invoke(null);
                m_SetXmlValueMethodInfo.Invoke(stringizable, m_InvokeParameter);
                return stringizable;
            }

            throw new SerializationException(this, "Missing constructor for type {0}", m_MemberInfo.ToString());
        }
        #endregion

        #region Private API
        /// <summary>
        /// Searches the type's public methods by name, then each interface in turn, recursing, and
        /// returns the first match.
        /// </summary>
        private MethodInfo GetMethodInfo(Type type, string methodName)
        {
            MethodInfo methodInfo = type.GetMethod(methodName);
            if (methodInfo != null)
            {
                return methodInfo;
            }

            foreach (Type interfaceType in type.GetInterfaces())
            {
                methodInfo = GetMethodInfo(interfaceType, methodName);
                if (methodInfo != null)
                {
                    return methodInfo;
                }
            }

            return null;
        }
        /// <summary>
        /// A null name means the method was not configured and gives null without a search. A
        /// configured name that is not found throws.
        /// </summary>
        private MethodInfo GetMethodInfo(string methodName)
        {
            if (methodName == null)
            {
                return null;
            }

            MethodInfo methodInfo = GetMethodInfo(m_MemberInfo as Type, methodName);
            if (methodInfo != null)
            {
                return methodInfo;
            }

            throw new SerializationException("Method not found: {0}", methodName);
        }

        /// <summary>
        /// Puts the text in quotes, or writes null unquoted when it is missing.
        /// </summary>
        private void TellString(StringBuilder sb, string s)
        {
            if (s == null)
            {
                sb.Append("null");
                return;
            }
            sb.Append('"');
            sb.Append(s);
            sb.Append('"');
        }
        #endregion
    }
}
