using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Activity deferral manager proxy type for MEF
    /// </summary>
    /// <remarks>
    /// Exposes IActivityDeferralManger through MEF (MEF.cs), so it is
    /// available in the IExportProvider. The proxy type delegates
    /// all method calls to the 4L provided behavior.
    /// </remarks>
    [PartMetadata("RootContainer", "")]
    [Export(typeof(IActivityDeferralManager))]
    internal sealed class ActivityDeferralManagerProxy : IActivityDeferralManager
    {
        /// <summary>
        /// Each MEF-created proxy holds its own deferral manager from the factory, so two exported
        /// instances would not share deferral state.
        /// </summary>
        public ActivityDeferralManagerProxy()
        {
            DeferralManager = ScheduledActivityManager.CreateDeferralManager();
        }

        private IActivityDeferralManager DeferralManager { get;  }

        /// <summary>
        /// Begin deferring operations on all other script thread managers
        /// </summary>
        public IDisposable BeginDeferOtherManagers(ScheduledActivityManager manager)
        {
            // Pure delegation; the returned token ends the deferral when disposed, so callers must
            // dispose it to let the other managers resume.
            return DeferralManager.BeginDeferOtherManagers(manager);
        }

        /// <summary>
        /// Defer operations on the specified manager
        /// </summary>
        public bool DeferActivity(ScheduledActivityManager manager, ScheduledActivity activity)
        {
            return DeferralManager.DeferActivity(manager, activity);
        }
    }
}
