using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Class that manages the priority task scheduler services in a process. MEF export allows this
    /// object to get instantiated and hooked up to the most often ctor injection based priority task scheduler.
    /// Used when instantiating an Editor form, or loading mef entry points.
    /// </summary>
    [Export(typeof(TaskSchedulerManager))]
    [PartMetadata("RootContainer", "")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class TaskSchedulerManager : IDisposable
    {
        /// <summary>
        /// Null after disposal, so Dispose releases the shared manager at most once per instance.
        /// </summary>
        private PrioritizedTaskSchedulerManager _manager;

        /// <summary>
        /// Ctor that calls InitManager which sees if another manager instance exists before creating one
        /// </summary>
        public TaskSchedulerManager()
        {
            // InitManager reuses an existing manager, so each instance holds one share of a shared
            // lifetime.
            _manager = PrioritizedTaskSchedulerManager.InitManager();
        }
        
        /// <summary>
        /// Reference to underlying prioritized task scheduler manager
        /// </summary>
        public PrioritizedTaskSchedulerManager Manager => _manager;
        
        /// <summary>
        /// If we are disposed (usually by MEF in settings services) tell prioritized task scheduler to shutdown sometime later
        /// when no one else is using it.
        /// </summary>
        public void Dispose()
        {
            if (_manager != null)
            {
                _manager = null;
                // Releases this instance's share; per the summary, shutdown waits until no holder
                // remains.
                PrioritizedTaskSchedulerManager.ReleaseManager();
            }
        }
    }
}
