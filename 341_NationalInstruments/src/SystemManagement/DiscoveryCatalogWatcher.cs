using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Monitors the global discovery catalog to determine whether changes that have been requested from the discovery back-end
    /// have been processed.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class is designed to be used per <see cref="DiscoveryConnection.SendResourceChangesToBackEnd"/> request. It unrolls the provided
    /// <see cref="ResourceChangeDescriptor"/>, categorizes requests by intended action, and then monitors the catalog until all have been
    /// handled. This association between the descriptors created by users with the processes they become in the system model allows
    /// what would otherwise be an asynchronous implementation to be linear by having all tracking of those bidirectional mappings in
    /// memory.
    /// </para>
    /// <para>
    /// You can check for completion by using the <see cref="Task"/> property which will complete after all created and removed items
    /// have been handled by the back-end (and the global discovery catalog afterward) or check the <see cref="CreatedProcesses"/>
    /// and <see cref="ModifiedItems"/> properties directly.
    /// </para>
    /// <para>
    /// In particular, this class presumes that only a single back-end will be watched at a time, inheriting that restriction from
    /// the design of <see cref="DiscoveryConnection.SendResourceChangesToBackEnd"/>, which this class supports.
    /// </para>
    /// </remarks>
    internal sealed class DiscoveryCatalogWatcher : Disposable
    {
        private readonly IDiscoveryCatalog _discoveryCatalog;
        private readonly NITaskCompletionSource<bool> _allItemsNotifiedTask = new NITaskCompletionSource<bool>(nameof(DiscoveryCatalogWatcher));
        private readonly List<ResourceChangeDescriptor> _itemsToCreate = new List<ResourceChangeDescriptor>();
        private readonly List<ISystemModelContent> _itemsToRemove = new List<ISystemModelContent>();
        private readonly List<ISystemModelContent> _itemsToModify = new List<ISystemModelContent>();
        private readonly List<IProcess> _createdProcesses = new List<IProcess>();
        
        public DiscoveryCatalogWatcher(IDiscoveryCatalog discoveryCatalog, ResourceChangeDescriptor changeDescriptor)
        {
            _discoveryCatalog = discoveryCatalog;
            // The whole descriptor tree is walked here, so every pending create, remove and modify
            // is known before the first check.
            FlattenResourceChanges(changeDescriptor);
            // We have to check on initialization since it's possible none of the provided resources are for the current back-end
            // and so won't be reflected in the catalog currently watched but RDH was on a previously used back-end so may actually
            // have sent some changes, or just nothing, which would complete the task and we'd never check
            MarkTaskCompleteIfDone();
            // The handler is attached only after the flattening and the first completion check, so
            // no batch event can come in while the pending lists are still being built.
            _discoveryCatalog.BatchHardwareUpdatesCompleted += HandleBatchHardwareUpdates;
        }

        /// <summary>
        /// Gets the <see cref="Task"/> through which completion of the changes requested are signalled.
        /// </summary>
        public Task Task => _allItemsNotifiedTask.Task;

        /// <summary>
        /// Gets the list of processes that were created by the resource changes.
        /// </summary>
        public IEnumerable<IProcess> CreatedProcesses => _createdProcesses;

        /// <summary>
        /// Gets the list of items that were modified by the resource changes.
        /// </summary>
        /// <remarks>Note that items modified and reported before the <see cref="Task"/> is complete may only have had some of their updates applied which means
        /// this list may change after that task is complete to reflect the actual changes.</remarks>
        public IEnumerable<ISystemModelContent> ModifiedItems => _itemsToModify;

        /// <inheritdoc/>
        protected override void DisposeManagedResources()
        {
            _discoveryCatalog.BatchHardwareUpdatesCompleted -= HandleBatchHardwareUpdates;
            base.DisposeManagedResources();
        }

        /// <summary>
        /// Each batch takes away the pending creates and removes it satisfies, then checks again
        /// whether the task can complete.
        /// </summary>
        private void HandleBatchHardwareUpdates(object sender, BatchHardwareUpdateEventArgs args)
        {
            // While this isn't a high runner, we can avoid the installer lookup cost by checking to see if there are any hardware added
            // event args in this batch event. The ones we are interested in are nested somewhere under hardware added event args. Note that if this
            // linear search becomes a high-runner, a dictionary of added event args keyed by hardware would be a reasonable optimization.
            foreach (var addedProcess in args.AllUpdates.Where(u => u is HardwareAddedEventArgs)
                                                        .Select(u => u.Hardware)
                                                        .OfType<IProcess>())
            {
                var matchedDescriptor = FindMatchingDescriptor(addedProcess);
                if (matchedDescriptor != null)
                {
                    // Only hardware that is an IProcess is matched, and each match removes one
                    // descriptor, so two identical requests need two matching events.
                    _createdProcesses.Add(addedProcess);
                    _itemsToCreate.Remove(matchedDescriptor);
                }
            }
            // For now we'll accept that certain nested hardware that we try to remove is actually automatically removed
            // when one of its ancestors is removed, because we'll get a hardware removed event for that child and we don't
            // want to leave the descriptor hanging.
            foreach (var removal in args.Removals)
            {
                // Removing hardware that is not pending has no effect, so removals caused by other
                // requests are harmless.
                _itemsToRemove.Remove(removal.Hardware);
                foreach (var childContent in removal.RemovedChildren)
                {
                    _itemsToRemove.Remove(childContent);
                }
            }
            MarkTaskCompleteIfDone();
        }

        /// <summary>
        /// Only creates and removes hold the task open; because TrySetResult is used, a second call
        /// after completion does nothing.
        /// </summary>
        private void MarkTaskCompleteIfDone()
        {
            if (_itemsToCreate.Count == 0 && _itemsToRemove.Count == 0)
            {
                // We don't need to wait on modifications because we know we won't get them from the catalog when they're failures anyway.
                _allItemsNotifiedTask.TrySetResult(true);
            }
        }

        /// <summary>
        /// A descriptor matches when its catalog name equals the hardware's and every non-transient
        /// target value is present on the hardware with an equal value. A descriptor with no such
        /// values matches on the name alone.
        /// </summary>
        private ResourceChangeDescriptor FindMatchingDescriptor(ISystemModelContent hardware)
        {
            var name = hardware.GetCatalogItemName();
            foreach (var candidate in _itemsToCreate)
            {
                if (candidate.CatalogName == name)
                {
                    // This is evaluated via linq so that discovery back-ends can use other values not mentioned by the symbol and not break their connection with
                    // the user-provided resource.
                    var changesMatch = candidate.SymbolChanges.Where(s => !DynamicPropertySymbolExtensions.IsTransientForDeployment(s.Symbol)).All(sc => TargetValueMatchesContent(hardware, sc));
                    if (changesMatch)
                    {
                        return candidate;
                    }
                }
            }
            return null;
        }

        private bool TargetValueMatchesContent(ISystemModelContent hardware, DynamicPropertySymbolValueDifference diff)
        {
            object value1;
            // Hardware that does not have the symbol at all never matches, even when the target
            // value is the default.
            return hardware.TryGetValueUnsafe(diff.Symbol, out value1) && diff.Symbol.EqualityComparer.Equals(value1, diff.TargetValue);
        }

        private void FlattenResourceChanges(ResourceChangeDescriptor changeDescriptor)
        {
            // Descriptors that are not observed add nothing themselves, but their children are
            // still walked.
            if (changeDescriptor.ObserveDiscoveryCatalog)
            {
                switch (changeDescriptor.Mode)
                {
                    // The descriptors are all nested, so we search here though the descendants
                    // to find if any are marked to be tracked. These are removed as soon as
                    // HandleBatchHardwareUpdates receives the matching hardware event. Note that if hardware update batches get very large,
                    // this could become attractive as a high-runner. Converting the descriptors to an IDictionary<ISystemModelContent, ResourceChangeDescriptor>
                    // or something similar would provide constant look-ups by hardware.
                    case (ResourceChangeMode.Create):
                        _itemsToCreate.Add(changeDescriptor);
                        break;
                    case (ResourceChangeMode.Remove):
                        // Certain descriptors are only triggered by finalization of one of their child descriptors and so
                        // may not specify the content to watch (all other values aside from descendants are empty)
                        if (changeDescriptor.Content != null)
                        {
                            _itemsToRemove.Add(changeDescriptor.Content);
                        }
                        break;
                    case (ResourceChangeMode.Modify):
                        // If we are doing a modification, we don't have to wait for any successful response, but we do need to mark
                        // some part of this watcher as having something that was modified, so it can report it.
                        if (_discoveryCatalog.Hardware.Contains(changeDescriptor.Content))
                        {
                            _itemsToModify.Add(changeDescriptor.Content);
                        }
                        else if (changeDescriptor.Resource != null)
                        {
                            // The content is not in the catalog yet, so we wait for it to be created.
                            _itemsToCreate.Add(changeDescriptor);
                        }
                        else
                        {
                            // This is thrown from the constructor, so a bad descriptor anywhere in
                            // the tree stops the watcher from ever subscribing.
                            throw new ArgumentException("This changeDescriptor is for a modification that contains neither valid discovery content nor a discovery resource.");
                        }
                        break;
                }
            }
            foreach (var child in changeDescriptor.Children)
            {
                FlattenResourceChanges(child);
            }
        }
    }
}
