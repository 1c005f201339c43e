/*
 * Computes a result geometry or position for one field. It clones the field's whole operator tree,
 * prunes the clone down to the field's form and table row, and runs it once on the setup image.
 * Prepare drives the steps in order: SetRootOperator clones and prunes, SetSetupImage runs, then
 * WorkRootOperator works the clone on m_SetupImage and keeps its output tag work item. Any failure
 * or exception during preparation yields null. Cleanup disposes the clone, image and work item,
 * and is reached from both Dispose and the finalizer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Runtime.ExceptionServices;

namespace RecoStar.Parameter.Recognition
{
  internal partial class CDetectResultGeometry : IDisposable
  {
    [HandleProcessCorruptedStateExceptions]
    ~CDetectResultGeometry()
    {
      try
      {
        // Cleanup also runs here, so the wrappers are still disposed when Dispose was never
        // called.
        Cleanup();
      }
      finally
      {
      }
    }

    void Cleanup()
    {
      if (m_RootOperator != null)
      {
        ((IDisposable)m_RootOperator).Dispose();
        m_RootOperator = null;
      }
      if (m_SetupImage != null)
      {
        ((IDisposable)m_SetupImage).Dispose();
        m_SetupImage = null;
      }
      if (m_TagWorkItem != null)
      {
        ((IDisposable)m_TagWorkItem).Dispose();
        m_TagWorkItem = null;
      }
      // m_FieldCopy points into the cloned tree disposed above, so it is only cleared.
      m_FieldCopy = null;
    }

    public string GetResultGeometry( POperator pField )
    {
      if( !Prepare(pField) )
        return null;

      // Passes true for geometry, where GetResultPosition passes false; otherwise the two methods
      // are the same.
      return GetResultGeometryFromTagWorkItem(pField, true);
    }

    public string GetResultPosition( POperator pField )
    {
      if( !Prepare(pField) )
        return null;

      return GetResultGeometryFromTagWorkItem(pField, false);
    }


    bool Prepare( POperator pField )
    {
      // Any exception in the three steps is swallowed and reported as false.
      try
      {
        if( !SetRootOperator(pField) )
          return false;

        if( !SetSetupImage(pField) )
          return false;
        if( !WorkRootOperator(m_SetupImage) )
          return false;
      }
      catch (Exception)
      {
        return false;
      }

      return true;
    }

    bool SetRootOperator(PFolder pField)
    {
      bool bMatch = true;
      PFolder pFormType = null;
      PFolder FormField = pField;

      // Walks from the field up to the root. Each matching ancestor overwrites m_FormName, so the
      // match nearest the root wins; the root itself, having no parent, is not tested.
      while (null != FormField.Parent)
      {
        if (FormField.TestClass("FormRecoOperator") == bMatch)
          m_FormName = FormField.Name;
        else if (FormField.TestClass("TextFormTypeFeature") == bMatch)
        {
          pFormType = FormField;
          // Text form types get a leading $, matching the Forms\$ prefix that GetObjectPath
          // substitutes, so the field's path resolves inside the copied form.
          m_FormName = String.Format("${0}", FormField.Name);
        }

        FormField = FormField.Parent;
      }

      // FormField is now the root; the whole tree is cloned so all pruning below works on the
      // clone.
      m_RootOperator = (POperator)FormField.Clone();

      if (null != pFormType && !CopyTextFormTypeFeature(pFormType, m_FormName))
        return false;

      // The original field's path is replayed on the clone to find the matching copy.
      string strPath = GetObjectPath(pField);
      PFolder ResultField = GetObjectByPath(m_RootOperator, strPath) as RecoStar.PFolder;
      m_FieldCopy = ResultField;

      if (!AssertParameterInsideZone(ResultField))
        return false;

      if( !OptimizeRootOperator() )
        return false;

      return (null != m_RootOperator);
    }

    bool OptimizeRootOperator()
    {
      // FormIdentification is removed only when the tree has no text form type feature.
      POperator pOperator = ((PFolder)m_RootOperator)["Operator"] as POperator;
      if (!Globals.ContainsTextFormtypeFeature(m_RootOperator))
        pOperator.RemoveMember("FormIdentification");

      (((PFolder)pOperator)["DefaultFormType"] as PString).SetStringValue(m_FormName);

      PCollection Forms = ((PFolder)pOperator)["Forms"] as PCollection;
      // Every form except m_FormName is removed, and --i revisits the index after RemoveItem
      // shifts the rest down. Example: for forms A, B, C with m_FormName B, A goes at 0, B stays,
      // then C goes at index 1.
      for (int i = 0; i < Forms.Count; ++i)
      {
        if (0 != String.CompareOrdinal(Forms[i].Name, m_FormName))
        {
          Forms.RemoveItem(i);
          --i;
        }
      }

      PObject pParent = m_FieldCopy.Parent;
      // Walks up to the first ancestor that has RecoOperators and empties that collection. It then
      // trims sibling fields and table rows around the copy; only that first ancestor is handled.
      while (null != pParent)
      {
        if (null != pParent["RecoOperators"])
        {
          if (pParent != null)
          {
            (pParent["RecoOperators"] as PCollection).RemoveAllItems();

            // Is this a _Collection?
            if (m_FieldCopy.Parent.TestClass("_Collection"))
            {
              PCollection pCollection = m_FieldCopy.Parent as PCollection;

              for (int index = 0; index < pCollection.Count; ++index)
              {
                if (0 != String.CompareOrdinal(pCollection[index].Name, m_FieldCopy.Name))
                {
                  pCollection.RemoveItem(index);
                  --index;
                }
              }

              POperator Operator = pCollection.Parent as POperator;

              // Operator.Parent.Parent is the list holding the operator's parent, and every entry
              // with another name is removed.
              PCollection pFields = Operator.Parent.Parent as PCollection;
              if (null != pFields)
              {
                for (int index = 0; index < pFields.Count; ++index)
                {
                  if (0 != String.CompareOrdinal(pFields[index].Name, Operator.Parent.Name))
                  {
                    pFields.RemoveItem(index);
                    --index;
                  }
                }
              }
            }

            // If the result field is part of a table we should delete rows, not elements in a collection.
            // If a parent is a Collection, the field is part of a table, therefore we delete all other table elements.
            if (null != m_FieldCopy.Parent.Parent)
            {
              string ResultVariableName = m_FieldCopy.Parent.Name;

              // Table rows other than the one holding the field are removed by name.
              if (m_FieldCopy.Parent.Parent.TestClass("_Collection"))
              {
                PCollection pCollection = m_FieldCopy.Parent.Parent as PCollection;

                for (int RowIndex = 0; RowIndex < pCollection.Count; ++RowIndex)
                {
                  if (0 != String.CompareOrdinal(pCollection[RowIndex].Name, ResultVariableName)) // ResultObject.Parent is a collection, therefore we search for the variable name of the result partent in collection
                  {
                    pCollection.RemoveItem(RowIndex);
                    --RowIndex;
                  }
                }
              }
            }

            GC.KeepAlive(this);
            return true;
          }

          break;
        }

        pParent = pParent.Parent;
      }

      // Immer noch kein pRecoOutput passender RecoOperator gefunden (Not a Field)
      GC.KeepAlive(this);
      // Reached when no ancestor has RecoOperators; this still counts as success.
      return true;
    }

    bool WorkRootOperator( PImageWorkItem pImage )
    {
      if (null == m_RootOperator)
        return false;

      // Term runs before the run and again in the finally, so the clone is terminated on every
      // exit path, including failed checks.
      m_RootOperator.Term();

      try
      {
        if (!m_RootOperator.CheckRequirements())
          return false;

        if (!m_RootOperator.Init())
          return false;

        if (!m_RootOperator.Work(pImage, false))
          return false;
      }
      finally
      {
        m_RootOperator.Term();
      }

      // The output is read after Term; if it is not a PTagWorkItem, preparation fails.
      m_TagWorkItem = m_RootOperator.OutputWorkItem as PTagWorkItem;

      return (null != m_TagWorkItem);
    }

    bool CopyTextFormTypeFeature(PFolder TextFormTypeFeature, string m_FormName)
    {
      POperator pRoot = (POperator)m_RootOperator;
      PCollection Forms = ((PFolder)(((PFolder)pRoot)["Operator"] as POperator))["Forms"] as PCollection;

      // Forms is emptied, and a single FormRecoOperator named after the form, with its $ prefix,
      // is inserted in its place.
      if (!Forms.RemoveAllItems())
        return false;

      PFolder FormRecoOperator = Forms.InsertMember("FormRecoOperator", m_FormName) as PFolder;
      if (null == FormRecoOperator)
        return false;

      POperator FieldRegistration = TextFormTypeFeature["FieldRegistration"] as POperator;

      if (null != FieldRegistration)
      {
        // A clone of FieldRegistration, when present, is carried into the new form.
        POperator Registration = FieldRegistration.Clone() as POperator;
        if (!FormRecoOperator.InsertMember("FieldRegistration", Registration))
          return false;
      }

      PCollection SubformRecoOperators = FormRecoOperator["RecoOperators"] as PCollection;
      if (SubformRecoOperators == null)
        return false;

      PCollection RecoOperators = TextFormTypeFeature["RecoOperators"] as PCollection;
      if (null != RecoOperators)
      {
        for (int i = 0; i < RecoOperators.Count; ++i)
        {
          PObject pParentFieldOperator = RecoOperators[i];
          if (null != pParentFieldOperator)
          {
            // Only SubformRecoOperator entries are copied, as clones under their original names;
            // other entries are skipped.
            if (pParentFieldOperator.TestClass("SubformRecoOperator"))
            {
              PObject pSubformRecoOperator = (pParentFieldOperator as PFolder).Clone() as PObject;
              if (null != pSubformRecoOperator)
              {
                string name = pParentFieldOperator.Name;
                if (!SubformRecoOperators.InsertMember(name, pSubformRecoOperator))
                  return false;
              }
            }
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Builds a backslash-separated path from the root down, skipping unnamed nodes. For example,
    /// Operator\FormIdentification\Features\F1\Amount becomes Operator\Forms\$F1\Amount.
    /// </summary>
    static string GetObjectPath(PObject p)
    {
      List<string> list = new List<string>();
      PObject pObject = p;

      while (null != pObject)
      {
        if (pObject.Name.Length > 0)
          list.Add(pObject.Name);

        pObject = pObject.Parent;
      }

      int Size = list.Count;
      StringBuilder sb = new StringBuilder();

      for (int i = Size - 1; i >= 0; --i)
      {
        sb.Append(list[i]);
        if (i > 0)
          sb.Append("\\");
      }

      return sb.ToString().Replace("FormIdentification\\Features\\", "Forms\\$");
    }

    /// <summary>
    /// Follows the path one name at a time through the indexer, starting at root.
    /// </summary>
    static PObject GetObjectByPath(PObject root, string path)
    {
      char[] separator = "\\".ToCharArray();
      string[] path_items = path.Split(separator);
      int path_size = path_items.GetLength(0);

      PObject pObject = root;
      for (int i = 0; i < path_size; ++i)
      {
        pObject = pObject[path_items[i]];
      }

      return pObject;
    }

    #region memeber variables
    string m_FormName = null;
    POperator m_RootOperator = null;
    PFolder m_FieldCopy = null;
    PImageWorkItem m_SetupImage = null;
    PTagWorkItem m_TagWorkItem = null;
    #endregion

    #region IDisposable Members
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool bDispose)
    {
      if (bDispose)
      {
        Cleanup();

        GC.SuppressFinalize(this);
      }
      else
      {
        // Cleanup runs on both paths, and since it nulls each field, a repeated call does nothing
        // more.
        Cleanup();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
  }
}
