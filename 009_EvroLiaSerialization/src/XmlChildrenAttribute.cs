/*
 * Maps an enumerable member to a series of child elements, each written by the serializer for that
 * child's own runtime type. Compile looks up a public method named Add on the member's declared
 * type. Each ReadFrom call reads one child element through the reader and passes it to that
 * method. PreWriteStep and WriteTo walk the same children, and WriteTo numbers them from zero.
 */
using System;
using System.Collections;
using System.Reflection;

namespace EvroLia.Serialization
{
    [AttributeUsage(AttributeTargets.All)]
    public class XmlChildrenAttribute : XmlAttributeBaseClass
	{
		#region Fields
		/// <summary>
		/// The collection type's Add method, or null when it has none; XmlSerializableAttribute
		/// then requires an [XmlAddChildMethod]. Looking up by name alone throws if the type has
		/// several Add overloads.
		/// </summary>
		protected MethodInfo m_AddMethod;
		#endregion

		#region Constructors

		public XmlChildrenAttribute()
		{
		}
		#endregion

		public override SerializationScheme SerializationScheme
		{
			get { return SerializationScheme.Children; }
		}
		public override void Compile(MemberInfo memberInfo)
        {
            if (m_MemberInfo != null)
            {
                return;
            }
            m_MemberInfo = memberInfo;

            CompileValueType();

            m_AddMethod = m_ValueType.GetMethod("Add");
        }

		#region Internal API
		public override void PreWriteStep(XmlWriter writer, object instance)
        {
            IEnumerable enumerable = GetChildren(instance);
            foreach (object child in enumerable)
            {
                // Each child's serializer is found by its runtime type, so one collection can hold
                // several serializable types, and a type is registered on its first use.
                XmlSerializableAttribute childSerializer = XmlStore.GetXmlSerializer(child.GetType());
                childSerializer.RunPreWriteSteps(writer, child);
            }
        }
		public override void WriteTo(XmlWriter writer, object instance)
        {
            IEnumerable enumerable = GetChildren(instance);
            int number = 0;
            foreach (object child in enumerable)
            {
                XmlSerializableAttribute childSerializer = XmlStore.GetXmlSerializer(child.GetType());
                // The number is stored on the serializer shared by the child's type, so it has to
                // be set right before that child is written. The count runs over all children: a
                // Foo, a Bar and a Foo get 0, 1 and 2.
                childSerializer.SetNumber(number++);
                childSerializer.WriteTo(writer, child);
            }
        }
		public override void ReadFrom(XmlReader reader, object instance)
        {
            // Each call consumes exactly one child element. XmlSerializableAttribute.ReadFrom
            // calls it again for every further element that is not a named member.
            object child = reader.ReadElement(this);
            IEnumerable enumerable = GetChildren(instance);
            m_InvokeParameter[0] = child;
            m_AddMethod.Invoke(enumerable, m_InvokeParameter);
        }

        internal bool HasAddMethod
        {
            get { return m_AddMethod != null; }
        }

        /// <summary>
        /// Returns null when the member is null, and throws with the attribute name when the member
        /// is not IEnumerable.
        /// </summary>
        protected IEnumerable GetChildren(object instance)
        {
            object childrenObject = GetValue(instance);
            if (childrenObject == null)
            {
                return null;
            }

            IEnumerable enumerable = childrenObject as IEnumerable;
            if (enumerable == null)
            {
                throw new SerializationException(this, "[{0}] must be used for members of type IEnumerable only.", ProgramAttributeName);
            }
            return enumerable;
        }
        #endregion
    }
}
