using NationalInstruments.Lumberjack.Core.Sync;
using NationalInstruments.PefSupervisor;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Gives every chassis in one PXI daisy chain the same hardware sync signal, shared through
    /// static state across all instances.
    /// </summary>
    internal class PxiMultiChassisAwareSignalBasedSynchronizationModel : SynchronizationModel
    {
        /// <summary>
        /// A private static string is used as the lock object. Every access to the two static
        /// collections goes through this lock.
        /// </summary>
        private static readonly object _pxiMultiChassisSynchronizationModelLock = "_pxiMultiChassisSynchronizationModelLock";

        // Tracking in use ProcessingElementSynchronizationSignals (the event to start all signal timelines together).
        // All reads and writes to these variables should be locked with _pxiMultiChassisSynchronizationModelLock.
        private static readonly Dictionary<ChassisModel, ProcessingElementSynchronizationSignal> _syncSignalForChassis = new Dictionary<ChassisModel, ProcessingElementSynchronizationSignal>();

        // Keep a collection of unused sync signals around so they can be reused.
        private static readonly HashSet<ProcessingElementSynchronizationSignal> _unusedSyncSignals = new HashSet<ProcessingElementSynchronizationSignal>();

        private readonly ChassisModel _chassisModel;

        private PxiMultiChassisAwareSignalBasedSynchronizationModel(
            ChassisModel chassisModel)
        {
            _chassisModel = chassisModel;
        }

        public static PxiMultiChassisAwareSignalBasedSynchronizationModel Create(
            IElementCreateInfo info,
            ChassisModel chassisModel)
        {
            var model = new PxiMultiChassisAwareSignalBasedSynchronizationModel(chassisModel);
            model.Initialize(info);
            return model;
        }

        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            IsSynchronized = true;
        }

        public override bool SupportsMultiDeviceSync => true;

        public override ProcessingElementSynchronizationSignal SynchronizationSignal => GetOrCreateHardwareSyncSignal();

        /// <summary>
        /// This flag is static, so the shutdown callback is registered once per engine run, not
        /// once per model.
        /// </summary>
        private static bool _registeredForSyncSignalReset = false;
        /// <summary>
        /// Called on every SynchronizationSignal read. Each call may move this chassis to another
        /// signal and put its old one in the unused pool.
        /// </summary>
        private ProcessingElementSynchronizationSignal GetOrCreateHardwareSyncSignal()
        {
            lock(_pxiMultiChassisSynchronizationModelLock)
            {
                // Registration happens before any signal is handed out, so the static maps are
                // cleared when the engine shuts down.
                RegisterForResetCallbackIfNecessary();

                ProcessingElementSynchronizationSignal syncSignal;
                if (!TryGetCompatibleSyncSignal(out syncSignal))
                {
                    // No compatible sync signal exists, reuse an unused one if we have one, or create a new one
                    if(_unusedSyncSignals.Any())
                    {
                        syncSignal = _unusedSyncSignals.First();
                        // The signal is removed from the pool so two incompatible chassis groups
                        // never pick up the same unused signal.
                        _unusedSyncSignals.Remove(syncSignal);
                    }
                    else
                    {
                        syncSignal = SignalBasedSynchronizationModel.CreateNewHardwareSyncSignal(Host);
                    }
                }

                // Release any previous sync signal tracked for the chassis model.
                ProcessingElementSynchronizationSignal existingSynchronizationSignal;
                // Checking reference inequality keeps the pool from getting a signal this chassis
                // is still using.
                if (_syncSignalForChassis.TryGetValue(_chassisModel, out existingSynchronizationSignal) && syncSignal != existingSynchronizationSignal)
                {
                    _unusedSyncSignals.Add(existingSynchronizationSignal);
                }
            
                _syncSignalForChassis[_chassisModel] = syncSignal;

                return syncSignal;
            }
        }

        /// <summary>
        /// Prefers a signal already held by any chassis in this daisy chain. Otherwise it keeps
        /// this chassis's own signal unless another chassis outside the chain shares it.
        /// </summary>
        private bool TryGetCompatibleSyncSignal(out ProcessingElementSynchronizationSignal synchronizationSignal)
        {
            synchronizationSignal = null;

            lock(_pxiMultiChassisSynchronizationModelLock)
            {
                // An empty map means nothing can be compatible, so the caller reuses or creates a
                // signal.
                if (_syncSignalForChassis.IsEmpty())
                {
                    // No sync signal tracked yet, so there is nothing compatible to reuse.
                    return false;
                }

                // This algorithm does not consider other device types, only PXI daisy chain as compatible sync mechanism
                var daisyChainedChassisModels = _chassisModel.AllDaisyChainedPxiChassisModels;
                // The result depends on dictionary order when chain members hold different
                // signals, because the first match wins.
                foreach (var daisyChainChassisModel in daisyChainedChassisModels)
                {
                    if (_syncSignalForChassis.TryGetValue(daisyChainChassisModel, out synchronizationSignal))
                    {
                        // Found compatible sync signal
                        return true;
                    }
                }
            }

            // Ensure sync signal is only in use by this set of chassis models, in case it's in use by another model.  If so, we need to create a new signal
            ProcessingElementSynchronizationSignal existingSynchronizationSignal;
            bool syncSignalExistsForModel = _syncSignalForChassis.TryGetValue(_chassisModel, out existingSynchronizationSignal);
            if(syncSignalExistsForModel && 
                _syncSignalForChassis
                .Any(kvp => kvp.Value == existingSynchronizationSignal && 
                           !_chassisModel.AllDaisyChainedPxiChassisModels.Contains(kvp.Key) && 
                           kvp.Key != _chassisModel))
            {
                // The entry is dropped so the caller does not pass this shared signal to the
                // unused pool, since another chassis still uses it.
                _syncSignalForChassis.Remove(_chassisModel);
                return false;
            }

            synchronizationSignal = existingSynchronizationSignal;
            // Example: chassis A alone holds signal S, so S is returned and true is reported.
            return syncSignalExistsForModel;
        }

        private void RegisterForResetCallbackIfNecessary()
        {
            if (!_registeredForSyncSignalReset)
            {
                // The callback runs when the engine shuts down, so signals are not carried over
                // into the next engine session.
                Host.ActivePefSystemManager().EngineShutdownToken.Register(ResetHardwareSyncSignals);
                _registeredForSyncSignalReset = true;
            }
        }

        /// <summary>
        /// The flag is reset so the next engine session registers again.
        /// </summary>
        private static void ResetHardwareSyncSignals()
        {
            lock(_pxiMultiChassisSynchronizationModelLock)
            {
                _registeredForSyncSignalReset = false;
                _syncSignalForChassis.Clear();
                _unusedSyncSignals.Clear();
            }
        }
    }
}
