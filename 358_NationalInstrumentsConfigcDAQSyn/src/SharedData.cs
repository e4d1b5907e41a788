using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Config.cDAQSync
{
    /// <summary>
    /// This class is the shared view model for both the cDAQ Sync module in the chassis as well as
    /// the NIM system item.  This class is singleton.
    /// </summary>
    public sealed class SharedData : INotifyPropertyChanged
    {
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// One instance per DeviceType, so real and simulated hardware keep separate connection
        /// lists and states. Entries are created on first request and never removed.
        /// </summary>
        private static Dictionary<DeviceType, SharedData> _singletonInstances = new Dictionary<DeviceType, SharedData>();

        private int _outputConnectionComboBoxSelectedItem;
        private int _inputConnectionComboBoxSelectedItem;
        private bool _isExpanded;
        private cDAQSyncNotificationState _notificationState;
        private MIG.DAQmxStatus _daqmxError;
        private Guid _asyncJobKey;
        private cDAQSyncDisplayState _displayState;

        // The parameters lists below can contain either the current connections, connections configured in MAX (shown)
        // or connections to be configured through MAX.

        /// <summary>
        /// Last successfully discovered or manually configured list of connections.
        /// </summary>        
        private ConnectionList _sharedConnections = new ConnectionList();
        /// <summary>
        /// Previous list of connections before the last successfully discovery or manual configuration.
        /// </summary>        
        private ConnectionList _previouslySharedConnections = new ConnectionList();
        /// <summary>
        /// Next list of connections. This list is typically set during discovery or verify, and is
        /// used to set the main connections list upon successfully verify or discovery completing.
        /// </summary>        
        private ConnectionList _nextSharedConnections = new ConnectionList();

        /// <summary>
        /// Initializes a new instance of the <see cref="SharedData" /> class.
        /// </summary>
        private SharedData()
        {
        }

        /// <summary>
        /// Instances the specified type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static SharedData Instance(DeviceType type)
        {
            // The first call for a type creates its instance. Later calls return the same object.
            if (!_singletonInstances.ContainsKey(type))
            {
                _singletonInstances[type] = new SharedData();
            }

            return _singletonInstances[type];
        }

        /// <summary>
        /// Gets or sets the output connection combo box selected item.
        /// </summary>
        /// <value>
        /// The output connection combo box selected item.
        /// </value>
        public int OutputConnectionComboBoxSelectedItem
        {
            get { return _outputConnectionComboBoxSelectedItem; }
            set
            {
                _outputConnectionComboBoxSelectedItem = value;
                RaisePropertyChanged("OutputConnectionComboBoxSelectedItem");
            }
        }

        /// <summary>
        /// Gets or sets the input connection combo box selected item.
        /// </summary>
        /// <value>
        /// The input connection combo box selected item.
        /// </value>
        public int InputConnectionComboBoxSelectedItem
        {
            get { return _inputConnectionComboBoxSelectedItem; }
            set
            {
                _inputConnectionComboBoxSelectedItem = value;
                RaisePropertyChanged("InputConnectionComboBoxSelectedItem");
            }
        }

        /// <summary>
        /// Gets or sets whether or not the expander for the discovery/verification state is expanded.
        /// </summary>
        /// <value>The bool value.</value>
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set 
            { 
                _isExpanded = value;
                RaisePropertyChanged("IsExpanded");
            }
        }

        /// <summary>
        /// Gets or sets the state of the notification.
        /// </summary>
        /// <value>
        /// The state of the notification.
        /// </value>
        public cDAQSyncNotificationState NotificationState
        {
            get { return _notificationState; }
            set 
            { 
                _notificationState = value;
                RaisePropertyChanged("NotificationState");
            }
        }

        /// <summary>
        /// Gets or sets the last daqmx error.
        /// </summary>
        /// <value>
        /// The daqmx error.
        /// </value>
        public MIG.DAQmxStatus DAQmxError
        {
            get { return _daqmxError; }
            set 
            { 
                _daqmxError = value;
                RaisePropertyChanged("DAQmxError");
            }
        }

        /// <summary>
        /// Gets or sets the asynchronous job key.
        /// </summary>
        /// <value>The asynchronous job key.</value>
        public Guid AsyncJobKey
        {
            get { return _asyncJobKey; }
            set
            {
                _asyncJobKey = value;
                RaisePropertyChanged("AsyncJobKey");
            }
        }

        /// <summary>
        /// Gets or sets the state of the display.
        /// </summary>
        /// <value>The state of the display.</value>
        public cDAQSyncDisplayState DisplayState
        {
            get { return _displayState; }
            set
            {
                _displayState = value;
                RaisePropertyChanged("DisplayState");
            }
        }
        /// <summary>
        /// Gets the connections.
        /// </summary>
        /// <value>The connections.</value>
        public ConnectionList Connections
        {
            get { return _sharedConnections; }
            set 
            { 
                // We need to make a copy of the list otherwise the shared data will just clear our list
                // as well as the list being shown
                _sharedConnections = new ConnectionList(new List<Connection>(value.ToArray()));
                RaisePropertyChanged("Connections");
            }
        }

        /// <summary>
        /// Gets or sets the previous connections.
        /// </summary>
        /// <value>
        /// The previous connections.
        /// </value>
        public ConnectionList PreviousConnections
        {
            get { return _previouslySharedConnections; }
            set
            {
                // The previous and next lists are stored by reference, unlike Connections.
                _previouslySharedConnections = value;
                RaisePropertyChanged("PreviousConnections");
            }
        }

        /// <summary>
        /// Gets or sets the next connections.
        /// </summary>
        /// <value>
        /// The next connections.
        /// </value>
        public ConnectionList NextConnections
        {
            get { return _nextSharedConnections; }
            set
            {
                _nextSharedConnections = value;
                RaisePropertyChanged("NextConnections");
            }
        }

        /// <summary>
        /// Clears the next connections for all instances.
        /// </summary>
        public static void ClearNextConnectionsForAllInstances()
        {
            foreach (SharedData instance in _singletonInstances.Values)
            {
                // This clears each list in place and raises no PropertyChanged, so bindings are
                // not told about it.
                instance.NextConnections.Clear();
            }
        }

        /// <summary>
        /// Updates the connections for all instances.
        /// </summary>
        public static void UpdateConnectionsForAllInstances()
        {
            foreach (SharedData instance in _singletonInstances.Values)
            {
                // This goes through the Connections setter, which copies the list. A later clear
                // of NextConnections therefore leaves Connections intact.
                instance.Connections = instance.NextConnections;
            }
        }

        /// <summary>
        /// Raises the property changed event for all instances of the singleton.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void RaisePropertyChanged(string propertyName)
        {
            // The event is raised on the first instance that has any subscriber, whichever
            // instance changed. The sender is always this instance, so a handler may be told about
            // another device type's data.
            foreach (SharedData instance in _singletonInstances.Values)
            {
                if (instance.PropertyChanged != null)
                {
                    instance.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                    // There should only be one GUI updating at a time, so we can break if we find
                    // the first one we find updating
                    break;
                }
            }
        }
    }   // End of class
}   // End of namespace
