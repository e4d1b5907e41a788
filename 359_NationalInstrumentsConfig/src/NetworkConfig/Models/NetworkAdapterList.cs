/*
 * Holds the network adapter sources for the target host and loads, saves and reverts them through
 * the system API. Revert searches the host for local network interface bags, and its callback
 * rebuilds the list, reusing existing sources that match a bag. Save writes the primary adapter
 * first through a sub-state, and its completion handler saves the other adapters only if the
 * primary succeeded. MakePrimary moves the primary flag, saves through Save, and restores the old
 * primary if the save fails. The list-level IsDirty is recomputed from the items whenever a
 * subscribed source reports a dirty change.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System;
using NationalInstruments.SystemApi;
using NationalInstruments;
using NationalInstruments.Config;
using NationalInstruments.Config.ObjectModel;
using NationalInstruments.Config.MAX;
using NationalInstruments.Config.SysConfig.SysApiExtension;

namespace NationalInstruments.Config.NetworkConfig.Models
{
    /// <summary>
    /// Maintains a list of NetworkAdapterSource elements. Only one adapter can be primary.
    /// </summary>
    public class NetworkAdapterList : ObservableCollection<NetworkAdapterSource>
    {
        /// <summary>
        /// True when at least one item reports IsDirty; only UpdateIsDirty sets it, through the
        /// IsDirty property.
        /// </summary>
        private bool _isDirty;
        /// <summary>
        /// Combined with the framework's write permission in UpdateCanModifyAdapters to decide
        /// whether items can be written.
        /// </summary>
        private bool _forceReadonly;

        /// <summary>
        /// Raised with the new value only when the aggregate dirty flag actually flips.
        /// </summary>
        public event EventHandler<IsDirtyChangedEventArgs> IsDirtyChanged;

        public NetworkAdapterList()
        {
        }

        /// <summary>
        /// Read from the host app on every access rather than cached, so it reflects the host's
        /// current framework.
        /// </summary>
        public mxSysFramework SysFramework
        { 
            get 
            { 
                return ExternalHostApp.Current.SysApiFramework;
            } 
        }

        public bool ForceReadonly
        {
            get
            {
                return _forceReadonly;
            }
            set
            {
                bool oldValue = _forceReadonly;
                _forceReadonly = value;
                // Items are only updated on a real change, and HasWritePermissions is re-read each
                // time.
                if (oldValue != value)
                {
                    UpdateCanModifyAdapters();
                }
            }
        }

        public bool IsDirty
        {
            get
            {
                return _isDirty;
            }
            private set
            {
                // Both notifications fire only on a transition: the custom event first, then
                // PropertyChanged.
                if (value != _isDirty)
                {
                    _isDirty = value;
                    OnIsDirtyChanged();  
                    OnPropertyChanged(new PropertyChangedEventArgs("IsDirty"));
                }
            }
        }

        /// <summary>
        /// Boolean indicating if primary adapter can be changed.
        /// </summary>
        public bool IsMakePrimaryLocked { get; set; }

        /// <summary>
        /// What to do when the IsDirty Property Changes
        /// </summary>
        protected void OnIsDirtyChanged()
        {
            if (IsDirtyChanged != null)
            {
                IsDirtyChanged(this, new IsDirtyChangedEventArgs(IsDirty));
            }
        }

        /// <summary>
        /// Saves the adapter settings out to MAX.
        /// </summary>
        public void Save(OperationState state)
        {
            // Each path below completes the outer state once, either here or, for the primary
            // path, in SaveNonPrimariesOnPrimaryComplete.
            state.OnWorkerStarted();
            // An empty list completes with S_FALSE, a warning code, not plain success.
            if (Count == 0)
            {
                state.OnWorkerComplete(mxSysErrorCode.S_FALSE); // Warning that we currently had no saveable items
                return;
            }

            // Check for dirty
            if (!IsDirty)
            {
                state.OnWorkerComplete(mxSysErrorCode.S_OK);
                return;
            }

            // Save primary first in case there are conflicts
            bool savedPrimary = false;
            // Only the first primary found is saved here; the break stops the search there.
            foreach (NetworkAdapterSource source in Items)
            {
                if (source.IsPrimary)
                {
                    savedPrimary = true;
                    // A separate sub-state lets the primary's completion be observed on its own;
                    // its Tag carries the outer state to the handler.
                    OperationState subState = new OperationState();
                    subState.Tag = state;
                    subState.AllWorkersComplete += new EventHandler<OperationCompleteEventArgs>(SaveNonPrimariesOnPrimaryComplete);
                    source.Save(subState);
                    break;
                }
            }

            // Didn't find an adapter marked as primary, save it now
            if (!savedPrimary)
            {
                // With no primary, every source saves straight into the outer state and no
                // ordering is applied.
                foreach (NetworkAdapterSource source in Items)
                {
                    source.Save(state);
                }

                // Signal that we're done saving.
                state.OnWorkerComplete(mxSysErrorCode.S_OK);
            }
        }

        private void SaveNonPrimariesOnPrimaryComplete(object sender, OperationCompleteEventArgs e)
        {
            // The Tag comes from the sub-state built in Save, so it is the caller's outer state.
            OperationState mainState = (OperationState)e.Tag;
            OperationResult firstResult = e.FirstErrorOrWarning;

            // Any code at or above S_OK counts as success, so a warning such as S_FALSE still lets
            // the non-primaries save.
            if (firstResult.Code >= mxSysErrorCode.S_OK)
            {
                // Now that the primary is saved save all non-primaries
                foreach (NetworkAdapterSource source in Items)
                {
                    // The primary was already saved by the sub-state and is skipped.
                    if (!source.IsPrimary)
                    {
                        source.Save(mainState);
                    }
                }
            }  // otherwise don't save non-primaries because its not safe to do so

            // Inform the client on our main operation that we're done saving
            mainState.OnWorkerComplete(firstResult.WorkerName, firstResult.Code, firstResult.DetailedMessage);
        }

        /// <summary>
        /// Reverts the source properties to their saved MAX values
        /// </summary>
        public void Revert(OperationState state, bool force)
        {
            // Clear out any previous warning
            ExternalHostApp.Current.DisplayWarningMessage(null);
            state.OnWorkerStarted();

            // Without a proxy, the web server must be both known and running; otherwise the state
            // fails with server-not-found and no search starts.
            if (!SysFramework.UseProxy && (!SysFramework.IsWebServerKnown || !SysFramework.IsWebServerRunning))
            {
                state.OnWorkerComplete(mxSysErrorCode.E_SYSAPI_SERVER_NOT_FOUND);
                return;
            }

            // Restricts the search to items whose service type is a local network interface.
            SysPropertyBag filterBag = SysFramework.CreateFilterBag();
            filterBag.SetProperty(AttributeTagID.ServiceType0, (uint)ServiceType.LocalNetInterface);
 
            // Passed through the search's param object so the callback can reach the caller's
            // state and force flag.
            RevertState revertState = new RevertState() {OuterState = state, Force = force};
            // Built from the host part of the target URI: for host "target" the path is
            // "//target".
            string searchPath = "//" + ExternalHostApp.Current.TargetHostUri.Host;
            // The outer state is completed by RevertSearchCallback, not by this method.
            SysFramework.SearchForItemsAndPropertiesFiltered(searchPath, FilterMode.All, filterBag, RevertSearchCallback, revertState);
        }

        private class RevertState
        {
            public OperationState OuterState { get; set; }

            public bool Force { get; set; }
        }

        private void RevertSearchCallback(List<SysPropertyBag> bags, mxSysErrorCode returnCode, object param)
        {
            // The param is the RevertState created in Revert.
            RevertState myState = (RevertState) param;

            // On a failed search the list is left untouched and the search code is passed straight
            // to the outer state.
            if (returnCode == mxSysErrorCode.S_OK)
            {
                // Assumed until a usable adapter bag appears; if none appears, the list is still
                // cleared and E_SYSAPI_ITEM_NOT_EXIST is reported.
                returnCode = mxSysErrorCode.E_SYSAPI_ITEM_NOT_EXIST;

                // A snapshot of the current items, so existing source objects and their event
                // subscriptions can be reused.
                List<NetworkAdapterSource> clonedSources = new List<NetworkAdapterSource>(Items);
                List<NetworkAdapterSource> newSources = new List<NetworkAdapterSource>();

                // Only the first usable adapter bag in search order yields the default adapter;
                // later ones get false.
                bool isDefault = true;
                foreach (SysPropertyBag propertyBag in bags)
                {
                    // adapter mode 0 in the bag means we found back end only adapter, skip it
                    if (propertyBag.HasProperty(SysConfigAttribute.AdapterMode) &&
                        propertyBag.GetProperty<uint>(SysConfigAttribute.AdapterMode) != 0)
                    {
                        returnCode = mxSysErrorCode.S_OK;

                        NetworkAdapterSource newSource = null;
                        // Find the source that is a clone of this one if it exists
                        foreach (NetworkAdapterSource networkAdapterSource in clonedSources)
                        {
                            // The loop does not break, so every matching source is reloaded from
                            // the bag and the last match is the one kept.
                            if (networkAdapterSource.MatchesBag(propertyBag))
                            {
                                newSource = networkAdapterSource;
                                newSource.IsDefault = isDefault;

                                newSource.CopyBagToSource(propertyBag, myState.Force);
                            }
                        }

                        // We didn't find a match from the cloned set, so this is a new source
                        if (newSource == null)
                        {
                            // A new source gets this list as owner and subscribes to
                            // IsDirtyChanged so its edits feed the aggregate flag.
                            newSource = new NetworkAdapterSource(
                                this,
                                SysFramework,
                                propertyBag,
                                isDefault);
                            newSource.IsDirtyChanged += Source_IsDirtyChanged;
                        }

                        newSources.Add(newSource);
                        isDefault = false;
                    }
                    else if (propertyBag.HasProperty(SysConfigAttribute.SystemPrimaryChangeLocked))
                    {
                        // Bags with no nonzero adapter mode but a primary-lock property update
                        // IsMakePrimaryLocked; bags with neither are ignored.
                        this.IsMakePrimaryLocked = propertyBag.GetProperty<bool>(SysConfigAttribute.SystemPrimaryChangeLocked);
                    }
                }

                // Sources that matched no bag are dropped here; Clear and each Add raise their own
                // collection notifications.
                Clear();
                foreach (NetworkAdapterSource source in newSources)
                {
                    Add(source);
                }

                // Reloaded sources may have changed dirty state, so the aggregate is recomputed.
                UpdateIsDirty();
            }
            
            myState.OuterState.OnWorkerComplete(returnCode);
        }

        /// <summary>
        /// Returns the Network adapter, which is marked as primary.
        /// </summary>
        public NetworkAdapterSource PrimaryAdapterSource
        {
            get
            {
                // Returns the first item marked primary, or null if none is marked.
                foreach (NetworkAdapterSource source in Items)
                {
                    if (source.IsPrimary)
                    {
                        return source;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Sets the network adapter as primary.
        /// </summary>
        public void MakePrimary(NetworkAdapterSource adapterToMakePrimary, OperationState state)
        {
            state.OnWorkerStarted();
            // A source that is already primary completes with E_SYSAPI_SERVER_NOT_FOUND and
            // nothing changes.
            if (adapterToMakePrimary.IsPrimary)
            {
                state.OnWorkerComplete(mxSysErrorCode.E_SYSAPI_SERVER_NOT_FOUND);
                return;
            }

            MakePrimaryState myState = new MakePrimaryState { OuterState = state };

            // Find the network adapter that is currently primary.
            foreach (NetworkAdapterSource source in Items)
            {
                // Every other primary is demoted without marking; if there are several, only the
                // last is remembered for restoring.
                if (source.IsPrimary && source != adapterToMakePrimary)
                {
                    source.RevertIsPrimary(false);
                    myState.OriginalPrimary = source;
                }
            }

            // The new primary is set before calling Save, so Save writes it first through its own
            // sub-state.
            adapterToMakePrimary.IsPrimary = true;
            OperationState subState = new OperationState { Tag = myState };
            subState.AllWorkersComplete += new EventHandler<OperationCompleteEventArgs>(MakePrimarySaveOperation_AllWorkersComplete);
            Save(subState);
        }

        private class MakePrimaryState
        {
            public OperationState OuterState { get; set; }

            public NetworkAdapterSource OriginalPrimary { get; set; }
        }

        /// <summary>
        /// On an error code below S_OK, every current primary is demoted, the remembered original
        /// is restored, and dirtiness is recomputed. A success or warning keeps the new primary.
        /// </summary>
        private void MakePrimarySaveOperation_AllWorkersComplete(object sender, OperationCompleteEventArgs e)
        {
            MakePrimaryState myState = (MakePrimaryState)e.Tag;
            OperationResult firstResult = e.FirstErrorOrWarning;

            if (firstResult.Code < mxSysErrorCode.S_OK)
            {
                // There was some kind of save error, revert IsPrimary
                foreach (NetworkAdapterSource source in Items)
                {
                    if (source.IsPrimary)
                    {
                        source.RevertIsPrimary(false);
                    }
                }
                if (myState.OriginalPrimary != null)
                {
                    myState.OriginalPrimary.RevertIsPrimary(true);
                }

                UpdateIsDirty();
            }
            
            myState.OuterState.OnWorkerComplete(firstResult.WorkerName, firstResult.Code, firstResult.DetailedMessage);
        }

        /// <summary>
        /// Any item's dirty change triggers a full rescan instead of trusting the event's value.
        /// </summary>
        private void Source_IsDirtyChanged(object source, IsDirtyChangedEventArgs e)
        {
            UpdateIsDirty();
        }

        /// <summary>
        /// Updates the IsDirty property of the NetworkAdapterSourceList based on whether
        /// there are dirty adapters
        /// </summary>
        private void UpdateIsDirty()
        {
            // Stops at the first dirty item: with three sources where only the second is dirty,
            // the result is true after two checks.
            bool isDirty = false;
            foreach (NetworkAdapterSource source in Items)
            {
                if (source.IsDirty)
                {
                    isDirty = true;
                    break;
                }
            }
            IsDirty = isDirty;
        }

        public void UpdateCanModifyAdapters()
        {
            // For example, write permission true with ForceReadonly true gives false, and every
            // item is set read-only.
            bool canWrite = SysFramework.HasWritePermissions && !ForceReadonly;
            foreach (NetworkAdapterSource source in Items)
            {
                source.CanWrite = canWrite;
            }
        }
    }
}
