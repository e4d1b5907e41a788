/*
 * Holds the target's time sync sources as an observable list in display order: enabled sources
 * first, ranked by Priority, then disabled ones by name. Revert refills the list through an
 * asynchronous filtered search whose callback rebuilds it, and Save hands every source the same
 * OperationState; both report completion on that state. Each source's dirty flag feeds one
 * list-wide IsDirty, and priority renumbering relies on enabled sources filling indexes 0 to
 * NumEnabled - 1.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.Config.Constants;
using NationalInstruments.Config.MAX;
using NationalInstruments.Config.ObjectModel;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.TimeSync.Models
{
    /// <summary>
    /// The wrapper class for the time sync sources. This class allows you to generically perform actions on all sources, such as revert, etc.
    /// </summary>
    public class TimeSyncSourceList : ObservableCollection<TimeSyncSource>
    {
        /// <summary>
        /// Attribute and value put into the filter bag that Revert passes to the search.
        /// </summary>
        private const AttributeTagID SourceFilterAttribute = (AttributeTagID)0x0103A000;
        private const uint SourceFilterValue = 7;

        /// <summary>
        /// Set from the enabled count when the list is rebuilt, or through the public setter;
        /// AdjustPriorities renumbers only indexes below it.
        /// </summary>
        private int _numEnabled;
        private bool _isDirty;

        #region public methods/properties (External interface)
        /// <summary>
        /// Gets the SysFramework.
        /// </summary>
        /// <value>The SysFramework.</value>
        public mxSysFramework SysFramework
        {
            get
            {
                return ExternalHostApp.Current.SysApiFramework;
            }
        }

        /// <summary>
        /// Gets or sets the num enabled.
        /// </summary>
        /// <value>The num enabled.</value>
        public int NumEnabled
        {
            get { return _numEnabled; }
            set { _numEnabled = value; }
        }

        public bool IsDirty
        {
            get { return _isDirty; }
            // Raises IsDirtyChanged only on a real change, so a recalculation that yields the same
            // value sends no event.
            private set
            {
                // if the value changed and then trigger our change event
                if (value != _isDirty)
                {
                    _isDirty = value;
                    OnIsDirtyChanged();
                }
            }
        }

        /// <summary>
        /// Forwards to each source; nothing is cached at list level.
        /// </summary>
        public void UpdateCanWrite() // this function should be called whenever there is a change of state of the LocalConnection
        {
            foreach (TimeSyncSource source in this)
            {
                source.UpdateCanWrite();
            }
        }

        public event EventHandler<IsDirtyChangedEventArgs> IsDirtyChanged;
        protected void OnIsDirtyChanged()
        {
            if (IsDirtyChanged != null)
            {
                IsDirtyChanged(this, new IsDirtyChangedEventArgs(IsDirty));
            }
        }

        /// <summary>
        /// Every source saves with the shared state; completion is S_OK when the list has at least
        /// one source and E_SYSAPI_INVALIDARG when it is empty.
        /// </summary>
        internal void Save(OperationState state)
        {
            state.OnWorkerStarted();
            foreach (var source in this)
            {
                source.Save(state);
            }

            state.OnWorkerComplete(
                this.Count > 0
                    ? mxSysErrorCode.S_OK
                    : mxSysErrorCode.E_SYSAPI_INVALIDARG
            );
        }

        internal void Revert(OperationState state)
        {
            state.OnWorkerStarted();
            bool usingWebServer = ExternalHostApp.Current.SysApiFramework.IsWebServerRunning;
            bool usingProxy = ExternalHostApp.Current.SysApiFramework.UseProxy;

            // With a proxy and no web server, the search is skipped and success is reported,
            // leaving the list and IsDirty as they were.
            if (usingWebServer || !usingProxy)
            {
                // Searches from the target host's root path, "//" followed by the host name.
                string fullPath = "//" + ExternalHostApp.Current.TargetHostUri.Host;
                SysPropertyBag filterBag = SysFramework.CreateFilterBag();
                filterBag.SetProperty(SourceFilterAttribute, SourceFilterValue);
                SysFramework.SearchForItemsAndPropertiesFiltered(fullPath, FilterMode.All, filterBag, SearchCallback, state);
            }
            else
            {
                state.OnWorkerComplete(mxSysErrorCode.S_OK);
            }
        }

        private void SearchCallback(System.Collections.Generic.List<SysPropertyBag> bags, mxSysErrorCode returnCode, object param)
        {
            // Reset before rebuilding, since every source below is created fresh from its property
            // bag.
            IsDirty = false;

            this.Clear();

            var enabledSources = new List<TimeSyncSource>();
            var disabledSources = new List<TimeSyncSource>();

            foreach (SysPropertyBag bag in bags)
            {
                var source = new TimeSyncSource(bag, this);
                // Priority -1 marks a disabled source.
                if (source.Priority == -1)
                {
                    disabledSources.Add(source);
                }
                else
                {
                    enabledSources.Add(source);
                }

                // Wire up the events
                source.IsDirtyChanged += Source_IsDirtyChanged;
            }

            _numEnabled = enabledSources.Count;

            // Sort the enabled sources based on their priority
            enabledSources.Sort((a, b) => a.Priority - b.Priority);

            // Enabled sources arrive sorted ascending by the subtraction comparer, so priorities
            // 2, 0, 1 are added as 0, 1, 2.
            foreach (var s in enabledSources)
            {
                this.Add(s);
            }

            // Sort the disabled sources alphabetically based on SourcePrettyName
            disabledSources.Sort((a, b) => string.Compare(a.SourcePrettyName, b.SourcePrettyName));

            // Add the sorted disabled sources to the collection
            foreach (var s in disabledSources)
            {
                // Disabled sources follow all enabled ones, so indexes from NumEnabled onward hold
                // only disabled sources.
                this.Add(s);
            }

            // Run after the final order is set, as each source's buttons depend on its position.
            UpdatePriorityButtons();

            // The state is the one Revert passed to the search; the search's return code is
            // forwarded as the result.
            var state = (OperationState)param;
            state.OnWorkerComplete(returnCode);
        }

        internal void UpdatePriorityButtons()
        {
            foreach (TimeSyncSource source in this)
            {
                source.UpdatePriorityButtons();
            }
        }

        /// <summary>
        /// Needs i + 1 &lt; Count. Example: [A(0), B(1)] with i = 0 becomes [B, A]; B then takes
        /// priority 0 and A takes 1, so order and priorities stay in step.
        /// </summary>
        public void SwapConsecutiveSourcesPriority(int i)
        {
            // swap the model's priority values
            TimeSyncSource temp = this[i];
            this.RemoveAt(i);
            this.Insert(i + 1, temp);

            // update the priority models
            int tempPriority = this[i].Priority;
            this[i].Priority = this[i + 1].Priority;
            this[i + 1].Priority = tempPriority;
        }

        internal void AdjustPriorities(int startingPoint)
        {
            // only able to perform this action on the enabled items
            for (int i = startingPoint; i < NumEnabled; i++)
            {
                // Priority becomes the index, e.g. startingPoint 1 and NumEnabled 3 set items 1
                // and 2 to priorities 1 and 2; disabled items are untouched.
                Items[i].Priority = i;
            }
        }
        #endregion


        #region private members
        /// <summary>
        /// Recomputes from all sources rather than trusting e, stopping at the first dirty one, so
        /// the list is dirty while any source is.
        /// </summary>
        private void Source_IsDirtyChanged(object source, IsDirtyChangedEventArgs e)
        {
            bool dirty = false;
            foreach (var item in this)
            {
                if (item.IsDirty)
                {
                    dirty = true;
                    break;
                }
            }
            IsDirty = dirty;
        }
        #endregion
    }
}
