using System;
using NationalInstruments.Config.ObjectModel;

namespace NationalInstruments.Config.NetworkConfig.Models
{
    /// <summary>
    /// The network page's model: the target's network adapters, which it reads, saves and reverts.
    /// </summary>
    public class NetworkSettingsModel
    {
        private readonly NetworkAdapterList _networkAdapters = new NetworkAdapterList();

        public NetworkSettingsModel()
        {
            _networkAdapters.IsDirtyChanged += (sender, e) =>
            {
                var handler = IsDirtyChanged;
                if (handler != null)
                {
                    handler(this, e);
                }
            };
        }

        public event EventHandler<IsDirtyChangedEventArgs> IsDirtyChanged;

        /// <summary>
        /// Raised when the settings must be read again from the target (after a save that needs no restart).
        /// </summary>
        public event EventHandler FullRefreshRequested;

        public NetworkAdapterList NetworkAdapters
        {
            get { return _networkAdapters; }
        }

        /// <summary>
        /// Whether the target is simulated (set by the host).
        /// </summary>
        public bool IsSimulated { get; set; }

        public bool IsDirty
        {
            get { return _networkAdapters.IsDirty; }
        }

        /// <summary>
        /// Keeps the adapters read-only (while a new primary adapter is taking effect).
        /// </summary>
        public bool ForceReadonly
        {
            get { return _networkAdapters.ForceReadonly; }
            set { _networkAdapters.ForceReadonly = value; }
        }

        public void UpdateCanWrite()
        {
            _networkAdapters.UpdateCanModifyAdapters();
        }

        public void Save(OperationState state)
        {
            state.AllWorkersComplete += (sender, e) =>
            {
                var saveState = sender as SaveOperationState;
                if (e.FirstErrorOrWarning.Code >= 0 && (saveState == null || !saveState.RequiresReboot))
                {
                    var handler = FullRefreshRequested;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            };
            _networkAdapters.Save(state);
        }

        public void Revert(OperationState state, bool force)
        {
            _networkAdapters.Revert(state, force);
        }

        public void MakePrimary(NetworkAdapterSource adapter, OperationState state)
        {
            _networkAdapters.MakePrimary(adapter, state);
        }
    }
}
