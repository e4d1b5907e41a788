using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;
using MIG = NationalInstruments.Config.cDAQSync.MIG;

namespace NationalInstruments.Config.cDAQSync
{
    /// <summary>
    /// This class is the view model for the cDAQ Sync GUI shown in MAX.
    /// </summary>
    public class ViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The diagram system property name
        /// </summary>
        private const string DiagramSystem = "ViewModelDiagramSystem";

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region Data Members

        /// <summary>
        /// Max will give the object through this GUI
        /// </summary>
        private Model _model;

        /// <summary>
        /// The MAX object
        /// </summary>        
        private object _myItemUI;

        /// <summary>
        /// The system framework
        /// </summary>
        private NationalInstruments.Internal.SystemApi.SysFramework _sysFramework;

        /// <summary>
        /// The maximum delayed refresh timer
        /// </summary>
        private DispatcherTimer _maxDelayedRefreshTimer = new DispatcherTimer();

        /// <summary>
        /// The simulated discover timer.
        /// </summary>
        private DispatcherTimer _simulatedDiscoverTimer = new DispatcherTimer();

        /// <summary>
        /// The simulated verify timer.
        /// </summary>
        private DispatcherTimer _simulatedVerifyTimer = new DispatcherTimer();

        /// <summary>
        /// This flag is used to know if cancel was clicked so should we show "Error during cancel" to the user.
        /// </summary>
        private bool _cancelClickedFlag;

        /// <summary>
        /// The UI device type.
        /// </summary>
        private cDAQDevice selectedDevice = new cDAQDevice();

        /// <summary>
        /// The gui visibility.
        /// </summary>
        private Visibility _guiVisibility = Visibility.Collapsed;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModel" /> class.
        /// </summary>
        /// <param name="itemUI">The item UI.</param>
        public ViewModel(object itemUI)
        {
            _model = new Model(itemUI);
            _model.MySystemUpdated += MySystemUpdatedHandler;
            _myItemUI = itemUI;
            // The model must exist first because the system framework is built from the item URI
            // that the model supplies.
            _sysFramework = new NationalInstruments.Internal.SystemApi.SysFramework(_model.GetMyItemUri());
            _sysFramework.ItemPropertiesChanged += ItemPropertiesChangedAddedOrRemovedHandler;
            _sysFramework.ItemAdded += ItemPropertiesChangedAddedOrRemovedHandler;
            _sysFramework.ItemRemoved += ItemPropertiesChangedAddedOrRemovedHandler;

            // All three timers tick once after one second. Each Tick handler stops its timer, so
            // every Start gives exactly one callback.
            _maxDelayedRefreshTimer.Interval = new TimeSpan(0, 0, 1);
            _maxDelayedRefreshTimer.Tick += MaxDelayedRefreshTimerComplete;

            _simulatedDiscoverTimer.Interval = new TimeSpan(0, 0, 1);
            _simulatedDiscoverTimer.Tick += SimulatedDiscoverTimerComplete;

            _simulatedVerifyTimer.Interval = new TimeSpan(0, 0, 1);
            _simulatedVerifyTimer.Tick += SimulatedVerifyTimerComplete;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets the diagram system.
        /// </summary>
        /// <value>
        /// The diagram system.
        /// </value>
        public DiagramSystem ViewModelDiagramSystem
        {
            get
            {
                // A new DiagramSystem is built on every read. Raising the change for this name
                // always hands the view a fresh snapshot of chassis, connections and selected
                // device.
                return new DiagramSystem
                {                    
                    Chassis = SystemChassis,
                    Connections = SharedData.Connections,
                    SelectedDevice = SelectedDevice
                };
            }
        }

        /// <summary>
        /// Changing the selected device also changes which SharedData instance and which chassis
        /// list this view model reads, because both are looked up by its DeviceType.
        /// </summary>
        public cDAQDevice SelectedDevice
        {
            get
            {
                return selectedDevice;
            }
            set
            {
                selectedDevice = value;
                RaisePropertyChanged("SelectedDevice");
            }
        }

        /// <summary>
        /// Gets the system chassis.
        /// </summary>
        /// <value>The system chassis.</value>
        public ChassisList SystemChassis
        {
            get
            {
                return _model.GetMySystem(SelectedDevice.DeviceType);
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the GUI.
        /// </summary>
        /// <value>The visibility of the GUI.</value>
        public Visibility GUIVisibility
        {
            get { return _guiVisibility; }
            set 
            {
                _guiVisibility = value;
                RaisePropertyChanged("GUIVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the shared data instance.
        /// </summary>
        /// <value>
        /// The shared data instance.
        /// </value>
        public SharedData SharedData 
        { 
            get
            {
                // There is no cached instance. Every access resolves the instance for the current
                // device type.
                return SharedData.Instance(SelectedDevice.DeviceType);
            }
        }

        #endregion

        #region Methods

        #region MVVM State Changers

        /// <summary>
        /// If max tells us that we need to refresh our state, we use this function.
        /// </summary>
        public void MaxRefresh()
        {
            // Only load the NIM if MyItemUI is not null.  MyItemUI is only null when the model
            // is in design mode.  This allows us to build a basic sample model for design purposes
            if (_myItemUI != null)
            {
                _model.UpdateMySystemsAsync();
            }
        }

        /// <summary>
        /// This method will use a dispatch timer with an interval to check for updates to max. Since max rapidly fires events, it is
        /// important not to call <see cref="MaxRefresh"/> too often.
        /// </summary>
        public void MaxDelayedRefresh()
        {
            // Events that arrive while the timer is running are folded into the single pending
            // refresh. MaxRefresh runs when the timer ticks.
            _maxDelayedRefreshTimer.Start();
        }

        /// <summary>
        /// We want to initialize our properties without firing any events, as this is the initial load.
        /// </summary>
        public void MaxInitialize()
        {
            _model.UpdateMySystems();
        }

        /// <summary>
        /// If max tells us that the view has been destroyed, clean up our resources.
        /// </summary>
        public void ViewDestroyed()
        {
            // Handlers are detached before the COM object is released. Setting the item to null
            // also turns any later MaxRefresh into a no-op.
            _model.ViewDestroyed();
            _sysFramework.ItemPropertiesChanged -= ItemPropertiesChangedAddedOrRemovedHandler;
            _sysFramework.ItemAdded -= ItemPropertiesChangedAddedOrRemovedHandler;
            _sysFramework.ItemRemoved -= ItemPropertiesChangedAddedOrRemovedHandler;
            Marshal.ReleaseComObject(_myItemUI);
            _myItemUI = null;
        }

        #endregion

        #region MVVM Commands

        /// <summary>
        /// Discovers the connections.
        /// </summary>
        public void DiscoverConnections()
        {
            // The flag is cleared so that a cancel from an earlier job does not change how this
            // job's completion is reported.
            _cancelClickedFlag = false;
            // The display state must be set before the job starts, because CDAQAsyncJobComplete
            // uses it to choose between discover and verify handling.
            SharedData.DisplayState = cDAQSyncDisplayState.Discover;
            SharedData.NotificationState = cDAQSyncNotificationState.Hidden;

            if (selectedDevice.DeviceType == DeviceType.Simulated)
            {
                // Simulated hardware has no job. The timer completes the discovery one second
                // later.
                _simulatedDiscoverTimer.Start();

                return; 
            }

            MIG.DAQmxStatus status = new MIG.DAQmxStatus();
            SharedData.AsyncJobKey = _model.StartDiscover(SelectedDevice.DeviceType, ref status);

            // On a start error the display state stays Discover. Only the notification changes.
            if (status.ErrorCode != 0)
            {
                SharedData.DAQmxError = status;
                SharedData.NotificationState = cDAQSyncNotificationState.RedErrorDiscoveringConnections;
            }
        }

        /// <summary>
        /// Verifies the connections.
        /// </summary>
        public void VerifyConnections()
        {
            _cancelClickedFlag = false;
            // As with discover, the state must be set first so the completion is routed to
            // VerifyCompleted.
            SharedData.DisplayState = cDAQSyncDisplayState.Verify;
            SharedData.NotificationState = cDAQSyncNotificationState.Hidden;

            if (selectedDevice.DeviceType == DeviceType.Simulated)
            {
                _simulatedVerifyTimer.Start();

                return; 
            }

            MIG.DAQmxStatus status = new MIG.DAQmxStatus();
            SharedData.AsyncJobKey = _model.StartVerify(ref status);

            if (status.ErrorCode != 0)
            {
                SharedData.DAQmxError = status;
                SharedData.NotificationState = cDAQSyncNotificationState.RedErrorVerifyingConnections;
            }
        }

        /// <summary>
        /// Cancels the job.
        /// </summary>
        public void CancelJob()
        {
            _cancelClickedFlag = true;

            // A simulated cancel stops both timers and returns straight to the main view. No
            // completion callback follows.
            if (selectedDevice.DeviceType == DeviceType.Simulated)
            {
                switch (SharedData.DisplayState)
                {
                    case cDAQSyncDisplayState.Discover:
                    case cDAQSyncDisplayState.Verify:
                        CancelSimulatedJob();
                        break;
                    default: return;
                }

                return; 
            }

            MIG.DAQmxStatus status = new MIG.DAQmxStatus();

            // A real job is cancelled only while a discover or verify is showing. The state is not
            // changed here. The job's completion callback still arrives and, with the cancel flag
            // set, picks the notification.
            switch (SharedData.DisplayState)
            {
                case cDAQSyncDisplayState.Verify:
                case cDAQSyncDisplayState.Discover:
                    _model.CancelDiscoverOrVerifyJob(SharedData.AsyncJobKey, ref status);
                    break;
                default: break;
            }

            if (status.ErrorCode != 0)
            {
                SharedData.DAQmxError = status;
                SharedData.NotificationState = cDAQSyncNotificationState.RedErrorCancelingDiscover;
            }
        }

        /// <summary>
        /// Handles when a job is complete.
        /// </summary>
        /// <param name="data">The job data.</param>
        public void CDAQAsyncJobComplete(MIG.AsyncJobData data)
        {
            // A completion that arrives in any other display state is ignored.
            if (SharedData.DisplayState == cDAQSyncDisplayState.Discover)
            {
                DiscoverCompleted(data);
            }
            else if (SharedData.DisplayState == cDAQSyncDisplayState.Verify)
            {
                VerifyCompleted(data);
            }
        }
        
        /// <summary>
        /// Adds a manual connection.
        /// </summary>
        /// <param name="connectionA">The connection A.</param>
        /// <param name="connectionB">The connection B.</param>
        public void AddManualConnection(string connectionA, string connectionB)
        {
            // A new manual connection starts with Unknown status until a verify sets it.
            Connection connection = new Connection(connectionA, connectionB, ConnectionStatus.Unknown);

            // A connection equal to one already in Connections is rejected with a warning, and the
            // model is not called.
            if (DoesConnectionExist(connection))
            {
                SharedData.NotificationState = cDAQSyncNotificationState.YellowConnectionExists;
                return;
            }
            
            // The error is stored even when the code is zero, so a successful add replaces any
            // earlier error.
            SharedData.DAQmxError = _model.AddConnection(connection);

            if (SharedData.DAQmxError.ErrorCode != 0)
            {
                SharedData.NotificationState = cDAQSyncNotificationState.RedErrorAddingConnection;
            }
        }

        /// <summary>
        /// Deletes a manual connection.
        /// </summary>
        /// <param name="connections">The connections.</param>
        public void DeleteManualConnections(ConnectionList connections)
        {
            SharedData.DAQmxError = _model.DeleteConnections(connections);

            if (SharedData.DAQmxError.ErrorCode != 0)
            {
                SharedData.NotificationState = cDAQSyncNotificationState.RedErrorDeletingConnection;
            }
        }
        
        /// <summary>
        /// Restores the connections to those before discover was last clicked.
        /// </summary>
        public void UndoDiscover()
        {
            // The notification is hidden first, so an old message does not remain after a
            // successful undo.
            SharedData.NotificationState = cDAQSyncNotificationState.Hidden;
            SharedData.DAQmxError = _model.UndoDiscover(SelectedDevice.DeviceType);

            if (SharedData.DAQmxError.ErrorCode != 0)
            {
                SharedData.NotificationState = cDAQSyncNotificationState.RedErrorUndoingConnections;
            }
        }

        /// <summary>
        /// Launchings the help file.
        /// </summary>
        /// <param name="helpFilePath">The help file path.</param>
        public void LaunchHelpFile(string helpFilePath)
        {
            MIG.ITestHelpUtilsClassInterfaceItem helpUtils = (MIG.ITestHelpUtilsClassInterfaceItem)_myItemUI;
            MIG.DAQmxStatus status = new MIG.DAQmxStatus();

            // We start off by putting in which chm file we want to use
            helpFilePath = "MAXDAQmxProvider.chm::\\" + helpFilePath;

            // Give the string to DAQmx to get the localized file
            string url;
            helpUtils.GetLocalizedHelpFile(helpFilePath, out url, ref status);

            if (status.ErrorCode != 0)
            {
                SharedData.DAQmxError = status;
                return;
            }

            // Give that localized file path to MAX to launech
            helpUtils.LaunchHelpFile(url, ref status);

            if (status.ErrorCode != 0)
            {
                SharedData.DAQmxError = status;
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Cancels the simulated job.
        /// </summary>
        private void CancelSimulatedJob()
        {
            _simulatedVerifyTimer.Stop();
            _simulatedDiscoverTimer.Stop();
            SharedData.NotificationState = cDAQSyncNotificationState.Hidden;
            SharedData.DisplayState = cDAQSyncDisplayState.Main;
        }

        /// <summary>
        /// Conbines two connection lists, keeping the statuses of the connections near each other.
        /// </summary>
        /// <param name="sharedConnections">The shared connections.</param>
        /// <param name="modelConnections">The model connections.</param>
        private ConnectionList MergeSharedAndNIMSConnections(ConnectionList sharedConnections, ConnectionList modelConnections)
        {
            foreach (Connection connection in modelConnections)
            {
                ConnectionStatus status = ConnectionStatus.Unknown;

                // Find the status of that connection.  If no matching connection is found, then the status is unknown
                foreach (Connection existing in sharedConnections)
                {
                    if (Connection.AreConnectionsEqual(connection, existing))
                    {
                        status = existing.Status;
                    }
                }

                connection.Status = status;
            }

            return modelConnections;
        }

        /// <summary>
        /// Determines whether [connection exists] [the specified connection].
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns>
        ///   <c>true</c> if [connection exists] [the specified connection]; otherwise, <c>false</c>.
        /// </returns>
        private bool DoesConnectionExist(Connection connection)
        {
            // Equality is decided by Connection.AreConnectionsEqual, not by reference.
            foreach (Connection existing in SharedData.Connections)
            {
                if (Connection.AreConnectionsEqual(existing, connection))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// When running under max, we are listening to the system refeshing, use this function to wire up to it.
        /// </summary>
        /// <param name="sender">The specified sender.</param>
        /// <param name="e">The specified <see cref="SystemUpdateEventArgs" /> instance containing the event data.</param>
        private void MySystemUpdatedHandler(object sender, SystemUpdateEventArgs e)
        {
            NationalInstruments.Internal.SystemApi.PropertyBag propertyBag = new NationalInstruments.Internal.SystemApi.PropertyBag();
            propertyBag.CopyFrom(_myItemUI, true);
            string driverItemName = (string)propertyBag[NationalInstruments.Internal.SystemApi.AttributeTag.DriverItemName0];
            // The device must be resolved first. UpdateDisplayState and the SharedData lookups
            // below depend on its DeviceType.
            SelectedDevice = _model.GetDeviceFromDriverItemName(driverItemName);
            UpdateDisplayState();

            // If the chassis has been updated - refresh
            if (SelectedDevice.DeviceType == DeviceType.Real && e.ChassisUpdated)
            { 
                RaisePropertyChanged("SystemChassis");
            }
            else if (selectedDevice.DeviceType == DeviceType.Simulated && e.SimulatedChassisUpdated)
            {
                RaisePropertyChanged("SystemChassis");
            }

            // The diagram is always raised, because connections or state may have changed even
            // when the chassis did not.
            RaisePropertyChanged(DiagramSystem);
        }

        /// <summary>
        /// Handler for item properties changed added and removed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="NationalInstruments.Internal.SystemApi.SystemEventArgs"/> instance containing the event data.</param>
        private void ItemPropertiesChangedAddedOrRemovedHandler(object sender, NationalInstruments.Internal.SystemApi.SystemEventArgs e)
        {
            // Property, add and remove events all go through the one-second delay so that bursts
            // produce a single refresh.
            MaxDelayedRefresh();
        }
        #endregion

        #region UI Changers

        /// <summary>
        /// Updates the state of the display based on the system.
        /// </summary>
        private void UpdateDisplayState()
        {
            // If there is nothing synced, but we expect something
            if (SharedData.Connections.Count == 0 && 
                SharedData.NotificationState == cDAQSyncNotificationState.Hidden &&
                SharedData.DisplayState != cDAQSyncDisplayState.Main &&
                SharedData.DisplayState != cDAQSyncDisplayState.nocDAQSyncInChassis)
            {
                SharedData.NotificationState = cDAQSyncNotificationState.YellowCDAQSyncUnconfigured;
            }

            // With no cDAQ Sync module in the system, that state wins, even over a running
            // discover or verify.
            if (!_model.Is9469InSystem(SelectedDevice.DeviceType))
            {
                SharedData.DisplayState = cDAQSyncDisplayState.nocDAQSyncInSystem;
            }
            else if (SharedData.DisplayState != cDAQSyncDisplayState.Verify &&
                    SharedData.DisplayState != cDAQSyncDisplayState.Discover &&
                    SharedData.DisplayState != cDAQSyncDisplayState.Diagram)
            {
                SharedData.DisplayState = cDAQSyncDisplayState.Main;
            }
            else
            {
                // Update the state if our display state doesn't change but the chassis does.
                RaisePropertyChanged("DisplayState");
            }
            
            // Not sure why, but sometimes we need to call this as well for the notification state
            RaisePropertyChanged("NotificationState");

            // The GUI starts collapsed and is shown only after the first system update has set the
            // states.
            GUIVisibility = Visibility.Visible;
        }

        private void MaxDelayedRefreshTimerComplete(object sender, EventArgs e)
        {
            // The timer is stopped first so the refresh runs once per burst.
            _maxDelayedRefreshTimer.Stop();
            MaxRefresh();
        }

        private void SimulatedVerifyTimerComplete(object sender, EventArgs e)
        {
            _simulatedVerifyTimer.Stop();
                
            // ToList copies the list but not the items. The statuses below are changed on the
            // shared Connection objects.
            List<Connection> connections = SharedData.Connections.ToList();

            foreach (Connection connection in connections)
            {
                connection.Status = ConnectionStatus.Connected;
            }

            // This assignment raises Connections so the view picks up the new statuses.
            SharedData.Connections = new ConnectionList(connections);
            SharedData.NotificationState = cDAQSyncNotificationState.GreenVerificationSuccessful;
            SharedData.DisplayState = cDAQSyncDisplayState.Main;
        }

        private void SimulatedDiscoverTimerComplete(object sender, EventArgs e)
        {
            _simulatedDiscoverTimer.Stop();
            // A simulated discover never finds connections and leaves Connections unchanged.
            SharedData.NotificationState = cDAQSyncNotificationState.YellowDiscoverySuccessfullButNoConnectionsDiscovered;
            SharedData.DisplayState = cDAQSyncDisplayState.Main;
        }
        #endregion

        #region PrivateHelpers

        /// <summary>
        /// Discovers the completed.
        /// </summary>
        /// <param name="data">The data.</param>
        private void DiscoverCompleted(MIG.AsyncJobData data)
        {
            ConnectionList discoveredConnections = ConnectionList.GetConnectionList(data.Connections);

            // Every discovered connection is marked Connected before the list comparison below, so
            // the statuses take part in that comparison.
            foreach (Connection connection in discoveredConnections)
            {
                    connection.Status = ConnectionStatus.Connected;
            }

            SharedData.DAQmxError = data.ToDAQmxStatus();

            // An error is checked before cancel. An error after cancel is hidden, and a cancel
            // without an error shows RedErrorCancelingDiscover.
            if (SharedData.DAQmxError.ErrorCode != 0)
            {
                if (_cancelClickedFlag)
                {
                    SharedData.NotificationState = cDAQSyncNotificationState.Hidden;
                }
                else
                {
                    SharedData.NotificationState = cDAQSyncNotificationState.RedErrorDiscoveringConnections;
                }
            }
            // Check for cancel 
            else if (_cancelClickedFlag)
            {
                SharedData.NotificationState = cDAQSyncNotificationState.RedErrorCancelingDiscover;
            }
            // If max and browser are the same we are already connected
            else if (ConnectionList.AreConnectionListsEqual(discoveredConnections, SharedData.Connections))
            {
                SharedData.NotificationState = cDAQSyncNotificationState.YellowDiscoverySuccessfullButNoConnectionsDiscovered;
            }
            else
            {
                SharedData.NotificationState = cDAQSyncNotificationState.GreenDiscoverySuccessful;
            }

            // Make sure the connections are set - just in case they are different due to error or something else
            _model.UpdateMyConnections();

            // If cancel has been called or if there was an error - just update, but do not exchange shared connections
            if (_cancelClickedFlag || SharedData.DAQmxError.ErrorCode != 0)
            {
                // After a cancel or an error the discovered list is not applied. A refresh reloads
                // the system state instead.
                MaxRefresh();
            }
            else
            {
                SharedData.Connections = discoveredConnections;
            }

            // Ne matter what, change the display state back to main
            SharedData.DisplayState = cDAQSyncDisplayState.Main;
        }
     
        /// <summary>
        /// Verifies the completed.
        /// </summary>
        /// <param name="data">The data.</param>
        private void VerifyCompleted(MIG.AsyncJobData data)
        {
            ConnectionList connections = ConnectionList.GetConnectionList(data.Connections);
            SharedData.DAQmxError = data.ToDAQmxStatus();

            // Check for cancel 
            if (_cancelClickedFlag)
            {
                SharedData.NotificationState = cDAQSyncNotificationState.Hidden;
            }
            // If there was no error
            else if (SharedData.DAQmxError.ErrorCode == 0)
            {
                ConnectionList shared = SharedData.Connections;

                // Check to make sure all the connections still exist
                foreach (Connection connection in shared)
                {
                        // Set the connection to green as it exists
                    connection.Status = ConnectionStatus.Connected;

                    foreach (Connection verified in connections)
                    {
                        if (Connection.AreConnectionsEqual(verified, connection))
                        {
                            connection.Status = ConnectionStatus.Disconnected;
                            break;
                        }
                    }
                }

                // Assigning the same list back raises Connections. The setter stores a copy.
                SharedData.Connections = shared;
                SharedData.NotificationState = cDAQSyncNotificationState.GreenVerificationSuccessful;
            }
            // Else we have an error verifying
            else
            {
                SharedData.NotificationState = cDAQSyncNotificationState.RedErrorVerifyingConnections;
            }   
           
            SharedData.DisplayState = cDAQSyncDisplayState.Main;
        }
        #endregion
        #endregion

        /// <summary>
        /// Raises the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }   // End of class
}   // End of namespace
