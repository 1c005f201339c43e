/*
 * Descriptor for a method that receives child objects. ReadFrom deserializes the current element
 * through the serializer registered for its name, then invokes the method on the instance with the
 * result. Compile accepts only methods and keeps the first member it is given. The write-side
 * methods throw, so this descriptor serves reading only.
 */
using System;
using System.Reflection;

namespace EvroLia.Serialization
{
  /// <summary>
  /// The method is called with the child object read from the current element.
  /// </summary>
  [AttributeUsage(AttributeTargets.All)]
  public class XmlAddChildMethodAttribute : XmlAttributeBaseClass
  {
    public XmlAddChildMethodAttribute()
      : base()
    {
    }

    #region IXmlDescriptor

    public override SerializationScheme SerializationScheme
    {
      get { return SerializationScheme.AddChildMethod; }
    }

    public override void Compile(MemberInfo memberInfo)
    {
      if (m_MemberInfo != null)
      {
        return;
      }

      m_MemberInfo = memberInfo;
      CompileMethod();
    }

    public override void PreWriteStep(XmlWriter writer, object instance)
    {
      // this should not be called
      throw new SerializationException(this, "XmlAddChildMethodAttribute.PreWriteStep() must not be called.");
    }

    public override void WriteTo(XmlWriter writer, object instance)
    {
      // this should not be called
      throw new SerializationException(this, "XmlAddChildMethodAttribute.WriteTo() must not be called.");
    }

    public override void ReadFrom(XmlReader reader, object instance)
    {
      object child = reader.ReadElement(this);
      MethodInfo methodInfo = m_MemberInfo as MethodInfo;
      // The child is passed as the only argument, so the method must take exactly one parameter
      // that fits the child's type.
      methodInfo.Invoke(instance, new Object[] { child });
    }

    #endregion
  }
}
