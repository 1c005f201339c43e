/*
 * Exception raised for the serialization errors here. The overloads that take an argument format
 * it into the message's {0}. Those that take a source also set Exception.Source to the source's
 * FormatSource text, such as "[XmlGraph]".
 */
using System;

namespace EvroLia.Serialization
{
  public class SerializationException : Exception
  {
    private ISerializationExceptionSource m_Source;

    internal SerializationException(string message)
      : base(message)
    {
    }

    internal SerializationException(string message, string argument)
      : base(String.Format(message, argument))
    {
    }

    internal SerializationException(ISerializationExceptionSource source, string message)
      : base(message)
    {
      m_Source = source;
      this.Source = m_Source.FormatSource();
    }

    internal SerializationException(ISerializationExceptionSource source, string message, string argument)
      : base(String.Format(message, argument))
    {
      m_Source = source;
      this.Source = m_Source.FormatSource();
    }
  }
}
