using System;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    /// <summary>
    /// This static is required by the LabVIEW CLR runtime at the moment because there's no way to 'hook
    /// an object' into a CLR routine call. In the LV runtime, we know with absolute certainty that
    /// we're doing a CLR call because it's emitted by our own compiler... This is not really valid
    /// in a CLR context. Also, since we 'glob' VI execution back together for performance/ease of debug
    /// reasons, there's only one top-level static call to Start(). That's why this is global.
    /// </summary>
    internal static class TheCLRRuntime
    {
        internal static EventHandler<VIActivationEventArg> VIActivationEventHandler;

        /// <summary>
        /// Raises activation on the UI dispatcher asynchronously, so handlers run on the UI thread
        /// and after this method returns.
        /// </summary>
        internal static void OnVIActivated(string viName, bool activated)
        {
            EventHandler<VIActivationEventArg> handler;
            // The handler is copied to a local first so a concurrent unsubscribe between the check
            // and the invoke cannot lead to a null call.
            if ((handler = VIActivationEventHandler) == null)
                return;

            // Get the UI thread
            ExecutionHelper.UIDispatcher.BeginInvoke(handler, null, new VIActivationEventArg(null, viName, activated));
        }
    }
}
