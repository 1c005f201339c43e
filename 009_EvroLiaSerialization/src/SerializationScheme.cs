/*
 * Lists the four schemes by which XmlSerializableAttribute sorts a member's descriptor during
 * compilation.
 */
using System;

namespace EvroLia.Serialization
{
    public enum SerializationScheme
    {
        Attribute,
        Element,
        Children,
        AddChildMethod
    }
}
