// Stand-in for the Windows and engine runtime that RecoStar's background worker was written over: not the real
// runtime. A CThread keeps the layout the worker reads (batch progress at 4, critical section at 20, cancel flag at 44,
// stop flag at 45, resumed at 56, created at 60, state at 64) and runs a real thread that sleeps until it is resumed,
// then runs one phase through the worker and sleeps again. A critical section is a lock; a message window is a queue
// that a thread of its own delivers, in order, to the window procedure.
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Threading;

namespace RecoStar.Runtime
{
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct CBatchProgressInfo
	{
		internal int m_Count, m_Completed;
	}

	/// <summary>Holds the GC handle of the lock.</summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct _RTL_CRITICAL_SECTION
	{
		internal IntPtr m_Lock;
	}

	[StructLayout(LayoutKind.Explicit, Size = 68)]
	internal struct CThread
	{
		[FieldOffset(4)] internal CBatchProgressInfo m_Progress;
		[FieldOffset(20)] internal _RTL_CRITICAL_SECTION m_CriticalSection;
		[FieldOffset(44)] internal byte m_Cancel;
		[FieldOffset(45)] internal byte m_Stop;
		[FieldOffset(48)] internal IntPtr m_Runtime;
		[FieldOffset(56)] internal int m_Resumed;
		[FieldOffset(60)] internal int m_Created;
		[FieldOffset(64)] internal int m_State;
	}

	internal struct HWND__
	{
		internal int unused;
	}

	internal struct HINSTANCE__
	{
		internal int unused;
	}

	internal unsafe delegate void WNDPROC(HWND__* hWnd, uint message, ulong wParam, long lParam);

	internal static unsafe class Module1
	{
		/// <summary>The thread of a CThread and the event that resumes it; it is also the CThread's lock.</summary>
		private sealed class Runtime
		{
			internal Thread Thread;
			internal readonly AutoResetEvent Resume = new AutoResetEvent(false);
		}

		private sealed class Window
		{
			internal readonly BlockingCollection<ulong[]> Queue = new BlockingCollection<ulong[]>();
			internal WNDPROC Procedure;
		}

		private static T Target<T>(IntPtr handle) => (T)GCHandle.FromIntPtr(handle).Target;

		internal static void* @new(ulong size) => (void*)Marshal.AllocHGlobal((IntPtr)(long)size);

		internal static void delete(void* p) => Marshal.FreeHGlobal((IntPtr)p);

		internal static void EnterCriticalSection(_RTL_CRITICAL_SECTION* cs) => Monitor.Enter(Target<object>(cs->m_Lock));

		internal static void LeaveCriticalSection(_RTL_CRITICAL_SECTION* cs) => Monitor.Exit(Target<object>(cs->m_Lock));

		/// <summary>Constructs the thread object in p: idle, no thread yet, its lock made.</summary>
		internal static CThread* ConstructThread(CThread* p)
		{
			*p = default(CThread);
			p->m_Runtime = p->m_CriticalSection.m_Lock = GCHandle.ToIntPtr(GCHandle.Alloc(new Runtime()));
			return p;
		}

		/// <summary>Creates the thread, suspended.</summary>
		internal static bool CreateThread(CThread* p)
		{
			IntPtr self = (IntPtr)p;
			Target<Runtime>(p->m_Runtime).Thread = new Thread(() => Run((CThread*)self)) { IsBackground = true };
			p->m_Created = 1;
			return true;
		}

		/// <summary>Resumes the thread: it runs the worker's next phase.</summary>
		internal static bool ResumeThread(CThread* p)
		{
			Runtime r = Target<Runtime>(p->m_Runtime);
			lock (r)
				p->m_Resumed = 1;
			if (!r.Thread.IsAlive)
				r.Thread.Start();
			r.Resume.Set();
			return true;
		}

		private static readonly ConcurrentDictionary<IntPtr, bool> g_Running = new ConcurrentDictionary<IntPtr, bool>();

		private static void Run(CThread* p)
		{
			Runtime r = Target<Runtime>(p->m_Runtime);
			while (r.Resume.WaitOne() && p->m_Stop == 0)
			{
				lock (r)
					p->m_Resumed = 0;
				g_Running[(IntPtr)p] = true;
				BackgroundWorker.Run(p);
				g_Running.TryRemove((IntPtr)p, out bool _);
			}
		}

		/// <summary>The engine's abort: every thread running a phase gets its cancel flag.</summary>
		internal static void Abort()
		{
			foreach (IntPtr p in g_Running.Keys)
				lock (Target<Runtime>(((CThread*)p)->m_Runtime))
					((CThread*)p)->m_Cancel = 1;
		}

		/// <summary>Stops the thread and waits for it to end.</summary>
		internal static void StopThread(CThread* p, uint exitCode)
		{
			Runtime r = Target<Runtime>(p->m_Runtime);
			p->m_Stop = 1;
			r.Resume.Set();
			if (r.Thread != null && r.Thread.IsAlive && r.Thread != Thread.CurrentThread)
				r.Thread.Join();
		}

		/// <summary>Destroys the thread object's lock and runtime.</summary>
		internal static void DestroyThread(CThread* p)
		{
			GCHandle.FromIntPtr(p->m_Runtime).Free();
			p->m_Runtime = p->m_CriticalSection.m_Lock = IntPtr.Zero;
		}

		/// <summary>Refreshes the batch progress from the engine's count of the calling thread's work items.</summary>
		internal static void UpdateBatchProgress(CBatchProgressInfo* info)
		{
			info->m_Count = global::Module1.t_WorkItems;
			info->m_Completed = global::Module1.t_WorkItemsDone;
		}

		internal static HWND__* CreateMessageWindow(WNDPROC procedure)
		{
			Window w = new Window { Procedure = procedure };
			HWND__* hWnd = (HWND__*)GCHandle.ToIntPtr(GCHandle.Alloc(w));
			new Thread(() =>
			{
				foreach (ulong[] m in w.Queue.GetConsumingEnumerable())
					w.Procedure(hWnd, (uint)m[0], m[1], (long)m[2]);
			}) { IsBackground = true }.Start();
			return hWnd;
		}

		internal static int PostMessageA(HWND__* hWnd, uint message, ulong wParam, long lParam)
		{
			Target<Window>((IntPtr)hWnd).Queue.Add(new[] { message, wParam, (ulong)lParam });
			return 1;
		}

		/// <summary>WM_CLOSE (16) closes the window: what was posted before is still delivered, nothing after.</summary>
		internal static long SendMessageA(HWND__* hWnd, uint message, ulong wParam, long lParam)
		{
			Window w = Target<Window>((IntPtr)hWnd);
			if (message == 16)
				w.Queue.CompleteAdding();
			else
				w.Procedure(hWnd, message, wParam, lParam);
			return 0;
		}

		internal static int CloseHandle(void* handle)
		{
			GCHandle.FromIntPtr((IntPtr)handle).Free();
			return 1;
		}
	}
}
