/*
 * Drives an operator's Init, Work and Term steps for a worker that owns a native thread block and
 * a window, and reports outcomes through .NET events. The constructor allocates and constructs the
 * 68-byte native thread block. StartThread then creates the window through Register, and creates
 * and resumes that thread. Start runs one operator step for a given BackgroundState and refreshes
 * the message list, while TellFailure and UpdateProgress post numeric codes to the window through
 * Invoke, and RaiseEvent turns such a code into the matching event. A static registry keyed by the
 * native thread address maps that address back to its worker, and CloseHandles, Dispose and
 * FinalizeNow stop the thread and close the window.
 */
namespace RecoStar.Runtime
{
public partial class BackgroundWorker : System.ComponentModel.Component
{
    #region BackgroundWorker member variables

    /// <summary>
    /// Codes posted as wParam through Invoke and mapped to events by RaiseEvent(uint); the values
    /// 4, 8 and 12 are not members, so RaiseEvent ignores them.
    /// </summary>
    private enum wParamResults
    {
        wPR_DoInit = 1,
        wPR_DoWork = 2,
        wPR_DoTerm = 3,
        wPR_InitCompleted = 5,
        wPR_WorkCompleted = 6,
        wPR_TermCompleted = 7,
        wPR_InitCaneled = 9,
        wPR_WorkCanceled = 10,
        wPR_TermCanceled = 11,
        wPR_ProgressFailed = 13,
        wPR_ProgressChanged = 14,
    }

    /// <summary>
    /// Backing delegates for the eleven public events; each stays null until a handler is added,
    /// and RaiseEvent skips null ones.
    /// </summary>
    private System.EventHandler m_DoInitHandler;
    private System.EventHandler m_DoWorkHandler;
    private System.EventHandler m_DoTermHandler;
    private System.EventHandler m_InitCompletedHandler;
    private System.EventHandler m_WorkCompletedHandler;
    private System.EventHandler m_TermCompletedHandler;
    private System.EventHandler m_InitCanceledHandler;
    private System.EventHandler m_WorkCanceledHandler;
    private System.EventHandler m_TermCanceledHandler;
    private System.EventHandler m_ProgressFailedHandler;
    private System.EventHandler m_ProgressChangedHandler;
    /// <summary>
    /// Cached copies of the native progress counters; both start at -1 and are refreshed only by
    /// UpdateProgress, and only when either native value differs.
    /// </summary>
    public int m_WorkItemCount;
    public int m_WorkItemsCompleted;
    /// <summary>
    /// Passed to POperator.Work as its second argument on each Working step.
    /// </summary>
    private bool m_IntermediateResults;
    /// <summary>
    /// Collects raw messages; PublishMessages formats its m_Messages into the list below.
    /// </summary>
    private RecoStar.Runtime.DefaultMessageHandler m_MessageHandler;
    /// <summary>
    /// Replaced as a whole by PublishMessages rather than appended to; GetMessages returns
    /// whichever list is current at the time of the call.
    /// </summary>
    private System.Collections.Generic.List<string> m_Messages;
    /// <summary>
    /// Set by InitAsync and reused by WorkAsync, TermAsync and Start; Start calls methods on it for
    /// every non-idle state, so it must be set before Start runs a step.
    /// </summary>
    private RecoStar.POperator m_Operator;
    /// <summary>
    /// The item for the current Working step; InitAsync and TermAsync clear it.
    /// </summary>
    private RecoStar.PObject m_WorkItem;

    /// <summary>
    /// Native thread block of 68 bytes owned by this worker: allocated in the constructor, freed in
    /// StopThread, and its address is both the registry key and the lParam of posted messages.
    /// </summary>
    private unsafe RecoStar.Runtime.CThread* m_pThread;
    private unsafe RecoStar.Runtime.HINSTANCE__* m_hInstance;
    /// <summary>
    /// Window created by Register on the first StartThread; Invoke posts to it and CloseHandles
    /// closes it.
    /// </summary>
    private unsafe RecoStar.Runtime.HWND__* m_hWindow;

    /// <summary>
    /// Shared by every worker in the process; null until the first Register creates it.
    /// </summary>
    internal static
       System.Collections.Generic.Dictionary<long, RecoStar.Runtime.BackgroundWorker> g_BackgroundWorkerRegistry;

    #endregion // BackgroundWorker member variables

    #region Public properties

    /// <summary>
    /// Reads the byte at offset 44 of the native block while holding the critical section at offset
    /// 20, so the read cannot interleave with other code holding that lock; any nonzero byte counts
    /// as true. Needs a non-null m_pThread.
    /// </summary>
    public unsafe bool CancellationPending
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get
        {
            RecoStar.Runtime.CThread* pCritSection;
            RecoStar.Runtime.CThread* pThread = m_pThread;

            pCritSection =
               ((RecoStar.Runtime.CThread*)
                  ((byte*)pThread + 20));
            RecoStar.Runtime.Module1.EnterCriticalSection((_RTL_CRITICAL_SECTION*)pCritSection);

            bool bCancel = 0 != (*((byte*)pThread + 44));

            RecoStar.Runtime.Module1.LeaveCriticalSection((_RTL_CRITICAL_SECTION*)pCritSection);

            return bCancel;
        }
    }

    /// <summary>
    /// Uses the same lock; the int at offset 64 is the value State exposes, so IsBusy is false only
    /// when State is Idle (0) and true for any other value.
    /// </summary>
    public unsafe bool IsBusy
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get
        {
            RecoStar.Runtime.CThread* pCritSection;
            RecoStar.Runtime.CThread* pThread = m_pThread;

            pCritSection =
               ((RecoStar.Runtime.CThread*)
                  ((byte*)pThread + 20));
            RecoStar.Runtime.Module1.EnterCriticalSection((_RTL_CRITICAL_SECTION*)pCritSection);

            bool bBusy;
            if (0 == (*((int*)((byte*)pThread + 64))))
            {
                bBusy = (false);
            }
            else
            {
                bBusy = (true);
            }

            RecoStar.Runtime.Module1.LeaveCriticalSection((_RTL_CRITICAL_SECTION*)pCritSection);

            return bBusy;
        }
    }

    /// <summary>
    /// Casts the int at offset 64 to BackgroundState under the lock at offset 20; a value outside 0
    /// to 3 comes back as an unnamed enum value.
    /// </summary>
    public unsafe RecoStar.Runtime.BackgroundState State
    {
        get
        {
            RecoStar.Runtime.CThread* pCritSection;
            RecoStar.Runtime.CThread* pThread = m_pThread;

            pCritSection =
               ((RecoStar.Runtime.CThread*)
                  ((byte*)pThread + 20));
            RecoStar.Runtime.Module1.EnterCriticalSection((_RTL_CRITICAL_SECTION*)pCritSection);

            RecoStar.Runtime.BackgroundState state = (RecoStar.Runtime.BackgroundState)(*((int*)((byte*)pThread + 64)));

            RecoStar.Runtime.Module1.LeaveCriticalSection((_RTL_CRITICAL_SECTION*)pCritSection);

            return state;
        }
    }

    public RecoStar.POperator Operator
    {
        get
        {
            return m_Operator;
        }
    }

    /// <summary>
    /// Both capability flags are constants and always report true.
    /// </summary>
    public bool WorkerReportsProgerss
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get
        {
            return true;
        }
    }

    public bool WorkerSupportsCancellation
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Read by Start on each Working step, so a change takes effect from the next Work call.
    /// </summary>
    public bool IntermediateResults
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get
        {
            return m_IntermediateResults;
        }
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        set
        {
            m_IntermediateResults = value;
        }
    }

    /// <summary>
    /// -1 until UpdateProgress first copies the native counters.
    /// </summary>
    public int WorkItemsCompleted
    {
        get
        {
            return m_WorkItemsCompleted;
        }
    }

    public int WorkItemCount
    {
        get
        {
            return m_WorkItemCount;
        }
    }

    #endregion // Public properties

    #region Public methods

    /// <summary>
    /// Stores the operator for later steps and clears any work item before starting the
    /// Initializing step through RunWorkerAsync.
    /// </summary>
    public void InitAsync(RecoStar.POperator op)
    {
        m_Operator = op;
        m_WorkItem = null;
        this.RunWorkerAsync((RecoStar.Runtime.BackgroundState)
           RecoStar.Runtime.BackgroundState.Initializing, op, null);
    }

    /// <summary>
    /// Reuses the operator stored by InitAsync; the item stays in m_WorkItem for Start to pass to
    /// Work.
    /// </summary>
    public void WorkAsync(RecoStar.PObject wi)
    {
        m_WorkItem = wi;
        this.RunWorkerAsync((RecoStar.Runtime.BackgroundState)
           RecoStar.Runtime.BackgroundState.Working, m_Operator, wi);
    }

    /// <summary>
    /// Clears the work item and starts the Terminating step with the stored operator.
    /// </summary>
    public void TermAsync()
    {
        m_WorkItem = null;
        this.RunWorkerAsync((RecoStar.Runtime.BackgroundState)
           RecoStar.Runtime.BackgroundState.Terminating, m_Operator, null);
    }

    /// <summary>
    /// Does nothing if the constructor got no native block. The first call creates the window and
    /// registers this worker; later calls skip that because m_hWindow is already set.
    /// </summary>
    public unsafe void StartThread()
    {
        if (null == m_pThread)
        {
            return;
        }
        if (null == m_hWindow)
        {
            // Called only while no window exists; the thread is created and resumed whatever
            // Register returns.
            Register();
        }
        RecoStar.Runtime.CThread* pThread = m_pThread;

        // The int at offset 60 marks the thread as already created; CreateThread is only called to create
        // it when that mark is zero.
        bool bCreated = 0 != (*((int*)((byte*)pThread + 60)));
        if (true == bCreated ||
           (true == 
            RecoStar.Runtime.Module1.CreateThread(pThread)))
        {
            // The int at offset 56 marks the thread as already resumed; ResumeThread is only called when it
            // is not.
            bool bResumed =
               0 != (*((int*)((byte*)pThread + 56)));
            // The byte at offset 45 is cleared only when the thread exists and has been resumed; a
            // false result from CreateThread or ResumeThread leaves it as it was.
            if (true == bResumed ||
               (true == 
                RecoStar.Runtime.Module1.ResumeThread(pThread)))
            {
                *((byte*)pThread + 45) = (0);
            }
        }
    }

    /// <summary>
    /// Stops the native thread with the given exit code, then destroys and frees the block and
    /// nulls m_pThread, so a second call does nothing.
    /// </summary>
    public unsafe void StopThread(int exitCode)
    {
        RecoStar.Runtime.CThread* pThread = m_pThread;

        if (null != pThread)
        {
            // The exit code is reinterpreted as unsigned: the -1 that CloseHandles passes becomes
            // 4294967295.
            RecoStar.Runtime.Module1.StopThread(
               pThread, (uint)exitCode);
            // The field is read again after StopThread returns, and nothing is released if it has become
            // null in the meantime.
            RecoStar.Runtime.CThread* pCurrent = m_pThread;

            if (null != pCurrent)
            {
                RecoStar.Runtime.Module1.DestroyThread(pCurrent);
                RecoStar.Runtime.Module1.delete(
                   (void*)
                      pCurrent);
            }
            m_pThread = null;
        }
    }

    /// <summary>
    /// Returns the list last set by PublishMessages, empty before the first publish, as a reference
    /// rather than a copy.
    /// </summary>
    public System.Collections.Generic.List<string> GetMessages()
    {
        return m_Messages;
    }

    #endregion // Public methods

    #region Protected methods

    /// <summary>
    /// With disposing true, Unregister removes the registry entry and then calls CloseHandles when
    /// the registry exists; on the finalizer path only CloseHandles runs and the static registry is
    /// left untouched.
    /// </summary>
    protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
        if (true == disposing)
        {
            Unregister();
        }
        else
        {
            this.CloseHandles();
        }
    }

    #endregion // Protected methods

    #region BackroundWorker implementation

    /// <summary>
    /// Starts with no handlers, counters at -1 and an empty message list, and allocates the native
    /// block; the window is made later by StartThread.
    /// </summary>
    public unsafe BackgroundWorker()
    {
        m_DoInitHandler = null;
        m_DoWorkHandler = null;
        m_DoTermHandler = null;
        m_InitCompletedHandler = null;
        m_WorkCompletedHandler = null;
        m_TermCompletedHandler = null;
        m_InitCanceledHandler = null;
        m_WorkCanceledHandler = null;
        m_TermCanceledHandler = null;
        m_ProgressFailedHandler = null;
        m_ProgressChangedHandler = null;
        // -1 differs from any real count, so the first UpdateProgress call that sees native counts
        // such as 5 and 0 always posts ProgressChanged.
        m_WorkItemCount = -1;
        m_WorkItemsCompleted = -1;
        m_IntermediateResults = false;
        m_MessageHandler =
           new RecoStar.Runtime.DefaultMessageHandler();
        m_Messages =
           new System.Collections.Generic.List<string>
              ();
        m_Operator = null;
        m_WorkItem = null;
        // If allocation yields null, m_pThread stays null; StartThread, StopThread and
        // UpdateProgress then do nothing.
        RecoStar.Runtime.CThread* pMemory =
           ((RecoStar.Runtime.CThread*)
              RecoStar.Runtime.Module1.@new(
                 (uint)
                    68));

        bool bConstructed =
           false;
        RecoStar.Runtime.CThread* pThread;

        // If ConstructThread throws, the finally block frees the raw memory, so a failed construction does not
        // leak the 68 bytes.
        try
        {
            if (null == pMemory)
            {
                pThread = null;
            }
            else
            {
                pThread = RecoStar.Runtime.Module1.ConstructThread(pMemory);
            }
            bConstructed =
               true;
        }
        finally
        {
            if (!bConstructed)
            {
                RecoStar.Runtime.Module1.delete(
                   (void*)
                      pMemory);
            }
        }
        m_pThread = pThread;
        m_hInstance = null;
        m_hWindow = null;
    }

    /// <summary>
    /// Returns false without changes when a window already exists or CreateWindow fails. Otherwise
    /// it adds this worker under its native thread address, and Dictionary.Add throws if that
    /// address is already a key.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    private unsafe bool Register()
    {
        // Pull out an internal window
        if (null != m_hWindow)
        {
            return false;
        }
        if (false == CreateWindow())
        {
            return false;
        }

        // Create the global registry if it does not exist yet
        if (null == g_BackgroundWorkerRegistry)
            g_BackgroundWorkerRegistry =
               new
                  System.Collections.Generic.Dictionary
                     <long, RecoStar.Runtime.BackgroundWorker>();

        // Register self within the registry
        g_BackgroundWorkerRegistry.Add(
           (long)
              m_pThread, this);
        return true;
    }

    /// <summary>
    /// Removes the entry before CloseHandles, because CloseHandles calls StopThread, which nulls
    /// m_pThread, the value the key is computed from.
    /// </summary>
    private unsafe void Unregister()
    {
        if (null != g_BackgroundWorkerRegistry)
        {
            if (true ==
                g_BackgroundWorkerRegistry.ContainsKey(
                   (long)
                      m_pThread))
                g_BackgroundWorkerRegistry.Remove(
                   (long)
                      m_pThread);
            this.CloseHandles();
        }
    }

    /// <summary>
    /// Maps a native thread address, such as the lParam posted by Invoke, back to its worker, or
    /// returns null if none is registered; the registry must already have been created by Register.
    /// </summary>
    internal static unsafe BackgroundWorker GetBackgroundWorker(RecoStar.Runtime.CThread* pThread)
    {
        if (true == g_BackgroundWorkerRegistry.ContainsKey((long)pThread))
        {
            return g_BackgroundWorkerRegistry[(long)pThread];
        }

        return null;
    }

    /// <summary>
    /// Forwards to DefaultMessageHandler, whose collected messages are what PublishMessages
    /// formats.
    /// </summary>
    internal void RegisterDefaultMessageHandler()
    {
        m_MessageHandler.Register();
    }

    internal void UnregisterDefaultMessageHandler()
    {
        m_MessageHandler.Unregister();
    }

    /// <summary>
    /// Posts message 1024 to this worker's window with the result code as wParam and the native
    /// thread address as lParam; PostMessageA queues the message and returns without waiting for it
    /// to be handled.
    /// </summary>
    internal unsafe void Invoke(uint wParam)
    {
        RecoStar.Runtime.Module1.PostMessageA(
           (RecoStar.Runtime.HWND__*)
              m_hWindow, 1024,
              (uint)
                 wParam, (long)
                    m_pThread);
    }

    /// <summary>
    /// Messages are published before the failure code is posted, so the list is already updated
    /// when the code is queued.
    /// </summary>
    internal void TellFailure()
    {
        this.PublishMessages();
        Invoke((uint)wParamResults.wPR_ProgressFailed);
    }

    /// <summary>
    /// Refreshes the native progress info and posts ProgressChanged only when the item count or
    /// completed count differs from the cached values.
    /// </summary>
    internal unsafe void UpdateProgress()
    {
        RecoStar.Runtime.CThread* pThread = m_pThread;

        if (null != pThread)
        {
            // Asks native code to update the progress info at offset 4 of the thread block before
            // its first two ints are compared.
            RecoStar.Runtime.Module1.UpdateBatchProgress(
               (RecoStar.Runtime.CBatchProgressInfo*)((byte*)pThread + 4));
            RecoStar.Runtime.CThread* pCurrent = m_pThread;

            RecoStar.Runtime.CThread* pInfoStart =
               ((RecoStar.Runtime.CThread*)
                  ((byte*)pCurrent + 4));
            RecoStar.Runtime.CBatchProgressInfo* pInfo =
               ((RecoStar.Runtime.CBatchProgressInfo*)pInfoStart);
            bool bChanged;

            // Example: cached -1/-1 against native 10/0 differ, so both are copied and
            // ProgressChanged is posted; a later call seeing 10/0 posts nothing, and 10/1 posts
            // again.
            if (m_WorkItemCount != (*((int*)pInfo)) ||
                m_WorkItemsCompleted !=
                (*((int*)((byte*)pInfoStart + 4))))
            {
                bChanged = (true);
            }
            else
            {
                bChanged = (false);
            }
            if (true == bChanged)
            {
                m_WorkItemCount =
                   (*((int*)pInfoStart));
                // Offset 8 from the block start is the same int as offset 4 within the info, the
                // one compared above.
                m_WorkItemsCompleted =
                   (*((int*)((byte*)pCurrent + 8)));

                Invoke((uint)wParamResults.wPR_ProgressChanged);
            }
        }
    }

    /// <summary>
    /// Selects the handler for a wParamResults code and invokes it on the calling thread; any value
    /// not in the enum raises nothing.
    /// </summary>
    internal void RaiseEvent(uint wParam)
    {
        switch (((wParamResults)
           wParam))
        {
        case wParamResults.wPR_DoInit:
            RaiseEvent(m_DoInitHandler);
            break;
        case wParamResults.wPR_DoWork:
            RaiseEvent(m_DoWorkHandler);
            break;
        case wParamResults.wPR_DoTerm:
            RaiseEvent(m_DoTermHandler);
            break;
        case wParamResults.wPR_InitCompleted:
            RaiseEvent(m_InitCompletedHandler);
            break;
        case wParamResults.wPR_WorkCompleted:
            RaiseEvent(m_WorkCompletedHandler);
            break;
        case wParamResults.wPR_TermCompleted:
            RaiseEvent(m_TermCompletedHandler);
            break;
        case wParamResults.wPR_InitCaneled:
            RaiseEvent(m_InitCanceledHandler);
            break;
        case wParamResults.wPR_WorkCanceled:
            RaiseEvent(m_WorkCanceledHandler);
            break;
        case wParamResults.wPR_TermCanceled:
            RaiseEvent(m_TermCanceledHandler);
            break;
        case wParamResults.wPR_ProgressFailed:
            RaiseEvent(m_ProgressFailedHandler);
            break;
        case wParamResults.wPR_ProgressChanged:
            RaiseEvent(m_ProgressChangedHandler);
            break;
        }
    }

    /// <summary>
    /// Invokes the handler with this worker as sender and null EventArgs, so handlers must not
    /// dereference e.
    /// </summary>
    internal void RaiseEvent(System.EventHandler pEvent)
    {
        if (null != pEvent)
        {
            pEvent(this,
                   (System.EventArgs)
                      null);
        }
    }

    /// <summary>
    /// Runs one operator step for the given state and refreshes the message list. Failures go
    /// through TellFailure, which also publishes, but success posts no event from here, and Idle
    /// does nothing.
    /// </summary>
    internal void Start(RecoStar.Runtime.BackgroundState state)
    {
        switch (((RecoStar.Runtime.BackgroundState)
           state))
        {
        case RecoStar.Runtime.BackgroundState.Initializing:
            {
                // Init runs only if CheckRequirements returned true; a false result from either
                // one ends in the same failure code.
                if (false == m_Operator.CheckRequirements())
                {
                    TellFailure();
                }
                else if (false == m_Operator.Init())
                {
                    TellFailure();
                }
                else
                {
                    PublishMessages();
                }
            }
            break;
        case RecoStar.Runtime.BackgroundState.Working:
            {
                // Passes the item stored by WorkAsync and the current IntermediateResults flag.
                if (false == 
                    m_Operator.Work(m_WorkItem, m_IntermediateResults))
                {
                    TellFailure();
                }
                else
                {
                    PublishMessages();
                }
            }
            break;
        case RecoStar.Runtime.BackgroundState.Terminating:
            {
                // The return value of Term is not examined, so this step always publishes and
                // never posts a failure.
                m_Operator.Term();
                PublishMessages();
            }
            break;
        }
    }

    /// <summary>
    /// Replaces rather than appends, so each step's formatted list supersedes the one before.
    /// </summary>
    internal void PublishMessages()
    {
        m_Messages = MessageFormater.GetMessageList(m_MessageHandler.m_Messages);
    }

    /// <summary>
    /// Stops the thread first. It then sends message 16 to the window and waits for it to be
    /// handled, since SendMessageA is synchronous, before closing the handle and nulling the field;
    /// with both fields null, a repeat call does nothing.
    /// </summary>
    internal unsafe void CloseHandles()
    {
        StopThread(-1);

        RecoStar.Runtime.HWND__* pWindow = m_hWindow;
        if (null != pWindow)
        {
            RecoStar.Runtime.Module1.SendMessageA(
               pWindow, 16, 0, 0);
            RecoStar.Runtime.Module1.CloseHandle(
               (void*)
                  m_hWindow);
            m_hWindow = null;
        }
    }

    /// <summary>
    /// Add and remove carry MethodImplOptions.Synchronized, which locks this instance, so
    /// concurrent subscriptions to any of these events cannot lose one another's changes. Raised by
    /// RaiseEvent for code 1.
    /// </summary>
    public event System.EventHandler DoInit
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            this.m_DoInitHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            this.m_DoInitHandler -= value;
        }
    }

    /// <summary>
    /// Copies the delegate to a local before the null check, so a handler removed on another thread
    /// between the check and the call cannot cause a null invocation.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    protected void raise_DoInit(object i1, System.EventArgs i2)
    {
        System.EventHandler changed = this.m_DoInitHandler;
        if (changed != null)
        {
            changed(i1, i2);
        }
    }

    /// <summary>
    /// Raised by RaiseEvent for code 2.
    /// </summary>
    public event System.EventHandler DoWork
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            this.m_DoWorkHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            this.m_DoWorkHandler -= value;
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected void raise_DoWork(object i1, System.EventArgs i2)
    {
        System.EventHandler changed = this.m_DoWorkHandler;
        if (changed != null)
        {
            changed(i1, i2);
        }
    }

    /// <summary>
    /// Raised by RaiseEvent for code 3.
    /// </summary>
    public event System.EventHandler DoTerm
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            this.m_DoTermHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            this.m_DoTermHandler -= value;
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected void raise_DoTerm(object i1, System.EventArgs i2)
    {
        System.EventHandler changed = this.m_DoTermHandler;
        if (changed != null)
        {
            changed(i1, i2);
        }
    }

    /// <summary>
    /// Raised by RaiseEvent for code 5.
    /// </summary>
    public event System.EventHandler InitCompleted
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            this.m_InitCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            this.m_InitCompletedHandler -= value;
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected void raise_InitCompleted(object i1, System.EventArgs i2)
    {
        System.EventHandler changed = this.m_InitCompletedHandler;
        if (changed != null)
        {
            changed(i1, i2);
        }
    }

    /// <summary>
    /// Raised by RaiseEvent for code 6.
    /// </summary>
    public event System.EventHandler WorkCompleted
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            this.m_WorkCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            this.m_WorkCompletedHandler -= value;
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected void raise_WorkCompleted(object i1, System.EventArgs i2)
    {
        System.EventHandler changed = this.m_WorkCompletedHandler;
        if (changed != null)
        {
            changed(i1, i2);
        }
    }

    /// <summary>
    /// Raised by RaiseEvent for code 7.
    /// </summary>
    public event System.EventHandler TermCompleted
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            this.m_TermCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            this.m_TermCompletedHandler -= value;
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected void raise_TermCompleted(object i1, System.EventArgs i2)
    {
        System.EventHandler changed = this.m_TermCompletedHandler;
        if (changed != null)
        {
            changed(i1, i2);
        }
    }

    /// <summary>
    /// Raised by RaiseEvent for code 9, wPR_InitCaneled.
    /// </summary>
    public event System.EventHandler InitCanceled
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            this.m_InitCanceledHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            this.m_InitCanceledHandler -= value;
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected void raise_InitCanceled(object i1, System.EventArgs i2)
    {
        System.EventHandler changed = this.m_InitCanceledHandler;
        if (changed != null)
        {
            changed(i1, i2);
        }
    }

    /// <summary>
    /// Raised by RaiseEvent for code 10.
    /// </summary>
    public event System.EventHandler WorkCanceled
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            this.m_WorkCanceledHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            this.m_WorkCanceledHandler -= value;
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected void raise_WorkCanceled(object i1, System.EventArgs i2)
    {
        System.EventHandler changed = this.m_WorkCanceledHandler;
        if (changed != null)
        {
            changed(i1, i2);
        }
    }

    /// <summary>
    /// Raised by RaiseEvent for code 11.
    /// </summary>
    public event System.EventHandler TermCanceled
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            this.m_TermCanceledHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            this.m_TermCanceledHandler -= value;
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected void raise_TermCanceled(object i1, System.EventArgs i2)
    {
        System.EventHandler changed = this.m_TermCanceledHandler;
        if (changed != null)
        {
            changed(i1, i2);
        }
    }

    /// <summary>
    /// Raised for code 13, which TellFailure posts after an operator step fails.
    /// </summary>
    public event System.EventHandler ProgressFailed
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            this.m_ProgressFailedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            this.m_ProgressFailedHandler -= value;
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected void raise_ProgressFailed(object i1, System.EventArgs i2)
    {
        System.EventHandler changed = this.m_ProgressFailedHandler;
        if (changed != null)
        {
            changed(i1, i2);
        }
    }

    /// <summary>
    /// Raised for code 14, which UpdateProgress posts when a counter changes.
    /// </summary>
    public event System.EventHandler ProgressChanged
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            this.m_ProgressChangedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            this.m_ProgressChangedHandler -= value;
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected void raise_ProgressChanged(object i1, System.EventArgs i2)
    {
        System.EventHandler changed = this.m_ProgressChangedHandler;
        if (changed != null)
        {
            changed(i1, i2);
        }
    }

    /// <summary>
    /// Suppresses finalization, removes this worker from the registry and runs the finalizer path,
    /// which closes handles.
    /// </summary>
    public void FinalizeNow()
    {
        System.GC.SuppressFinalize(this);
        Unregister();
        // When Unregister has already closed the handles, the CloseHandles call inside
        // Dispose(false) finds m_pThread and m_hWindow null and does nothing.
        Dispose(false);
    }

    /// <summary>
    /// The registry starts null; Register creates it on first use.
    /// </summary>
    static BackgroundWorker()
    {
        RecoStar.Runtime.BackgroundWorker.
           g_BackgroundWorkerRegistry = null;
    }

    #endregion
}
}
