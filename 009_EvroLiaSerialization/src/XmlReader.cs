/*
 * Wraps System.Xml.XmlReader for deserialization and keeps the per-document state the descriptors
 * share. That state is a map from identifier strings to objects already read, and a queue of
 * assignments that must wait until references can be resolved. Open positions the reader on the
 * root element, and descriptors then consume elements through ReadElement and ReadText.
 * CatchUpDelayedAssignments replays the queue, calling each descriptor's Assign with the text
 * captured earlier. Close resets both the map and the queue, so the next document starts empty.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace EvroLia.Serialization
{
  /// <summary>
  /// Holds one deferred Assign call: the descriptor to run, the object whose member it fills, and
  /// the raw element text.
  /// </summary>
  internal struct DelayedAssignment
  {
    public IXmlDescriptor Descriptor;
    public object Instance;
    public string XmlValue;

    public DelayedAssignment(IXmlDescriptor descriptor, object instance, string xmlValue)
    {
      Descriptor = descriptor;
      Instance = instance;
      XmlValue = xmlValue;
    }
  }

  public class XmlReader : IDisposable
  {
    Dictionary<string, object> m_ReferenceResolver = new Dictionary<string,object>();
    List<DelayedAssignment> m_DelayedAssignments = new List<DelayedAssignment>();
    
    private System.Xml.XmlReader m_Reader;

    /// <summary>
    /// Gives a string such as "Element: &lt;Root&gt;", only the node type for a node with no name,
    /// or "Not open.".
    /// </summary>
    public override string ToString()
    {
      if (m_Reader == null)
      {
        return "Not open.";
      }

      if (String.IsNullOrEmpty(Name))
      {
        return NodeType.ToString();
      }
      else
      {
        return String.Format("{0}: <{1}>", NodeType, Name);
      }
    }

    internal System.Xml.XmlNodeType NodeType
    {
      get { return m_Reader.NodeType; }
    }

    internal string Name
    {
      get { return m_Reader.Name; }
    }

    internal System.Xml.XmlReader Reader
    {
      get { return m_Reader; }
    }

    internal void Open(Stream stream)
    {
      if (m_Reader != null)
      {
        Close();
      }
      // Comments and insignificant whitespace are skipped, so the node-type checks below and in
      // the descriptors see only declarations, elements, text and end tags.
      XmlReaderSettings settings = new XmlReaderSettings();
      settings.IgnoreComments = true;
      settings.IgnoreWhitespace = true;
      m_Reader = System.Xml.XmlReader.Create(stream, settings);

      // A document must start with an XML declaration followed by the root element. On success the
      // reader is left on the root's start tag.
      m_Reader.Read();
      if (m_Reader.NodeType != System.Xml.XmlNodeType.XmlDeclaration)
      {
        throw new SerializationException("XML declaration not found.");
      }

      m_Reader.Read();
      if (m_Reader.NodeType != System.Xml.XmlNodeType.Element)
      {
        throw new SerializationException("Root element not found.");
      }
    }

    internal void Close()
    {
      if (m_Reader != null)
      {
        m_Reader.Close();
        m_Reader = null;
        m_ReferenceResolver.Clear();
        m_DelayedAssignments.Clear();
      }
    }

    public void Dispose()
    {
      Close();
    }

    /// <summary>
    /// Identifiers are unique per document. A second declaration of the same string throws; it does
    /// not replace the first object.
    /// </summary>
    internal void DeclareIdentifier(string idString, object reference)
    {
      if (m_ReferenceResolver.ContainsKey(idString))
      {
        throw new SerializationException("Identifier is used twice: {0}", idString);
      }
      m_ReferenceResolver.Add(idString, reference);
    }

    /// <summary>
    /// Returns null for an identifier that was never declared.
    /// </summary>
    internal object ResolveReference(string idString)
    {
      if (m_ReferenceResolver.ContainsKey(idString))
      {
        return m_ReferenceResolver[idString];
      }
      return null;
    }

    internal void AddDelayedAssignment(IXmlDescriptor descriptor, object instance, string xmlValue)
    {
      m_DelayedAssignments.Add(new DelayedAssignment(descriptor, instance, xmlValue));
    }

    /// <summary>
    /// Replays the queue in the order the items were added. Only Close empties the queue.
    /// </summary>
    internal void CatchUpDelayedAssignments()
    {
      foreach (DelayedAssignment a in m_DelayedAssignments)
      {
        a.Descriptor.Assign(this, a.Instance, a.XmlValue);
      }
    }

    internal string GetAttribute(string name)
    {
      return m_Reader.GetAttribute(name);
    }

    internal void ExpectNodeType(System.Xml.XmlNodeType nodeType, ISerializationExceptionSource descriptor)
    {
      if (m_Reader.NodeType != nodeType)
      {
        throw new SerializationException(descriptor, "Unexpected node type in XML: {0}", m_Reader.NodeType.ToString());
      }
    }

    internal void ExpectEndElement(string elementName, ISerializationExceptionSource descriptor)
    {
      ExpectNodeType(System.Xml.XmlNodeType.EndElement, descriptor);
      if (m_Reader.Name != elementName)
      {
        throw new SerializationException(descriptor, "Mismatch of end element: {0}", m_Reader.Name);
      }
    }

    /// <summary>
    /// Expects the reader on a start tag and picks the serializer by element name. The created
    /// object is returned, not assigned.
    /// </summary>
    internal object ReadElement(IXmlDescriptor descriptor)
    {
      string elementName = this.Name;
      XmlSerializableAttribute attribute = XmlStore.GetXmlSerializer(elementName);
      if (attribute == null)
      {
        throw new SerializationException(descriptor, "No serialization registered for: <{0}>", elementName);
      }
      return attribute.ReadFrom(this, null);
    }

    /// <summary>
    /// Expects to be on an element's start tag. It moves to the text, reads it, requires the end
    /// tag next and steps past it. An element with no text content, such as &lt;Items/&gt;, fails
    /// the Text check.
    /// </summary>
    internal string ReadText(IXmlDescriptor descriptor)
    {
      m_Reader.Read();
      this.ExpectNodeType(System.Xml.XmlNodeType.Text, descriptor);
      string text = m_Reader.ReadString();
      this.ExpectNodeType(System.Xml.XmlNodeType.EndElement, descriptor);
      m_Reader.Read();
      return text;
    }
  }
}
