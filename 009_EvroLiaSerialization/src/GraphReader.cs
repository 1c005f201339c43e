/*
 * Parses the pickled graph text made by GraphWriter back into a flat list of vertex and edge
 * entries. ReadPickledGraph drives the loop: for each vertex it reads a vertex index (or the words
 * start or end), then the bracketed edge list, then appends a terminator entry, and it counts
 * vertices as it goes. GetObject decides what each index becomes in the list. Index graphs store
 * the int itself; reference graphs look it up through XmlReader.ResolveReference, except for the
 * start and end indices. A caller may supply List before parsing; otherwise it is created here.
 */
using System.Collections.Generic;

namespace EvroLia.Serialization
{
  internal class GraphReader : StringParser
  {
    private XmlGraphAttribute m_Descriptor;
    private XmlReader m_Reader;
    /// <summary>
    /// Number of vertices fully read so far. With NoVertexIds, each vertex number in the text must
    /// equal it.
    /// </summary>
    private int m_VertexCount;

    public List<object> List { get; set; }

    public GraphReader(XmlGraphAttribute descriptor, XmlReader reader)
    {
      m_Descriptor = descriptor;
      m_Reader = reader;
    }

    public XmlGraphAttribute GraphDescriptor
    {
      get
      {
        return m_Descriptor;
      }
    }

    /// <summary>
    /// Entries are appended to List, not put in place of what it holds, so a reused list must be
    /// cleared first. Example for EdgeIndices with the default TerminatorIndex of -1: the text
    /// "\n0[2 3]\n1[0]" yields 2, 3, -1, 0, -1. The vertex numbers 0 and 1 are only checked, not
    /// stored.
    /// </summary>
    public void ReadPickledGraph(string pickledGraph)
    {
      m_VertexCount = 0;
      this.Open(pickledGraph);
      if (List == null)
      {
        List = new List<object>();
      }
      this.SkipWhiteSpace();
      while (HasUnreadText)
      {
        BeginVertex(ReadVertexIndex());
        ReadEdges();
        this.SkipWhiteSpace();
        this.EndVertex();
        m_VertexCount++;
      }
    }

    private int ReadVertexIndex()
    {
      if (TrySkip("start"))
      {
        return GraphDescriptor.StartVertexIndex;
      }
      if (TrySkip("end"))
      {
        return GraphDescriptor.EndVertexIndex;
      }
      return ReadInt();
    }

    /// <summary>
    /// Edges check "end" first and vertices check "start" first, the same order
    /// GraphWriter.GetStartOrEnd uses for each.
    /// </summary>
    private int ReadEdgeIndex()
    {
      if (TrySkip("end"))
      {
        return GraphDescriptor.EndVertexIndex;
      }
      if (TrySkip("start"))
      {
        return GraphDescriptor.StartVertexIndex;
      }
      return ReadInt();
    }

    private void BeginVertex(int vertexIndex)
    {
      if (GraphDescriptor.NoVertexIds)
      {
        if (vertexIndex != m_VertexCount)
        {
          throw new SerializationException("Unexpected vertex index: {0}", vertexIndex.ToString());
        }
      }
      else
      {
        // Without NoVertexIds, the vertex itself becomes the first entry of its group, ahead of
        // its edges.
        List.Add(GetObject(vertexIndex));
      }
    }

    private void AddEdge(int edgeIndex)
    {
      List.Add(GetObject(edgeIndex));
    }

    /// <summary>
    /// Each vertex group is closed by TerminatorIndex in index graphs and by null in reference
    /// graphs, the same markers GraphWriter.IsTerminator recognises.
    /// </summary>
    private void EndVertex()
    {
      if (GraphDescriptor.IsIndexGraph)
      {
        List.Add(GraphDescriptor.TerminatorIndex);
      }
      else
      {
        List.Add(null);
      }
    }

    private object GetObject(int index)
    {
      if (GraphDescriptor.IsIndexGraph)
      {
        return index;
      }
      // Start and end stay plain ints even in reference graphs, so the list mixes object
      // references with those two index values.
      if (GraphDescriptor.HasStartAndEnd)
      {
        if (index == GraphDescriptor.StartVertexIndex)
        {
          return index;
        }
        if (index == GraphDescriptor.EndVertexIndex)
        {
          return index;
        }

        // must be reference
        return m_Reader.ResolveReference(index.ToString());
      }
      else
      {
        return m_Reader.ResolveReference(index.ToString());
      }
    }

    /// <summary>
    /// Edge entries are separated only by whitespace. A comma, as in "[2,3]", reaches ReadInt and
    /// fails with "Missing digit.". Text that ends before ']' fails with the missing-bracket error.
    /// </summary>
    protected void ReadEdges()
    {
      this.SkipWhiteSpace();
      if (!TrySkip('['))
      {
        TellError("Missing '[' of edge list.");
      }
      this.SkipWhiteSpace();
      while (HasUnreadText)
      {
        if (TrySkip(']'))
        {
          return;
        }
        AddEdge(ReadEdgeIndex());
        this.SkipWhiteSpace();
      }
      TellError("Missing ']' of edge list.");
    }
  }
}
