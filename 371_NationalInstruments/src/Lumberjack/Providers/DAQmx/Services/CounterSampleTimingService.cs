using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Logging;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.Lumberjack.Providers.DAQmx.View;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Services
{
    // This service is here to handle swapping the 2 sample rates between "Medium" and "Counter".
    // This ensures that the displayed rates that the user sees are correct, and locks/disables them
    // when appropriate.

    /// <summary>
    /// Service used to manage the available sampling rates in situations where users have multiple
    /// timing levels, one of which is the "Counter" rate.
    /// </summary>
    public class CounterSampleTimingService : ProcessingElementModelObserverService, IConfigurationStatusObserver
    {
        /// <summary>
        /// Determines whether or not we are expecting an update to counter rates.
        /// This allows us to attempt to apply the counter rate, but as the required
        /// chassis may not be part of the configuration yet, we need to wait until
        /// after that is resolved to perform the required update.
        /// </summary>
        private bool RequestRateUpdate { get; set; } = false;

        /// <summary>
        /// Set in certain cases to indicate a dialog should be shown (only applicable on new config).
        /// </summary>
        private bool RequestRateDialog { get; set; } = false;

        /// <summary>
        /// Convinience method to retrieve TopLevelTimingOwner from ProcessingElementModel.
        /// </summary>
        protected TopLevelTimingOwner TopLevelTimingOwner => ProcessingElementModel.TopLevelTimingOwner;

        /// <summary>
        /// We do not want the service launcher to register a delegate for the Initialize method.
        /// Consider using "Initialize" if that changes.
        /// </summary>
        protected override bool ServiceShouldRegisterInitializeTask => false;

        /// <summary>
        /// Gets all channel subsystems with pending sample rate level adjustments.
        /// </summary>
        internal IReadOnlyList<ChannelSubsystemModel> ChannelSubsystemsWithPendingRateChanges =>
            ChassisWithCounterModules.SelectMany(c => c.DAQmxModules).SelectMany(m => m.ChannelSubsystems)
                .Where(s=>s.SampleRateLevel == SampleRateLevel.Medium).ToList();

        /// <summary>
        /// Completes once per configuration: true after the first update pass, false when there is
        /// no processing element model or the service is cleaned up before finishing.
        /// </summary>
        public Task<bool> ServiceInitialized => _serviceInitialized.Task;

        /// <summary>
        /// However, in this case, we are going to use this overload so that we can await
        /// the project loading.
        /// </summary>
        protected override void Initialize()
        {
            // Without a processing element model there is nothing to observe, so waiters are
            // released with false rather than left pending.
            if (ProcessingElementModel == null)
            {
                // we don't have a processingelement model, can't run everything
                SetServiceInitialized(false);
                return;
            }

            //if we have a pem, initialize it (it is IgnoreAwait because it wont do anything until the processingelement model is initialized)
            AsyncHelpers.IgnoreAwait(WaitForProjectLoadedAndInitializeAsync(), "Initialize");
        }

        /// <summary>
        /// This is the async name for the startup step, it waits for the project to load,
        /// then we set up everything.
        /// </summary>
        private async Task WaitForProjectLoadedAndInitializeAsync()
        {
            // Wait on project load
            await Host.GetSharedExportedValue<LumberjackProjectLoadStatus>().ProjectInitializedAndReconfigured;

            // Registered only after the project has loaded, so status callbacks never arrive
            // against a half-built configuration.
            Host.GetSharedExportedValue<ITestSessionConfigurationMediator>().AddConfigurationStatusObserver(this);

            // observer contains code needed to sync everything, init a transaction etc
            foreach(var chassis in ProcessingElementModel.ChassisModelProxyCollection)
            {
                // Chassis already present at load are observed here; chassis added later are
                // picked up in ComponentAdded.
                chassis.AddObserver(this);
            }

            // Forced so the first pass always runs HandleUpdates, even when the counter chassis
            // set looks unchanged.
            CheckForCounterModules(true);
            HandleUpdates();
            // Set last, so anyone awaiting ServiceInitialized sees rates already adjusted.
            SetServiceInitialized(true);
        }

        /// <summary>
        /// Sets the initialized result
        /// </summary>
        /// <param name="result"></param>
        public void SetServiceInitialized(bool result) => _serviceInitialized.TrySetResult(result);

        /// <summary>
        /// Remove observers if the pem is set, and reset the initialized flag, incase you open multiple configs
        /// (observer may need to be removed).
        /// </summary>
        protected override void CleanUp()
        {
            if (ProcessingElementModel == null)
            {
                ResetServiceInitialized();
                return;
            }

            // Observers are removed so a second opened configuration does not leave this instance
            // reacting to the old model.
            Host.GetSharedExportedValue<ITestSessionConfigurationMediator>().RemoveConfigurationStatusObserver(this);

            foreach(var chassis in ProcessingElementModel.ChassisModelProxyCollection)
            {
                chassis.RemoveObserver(this);
            }

            // in case they open config twice without closing in between
            ResetServiceInitialized();
        }

        /// <summary>
        /// reset the taskcompletionsource to false
        /// </summary>
        public void ResetServiceInitialized()
        {
            // A still-pending task is completed with false first, so callers awaiting the old
            // configuration are not left hanging.
            if (!_serviceInitialized.Task.IsCompleted)
            {
                _serviceInitialized.TrySetResult(false);
            }
            // A fresh source is needed because a TaskCompletionSource can complete only once.
            _serviceInitialized = new TaskCompletionSource<bool>();
        }

        /// <summary>
        /// Property changes on observed elements need no handling.
        /// </summary>
        /// <param name="modelElement"></param>
        /// <param name="propertyName"></param>
        /// <param name="transactionItem"></param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {

        }

        /// <summary>
        /// Handles child classes added to classes we are observing.
        /// For instance, observing the PEM and finding a new Chassis
        /// or observing Chassis and finding new modules.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="newComponent"></param>
        /// <param name="insertedAtIndex"></param>
        /// <param name="transactionItem"></param>
        public override void ComponentAdded(Element owner, Element newComponent,
            int insertedAtIndex, TransactionItem transactionItem)
        {
            // DAQmx1 handles cleanup by controlling registration and unregistration of their
            // containment tree, so no need to worry about that

            if (!(newComponent is DAQmxChassisModelProxy) && !(newComponent is DAQmxModuleModel))
            {
                return;
            }

            var addingChassis = false;
            // New chassis must be observed so that modules added to them later reach
            // ComponentAdded; the flag forces a rate update for them.
            if (newComponent is DAQmxChassisModelProxy chassis)
            {
                addingChassis = true;
                chassis.AddObserver(this);
            }
            CheckForCounterModules(addingChassis);
        }

        /// <summary>
        /// Handles child classes which are removed from classes which we are observing.
        /// For instance, observing the PEM and noting the removal of a Chassis or
        /// observing a Chassis and noting the removal of modules.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="oldComponent"></param>
        /// <param name="transactionItem"></param>
        public override void ComponentRemoved(Element owner, Element oldComponent,
            TransactionItem transactionItem)
        {
            if (!(oldComponent is DAQmxChassisModelProxy) && !(oldComponent is DAQmxModuleModel))
            {
                return;
            }

            // The chassis's own observer is dropped; its modules no longer matter once it leaves
            // the model.
            if (oldComponent is DAQmxChassisModelProxy chassisProxy)
            {
                chassisProxy.RemoveObserver(this);
            }

            // Cleanup of channels is not needed, since DAQmx1 will handle invoking observers again on
            // the parent class, causing this function to recalculate, removing the counter_supported
            // ability when required.
            CheckForCounterModules(false);
        }

        /// <summary>
        /// if the config ends up committed for whatever reason, then dont worry about it
        /// </summary>
        /// <returns></returns>
        public Task OnConfigurationCommittedAsync() => Task.CompletedTask;

        /// <summary>
        /// see above
        /// </summary>
        /// <returns></returns>
        public Task OnConfigurationCommittingAsync() => Task.CompletedTask;

        /// <summary>
        /// if config is locked (started), then our objects are all locked anyways, dont check
        /// </summary>
        /// <returns></returns>
        public Task OnConfigurationLockedAsync()
        {
            // DAQmx1 perform their own locking of this property
            return Task.CompletedTask;
        }

        /// <summary>
        /// Once the configuration is unlocked (stopped) after a run
        /// Apply any changes that were needed
        /// </summary>
        /// <returns></returns>
        public Task OnConfigurationEditableAsync()
        {
            // Updates deferred while a run had the configuration locked are applied once it
            // becomes editable again.
            HandleUpdates();
            return Task.CompletedTask;
        }

        /// <summary>
        /// configuration decommitted for whatever reason? dont worry
        /// </summary>
        /// <returns></returns>
        public Task OnConfigurationDecommittedAsync() => Task.CompletedTask;

        /// <summary>
        /// configuration decommitting for whatever reason? dont worry.
        /// </summary>
        /// <returns></returns>
        public Task OnConfigurationDecommittingAsync() => Task.CompletedTask;

        /// <summary>
        /// Overridden from ProcessingElementModelBaseService<TPEM>
        /// Initially we were pulling out the TopLevelTimingOwner here and doing extra work here
        /// to keep track of a Transaction flag, but to enhance consistency,
        /// we are just using the standard method proxy and timer the PEM provider wrote.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void TransactionStateChanged(object sender, TransactionEventArgs e)
        {
            // Updates run only after a transaction completes, so HandleUpdates opens its own
            // transaction outside any other one.
            if (e.Reason == TransactionChangeReason.Completed)
            {
                HandleUpdates();
            }
        }

        /// <summary>
        /// Artificial property to determine we actually have counter modules.
        /// We need to know which chassis have counter modules, since they have
        /// counter rates that we need to prevent. We also need to know if any
        /// counter modules have channel subsystems that would need a notification.
        /// 
        /// This function takes a mass snapshot (to compare later), and sets the state
        /// based on what it knows, so it should be called as a final step whenever it
        /// would need to be (eg updating RequestRateUpdate/dialog, adding/removing
        /// observers, etc). If forceUpdate is set and it believes there are counter
        /// channels to update, it will update them the next time the config is
        /// decommitted, even if that config isn't new anymore.
        /// </summary>
        /// <param name="forceUpdate"></param>
        private void CheckForCounterModules(bool forceUpdate)
        {
            // Kept as the previous snapshot so the set comparison below can tell whether any
            // chassis gained or lost counter support.
            var oldChassis = ChassisWithCounterModules;
            ChassisWithCounterModules = new HashSet<DAQmxChassisModelProxy>(ProcessingElementModel.ChassisModelProxyCollection.Where
                (c => c.DAQmxModules.SelectMany(m => m.ChannelSubsystems)
                .Any(m => m.SupportedSampleRateLevels != null
                && m.SupportedSampleRateLevels.Contains(SampleRateLevel.Counter))));

            // SetEquals ignores order and duplicates, so only a real change in which chassis hold
            // counter modules counts.
            var anyCounterChannelsPending = !ChassisWithCounterModules.SetEquals(oldChassis);
            var pendingRateChanges = ChannelSubsystemsWithPendingRateChanges;
            if (forceUpdate || anyCounterChannelsPending || pendingRateChanges.Any())
            {
                RequestRateUpdate = true;

                // For dialog updates (which should only be new configs),
                // wait until we are sure we actually support that rate change before attempting
                if (anyCounterChannelsPending)
                {
                    // Asks the user only when a configured channel would be moved; with only
                    // unconfigured channels the fallback is applied silently.
                    RequestRateDialog = (pendingRateChanges.Any(m => m.Configured));
                }
            }
        }

        /// <summary>
        /// Check the state of RequestRateUpdate to determine if we should update.
        /// </summary>
        private void HandleUpdates()
        {
            // While the session is still loading, a pending dialog is held back; RequestRateUpdate
            // stays set so a later call shows it.
            if (!RequestRateUpdate || (Host.GetTestSessionConfigurationMediator().GetTestSessionStatus() == TestSessionStatus.Loading && RequestRateDialog))
            {
                return;
            }

            // Cleared before the work, so a transaction completed by this method does not run it
            // again.
            RequestRateUpdate = false;
            var channelsToChange = ChannelSubsystemsWithPendingRateChanges;
            var newRate = TopLevelTimingOwner.FallbackMediumSampleRateLevel;
            if (RequestRateDialog)
            {
                RequestRateDialog = false;
                // Distinct collapses channel subsystems on the same module to one entry in the
                // dialog's device list.
                var devices = channelsToChange.Select(s => s.ModuleModel).Distinct().Where(m => m.Configured).ToList();

                var dialog = new RateChangeDialog(TopLevelTimingOwner, TopLevelTimingOwner.FallbackMediumSampleRateLevel, devices);
                dialog.ShowModal(Application.Current.MainWindow);

                // Whatever the dialog returns becomes the new fallback rate for every affected
                // channel below.
                newRate= dialog.SelectedRate;
            }

            using (var transaction =
                ProcessingElementModel.TransactionManager.BeginTransaction("Update sample rate levels"))
            {
                // The fallback is stored before channels are moved, so each channel reads the rate
                // just chosen.
                TopLevelTimingOwner.FallbackMediumSampleRateLevel = newRate;

                foreach (var channel in channelsToChange)
                {
                    channel.UpdateSampleRateLevel(TopLevelTimingOwner.FallbackMediumSampleRateLevel);
                }

                foreach (var chassis in ProcessingElementModel.ChassisModelProxyCollection)
                {
                    // Counter and Medium are exclusive per chassis: a chassis with counter modules
                    // offers Counter and hides Medium, others the reverse.
                    var hasCounter = ChassisWithCounterModules.Contains(chassis);
                    chassis.ChassisTimingOwner.GetTimingForLevel(SampleRateLevel.Counter).Available = hasCounter;
                    chassis.ChassisTimingOwner.GetTimingForLevel(SampleRateLevel.Medium).Available = !hasCounter;
                }
                // All changes commit as one transaction, so they undo as one step.
                transaction.Commit();
            }
        }

        private TaskCompletionSource<bool> _serviceInitialized = new TaskCompletionSource<bool>();

        /// <summary>
        /// Tracked below so that we can diff with new changes and decide to not worry about them/notify.
        /// Couldn't figure out an obvous way of getting the chassis from channelsubsystems, so resorted to this.
        /// We might as well also use this to store the list of chassis models in the pem, thats easier than trying to
        /// deconstruct this to get a list.
        /// </summary>
        private HashSet<DAQmxChassisModelProxy> ChassisWithCounterModules { get; set; } =
            new HashSet<DAQmxChassisModelProxy>();
    }
}
