/*
 * Shared contract for the per-member XML descriptors. Compile binds a member once. PreWriteStep
 * runs in a pass over the whole graph before WriteTo. ReadFrom reads the member back, and Assign
 * takes a stored string later to finish a delayed assignment.
 */
using System.Reflection;

namespace EvroLia.Serialization
{
    internal interface IXmlDescriptor : ISerializationExceptionSource
    {
        MemberInfo MemberInfo { get; }
		string ProgramAttributeName { get; }
		string MemberName { get; }
        string ElementName { get; }
		SerializationScheme SerializationScheme { get; }

        void Compile(MemberInfo memberInfo);
        object GetValue(object instance);
        void SetValue(object instance, object value);

        void PreWriteStep(XmlWriter writer, object instance);
        void WriteTo(XmlWriter writer, object instance);
        void ReadFrom(XmlReader reader, object instance);
        void Assign(XmlReader reader, object instance, string xmlString);
    }
}
