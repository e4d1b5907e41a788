/*
 * Keeps document banners per system and shows only those of the system currently selected in the
 * definition's system filter manager. Alerts with no system id go straight to the document; the
 * rest are stored in _alertsBySystem and added to the document only while their system is
 * selected. When the selection changes, the old system's banners leave the document and the new
 * system's stored banners are added. When a system leaves the available filters, its banners are
 * dropped for good. The filter manager is fetched and its events hooked on first use, and
 * DisposeManagedResources unhooks them.
 */
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Design;
using System.Threading.Tasks;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    internal sealed class FilteredAlertManager : Disposable
    {
        /// <summary>
        /// Stored alerts per system id, including those of the selected system, so they can be
        /// shown again whenever the selection returns to that system.
        /// </summary>
        private readonly Dictionary<string, List<AlertCreationInfo>> _alertsBySystem = new Dictionary<string, List<AlertCreationInfo>>();
        private readonly DefinitionDocument _document;
        /// <summary>
        /// Set on the first read of SystemFilterManager and null until then, which
        /// DisposeManagedResources relies on.
        /// </summary>
        private ISystemFilterManager? _filterManager;

        public FilteredAlertManager(DefinitionDocument document)
        {
            _document = document;
        }

        /// <summary>
        /// An empty id is replaced by a new Guid; the returned id is what callers pass to
        /// RemoveAlert and HasAlert later.
        /// </summary>
        public Guid AddAlert(string systemId, ImageSource icon, string message, string details, double priority, Guid id, string ceipId, AlertCategory category, AlertCloseBehavior alertCloseBehavior, bool showCloseButton, params ICommandEx[]? alertCommands)
        {
            var alertCreationInfo = new AlertCreationInfo
            {
                SystemId = systemId,
                Icon = icon,
                Message = message,
                Details = details,
                Priority = priority,
                Id = id == Guid.Empty ? Guid.NewGuid() : id,
                CeipId = ceipId,
                Category = category,
                AlertCloseBehavior = alertCloseBehavior,
                ShowCloseButton = showCloseButton,
                AlertCommands = alertCommands,
            };
            // These alerts are not recorded in _alertsBySystem, so the hidden-banner queries and
            // selection changes never see them.
            if (String.IsNullOrEmpty(systemId))
            {
                // Display the alert now if no associated system ID given
                AddAlertToDocument(alertCreationInfo);
            }
            else
            {
                // Find system alert list
                List<AlertCreationInfo> systemAlerts;
                if (!_alertsBySystem.TryGetValue(systemId, out systemAlerts))
                {
                    systemAlerts = new List<AlertCreationInfo>();
                    _alertsBySystem.Add(systemId, systemAlerts);
                }

                // Add alert to system list
                systemAlerts.Add(alertCreationInfo);

                // Refresh commands as soon as a alert is added to refresh toolbar icon
                RefreshDocumentCommands();

                // Display the alert now if its system is selected
                if (SystemFilterManager.IsSystemSelected(systemId))
                {
                    // For example, with system A selected, an alert for system B is only stored
                    // here and appears once the selection switches to B.
                    AddAlertToDocument(alertCreationInfo);
                }
            }
            return alertCreationInfo.Id;
        }

        public void RemoveAlert(string systemId, Guid alertId)
        {
            // Mirrors AddAlert: alerts without a system id exist only on the document.
            if (String.IsNullOrEmpty(systemId))
            {
                // Remove the given alert
                _document.RemoveAlert(alertId);
            }
            else
            {
                // Remove the given alert
                List<AlertCreationInfo>? systemAlerts;
                if (_alertsBySystem.TryGetValue(systemId, out systemAlerts))
                {
                    // Removes every stored entry with this id; the key is dropped when the list
                    // becomes empty, so a system with no alerts leaves no entry.
                    systemAlerts.RemoveWhere(a => a.Id == alertId);
                    if(!systemAlerts.Any())
                    {
                        _alertsBySystem.Remove(systemId);
                    }

                    RefreshDocumentCommands();
                }

                // Remove the given alert if its system is selected
                if (SystemFilterManager.IsSystemSelected(systemId))
                {
                    // An unselected system's alerts are not on the document, so the document is
                    // only touched when the system is selected.
                    _document.RemoveAlert(alertId);
                }
            }
        }

        public bool HasAlert(string systemId, Guid alertId)
        {
            // For a selected system the document is consulted rather than the stored list, so the
            // answer reflects what the document currently shows even where the stored list still
            // holds the alert.
            if (String.IsNullOrEmpty(systemId) || SystemFilterManager.IsSystemSelected(systemId))
            {
                // Check document alerts
                return _document.HasAlert(alertId);
            }
            else
            {
                // Check system alerts
                return _alertsBySystem.TryGetValue(systemId, out var systemAlerts) && systemAlerts.Any(a => a.Id == alertId);
            }
        }

        /// <summary>
        /// True only for an unselected system with a stored alert of the given category; a selected
        /// system's banners are visible, so they do not count as hidden.
        /// </summary>
        public bool HasHiddenBanner(string systemId, AlertCategory alertCategory)
        {
            // check if the system is shown or not
            return !SystemFilterManager.IsSystemSelected(systemId) && _alertsBySystem.TryGetValue(systemId, out var systemAlerts) && systemAlerts.Any(a => a.Category == alertCategory);
        }

        /// <summary>
        /// Returns if there is hidden banner in any of the systems
        /// </summary>
        /// <param name="alertCategory">Alert category</param>
        /// <returns>True if any of the systems holds alert banner, else False.</returns>
        public bool AnySystemHasHiddenBanner(AlertCategory alertCategory)
        {
            // Applies the same test across every stored system, skipping those that are selected.
            return _alertsBySystem.AsEnumerable().Where(kvp => !SystemFilterManager.IsSystemSelected(kvp.Key)).Any(kvp => kvp.Value.Any(a => a.Category == alertCategory));
        }

        private void AddAlertToDocument(AlertCreationInfo alertCreationInfo)
        {
            _document.AddAlert(
                alertCreationInfo.Icon,
                alertCreationInfo.Message,
                alertCreationInfo.Details,
                alertCreationInfo.Priority,
                alertCreationInfo.Id,
                alertCreationInfo.CeipId,
                alertCreationInfo.Category,
                alertCreationInfo.AlertCloseBehavior,
                alertCreationInfo.ShowCloseButton,
                alertCreationInfo.AlertCommands);
        }

        /// <summary>
        /// Called on a selection change. Each old alert that is no longer on the document is taken
        /// as closed and dropped from the stored list, so it does not come back; the rest are taken
        /// off the document but kept. The loop walks a copy because it removes from the list it
        /// reads.
        /// </summary>
        private void UpdateAlertsInDocument(string oldSystemId, string newSystemId)
        {
            // Remove banners of old system
            if (_alertsBySystem.TryGetValue(oldSystemId, out var oldAlerts))
            {
                foreach (var alert in oldAlerts.ToList())
                {
                    if (!_document.HasAlert(alert.Id))
                    {
                        // Being a struct, the alert is matched by comparing all of its field
                        // values.
                        oldAlerts.Remove(alert);
                    }
                    _document.RemoveAlert(alert.Id);
                }
            }

            // Add banners of new system
            if (_alertsBySystem.TryGetValue(newSystemId, out var newAlerts))
            {
                foreach (var alert in newAlerts)
                {
                    AddAlertToDocument(alert);
                }
            }
        }

        private void RefreshDocumentCommands()
        {
            // The refresh needs the document's root edit site; when the document has no host or no
            // edit site chain, it is skipped.
            if (_document.Host is null)
            {
                return;
            }
            if (_document.EditSite?.RootEditSite is not { } rootEditSite)
            {
                return;
            }
            rootEditSite.RefreshCommandContent();
        }

        /// <summary>
        /// The first read fetches the manager and subscribes to its events, and later reads reuse
        /// the same instance.
        /// </summary>
        private ISystemFilterManager SystemFilterManager => _filterManager ??= GetSystemFilterManager();

        private ISystemFilterManager GetSystemFilterManager()
        {
            // When the definition offers no ISystemFilterManager, the null manager is used and
            // every system counts as selected.
            var filterManager = _document.Definition.QueryService<ISystemFilterManager>().FirstOrDefault() ?? NullSystemFilterManager.Instance;
            // This handler is unsubscribed in DisposeManagedResources.
            filterManager.SelectedSystemFilterChanged += HandleSelectedSystemFilterChanged;
            filterManager.AvailableSystemFilters.CollectionChanged += HandleRemoteSystemsCollectionChanged;
            return filterManager;
        }

        private void HandleSelectedSystemFilterChanged(object? sender, SystemFilterChangedEventArgs args)
        {
            // Swaps the document's banners from the previously selected system to the newly
            // selected one.
            UpdateAlertsInDocument(args.OldOption.Id, args.NewOption.Id);
        }

        private void HandleRemoteSystemsCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // Only removals are handled: the system's banners leave the document and its stored
            // list is discarded, so they are not shown again.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                // Remove only one item at a time

                var oldSystemFilterOption = e.OldItems!.Cast<SystemFilterOption>().First();
                string systemId = oldSystemFilterOption.Id;
                RemoveAlertsFromDocument(systemId);
                _alertsBySystem.Remove(systemId);

                RefreshDocumentCommands();
            }
        }

        private void RemoveAlertsFromDocument(string oldSystemId)
        {
            // Remove banners of the system
            if (_alertsBySystem.TryGetValue(oldSystemId, out var oldAlerts))
            {
                foreach (var alert in oldAlerts.ToList())
                {
                    _document.RemoveAlert(alert.Id);
                }
            }
        }

        /// <summary>
        /// Handlers are only detached if SystemFilterManager was ever read, since that first read
        /// is the only place they are attached.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            if (_filterManager is not null)
            {
                _filterManager.AvailableSystemFilters.CollectionChanged -= HandleRemoteSystemsCollectionChanged;
                _filterManager.SelectedSystemFilterChanged -= HandleSelectedSystemFilterChanged;
            }
        }

        /// <summary>
        /// A copy of AddAlert's arguments, kept so the alert can be put on the document again later
        /// through AddAlertToDocument.
        /// </summary>
        private struct AlertCreationInfo
        {
            public string SystemId;
            public ImageSource Icon;
            public string Message;
            public string Details;
            public double Priority;
            public Guid Id;
            public string CeipId;
            public AlertCategory Category;
            public AlertCloseBehavior AlertCloseBehavior;
            public bool ShowCloseButton;
            public ICommandEx[]? AlertCommands;
        }

        /// <summary>
        /// Fallback filter manager: every system is selected, its change event ignores subscribers,
        /// and the available list starts empty, so alerts show immediately and the selection
        /// handler never runs.
        /// </summary>
        private sealed class NullSystemFilterManager : ISystemFilterManager
        {
            public static NullSystemFilterManager Instance { get; } = new();

            public bool IsSystemSelected(string systemId) => true;

            public SystemFilterOption SelectedSystemFilter { get; }
            public event EventHandler<SystemFilterChangedEventArgs> SelectedSystemFilterChanged
            {
                add { }
                remove { }
            }
            public AsyncCallbackHandler<SystemFilterChangedEventArgs>? AsyncSelectedSystemFilterChanged { get; set; }
            public Func<SystemFilterOption, Task<bool>> RemoteSystemInitializer { get; set; } = null!;
            public SystemFilterOption ConnectionInProgressSystemFilter { get; }
            public Task SetSelectedSystemFilterAsync(SystemFilterOption filter)
            {
                return Task.CompletedTask;
            }

            public ObservableCollection<SystemFilterOption> AvailableSystemFilters { get; } = [];
        }
    }
}
