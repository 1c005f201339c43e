/*
 * Common base of the member descriptors. Compile binds each concrete attribute to one field,
 * property or method, and the attribute then reads or writes that member during serialization.
 * Shared helpers read and assign field or property values through reflection, derive m_ValueType
 * and look up methods on it. The attribute also serves as the source of its own
 * SerializationExceptions, named by its display name in brackets.
 */
using System;
using System.Reflection;

namespace EvroLia.Serialization
{
  public abstract class XmlAttributeBaseClass : Attribute, IXmlDescriptor, ISerializationExceptionSource
  {
    public const string ProgramAttributeNameSuffix = "Attribute";
    protected string m_ProgramAttributeName;
    protected MemberInfo m_MemberInfo;
    protected Type m_ValueType;
    /// <summary>
    /// Single-argument buffer that subclasses reuse for every reflection Invoke. Each call
    /// overwrites slot 0 before invoking.
    /// </summary>
    protected object[] m_InvokeParameter = new object[1];
    
    public XmlAttributeBaseClass()
    {
      // Strips the Attribute suffix from the runtime class name. For example, XmlGraphAttribute
      // becomes XmlGraph, and ToString then gives "[XmlGraph]".
      m_ProgramAttributeName = GetType().Name;
      if (m_ProgramAttributeName.EndsWith(ProgramAttributeNameSuffix))
      {
        int length = m_ProgramAttributeName.Length - ProgramAttributeNameSuffix.Length;
        m_ProgramAttributeName = m_ProgramAttributeName.Remove(length);
      }
    }

    public override string ToString()
    {
      return String.Format("[{0}]", m_ProgramAttributeName);
    }

    #region IXmlDescriptor

    public abstract void Compile(MemberInfo memberInfo);

    public abstract void WriteTo(XmlWriter writer, object instance);

    public abstract void ReadFrom(XmlReader reader, object instance);

    public virtual MemberInfo MemberInfo
    {
      get { return m_MemberInfo; }
    }

    public virtual string ProgramAttributeName
    {
      get { return m_ProgramAttributeName; }
    }

    public virtual string MemberName
    {
      get { return m_MemberInfo.Name; }
    }

    public virtual string ElementName
    {
      get { return null; }
    }

    public virtual SerializationScheme SerializationScheme
    {
      get { return SerializationScheme.Attribute; }
    }

    /// <summary>
    /// Returns null for members that are neither fields nor properties, and also before Compile has
    /// bound any member.
    /// </summary>
    public virtual object GetValue(object instance)
    {
      if (m_MemberInfo is FieldInfo)
      {
        return (m_MemberInfo as FieldInfo).GetValue(instance);
      }
      else if (m_MemberInfo is PropertyInfo)
      {
        return (m_MemberInfo as PropertyInfo).GetValue(instance, null);
      }
      return null;
    }

    /// <summary>
    /// Any reflection failure, such as a type mismatch, is rethrown as a SerializationException
    /// that carries the inner exception's text.
    /// </summary>
    public virtual void SetValue(object instance, object value)
    {
      try
      {
        if (m_MemberInfo is FieldInfo)
        {
          (m_MemberInfo as FieldInfo).SetValue(instance, value);
        }
        if (m_MemberInfo is PropertyInfo)
        {
          (m_MemberInfo as PropertyInfo).SetValue(instance, value, null);
        }
      }
      catch (Exception e)
      {
        throw new SerializationException(this, "Assignment failed: {0}", e.ToString());
      }
    }

    /// <summary>
    /// Default no-op hooks. List descriptors override PreWriteStep, and the descriptors that defer
    /// assignment override Assign.
    /// </summary>
    public virtual void PreWriteStep(XmlWriter writer, object instance)
    {
    }

    public virtual void Assign(XmlReader reader, object instance, string xmlString)
    {
    }

    #endregion

    #region ISerializationExceptionMethod

    public string FormatSource()
    {
      return ToString();
    }

    #endregion

    /// <summary>
    /// Must run before TryGetMethodInfo or GetMethodInfo, since both search m_ValueType.
    /// </summary>
    protected void CompileValueType()
    {
      if (m_MemberInfo is FieldInfo)
      {
        m_ValueType = (m_MemberInfo as FieldInfo).FieldType;
      }
      else if (m_MemberInfo is PropertyInfo)
      {
        m_ValueType = (m_MemberInfo as PropertyInfo).PropertyType;
      }
      else
      {
        throw new SerializationException(this, "[{0}] must be used for properties or fields only.", this.ProgramAttributeName);
      }
    }

    protected void CompileMethod()
    {
      if (m_MemberInfo is MethodInfo)
      {
        // nothing more to do here
      }
      else
      {
        throw new SerializationException(this, "[{0}] must be used for methods only.", this.ProgramAttributeName);
      }
    }

    /// <summary>
    /// Returns null for a null name or for a method that does not exist. GetMethodInfo differs only
    /// in that it throws for a missing method.
    /// </summary>
    protected MethodInfo TryGetMethodInfo(string methodName)
    {
      if (methodName == null)
      {
        return null;
      }
      return m_ValueType.GetMethod(methodName);
    }

    protected MethodInfo GetMethodInfo(string methodName)
    {
      if (methodName == null)
      {
        return null;
      }
      MethodInfo methodInfo = m_ValueType.GetMethod(methodName);
      if (methodInfo == null)
      {
        throw new SerializationException(this, "Method not found: {0}", methodName);
      }
      return methodInfo;
    }
  }
}
