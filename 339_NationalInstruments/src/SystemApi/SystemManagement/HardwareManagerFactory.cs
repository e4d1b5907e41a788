/*
 * Hands out hardware managers through MEF as a single shared part: the local manager is the shared
 * LocalHardwareManager, initialized on demand, and each remote manager is a new
 * HardwareManagerWrapper around a native manager connected with the given credentials. One
 * prioritized task scheduler, created in the constructor, serves every remote manager this factory
 * creates and is disposed with the factory.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SystemApi.Hardware;
using NationalInstruments.SystemApi.SystemManagement;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Mef export to return the HardwareManagerWrapper for a target
    /// </summary>
    [Export(typeof(IHardwareManagerFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class HardwareManagerFactory : Disposable, IHardwareManagerFactory
    {
        private readonly PrioritizedTaskScheduler _scheduler;

        [LocOK("Used by MEF")]
        [ImportingConstructor]
        internal HardwareManagerFactory(TaskSchedulerManager taskSchedulerManager, LocalHardwareManager hardwareManager)
        {
            _scheduler = taskSchedulerManager.Manager.GetTaskScheduler(AsyncTaskPriorityToken.WorkerNormal, ".ctor");
            _localHardwareManager = hardwareManager;
        }

        private LocalHardwareManager _localHardwareManager;

        /// <inheritdoc/>
        public async Task<IHardwareManager> GetLocalHardwareManagerAsync()
        {
            // Initialization may leave the local manager without a native manager (for example
            // when the kernel checker reports an invalid state), so callers can get an instance
            // whose IsValid is false.
            await _localHardwareManager.InitializeIfNeededAsync();
            return _localHardwareManager;
        }

        /// <inheritdoc/>
        public async Task<IDisposableHardwareManager> CreateRemoteHardwareManagerAsync(IRemoteSystemAccessInformation accessInformation)
        {
            // Only the first address in the access information is used, and the connection cannot
            // be cancelled; an empty address list makes First throw.
            return new HardwareManagerWrapper(await NationalInstruments.SystemApi.Hardware.HardwareManager.CreateRemoteManagerAsync(accessInformation.Addresses.First(), accessInformation.UserName, accessInformation.Password, CancellationToken.None, _scheduler));
        }

        /// <inheritdoc/>
        protected override void DisposeManagedResources()
        {
            _scheduler.Dispose();
            // The shared local manager is only dereferenced here, not disposed, so other holders
            // of that MEF part keep a working instance.
            _localHardwareManager = null;
            base.DisposeManagedResources();
        }
    }
}
