/*
 * List-valued member descriptors and the graph encoding built on them. XmlListBaseClass compiles
 * the member's array or collection type and finds its constructor and its Clear and Add methods.
 * It also provides helpers that fetch a non-empty list, or that create, clear or resize the target
 * before it is filled. Three subclasses write the list in different ways:
 * XmlReferenceListAttribute as a space-separated list of writer identifiers, XmlGraphAttribute as
 * pickled graph text through GraphWriter and GraphReader, and XmlElementListAttribute as nested
 * child elements. Readings that hold references are queued on the XmlReader and completed later by
 * Assign.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Text;

namespace EvroLia.Serialization
{
  /// <summary>
  /// IEnumerable (array or list?).
  /// </summary>
  [AttributeUsage(AttributeTargets.All)]
  public abstract class XmlListBaseClass : XmlAttributeBaseClass
  {
    protected bool m_IsArray;
    protected bool m_IsReferenceList;
    protected ConstructorInfo m_ConstructorInfo;
    protected MethodInfo m_ClearMethod;
    protected MethodInfo m_AddMethod;

    #region IXmlDescriptor

    public override SerializationScheme SerializationScheme
    {
      get { return SerializationScheme.Element; }
    }

    public override void Compile(MemberInfo memberInfo)
    {
      if (m_MemberInfo != null)
      {
        return;
      }

      m_MemberInfo = memberInfo;
      CompileValueType();

      // Only array types have System.Array as their direct base type. Arrays are later built by
      // length; other collections are built through a parameterless constructor.
      m_IsArray = (m_ValueType.BaseType == typeof(Array));

      if (m_IsArray)
      {
        m_ConstructorInfo = m_ValueType.GetConstructor(new Type[] { typeof(int) });
      }
      else
      {
        m_ConstructorInfo = m_ValueType.GetConstructor(Type.EmptyTypes);
      }

      // Each is left null if the value type has no such public method.
      m_ClearMethod = TryGetMethodInfo("Clear");
      m_AddMethod = TryGetMethodInfo("Add");
    }

    /// <summary>
    /// Registers an identifier for each non-null, non-primitive item of a reference list; WriteTo
    /// looks these up later. Element lists instead pass the step on to each item's own serializer.
    /// Primitive items, such as the boxed ints of an index graph, are skipped.
    /// </summary>
    public override void PreWriteStep(XmlWriter writer, object instance)
    {
      IEnumerable filledList = GetFilledList(instance);
      if (filledList == null)
      {
        return;
      }
      foreach (object item in filledList)
      {
        if (item != null && !item.GetType().IsPrimitive)
        {
          if (m_IsReferenceList)
          {
            writer.CreateIdentifier(item);
          }
          else
          {
            XmlSerializableAttribute attribute = XmlStore.GetXmlSerializer(item.GetType());
            attribute.RunPreWriteSteps(writer, item);
          }
        }
      }
    }

    #endregion

    protected IEnumerable GetList(object instance)
    {
      object container = this.GetValue(instance);
      if (container == null)
      {
        return null;
      }
      IEnumerable editable = container as IEnumerable;
      if (editable == null)
      {
        throw new SerializationException(this, "[{0}] must be used for members of type IEnumerable only.", this.ProgramAttributeName);
      }
      return editable;
    }

    /// <summary>
    /// Returns null for both a missing and an empty collection, so WriteTo and PreWriteStep skip
    /// empty lists and no element is written for them. The foreach only tests whether a first item
    /// exists.
    /// </summary>
    protected IEnumerable GetFilledList(object instance)
    {
      IEnumerable full = GetList(instance);
      if (full == null)
      {
        return null;
      }
      foreach (var item in full)
      {
        return full;
      }
      return null;
    }

    /// <summary>
    /// A missing collection is constructed and assigned to the member; an existing one is cleared
    /// and reused. Either way, readers fill an empty container.
    /// </summary>
    protected object GetOrCreateList(object instance)
    {
      object container = this.GetValue(instance);
      if (container == null)
      {
        container = m_ConstructorInfo.Invoke(null);
        SetValue(instance, container);
      }
      else
      {
        m_ClearMethod.Invoke(container, null);
      }
      return container;
    }

    /// <summary>
    /// An existing array is kept only when its length already equals itemCount, such as a 5-element
    /// array for 5 items. Otherwise a new array of that length replaces it.
    /// </summary>
    protected Array GetOrCreateArray(object instance, int itemCount)
    {
      Array array = GetValue(instance) as Array;
      if (array != null && array.Length == itemCount)
      {
        // do nothing
      }
      else
      {
        m_InvokeParameter[0] = itemCount;
        array = m_ConstructorInfo.Invoke(m_InvokeParameter) as Array;
        SetValue(instance, array);
      }
      return array;
    }
  }

  [AttributeUsage(AttributeTargets.All)]
  public class XmlReferenceListAttribute : XmlListBaseClass
  {
    public XmlReferenceListAttribute() : base()
    {
      m_IsReferenceList = true;
    }

    #region IXmlDescriptor

    /// <summary>
    /// Writes the identifiers separated by single spaces: items registered as 4, 7 and 2 give "4 7
    /// 2". An item with no identifier registered in PreWriteStep appears as -1.
    /// </summary>
    public override void WriteTo(XmlWriter writer, object instance)
    {
      IEnumerable list = GetFilledList(instance);
      if (list == null)
      {
        return;
      }

      writer.Writer.WriteStartElement(this.MemberName);
      StringBuilder idList = new StringBuilder();
      bool first = true;
      foreach (object item in list)
      {
        if (first)
        {
          first = false;
        }
        else
        {
          idList.Append(' ');
        }
        int identifier = writer.GetIdentifier(item);
        idList.Append(identifier);
      }
      writer.Writer.WriteString(idList.ToString());
      writer.Writer.WriteEndElement();
    }

    /// <summary>
    /// Only the raw text is read now. Turning it into objects is deferred to Assign through the
    /// reader's delayed-assignment queue.
    /// </summary>
    public override void ReadFrom(XmlReader reader, object instance)
    {
      string list = reader.ReadText(this);
      reader.AddDelayedAssignment(this, instance, list);
    }

    /// <summary>
    /// ListReader converts each whitespace-separated item, and the compiled Add method appends it.
    /// GetOrCreateList has already cleared the existing content.
    /// </summary>
    public override void Assign(XmlReader reader, object instance, string xmlString)
    {
      object container = GetOrCreateList(instance);
      ListReader listReader = new ListReader(this, reader);
      listReader.Open(xmlString);
      listReader.SkipWhiteSpace();
      while (listReader.HasUnreadText)
      {
        m_InvokeParameter[0] = listReader.ReadItem();
        m_AddMethod.Invoke(container, m_InvokeParameter);            
        listReader.SkipWhiteSpace();
      }
    }

    #endregion
  }

  /// <summary>
  /// In the Style setter, each style fixes three descriptor flags: whether vertices carry ids,
  /// whether start and end names are used, and whether entries are ints or object references.
  /// </summary>
  public enum PickledGraphStyle
  {
    EdgeIndices,
    StartEndEdgeIndices,
    Indices,
    StartEndIndices,
    References,
    StartEndReferences
  }

  [AttributeUsage(AttributeTargets.All)]
  public class XmlGraphAttribute : XmlListBaseClass
  {
    const int c_InvalidIndex = Int32.MinValue;

    private PickledGraphStyle m_Style;

    public PickledGraphStyle Style
    {
      get
      {
        return m_Style;
      }
      set
      {
        m_Style = value;
        switch (m_Style)
        {
          case PickledGraphStyle.EdgeIndices:
            NoVertexIds = true;
            HasStartAndEnd = false;
            IsIndexGraph = true;
            break;
          case PickledGraphStyle.StartEndEdgeIndices:
            NoVertexIds = true;
            HasStartAndEnd = true;
            IsIndexGraph = true;
            break;
          case PickledGraphStyle.Indices:
            NoVertexIds = false;
            HasStartAndEnd = false;
            IsIndexGraph = true;
            break;
          case PickledGraphStyle.StartEndIndices:
            NoVertexIds = false;
            HasStartAndEnd = true;
            IsIndexGraph = true;
            break;
          case PickledGraphStyle.References:
            NoVertexIds = false;
            HasStartAndEnd = false;
            IsIndexGraph = false;
            break;
          case PickledGraphStyle.StartEndReferences:
            NoVertexIds = false;
            HasStartAndEnd = true;
            IsIndexGraph = false;
            break;
        }
      }
    }

    public bool NoVertexIds { get; internal set; }
    public bool HasStartAndEnd { get; internal set; }
    public bool IsIndexGraph { get; internal set; }
    /// <summary>
    /// Both are 0 unless set. They matter only for styles with start and end.
    /// </summary>
    public int StartVertexIndex { get; set; }
    public int EndVertexIndex { get; set; }
    /// <summary>
    /// Value that marks the end of a vertex group in index graphs; it is -1 unless set. Reference
    /// graphs use null instead.
    /// </summary>
    public int TerminatorIndex { get; set; }

    public XmlGraphAttribute()
    {
      m_IsReferenceList = true;
      TerminatorIndex = -1;
      Style = PickledGraphStyle.StartEndEdgeIndices;
    }

    public XmlGraphAttribute(PickledGraphStyle style)
    {
      m_IsReferenceList = true;
      TerminatorIndex = -1;
      Style = style;
    }

    #region IXmlDescriptor

    /// <summary>
    /// Feeds every list item to a GraphWriter and writes the resulting text as one element named
    /// after the member.
    /// </summary>
    public override void WriteTo(XmlWriter writer, object instance)
    {
      IEnumerable list = GetFilledList(instance);
      if (list == null)
      {
        return;
      }

      GraphWriter graphWriter = new GraphWriter(this, writer);
      graphWriter.Open();
      foreach (object item in list)
      {
        graphWriter.Write(item);
      }

      writer.Writer.WriteStartElement(this.MemberName);
      writer.Writer.WriteString(graphWriter.Close());
      writer.Writer.WriteEndElement();
    }

    /// <summary>
    /// Index graphs hold only ints and are parsed at once. Reference graphs are queued and parsed
    /// in Assign when the reader runs CatchUpDelayedAssignments, because ResolveReference finds
    /// only identifiers that have already been declared.
    /// </summary>
    public override void ReadFrom(XmlReader reader, object instance)
    {
      string graph = reader.ReadText(this);
      if (this.IsIndexGraph)
      {
        ParseGraph(reader, graph, instance);
      }
      else
      {
        reader.AddDelayedAssignment(this, instance, graph);
      }
    }

    public override void Assign(XmlReader reader, object instance, string xmlString)
    {
      ParseGraph(reader, xmlString, instance);
    }
    #endregion

    /// <summary>
    /// A List&lt;object&gt; member is cleared and filled in place. Any other type gets a fresh list
    /// from GraphReader, which FillList then copies into the array or collection.
    /// </summary>
    protected void ParseGraph(XmlReader reader, string pickledGraph, object instance)
    {
      GraphReader graphReader = new GraphReader(this, reader);
      object container = GetValue(instance);
      if (container is List<object>)
      {
        graphReader.List = container as List<object>;
        graphReader.List.Clear();
        graphReader.ReadPickledGraph(pickledGraph);
      }
      else
      {
        graphReader.ReadPickledGraph(pickledGraph);
        this.FillList(instance, graphReader.List, graphReader.List.Count);
      }
    }

    /// <summary>
    /// Arrays are reused or replaced by length and filled by position. Collections are created or
    /// cleared and filled in order through Add.
    /// </summary>
    protected void FillList(object instance, IEnumerable items, int itemCount)
    {
      if (m_IsArray)
      {
        Array array = GetOrCreateArray(instance, itemCount);
        int index = 0;
        foreach (object item in items)
        {
          array.SetValue(item, index++);
        }
      }
      else
      {
        object container = GetOrCreateList(instance);
        foreach (object item in items)
        {
          m_InvokeParameter[0] = item;
          this.m_AddMethod.Invoke(container, m_InvokeParameter);
        }
      }
    }
  }

  [AttributeUsage(AttributeTargets.All)]
  public class XmlElementListAttribute : XmlListBaseClass
  {
    public XmlElementListAttribute() : base()
    {
    }

    #region IXmlDescriptor

    /// <summary>
    /// Each item is written by the serializer registered for its runtime type. Before writing,
    /// SetNumber numbers the items 0, 1, 2 in list order.
    /// </summary>
    public override void WriteTo(XmlWriter writer, object instance)
    {
      IEnumerable list = GetFilledList(instance);
      if (list == null)
      {
        return;
      }

      writer.Writer.WriteStartElement(this.MemberName);
      int index = 0;
      foreach (object item in list)
      {
        XmlSerializableAttribute attribute = XmlStore.GetXmlSerializer(item.GetType());
        attribute.SetNumber(index++);
        attribute.WriteTo(writer, item);
      }
      writer.Writer.WriteEndElement();
    }

    /// <summary>
    /// The first Read moves from the list's start tag to its first child, and the loop assumes each
    /// item serializer's ReadFrom leaves the reader past that child. The final Read consumes the
    /// list's end tag. Items are chosen by element name, not by the member's declared type.
    /// </summary>
    public override void ReadFrom(XmlReader reader, object instance)
    {
      reader.Reader.Read();
      object container = GetOrCreateList(instance);

      while (reader.Reader.NodeType != System.Xml.XmlNodeType.EndElement)
      {
        reader.ExpectNodeType(System.Xml.XmlNodeType.Element, this);
        XmlSerializableAttribute itemSerializer = XmlStore.GetXmlSerializer(reader.Name);
        object item = itemSerializer.ReadFrom(reader, null);
        m_InvokeParameter[0] = item;
        m_AddMethod.Invoke(container, m_InvokeParameter);
      }

      reader.Reader.Read();
    }

    #endregion
  }
}
