/*
 * Holds a target's system item as a property bag plus the modules found in its slots, and keeps
 * IsDirty in step with the bag's changed tags. Revert asks the host framework to search the
 * target; its callback passes the returned bags to ReadTarget, which copies the system item into
 * the bag, rebuilds the module list and raises ModuleInformationChanged. Save persists the bag's
 * changes and flags the host for a reboot when the target asks for one. Revert and Save each call
 * OnWorkerStarted on the OperationState first and OnWorkerComplete once on every path, including
 * early exits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Config.Data;
using NationalInstruments.Config.MAX;
using NationalInstruments.Config.ObjectModel;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.SysConfig.Models
{
    /// <summary>
    /// The system page's model: the target's system item (its property bag, whose changed properties are the
    /// unsaved edits) and the modules in its slots, read from the target and saved to it.
    /// </summary>
    public class SystemSettingsModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Rebuilt from scratch on every ReadTarget, one entry per bag that has a slot number.
        /// </summary>
        private readonly List<ModuleInfo> _modules = new List<ModuleInfo>();
        private readonly SysPropertyBag _bag = new SysPropertyBag();
        /// <summary>
        /// Wraps the same _bag, so edits made through the view land in _bag and reach the dirty
        /// tracking through its events.
        /// </summary>
        private readonly BindablePropertyBag _settings;
        /// <summary>
        /// Cached result of the last UpdateIsDirty, so IsDirtyChanged is raised only when the value
        /// flips.
        /// </summary>
        private bool _isDirty;
        private bool _isUnavailable;
        private bool _canWrite;
        /// <summary>
        /// Set only by ReadTarget; it stays 0 when no bag reports a slot count.
        /// </summary>
        private int _numberOfSlots;
        private string _systemStateString;
        private string _userData1Caption;
        private string _userData2Caption;
        private bool _supportsSystemMonitor;

        public SystemSettingsModel()
        {
            _settings = new BindablePropertyBag(_bag);
            // All three bag events are handled, so adding or deleting a property also recomputes
            // IsDirty.
            _bag.PropertyChanged += Bag_Changed;
            _bag.PropertyAdded += Bag_Changed;
            _bag.PropertyDeleted += Bag_Changed;
        }

        public event EventHandler<IsDirtyChangedEventArgs> IsDirtyChanged;

        /// <summary>
        /// Raised when the target's slots or the modules in them have been read.
        /// </summary>
        public event EventHandler ModuleInformationChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        public mxSysFramework SysFramework
        {
            // Fetched from the host on every access rather than cached.
            get { return ExternalHostApp.Current.SysApiFramework; }
        }

        /// <summary>
        /// The system item's settings, for the view to show and edit.
        /// </summary>
        public BindablePropertyBag Settings
        {
            get { return _settings; }
        }

        /// <summary>
        /// The system state as the host reports it.
        /// </summary>
        public string SystemStateString
        {
            get { return _systemStateString; }
            // SetField does not compare values, so assigning the same value still raises
            // PropertyChanged.
            set { SetField(ref _systemStateString, value, "SystemStateString"); }
        }

        public string UserData1Caption
        {
            get { return _userData1Caption; }
            set { SetField(ref _userData1Caption, value, "UserData1Caption"); }
        }

        public string UserData2Caption
        {
            get { return _userData2Caption; }
            set { SetField(ref _userData2Caption, value, "UserData2Caption"); }
        }

        public bool SupportsSystemMonitor
        {
            get { return _supportsSystemMonitor; }
            set { SetField(ref _supportsSystemMonitor, value, "SupportsSystemMonitor"); }
        }

        /// <summary>
        /// True when the target's system item could not be read.
        /// </summary>
        public bool IsUnavailable
        {
            get { return _isUnavailable; }
            private set { SetField(ref _isUnavailable, value, "IsUnavailable"); }
        }

        public bool CanWrite
        {
            get { return _canWrite; }
            private set { SetField(ref _canWrite, value, "CanWrite"); }
        }

        public bool IsDirty
        {
            get { return _isDirty; }
        }

        public int NumberOfSlots
        {
            get { return _numberOfSlots; }
        }

        public int NumberOfEmptySlots
        {
            // Counts distinct non-negative slot numbers. Example: 4 slots with modules in slots 1,
            // 1, 3 and -1 gives 4 - 2 = 2. Math.Max keeps the result at 0 when more slots are
            // occupied than reported.
            get { return Math.Max(0, _numberOfSlots - _modules.Select(module => module.SlotNumber).Where(slot => slot >= 0).Distinct().Count()); }
        }

        /// <summary>
        /// Shows the system item's properties that the host already has (its property bag as XML) until the target is
        /// read.
        /// </summary>
        public void SetInitialDisplayedSystemBag(string systemBagXml)
        {
            SysPropertyBag.FromXmlString(systemBagXml).CopyTo(_bag);
            UpdateIsDirty();
            // A null property name tells bindings that every property may have changed.
            OnPropertyChanged(null);
        }

        public void UpdateCanWrite()
        {
            CanWrite = SysFramework.HasWritePermissions;
        }

        /// <summary>
        /// Reads the system item and the modules from the target; unless forced, unsaved edits
        /// are kept.
        /// </summary>
        public void Revert(OperationState state, bool force)
        {
            // Started before the checks, so the early return below can still complete the worker.
            state.OnWorkerStarted();
            if (!SysFramework.IsTargetConnected || ExternalHostApp.Current.TargetHostUri.Host == "0.0.0.0")
            {
                IsUnavailable = true;
                state.OnWorkerComplete(mxSysErrorCode.S_FALSE);
                return;
            }
            // The callback runs later. It forwards the framework's result code to the state
            // whether or not the read succeeded.
            SysFramework.SearchForItemsAndProperties("//" + ExternalHostApp.Current.TargetHostUri.Host, (bags, result, userData) =>
            {
                if (result >= mxSysErrorCode.S_OK && bags != null)
                {
                    ReadTarget(bags, force);
                }
                else
                {
                    IsUnavailable = true;
                }
                state.OnWorkerComplete(result);
            }, null);
        }

        private void ReadTarget(List<SysPropertyBag> bags, bool force)
        {
            // The first bag that passes IsSystemItem is used; any later matches are ignored.
            var systemBag = bags.FirstOrDefault(IsSystemItem);
            IsUnavailable = systemBag == null;
            if (systemBag != null)
            {
                systemBag.CopyTo(_bag, force);
                if (force)
                {
                    // After a forced copy the changed tags are cleared, so the following
                    // UpdateIsDirty reports no edits.
                    _bag.ClearChangedTags();
                }
                UpdateIsDirty();
                OnPropertyChanged(null);
            }

            // The slot count comes from the first bag that has ProvidesNumSlots.
            var slotCountBag = bags.FirstOrDefault(bag => bag.HasProperty(AttributeTagID.ProvidesNumSlots));
            _numberOfSlots = slotCountBag == null ? 0 : Convert.ToInt32(slotCountBag[AttributeTagID.ProvidesNumSlots]);
            // The modules are rebuilt and the event is raised even when no system bag was found.
            _modules.Clear();
            foreach (var bag in bags.Where(bag => bag.HasProperty(AttributeTagID.SlotNumber)))
            {
                _modules.Add(new ModuleInfo(bag));
            }
            var handler = ModuleInformationChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The system item provides the target's local system service.
        /// </summary>
        private static bool IsSystemItem(SysPropertyBag bag)
        {
            // Without NumberOfServices only ServiceType0 is checked. With a count of 3, tags
            // ServiceType0, ServiceType0+1 and ServiceType0+2 are tested, which relies on those
            // tag values being consecutive.
            int count = bag.HasProperty(AttributeTagID.NumberOfServices) ? Convert.ToInt32(bag[AttributeTagID.NumberOfServices]) : 1;
            for (int i = 0; i < count; i++)
            {
                var tag = (AttributeTagID)((int)AttributeTagID.ServiceType0 + i);
                if (bag.HasProperty(tag) && Convert.ToUInt32(bag[tag]) == (uint)ServiceType.LocalSystem)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Saves the edits of the system item to the target.
        /// </summary>
        public void Save(OperationState state)
        {
            state.OnWorkerStarted();
            // With no changed tags the save completes with S_OK and never contacts the target.
            if (!IsDirty)
            {
                state.OnWorkerComplete(mxSysErrorCode.S_OK);
                return;
            }
            SysFramework.PersistPropertyChanges(_bag, false, (requiresRestart, details, result, userData) =>
            {
                // Recomputes IsDirty from the bag's changed tags as they stand once the persist
                // has finished.
                UpdateIsDirty();
                if (result >= mxSysErrorCode.S_OK && requiresRestart)
                {
                    // The reboot flag is only ever set here, never cleared.
                    ExternalHostApp.Current.RequiresReboot = true;
                }
                state.OnWorkerComplete(null, result, details);
            }, null);
        }

        private void Bag_Changed(object sender, SysPropertyEventArgs e)
        {
            UpdateIsDirty();
        }

        private void UpdateIsDirty()
        {
            bool isDirty = _bag.ChangedTags.Any();
            // Repeated edits while already dirty do not raise the event again.
            if (isDirty != _isDirty)
            {
                _isDirty = isDirty;
                var handler = IsDirtyChanged;
                if (handler != null)
                {
                    handler(this, new IsDirtyChangedEventArgs(isDirty));
                }
            }
        }

        private void SetField<T>(ref T field, T value, string propertyName)
        {
            field = value;
            OnPropertyChanged(propertyName);
        }

        private void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
