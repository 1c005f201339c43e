using System;

namespace RecoStar {

  public abstract partial class ProgressHandler {
    /// <summary>
    /// Registers the one private wrapper with the engine on first use; the engine passes its progress to the
    /// wrapper, which hands it on to every handler in g_ProgressMessageHandlers.
    /// </summary>
    internal static unsafe bool AssertPrivateProgressHandlerRegistered() {
      if (g_ProgressMessageHandlers == null)
        g_ProgressMessageHandlers = new System.Collections.Generic.List<ProgressHandler>();
      if (g_PrivateProgressWrapper == null) {
        g_PrivateProgressWrapper = (stdapi.IProgressHandler*)Module1.@new(8);
        Module1.StdApiRegisterProgressHandler(g_PrivateProgressWrapper);
      }
      return true;
    }

    // The private wrapper's callbacks: one ProgressInfo of the name the engine reports, passed to each handler in
    // list order.
    internal static void OnAttachThread(string name) {
      Notify(name, (h, info) => h.OnAttachThread(info));
    }

    internal static void OnProgress(string name) {
      Notify(name, (h, info) => h.OnProgress(info));
    }

    internal static void OnDetachThread(string name) {
      Notify(name, (h, info) => h.OnDetachThread(info));
    }

    private static void Notify(string name, Action<ProgressHandler, ProgressInfo> call) {
      if (g_ProgressMessageHandlers == null)
        return;
      ProgressInfo info = new ProgressInfo(name);
      for (int index = 0; index < g_ProgressMessageHandlers.Count; index++)
        call(g_ProgressMessageHandlers[index], info);
    }
  }
}
