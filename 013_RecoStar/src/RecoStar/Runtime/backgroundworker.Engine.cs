namespace RecoStar.Runtime
{
public partial class BackgroundWorker
{
    /// <summary>
    /// Sets the phase and clears the cancel flag under the critical section, then starts or resumes the thread.
    /// </summary>
    private unsafe void RunWorkerAsync(RecoStar.Runtime.BackgroundState state, RecoStar.POperator op, RecoStar.PObject workItem)
    {
        m_Operator = op;
        m_WorkItem = workItem;
        byte* pThread = (byte*)m_pThread;
        RecoStar.Runtime.Module1.EnterCriticalSection((_RTL_CRITICAL_SECTION*)(pThread + 20));
        *(pThread + 44) = 0;
        *((int*)(pThread + 64)) = (int)state;
        RecoStar.Runtime.Module1.LeaveCriticalSection((_RTL_CRITICAL_SECTION*)(pThread + 20));
        StartThread();
    }

    private unsafe bool CreateWindow()
    {
        m_hWindow = RecoStar.Runtime.Module1.CreateMessageWindow(WindowProcedure);
        return null != m_hWindow;
    }

    /// <summary>
    /// Raises the event whose code a thread posted (message 1024) on the worker it names.
    /// </summary>
    private static unsafe void WindowProcedure(RecoStar.Runtime.HWND__* hWnd, uint message, ulong wParam, long lParam)
    {
        if (1024 == message)
            GetBackgroundWorker((RecoStar.Runtime.CThread*)lParam)?.RaiseEvent((uint)wParam);
    }

    /// <summary>
    /// The native thread's procedure for one phase: posts DoInit, DoWork or DoTerm (the state's value), runs the phase
    /// with the worker's message handler registered on this thread, updates the progress, returns to Idle and posts
    /// the phase's Completed event (state + 4), or its Canceled event (state + 8) when cancellation is pending.
    /// </summary>
    internal static unsafe void Run(RecoStar.Runtime.CThread* pThread)
    {
        BackgroundWorker worker = GetBackgroundWorker(pThread);
        RecoStar.Runtime.BackgroundState state = worker.State;
        worker.RegisterDefaultMessageHandler();
        worker.Invoke((uint)state);
        worker.Start(state);
        worker.UpdateProgress();
        worker.UnregisterDefaultMessageHandler();
        bool bCanceled = worker.CancellationPending;
        RecoStar.Runtime.Module1.EnterCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)pThread + 20));
        *((int*)((byte*)pThread + 64)) = (int)RecoStar.Runtime.BackgroundState.Idle;
        RecoStar.Runtime.Module1.LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)pThread + 20));
        worker.Invoke((uint)state + (bCanceled ? 8u : 4u));
    }
}

/// <summary>
/// Collects the messages of one run of a phase; registering starts a new run.
/// </summary>
internal class DefaultMessageHandler : RecoStar.MessageHandler
{
    internal RecoStar.MessageCollection m_Messages = new RecoStar.MessageCollection();

    public override bool Register()
    {
        m_Messages.Clear();
        return base.Register();
    }

    public override void OnMessage(RecoStar.Message message)
    {
        m_Messages.Add(message);
    }
}
}
