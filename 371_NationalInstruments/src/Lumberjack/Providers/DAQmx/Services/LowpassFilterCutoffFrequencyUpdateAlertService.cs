/*
 * Watches the DAQmx processing element model and raises a single warning alert on the channel
 * specification document when lowpass filter cutoff frequencies change as a side effect of a
 * sample rate, sample rate level or cutoff edit. When each user-interaction transaction starts, it
 * records one cutoff per module that has lowpass filters. Property handlers then mark the modules
 * expected to change, and the later timing-query transaction moves each expected module whose
 * filter really changed into an actual set. When a transaction ends with no expected modules left
 * and some actual ones, current cutoffs are compared with the recorded ones and the differing
 * modules are reported with old and new values. Rollbacks, and user changes that no handler claims
 * while nothing is pending, clear the alert and the sets.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Tdms;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Services
{
    /// <summary>
    /// Service responsible for alerting the user to filter cutoff frequency changes caused
    /// by changes to sample rate, sample rate level, or task timing updates.
    /// </summary>
    [ExportProcessingElementModelObserverService]
    public sealed class LowpassFilterCutoffFrequencyUpdateAlertService : ProcessingElementModelObserverService
    {
        // Priority during which the alert for stored frequencies can be displayed.
        private const double CutoffFrequencyUpdateAlertPriority = 1;

        /// <summary>
        /// Modules whose cutoff changed in a timing-query transaction and which have a recorded
        /// start value; the set is drained each time an alert is evaluated.
        /// </summary>
        private readonly HashSet<DAQmxModuleModel> _modulesWithActualFilterChanges = new HashSet<DAQmxModuleModel>();
        /// <summary>
        /// Modules predicted to get new cutoffs; each one leaves when its timing query arrives, and
        /// no alert is shown while any remain.
        /// </summary>
        private readonly HashSet<DAQmxModuleModel> _modulesWithExpectedFilterChanges = new HashSet<DAQmxModuleModel>();
        /// <summary>
        /// Id of the current alert; it is passed into each add and replaced by the returned id, and
        /// it is read and written under the private lock.
        /// </summary>
        private Guid _cutoffFrequencyUpdateAlertGuid = Guid.Empty;

        /// <summary>
        /// One cutoff per module, recorded when a user-interaction transaction starts and
        /// overwritten at each start. Modules enter the actual set only if they have an entry here,
        /// so the lookup in CheckAndGetModuleDataWithActualFilterChanges finds every module it is
        /// given.
        /// </summary>
        private readonly Dictionary<DAQmxModuleModel, double> _allModuleCutoffFrequencyAtUserInteractionStart =
            new Dictionary<DAQmxModuleModel, double>();

        /// <summary>
        /// Guards both module sets, the recorded cutoffs and the alert id; model state itself is
        /// read under the model read lock.
        /// </summary>
        private readonly PrivateMemberLock _modulesWithFilterChangesLock =
            new PrivateMemberLock("ModulesWithFilterChangesLock");

        /// <inheritdoc />
        protected override void Initialize()
        {
            // Registering as an observer routes model notifications to the overrides below until
            // CleanUp removes it.
            ProcessingElementModel.GetModelNotificationManager().AddObserver(this);
        }

        /// <inheritdoc />
        protected override void CleanUp()
        {
            ProcessingElementModel.GetModelNotificationManager().RemoveObserver(this);
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName,
            TransactionItem transactionItem)
        {
            // Handlers run in this order and the first to claim the change ends dispatch. A change
            // none of them claims, such as a timing query for a module that was not expected or
            // whose filter did not change, falls through to TryRemoveAlert.
            if (TryHandleUserCutoffFrequencyChange(modelElement, propertyName, transactionItem)) return;
            if (TryHandleRequestedSampleRateChange(modelElement, propertyName, transactionItem)) return;
            if (TryHandleSampleRateLevelChange(modelElement, propertyName, transactionItem)) return;
            if (TryHandleTaskTimingQuery(modelElement, propertyName, transactionItem)) return;

            TryRemoveAlert(modelElement, propertyName, transactionItem);
        }

        private bool TryHandleUserCutoffFrequencyChange(Element modelElement, string propertyName,
            TransactionItem transactionItem)
        {
            // Only a change to CutoffFrequency on a lowpass filter counts as a direct cutoff edit.
            if (!(modelElement is LowpassFilterModel filterModel) || propertyName != nameof(filterModel.CutoffFrequency))
                return false;

            // Cutoff changes from rollbacks, from timing queries, or made while other modules are
            // already expected to change are not treated as a new edit and are left to the later
            // handlers.
            if (IsRollbackTransaction(transactionItem)
                || AnyModulesWithExpectedFilterChanges()
                || IsTaskTimingQueryTransaction(transactionItem)
                // Filtering is removed on the current task recreatation,
                // update will be triggered on next task recreatation.
                || IsLowpassFilterModelRemoval(transactionItem)) return false;

            // Any alert from an earlier round is dropped before a new set of expected changes is
            // recorded.
            RemoveFilterUpdateAlert();

            ChannelSubsystemModel channelSubsystem;
            using (ProcessingElementModel.AcquireModelReadLock())
                channelSubsystem = filterModel.GetFirstAncestorOfType<ChannelSubsystemModel>();

            // Without a valid actual sample rate, timebase rate and previous cutoff, the edit is
            // not claimed and falls through to the remaining handlers.
            if (channelSubsystem == null || channelSubsystem.ActualSampleRate.IsInvalid
                                         || TimingModel.IsInvalidTimingRate(
                                             channelSubsystem.ActualSampleClockTimebaseRate)
                                         || LowpassFilterModel.IsInvalidFrequency(
                                             filterModel.PreviousValidCutoffFrequency))
                return false;

            var chassis = channelSubsystem.DAQmxChassisModelProxy;
            if (chassis == null) return false;

            // Single module cutoff frequency change, update all others
            var otherModules = chassis.Modules.OfType<DAQmxModuleModel>().Where(m => m != channelSubsystem.ModuleModel)
                .ToList();

            // The edited module itself is excluded; only other modules on the same chassis at the
            // edited subsystem's sample rate level are marked as expected to change.
            AddModulesWithExpectedFilterChangesAtSampleRateLevel(otherModules, channelSubsystem.SampleRateLevel);

            return true;
        }

        private bool TryHandleRequestedSampleRateChange(Element modelElement, string propertyName,
            TransactionItem transactionItem)
        {
            if (IsRollbackTransaction(transactionItem)) return false;

            // A change to either the rate value or its units on the top-level timing model counts
            // as a requested rate change.
            if (!(modelElement is TopLevelSampleTimingModel timingModel) || (propertyName != nameof(timingModel.Value) &&
                                                                             propertyName !=
                                                                             nameof(timingModel.Units)))
                return false;

            // The alert is removed before the rate is validated, so an invalid rate still clears
            // it.
            RemoveFilterUpdateAlert();

            List<DAQmxModuleModel> allModules;
            SampleRateLevel sampleRateLevel;
            using (ProcessingElementModel.AcquireModelReadLock())
            {
                // An invalid desired rate is not claimed and falls through to the later handlers.
                if (TimingModel.IsInvalidTimingRate(timingModel.DesiredRate)) return false;

                sampleRateLevel = timingModel.Level;
                allModules = ProcessingElementModel.Modules.ToList();
            }

            // Every module of the model is a candidate, not only one chassis, filtered by this
            // timing model's level.
            AddModulesWithExpectedFilterChangesAtSampleRateLevel(allModules, sampleRateLevel);

            return true;
        }

        private bool TryHandleSampleRateLevelChange(Element modelElement, string propertyName,
            TransactionItem transactionItem)
        {
            if (IsRollbackTransaction(transactionItem)) return false;

            if (!(modelElement is ChannelSubsystemModel) || propertyName != nameof(ChannelSubsystemModel.SampleRateLevel)
            ) return false;

            RemoveFilterUpdateAlert();

            // The type check above guarantees this cast is non-null.
            ChannelSubsystemModel channelSubsystemModel = modelElement as ChannelSubsystemModel;

            List<DAQmxModuleModel> modules;
            SampleRateLevel newSampleRateLevel;
            using (ProcessingElementModel.AcquireModelReadLock())
            {
                // The level is read after the change, so modules on the chassis at the new level
                // become expected.
                newSampleRateLevel = channelSubsystemModel.SampleRateLevel;
                var chassis = channelSubsystemModel.DAQmxChassisModelProxy;
                // A subsystem without a chassis proxy is not claimed.
                if (chassis == null) return false;

                modules = chassis.Modules.OfType<DAQmxModuleModel>().ToList();
            }

            AddModulesWithExpectedFilterChangesAtSampleRateLevel(modules, newSampleRateLevel);

            return true;
        }

        private bool TryHandleTaskTimingQuery(Element modelElement, string propertyName,
            TransactionItem transactionItem)
        {
            // Only timing query results count here, identified by the transaction tag.
            if (IsRollbackTransaction(transactionItem) || !IsTaskTimingQueryTransaction(transactionItem)) return false;

            // Timing attributes are received in channel subsystem model.
            if (!(modelElement is ChannelSubsystemModel channelSubsystem) ||
                propertyName != nameof(ChannelSubsystemModel.ActualSampleRate))
                return false;

            // The module leaves the expected set even if no cutoff turns out to differ, so
            // ShowChangeInfoIfRequired can later find the set empty.
            if (!TryHandleModuleWithExpectedFilterChanges(channelSubsystem.ModuleModel)) return false;

            // Candidates are the filter models targeted by items of the same parent transaction;
            // the query is deferred and runs under the read lock below.
            var filterModelsWithActualCutoffFrequencyChanges = transactionItem.ParentTransaction.Transactions
                .Select(t => t.TargetElement).OfType<LowpassFilterModel>();
            List<LowpassFilterModel> list;
            using (ProcessingElementModel.AcquireModelReadLock())
                list = filterModelsWithActualCutoffFrequencyChanges.Where(f =>
                    f.PreviousValidCutoffFrequency != f.CutoffFrequency).ToList();

            // Example: an expected module whose filter went from a previous valid 1000 Hz to 500
            // Hz in this transaction is recorded as changed. If the filter stayed at 1000 Hz,
            // nothing is recorded and the change falls through.
            if (!list.Any(f => f.GetFirstAncestorOfType<ChannelSubsystemModel>() == channelSubsystem))
                return false;

            // This call is ignored for a module with no recorded start value.
            AddModuleWithActualFilterChanges(channelSubsystem.ModuleModel);

            return true;
        }

        private bool TryRemoveAlert(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Possible alert update will be done in handler for TransactionState.
            if (!IsRollbackTransaction(transactionItem) &&
                (AnyModulesWithExpectedFilterChanges() ||
                 transactionItem.ParentTransaction.Purpose != TransactionPurpose.UserInteraction)) return false;

            // A rollback always clears. Otherwise clearing happens only in a user-interaction
            // transaction with no expected changes pending.
            RemoveFilterUpdateAlert();
            // Clearing both sets discards pending expectations, so a later transaction end cannot
            // raise an alert for this round.
            ResetServiceState();

            return true;
        }

        /// <inheritdoc />
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex,
            TransactionItem transactionItem)
        {
            // ModelPropertyChanged will handle filter alert update.
        }

        /// <inheritdoc />
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // ModelPropertyChanged will handle filter alert update.
        }

        /// <inheritdoc />
        protected override void TransactionStateChanged(object sender, TransactionEventArgs e)
        {
            // Non-end reasons may record start values; only the end of a transaction triggers
            // evaluation.
            if (e.Reason != TransactionChangeReason.TransactionEnded)
            {
                StoreModuleCutoffFrequenciesAtUserInteractionStart(e.Reason, e.TransactionInfo.Purpose);
                return;
            }

            ShowChangeInfoIfRequired();
        }

        private void StoreModuleCutoffFrequenciesAtUserInteractionStart(TransactionChangeReason reason,
            TransactionPurpose transactionPurpose)
        {
            // Only user-interaction starts are recorded, so automatic transactions never replace
            // the baseline.
            if (reason != TransactionChangeReason.TransactionStarted ||
                transactionPurpose != TransactionPurpose.UserInteraction) return;

            List<DAQmxModuleModel> moduleWithLowpassFilters;
            using (ProcessingElementModel.AcquireModelReadLock())
                moduleWithLowpassFilters = ProcessingElementModel.Modules.Where(m => ModuleHasLowpassFilters(m))
                    .ToList();

            using (_modulesWithFilterChangesLock.Acquire())
            {
                foreach (var module in moduleWithLowpassFilters)
                {
                    // The cutoff is read under the filter's own read lock, after the model lock
                    // above has been released.
                    var freq = GetCutoffFrequencyInModule(module);
                    _allModuleCutoffFrequencyAtUserInteractionStart[module] = freq;
                }
            }
        }

        private bool ModuleHasLowpassFilters(DAQmxModuleModel moduleModel)
        {
            // Only the first configured and available input channel is checked. The module counts
            // as having lowpass filters only if that channel's analog input has one. With no such
            // channel, the null-conditional yields false.
            var firstEnabledOutputChannel = moduleModel.Outputs.OfType<InputChannelModel>()
                .Where(c => c.Configured && c.Available)
                .FirstOrDefault();
            if (!(firstEnabledOutputChannel?.InputModel is AnalogInputModel aiModel))
                return false;

            return aiModel.FilterModel is LowpassFilterModel;
        }

        private double GetCutoffFrequencyInModule(DAQmxModuleModel module)
        {
            // Only one cutoff frequency is stored to simplify implementation.
            var filter = (LowpassFilterModel) ((AnalogInputModel) module.InputChannelAdapters
                .First(ca => ca.Configured && ca.InputChannelModel.InputModel is AnalogInputModel)
                .InputChannelModel.InputModel).FilterModel;
            double cutOffFrequency;
            using (filter.AcquireModelReadLock())
                cutOffFrequency = filter.CutoffFrequency;
            return cutOffFrequency;
        }

        private void ShowChangeInfoIfRequired()
        {
            List<DAQmxModuleModel> modulesWithActualFilterChanges;
            Dictionary<DAQmxModuleModel, double> moduleCutoffFrequencyAtUserInteractionStart;
            using (_modulesWithFilterChangesLock.Acquire())
            {
                // An alert waits until every expected module has been answered by its timing query
                // and at least one has actually changed.
                if (!_modulesWithExpectedFilterChanges.IsEmpty() || _modulesWithActualFilterChanges.IsEmpty())
                    return;

                // Copies are taken under the lock so the comparison runs without holding it.
                // Clearing the actual set stops the same changes from being reported twice, while
                // the recorded start values are kept.
                modulesWithActualFilterChanges = _modulesWithActualFilterChanges.ToList();

                moduleCutoffFrequencyAtUserInteractionStart =
                    _allModuleCutoffFrequencyAtUserInteractionStart.ToDictionary(e => e.Key, e => e.Value);

                _modulesWithActualFilterChanges.Clear();
            }

            // The old alert is removed first, so if no cutoff now differs, no alert remains.
            RemoveFilterUpdateAlert();

            var modulesDataWithFrequencyChanges = CheckAndGetModuleDataWithActualFilterChanges(
                modulesWithActualFilterChanges, moduleCutoffFrequencyAtUserInteractionStart);

            ShowFilterUpdateAlert(modulesDataWithFrequencyChanges);
        }

        private Dictionary<string, Tuple<double, double>> CheckAndGetModuleDataWithActualFilterChanges(
            IEnumerable<DAQmxModuleModel> modulesWithFilterChanges,
            Dictionary<DAQmxModuleModel, double> moduleCutoffFrequencyAtUserInteractionStart)
        {
            // Keyed by device name, with the value holding the old and then the new cutoff.
            var modulesWithFrequencyChanges = new Dictionary<string, Tuple<double, double>>();
            foreach (var module in modulesWithFilterChanges)
            {
                string moduleDeviceName;
                double newCutOffFrequency;
                using (module.AcquireModelReadLock())
                {
                    moduleDeviceName = module.DeviceName;
                    newCutOffFrequency = GetCutoffFrequencyInModule(module);
                }

                var oldCutOffFrequency = moduleCutoffFrequencyAtUserInteractionStart[module];
                // Example: recorded 1000 Hz and now 500 Hz gives an entry of (1000, 500). Equal
                // values produce no entry.
                if (newCutOffFrequency != oldCutOffFrequency)
                    modulesWithFrequencyChanges[moduleDeviceName] =
                        new Tuple<double, double>(oldCutOffFrequency, newCutOffFrequency);
            }

            return modulesWithFrequencyChanges;
        }

        private void RemoveFilterUpdateAlert()
        {
            // The associated document must be a channel specification document, or this cast
            // throws.
            var channelSpecificationDocument = (ChannelSpecificationDocument) AssociatedEnvoy.GetDocument();
            using (_modulesWithFilterChangesLock.Acquire())
            {
                // RemoveAlert is called only for an alert the document still has.
                if (channelSpecificationDocument.HasAlert(_cutoffFrequencyUpdateAlertGuid))
                    channelSpecificationDocument.RemoveAlert(_cutoffFrequencyUpdateAlertGuid);
            }
        }

        private void ShowFilterUpdateAlert(Dictionary<string, Tuple<double, double>> modulesDataWithFrequencyChanges)
        {
            // When no module differs, no alert is added.
            if (modulesDataWithFrequencyChanges.IsEmpty()) return;

            var channelSpecificationDocument = (ChannelSpecificationDocument) AssociatedEnvoy.GetDocument();

            CutoffFrequenciesChangeDetailsCommand detailsCommand =
                new CutoffFrequenciesChangeDetailsCommand(modulesDataWithFrequencyChanges);

            using (_modulesWithFilterChangesLock.Acquire())
            {
                // The alert text is formatted with the number of changed modules. The details
                // command carries each device's old and new cutoffs, and Undo is attached. The
                // returned id is kept so the alert can be removed later.
                _cutoffFrequencyUpdateAlertGuid = channelSpecificationDocument.AddWarningAlert(
                    string.Format(CultureInfo.CurrentCulture, LocalizedStrings.CutoffFrequenciesChangedAlert,
                        modulesDataWithFrequencyChanges.Count), string.Empty, CutoffFrequencyUpdateAlertPriority,
                    _cutoffFrequencyUpdateAlertGuid, null, AlertCloseBehavior.HideOnModified,
                    true, detailsCommand, DocumentCommands.Undo);
            }
        }

        private bool AnyModulesWithExpectedFilterChanges()
        {
            using (_modulesWithFilterChangesLock.Acquire())
                return _modulesWithExpectedFilterChanges.Any();
        }

        private bool IsTaskTimingQueryTransaction(TransactionItem transactionItem)
        {
            // Timing-query transactions are recognised only by this tag on the parent transaction.
            return transactionItem.ParentTransaction.HasTag("SetNewTimingInformation");
        }

        private bool IsLowpassFilterModelRemoval(TransactionItem transactionItem)
        {
            // Every item of the parent transaction is checked for a removal of a lowpass filter
            // from an analog input, or of an analog input from an analog input channel.
            foreach (var item in transactionItem.ParentTransaction.Transactions)
            {
                var removedLowpassFilterModel = item.AsComponentRemove<LowpassFilterModel, AnalogInputModel>();
                var removedSampleAnalogInputChannel =
                    item.AsComponentRemove<AnalogInputModel, AnalogInputChannelModel>();
                if (removedLowpassFilterModel != null || removedSampleAnalogInputChannel != null)
                    return true;
            }

            return false;
        }

        private void AddModulesWithExpectedFilterChangesAtSampleRateLevel(IEnumerable<DAQmxModuleModel> modules,
            SampleRateLevel sampleRateLevel)
        {
            // The filter is lazy and is evaluated inside the lock by AddRange. A module must be
            // available, configured, have a subsystem at the given level and have lowpass filters.
            // Because the target is a HashSet, modules already expected are not added twice.
            var modulesToBeUpdated = modules.Where(m =>
                m.Available && m.Configured && m.ChannelSubsystems.Any(s =>
                    s.SampleRateLevel == sampleRateLevel) &&
                ModuleHasLowpassFilters(m));

            using (_modulesWithFilterChangesLock.Acquire())
                _modulesWithExpectedFilterChanges.AddRange(modulesToBeUpdated);
        }

        private bool TryHandleModuleWithExpectedFilterChanges(DAQmxModuleModel module)
        {
            using (_modulesWithFilterChangesLock.Acquire())
            {
                // Returns true only if the module was expected, and removes it so one timing query
                // answers one expectation.
                if (!_modulesWithExpectedFilterChanges.Contains(module)) return false;
                _modulesWithExpectedFilterChanges.Remove(module);
            }

            return true;
        }

        private void AddModuleWithActualFilterChanges(DAQmxModuleModel module)
        {
            using (_modulesWithFilterChangesLock.Acquire())
            {
                // Without a recorded start value the old cutoff is unknown, so the module is not
                // reported.
                if (!_allModuleCutoffFrequencyAtUserInteractionStart.ContainsKey(module))
                    return;

                _modulesWithActualFilterChanges.Add(module);
            }
        }

        /// <summary>
        /// A failed transaction item is treated as a rollback.
        /// </summary>
        private bool IsRollbackTransaction(TransactionItem transactionItem) =>
            transactionItem.State == TransactionState.Failed;

        private void ResetServiceState()
        {
            // The recorded start values are kept; they are refreshed when the next user
            // interaction starts.
            using (_modulesWithFilterChangesLock.Acquire())
            {
                _modulesWithActualFilterChanges.Clear();
                _modulesWithExpectedFilterChanges.Clear();
            }
        }
    }
}
