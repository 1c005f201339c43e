/*
 * Holds one project parsed from an XML string together with its root operator. It hands that
 * operator out as a raw native interface pointer, or sets named parameters on it from strings.
 * CreateOperator must succeed before GetOperator returns non-null or SetParameter can be used.
 * Close, FreeOperator and Dispose all release both objects, the operator first.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Diagnostics.CodeAnalysis;

namespace RecoStar.Parameter.Imaging
{
  public class ImageFile : IDisposable
  {
    public ImageFile()
    {
      m_Project = null;
      m_Operator = null;
    }

    void Cleanup()
    {
      FreeOperator();
    }

    public virtual void Close()
    {
      FreeOperator();
    }
    
    [return: MarshalAs(UnmanagedType.I1)]
    internal bool CreateOperator(
      string xml)
    {
      // Releases any previously loaded project first, so a failed parse leaves no earlier operator
      // behind.
      Close();

      PProject project = PProject.FromString(xml);
      // The project is stored before the checks, so FreeOperator can dispose it even when this
      // method returns false.
      m_Project = project;

      if (project == null)
        return false;

      POperator pOperator = project.Operator;

      m_Operator = pOperator;

      if (pOperator == null)
        return false;

      return pOperator.CheckRequirements();
    }

    internal unsafe stdapi.IOperator* GetOperator()
    {
      POperator op = m_Operator;
      if (op == null)
        return null;
      else
        return (stdapi.IOperator*)(void*)(IntPtr)op.Get();
    }

    internal void FreeOperator()
    {
      POperator opRoot = m_Operator;
      if (opRoot != null)
      {
        // Term runs on the operator before the project it came from is disposed.
        opRoot.Term();
        m_Operator = null;
      }
      PProject project = m_Project;
      if (project != null)
      {
        ((IDisposable)project).Dispose();
        m_Project = null;
      }
    }

    [return: MarshalAs(UnmanagedType.I1)]
    internal bool SetParameter(
      string parameterName, string value)
    {
      POperator Operator = m_Operator;
      // m_Operator is indexed without a null check, so a successful CreateOperator must come
      // first. False means the name is missing or is not a PParameter.
      PParameter Parameter = Operator[parameterName] as PParameter;
      if (null == Parameter)
        return false;

      return Parameter.SetStringValue(value);
    }

    #region IDisposable Members
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] 
    bool disposing)
    {
      // Only disposing true does any work; the class declares no finalizer of its own.
      if (disposing)
      {
        Cleanup();
        GC.SuppressFinalize(this);
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion

    #region members
    internal PProject m_Project;
    internal POperator m_Operator; // Root Operator of the project
    #endregion
  }

}
