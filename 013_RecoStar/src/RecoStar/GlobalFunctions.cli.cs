/*
 * Boots the library once and keeps the registered progress handlers. Boot refuses when a
 * main-thread handler is already stored. It then sets the library path and registers the given
 * handler, and stores that handler only after both steps succeed, so IsLoaded turns true only
 * after a full boot. ProgressHandler instances share one static list: Register appends only after
 * the private wrapper check passes, and Unregister drops the first entry equal to this one.
 */
using System.Collections.Generic;

namespace RecoStar {

  public sealed partial class GlobalFunctions {
    private static MessageHandler MainThreadMessageHandler;

    private GlobalFunctions() {
    }

    public static bool SetLibraryPath(string path) {
      return ChangeLibraryPath(path, true);
    }

    /// <summary>
    /// If a step after the path change fails, the path stays changed but IsLoaded is still false,
    /// so Boot can be called again.
    /// </summary>
    public static bool Boot(string installationDirectory, MessageHandler messageHandler) {
      if (IsLoaded())
        return false;
      if (!ChangeLibraryPath(installationDirectory, true))
        return false;
      if (!messageHandler.Register())
        return false;
      MainThreadMessageHandler = messageHandler;
      return true;
    }

    public static bool IsLoaded() {
      return MainThreadMessageHandler != null;
    }
  }

  public class ProgressInfo {
    internal string m_Name;

    internal ProgressInfo(string name) {
      m_Name = name;
    }

    public string Name {
      get {
        return m_Name;
      }
    }
  }

  public abstract partial class ProgressHandler {
    internal static List<ProgressHandler> g_ProgressMessageHandlers;
    internal static unsafe stdapi.IProgressHandler* g_PrivateProgressWrapper;

    public abstract void OnProgress(ProgressInfo progressInfo);
    public abstract void OnAttachThread(ProgressInfo progressInfo);
    public abstract void OnDetachThread(ProgressInfo progressInfo);

    protected internal ProgressHandler() {
    }

    public virtual bool Register() {
      if (!AssertPrivateProgressHandlerRegistered())
        return false;
      // There is no duplicate check, so registering twice adds the handler twice, and each
      // Unregister call removes only one entry.
      g_ProgressMessageHandlers.Add(this);
      return true;
    }

    public virtual bool Unregister() {
      // A null list is treated as nothing to remove and still reports success.
      if (g_ProgressMessageHandlers == null)
        return true;

      int index = -1;
      for (int i = 0; i < g_ProgressMessageHandlers.Count; i++) {
        if (g_ProgressMessageHandlers[i].Equals(this)) {
          index = i;
          break;
        }
      }
      if (index != -1)
        g_ProgressMessageHandlers.RemoveAt(index);
      return true;
    }
  }
}
