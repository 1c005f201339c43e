// Stand-in for the native RecoStar engine's message and progress reporting: not the real engine. Message handlers are
// registered per thread (a failure goes to the handlers of the thread that met it); every failure of the stand-in
// becomes a message with its category, id, description, source class and path; an operator's Work reports progress
// (attach thread, progress, detach thread) to the registered progress handler and counts in the batch of its thread.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RecoStar;
using stdapi;

internal static unsafe class Module1
{
	[ThreadStatic] private static List<IntPtr> t_MessageHandlers;
	private static IntPtr g_ProgressHandler;

	/// <summary>Whether the engine is ready to take a message handler.</summary>
	internal static bool IsStdApiLoaded() => NativeMethods.IsStdApiLoaded();

	internal static void* @new(ulong size) => (void*)Marshal.AllocHGlobal((IntPtr)(long)size);

	internal static void delete(void* p, ulong size) => Marshal.FreeHGlobal((IntPtr)p);

	/// <summary>Constructs the native handler in x around a handle of its own to the target of the given GC handle.</summary>
	internal static CInternalErrorHandler* ConstructInternalErrorHandler(CInternalErrorHandler* x, void* gcHandle)
	{
		x->m_Handler = IntPtr.Zero;
		x->m_Target = GCHandle.ToIntPtr(GCHandle.Alloc(GCHandle.FromIntPtr((IntPtr)gcHandle).Target));
		return x;
	}

	/// <summary>1 when the handler is registered on this thread (registering it again keeps one entry).</summary>
	internal static int StdApiRegisterMessageHandler(IMessageHandler* p)
	{
		t_MessageHandlers = t_MessageHandlers ?? new List<IntPtr>();
		if (!t_MessageHandlers.Contains((IntPtr)p))
			t_MessageHandlers.Add((IntPtr)p);
		return 1;
	}

	/// <summary>1 when the handler was registered on this thread, else 0.</summary>
	internal static int StdApiUnregisterMessageHandler(IMessageHandler* p) => t_MessageHandlers != null && t_MessageHandlers.Remove((IntPtr)p) ? 1 : 0;

	/// <summary>The wrapper registers one progress handler, which hands the progress on to its managed handlers.</summary>
	internal static void StdApiRegisterProgressHandler(IProgressHandler* p) => g_ProgressHandler = (IntPtr)p;

	/// <summary>Reports a message to the handlers registered on this thread, in the order they registered.</summary>
	internal static void Report(EMessageCategory category, EMessageId id, string description, CObject source)
	{
		if (t_MessageHandlers == null)
			return;
		foreach (IntPtr p in t_MessageHandlers.ToArray())
			((CInternalErrorHandler*)p)->OnMessage(category, id, description, source?.Class.Name ?? string.Empty, source?.ObjectPath ?? string.Empty);
	}

	/// <summary>Work items this thread's operator took and finished since its Init (the batch progress).</summary>
	[ThreadStatic] internal static int t_WorkItems, t_WorkItemsDone;

	/// <summary>An operator's Init starts a batch; its Work takes a work item and reports attach thread and progress.</summary>
	internal static void BeginStep(CObject op, string step)
	{
		if (step == "Init")
			t_WorkItems = t_WorkItemsDone = 0;
		if (step != "Work")
			return;
		t_WorkItems++;
		if (g_ProgressHandler != IntPtr.Zero)
		{
			ProgressHandler.OnAttachThread(op.ObjectPath);
			ProgressHandler.OnProgress(op.ObjectPath);
		}
	}

	/// <summary>A Work that succeeded finishes its work item; every Work reports detach thread.</summary>
	internal static void EndStep(CObject op, string step, bool done)
	{
		if (step != "Work")
			return;
		if (done)
			t_WorkItemsDone++;
		if (g_ProgressHandler != IntPtr.Zero)
			ProgressHandler.OnDetachThread(op.ObjectPath);
	}
}

namespace stdapi
{
	internal partial class CObject
	{
		internal string ObjectPath => Parent == null ? Name : Parent.ObjectPath + "/" + Name;

		/// <summary>Fails as an error of the given id, with source as the message's source (none when null).</summary>
		internal static bool Fail(EMessageId id, CObject source, string format, params object[] args)
		{
			LastError = string.Format(format, args);
			Module1.Report(EMessageCategory.Error, id, LastError, source);
			return false;
		}
	}
}
