/*
 * Shared MEF wrapper for the local native hardware manager, which is obtained lazily on the first
 * InitializeIfNeededAsync. Under a lock, one initialization task is created through the first
 * composition host and shared by concurrent callers. It is awaited outside the lock, and the
 * result is stored only if no manager was set meanwhile and the wrapper is not disposed.
 * Initialization is skipped when the kernel checker reports an invalid PAL state, leaving IsValid
 * false. Disposal disposes the scheduler and only drops the manager reference.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SystemApi.Hardware;
using NationalInstruments.SystemManagement;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// A wrapper around the local hardware manager point, basically full system access.  This will never be disposed of
    /// </summary>
    [Export(typeof(IReadOnlyLocalHardwareManager))]
    [Export(typeof(LocalHardwareManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata(ExportMetadataKeys.RootContainer, "")]
    internal sealed class LocalHardwareManager : HardwareManagerWrapper, IReadOnlyLocalHardwareManager
    {
        private readonly PrioritizedTaskScheduler _scheduler;
        private readonly ICompositionHostManager _hostManager;
        private readonly IncompleteKernelModuleInstallChecker _kernelChecker;
        private Task<NationalInstruments.SystemApi.Hardware.HardwareManager> _initializationTask;

        [LocOK("Used by MEF")]
        [ImportingConstructor]
        internal LocalHardwareManager(TaskSchedulerManager taskSchedulerManager, ICompositionHostManager hostManager, IncompleteKernelModuleInstallChecker kernelChecker)
        {
            _scheduler = taskSchedulerManager.Manager.GetTaskScheduler(AsyncTaskPriorityToken.WorkerNormal, ".ctor");
            _hostManager = hostManager;
            _kernelChecker = kernelChecker;
        }

        /// <inheritdoc />
        public bool IsValid => HardwareManager != null;

        private readonly object _lock = new object();

        /// <inheritdoc/>
        public override Task RefreshAllAsync(bool firstRefreshOnly)
        {
            // Skips the base access assertion, so a search without a native manager returns the
            // placeholder resource instead of failing the check.
            return SearchForResourcesAsync(firstRefreshOnly);
        }

        public async override Task InitializeIfNeededAsync()
        {
            await base.InitializeIfNeededAsync();

            // Gets a valid LocalHardwareManager, or null if we cannot get one
            Task<NationalInstruments.SystemApi.Hardware.HardwareManager> initTask;
            lock (_lock)
            {
                if (IsDisposed || HardwareManager != null)
                {
                    return;
                }

                if (_kernelChecker.IsOnLinuxWithInvalidPalState)
                {
                    // No manager is created in this state, so every later search sees a null
                    // manager.
                    return;
                }

                if (_initializationTask == null)
                {
                    _hostManager.Hosts[0].InvokeIfNecessary(() =>
                    {
                        _initializationTask = NationalInstruments.SystemApi.Hardware.HardwareManager.TryInitializeLocalInstanceAsync(_scheduler.CancellationToken, _scheduler);
                        return;
                    }, nameof(InitializeIfNeededAsync));
                }
                initTask = _initializationTask;
            }

            // Awaited outside the lock so other callers are not blocked; they await the same task.
            var hwManager = await initTask;

            lock (_lock)
            {
                // if someone got here first, it's OK
                if (!IsDisposed && HardwareManager == null && hwManager != null)
                {
                    HardwareManager = hwManager;
                    _initializationTask = null;
                }
            }
        }

        /// <inheritdoc/>
        protected override void DisposeManagedResources()
        {
            _scheduler.Dispose();
            base.DisposeManagedResources();
        }

        /// <inheritdoc/>
        protected override void DisposeHardwareManagerIfNeeded()
        {
            // Only drops the reference; the base has already unsubscribed the event handlers
            // before calling this.
            HardwareManager = null;
        }
    }
}
