/*
 * Resolves the unmanaged pointer each wrapper holds into its engine object and maps engine objects
 * to wrapper classes. Set attaches a pointer and reports the object's memory use to the garbage
 * collector. MyDispose takes that report back and clears the pointer, so each Set is paired with
 * one MyDispose.
 */
using System;
using System.ComponentModel;
using stdapi;
namespace RecoStar
{
	public partial class PObject
	{
		internal unsafe CObject Engine => CObject.From(this.m_Pointer);

		[Category("PObject")]
		public string Name => this.Engine?.Name ?? string.Empty;

		public bool TestClass(string className)
		{
			CObject engine = this.Engine;
			return engine != null && engine.Class.Is(className);
		}

		[Browsable(false)]
		public unsafe ClassInfo ClassInfo
		{
			get
			{
				if (this.m_pClassInfo == null && this.Engine != null)
					this.m_pClassInfo = new ClassInfo((IClassInfo*)this.Engine.Class.Handle);
				return this.m_pClassInfo;
			}
		}

		internal unsafe void Set(IObject* pointer)
		{
			this.m_Pointer = pointer;
			// The amount is stored so that MyDispose removes exactly what was added here, whatever
			// GetMemoryPressure would report later.
			this.m_MemoryPressure = this.GetMemoryPressure();
			if (this.m_MemoryPressure > 0)
				GC.AddMemoryPressure(this.m_MemoryPressure);
		}

		internal unsafe void MyDispose(bool disposing)
		{
			if (disposing && this.m_pClassInfo != null)
			{
				this.m_pClassInfo.Dispose();
				this.m_pClassInfo = null;
			}
			if (this.m_MemoryPressure > 0)
				GC.RemoveMemoryPressure(this.m_MemoryPressure);
			this.m_MemoryPressure = 0;
			this.m_Pointer = null;
		}

		public virtual bool RemoveMember(string memberName)
		{
			return false;
		}

		/// <summary>
		/// Hands back the engine object as the wrapper class registered for its class name, or for the nearest base class.
		/// </summary>
		internal static unsafe PObject Wrap(CObject engine, PFolder parent)
		{
			if (engine == null)
				return null;
			PObject.AllocateConstructorInfos();
			PObject factory;
			// The search starts at the object's own class, so a registered subclass wins over its
			// base; null comes back when no class up the chain is registered.
			for (CClass c = engine.Class; c != null; c = c.Base)
			{
				if (PObject.m_FactoriesByStdApiClassName.TryGetValue(c.Name, out factory))
				{
					PObject wrapper = factory.CloneWrapper();
					wrapper.Set(engine.Handle);
					wrapper.SetParent(parent);
					return wrapper;
				}
			}
			return null;
		}
	}
}
