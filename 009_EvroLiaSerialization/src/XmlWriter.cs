/*
 * Wraps an indenting System.Xml.XmlWriter and assigns integer identifiers to objects, so that
 * reference lists and graphs can refer to them. CreateIdentifier numbers objects 1, 2, 3 in the
 * order they are first registered and ignores repeats. GetIdentifier returns -1 for an object that
 * was never registered. Close resets the numbering for the next document.
 */
using System;
using System.IO;
using System.Xml;

using System.Collections.Generic;

namespace EvroLia.Serialization
{
  public class XmlWriter : IDisposable
  {
    /// <summary>
    /// Keys use the objects' own Equals and GetHashCode, so objects that compare equal share one
    /// identifier.
    /// </summary>
    private Dictionary<object, int> m_ReferenceResolver = new Dictionary<object, int>();

    private System.Xml.XmlWriter m_Writer;

    public System.Xml.XmlWriter Writer
    {
      get { return m_Writer; }
    }

    public void Open(Stream stream)
    {
      if (m_Writer != null)
      {
        Close();
      }
      XmlWriterSettings settings = new XmlWriterSettings();
      settings.Indent = true;
      m_Writer = System.Xml.XmlWriter.Create(stream, settings);
    }

    public void Close()
    {
      if (m_Writer != null)
      {
        m_Writer.Close();
        m_Writer = null;
        m_ReferenceResolver.Clear();
      }
    }

    public void Dispose()
    {
      Close();
    }

    public void CreateIdentifier(object reference)
    {
      if (!m_ReferenceResolver.ContainsKey(reference))
      {
        m_ReferenceResolver.Add(reference, m_ReferenceResolver.Count + 1);
      }
    }

    public int GetIdentifier(object reference)
    {
      if (!m_ReferenceResolver.ContainsKey(reference))
      {
        return -1;
      }
      return m_ReferenceResolver[reference];
    }
  }
}
