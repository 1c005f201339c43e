/*
 * Turns a flat sequence of list items into the pickled graph text that GraphReader parses. After
 * Open, items are fed one at a time to Write. A null or TerminatorIndex item closes the current
 * vertex; any other item either opens a vertex or becomes an edge, depending on m_EdgeCount. Each
 * vertex is emitted on its own line as a name followed by space-separated edge names in brackets,
 * and Close returns the accumulated text. Names are indices or writer identifiers, replaced by
 * start or end when the descriptor uses them.
 */
using System;
using System.Text;

namespace EvroLia.Serialization
{
  internal class GraphWriter
  {
    protected XmlGraphAttribute m_Descriptor;
    protected XmlWriter m_Writer;
    protected int m_VertexCount;
    /// <summary>
    /// -1 while no vertex is open; otherwise the number of edges written to the open vertex. It
    /// decides whether the next item starts a vertex and whether a separating space is needed.
    /// </summary>
    protected int m_EdgeCount;
    protected StringBuilder m_PickledGraph = new StringBuilder();

    public GraphWriter(XmlGraphAttribute descriptor, XmlWriter writer)
    {
      m_Descriptor = descriptor;
      m_Writer = writer;
    }

    public virtual void Open()
    {
      m_VertexCount = 0;
      m_EdgeCount = -1;
      m_PickledGraph.Clear();
    }

    /// <summary>
    /// Example for EdgeIndices with TerminatorIndex -1: the items 2, 3, -1, 0, -1 produce "\n0[2
    /// 3]\n1[0]".
    /// </summary>
    public virtual void Write(object item)
    {
      if (IsTerminator(item))
      {
        EndVertex();
      }
      else
      {
        if (m_EdgeCount < 0)
        { // first time or after vertex end
          // With NoVertexIds, the vertex is named by its running number and the item itself is
          // already its first edge. Otherwise the item names the vertex.
          if (m_Descriptor.NoVertexIds)
          {
            BeginVertex(GetName(m_VertexCount, true));
            WriteEdge(GetName(item, false));
          }
          else
          {
            BeginVertex(GetName(item, true));
          }
        }
        else
        {
          WriteEdge(GetName(item, false));
        }
      }
    }

    /// <summary>
    /// Returns an empty string when nothing was written. Items with no final terminator, such as 2,
    /// 3 giving "\n0[2 3", fail here.
    /// </summary>
    public virtual string Close()
    {
      string text = m_PickledGraph.ToString();
      if (text.Length == 0)
      {
        return text;
      }
      if (!text.EndsWith("]"))
      {
        throw new SerializationException(m_Descriptor, "Unterminated edge list in pickled graph.");
      }
      return text;
    }

    /// <summary>
    /// Ints are used directly as indices. Anything else is mapped to the identifier registered in
    /// the XmlWriter, which is -1 when none was created.
    /// </summary>
    protected virtual string GetName(object item, bool buildVertexName)
    {
      int index = -1;
      if (item is int)
      {
        index = (int)item;
      }
      else
      {
        index = m_Writer.GetIdentifier(item);
      }
      if (m_Descriptor.HasStartAndEnd)
      {
        string specialName = GetStartOrEnd(index, buildVertexName);
        if (specialName != null)
        {
          return specialName;
        }
      }
      return index.ToString();
    }

    /// <summary>
    /// Returns whether the current item serves as terminator of the previous edge list.
    /// </summary>
    protected virtual bool IsTerminator(object item)
    {
      if (item == null)
      {
        return true;
      }
      if (item is int)
      {
        int index = (int)item;
        return (index == m_Descriptor.TerminatorIndex);
      }
      return false;
    }

    /// <summary>
    /// Every vertex starts with a line break, so non-empty output begins with one; GraphReader
    /// skips it as whitespace.
    /// </summary>
    protected virtual void BeginVertex(string name)
    {
      m_PickledGraph.AppendLine();
      m_PickledGraph.Append(name);
      m_PickledGraph.Append('[');
      m_EdgeCount = 0;
    }

    protected virtual void WriteEdge(string name)
    {
      if (m_EdgeCount > 0)
      {
        m_PickledGraph.Append(' ');
      }
      m_PickledGraph.Append(name);
      m_EdgeCount++;
    }

    /// <summary>
    /// A terminator with no open vertex writes an empty vertex when vertices are numbered, such as
    /// "2[]" for the third vertex. Otherwise it is an error.
    /// </summary>
    protected virtual void EndVertex()
    {
      if (m_EdgeCount < 0)
      {
        if (m_Descriptor.NoVertexIds)
        {
          BeginVertex(GetName(m_VertexCount, true));
        }
        else
        {
          throw new SerializationException(m_Descriptor, "Terminator without vertex.");
        }
      }
      m_PickledGraph.Append(']');
      m_EdgeCount = -1;
      m_VertexCount++;
    }

    /// <summary>
    /// Vertices test the start index first and edges test the end index first. So if both indices
    /// are equal, a vertex is written as start and an edge as end, and GraphReader reads the words
    /// back in the same order.
    /// </summary>
    private string GetStartOrEnd(int index, bool buildVertexName)
    {
      if (buildVertexName)
      {
        if (index == m_Descriptor.StartVertexIndex)
        {
          return "start";
        }
        if (index == m_Descriptor.EndVertexIndex)
        {
          return "end";
        }
      }
      else
      {
        if (index == m_Descriptor.EndVertexIndex)
        {
          return "end";
        }
        if (index == m_Descriptor.StartVertexIndex)
        {
          return "start";
        }
      }
      return null; // is no start or end index
    }
  }
}
