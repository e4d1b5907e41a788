/*
 * Wraps one port-configuration model for binding, turning its sensor categories, modes, ports and
 * plot color strings into wrapper view models and brushes. Each selection property maps the
 * model's stored value back to the matching wrapper by display name, port name or color text.
 * Setters write through the experiment's configuration manager inside a user transaction, then
 * recompute autoID statuses and the conflict flag. Weak property-change listeners on the config
 * model, the port claimer and the configuration manager relay changes as this object's own
 * notifications, and a selected-hardware change rebuilds the modes and ports lists. The
 * constructor must fill the lists before recomputing statuses, because the selection getters
 * search them.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.DataLogExperiment.DataServices;
using NationalInstruments.X3.Model;
using NationalInstruments.X3.Model.Block;
using System.Collections.ObjectModel;
using NationalInstruments.Core;

namespace NationalInstruments.X3.DataLogExperiment.ViewModels
{
    public class DatalogExpPortConfigInfoViewModel :
        INotifyPropertyChanged, IWeakEventListener
    {
        // Available sensors
        public const string AvailableSensorsPropertyName = "AvailableSensors";
        /// <summary>
        /// One wrapper per sensor category in the model, built once in the constructor; the change
        /// handlers below never rebuild it.
        /// </summary>
        private ObservableCollection<ModeSelectorCategoryWithAutoIDViewModel> _availableSensors;

        // Modes list
        public const string ModesListPropertyName = "ModesList";
        /// <summary>
        /// Cleared and refilled in place when the model reports a selected-hardware change, so
        /// bindings keep pointing at the same collection instance.
        /// </summary>
        private ObservableCollection<ModeSelectorBlockWithAutoIDViewModel> _modesList;

        // Ports list
        public const string PortsListPropertyName = "PortsList";
        /// <summary>
        /// Rebuilt in place together with the modes list whenever the selected hardware changes;
        /// each entry carries its own autoID status.
        /// </summary>
        private ObservableCollection<PortWithAutoIDViewModel> _portsList;

        // PlotColors
        public const string AvailablePlotColorsPropertyName = "AvailablePlotColors";
        /// <summary>
        /// Brushes converted once from the model's hex color strings; SelectedPlotColor finds its
        /// entry here by comparing color text.
        /// </summary>
        private ObservableCollection<SolidColorBrush> _availablePlotColors;

        // Selected hardware
        public const string SelectedHardwarePropertyName = "SelectedHardware";

        // Selected hardware icon path
        public const string SelectedHardwareIconPathPropertyName = "SelectedHardwareIconPath";

        // Selected mode
        public const string SelectedModePropertyName = "SelectedMode";

        // Selected port
        public const string SelectedPortPropertyName = "SelectedPort";

        // Selected plot color
        public const string SelectedPlotColorPropertyName = "SelectedPlotColor";

        // Is port configured
        public const string IsPortConfiguredPropertyName = "IsPortConfigured";

        // Is conflict
        public const string IsConflictPropertyName = "IsConflict";
        /// <summary>
        /// Cached result of CalculateConflict; unlike the selection properties, it is stored here
        /// and not read from the model.
        /// </summary>
        private bool _isConflict;

        // Is valid
        public const string IsValidPropertyName = "IsValid";

        /// <summary>
        /// The client.
        /// </summary>
        public IClient Client { get; set; }

        /// <summary>
        /// Gets or sets the port claimer model.
        /// </summary>
        /// <value>
        /// The port claimer model.
        /// </value>
        public PortClaimerModel PortClaimerModel { get; set; }

        /// <summary>
        /// Gets or sets the port configuration model.
        /// </summary>
        /// <value>
        /// The port configuration model.
        /// </value>
        public DatalogExpPortConfigInfo PortConfigModel { get; private set; }

        /// <summary>
        /// Gets or sets the experiment configuration model.
        /// </summary>
        /// <value>
        /// The experiment configuration model.
        /// </value>
        public DataLogExperimentDataService DatalogExperimentModel { get; private set; }

        /// <summary>
        /// Gets the available sensors.
        /// </summary>
        /// <value>
        /// The sensors.
        /// </value>
        public ObservableCollection<ModeSelectorCategoryWithAutoIDViewModel> AvailableSensors
        {
            get { return _availableSensors; }
        }

        /// <summary>
        /// Gets the mode selector blocks.
        /// </summary>
        /// <value>
        /// The mode selector blocks.
        /// </value>
        public ObservableCollection<ModeSelectorBlockWithAutoIDViewModel> ModesList
        {
            get { return _modesList; }
        }

        /// <summary>
        /// Gets the ports.
        /// </summary>
        /// <value>
        /// The ports.
        /// </value>
        public ObservableCollection<PortWithAutoIDViewModel> PortsList
        {
            get { return _portsList; }
        }

        /// <summary>
        /// Gets the plot colors.
        /// </summary>
        /// <value>
        /// The plot colors.
        /// </value>
        public ObservableCollection<SolidColorBrush> AvailablePlotColors
        {
            get { return _availablePlotColors; }
        }

        /// <summary>
        /// Gets or sets the selected hardware.
        /// </summary>
        /// <value>
        /// The selected hardware.
        /// </value>
        public ModeSelectorCategoryWithAutoIDViewModel SelectedHardware
        {
            get
            {
                // Matches by display name rather than by reference, because the wrappers are
                // separate objects from the model's categories; the first match wins, and the
                // result is null when nothing is selected or no name matches.
                if (PortConfigModel.SelectedHardware != null)
                    foreach (var modeSelector in AvailableSensors)
                    {
                        if (PortConfigModel.SelectedHardware.DisplayName == modeSelector.ModeSelectorCategory.DisplayName)
                            return modeSelector;
                    }
                return null;
            }

            set
            {
                // Expects a non-null value. The write, both recalculations and the commit all
                // happen inside one user transaction.
                using (var transaction = PortConfigModel.TransactionManager.BeginTransaction("Change selected hardware in experiment configuration", TransactionPurpose.User))
                {
                    PortConfigModel.TransactionManager.SetActiveTransactionContainedItems(ContainedItemCategory.Child);

                    // The change is keyed by property name; when the model then reports
                    // SelectedHardware, ModelPropertyChanged rebuilds the modes and ports lists.
                    DatalogExperimentModel.ConfigurationManager.ModifyConfiguration(
                        PortConfigModel, 
                        SelectedHardwarePropertyName, 
                        value.ModeSelectorCategory);

                    //Recalculate the autoID status for hardware and selected ports
                    CalculateAutoIDStatuses();
                    // Runs after the autoID pass and before Commit, so both read the hardware
                    // selection that was just written.
                    CalculateConflict();
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets the selected hardware icon path.
        /// </summary>
        /// <value>
        /// The selected hardware icon path.
        /// </value>
        public Uri SelectedHardwareIconPath
        {
            get
            {
                // A null or empty path gives null; otherwise the client resolves the stored path
                // to a URI for reading.
                if (!string.IsNullOrEmpty(PortConfigModel.SelectedHardwareIconPath))
                {
                    return Client.GetUriForFileRead(PortConfigModel.SelectedHardwareIconPath);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets or sets the selected mode.
        /// </summary>
        /// <value>
        /// The selected mode.
        /// </value>
        public ModeSelectorBlockWithAutoIDViewModel SelectedMode
        {
            get
            {
                if (PortConfigModel.SelectedMode != null)
                    foreach (var modeblock in ModesList)
                    {
                        if (PortConfigModel.SelectedMode.DisplayName == modeblock.ModeSelectorBlock.DisplayName)
                            return modeblock;
                    }
                return null;
            }

            set
            {
                // A null value, such as a selector may push when its list is cleared during a
                // rebuild, is ignored and nothing is written.
                if (value != null)
                {
                    // Unlike the other setters, a transaction is begun only when a manager exists
                    // and allows a new transaction; otherwise transaction stays null and the
                    // change is made without one.
                    var transaction = PortConfigModel.TransactionManager != null &&
                              PortConfigModel.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.AllowBegin
                                 ? PortConfigModel.TransactionManager.BeginTransaction("Change selected mode in experiment configuration", TransactionPurpose.User)
                                 : null;
                    // A using statement accepts null, in which case disposal is skipped.
                    using (transaction)
                    {
                        DatalogExperimentModel.ConfigurationManager.ModifyConfiguration(
                            PortConfigModel, 
                            SelectedModePropertyName, 
                            value.ModeSelectorBlock);

                        transaction.CheckNullCommit();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected port.
        /// </summary>
        /// <value>
        /// The selected port.
        /// </value>
        public PortWithAutoIDViewModel SelectedPort
        {
            get
            {
                // The model stores the port with a "1." prefix (see the setter), so the stored
                // value is passed through GetPorts and compared with each wrapper's DisplayName;
                // if nothing matches, the result is null.
                foreach (PortWithAutoIDViewModel port in PortsList)
                {
                    if (PortClaimerModel.GetPorts(PortConfigModel.SelectedPort) == port.DisplayName)
                    {
                        return port;
                    }
                }

                return null;
            }

            set
            {
                if (value != null)
                {
                    using (var transaction = PortConfigModel.TransactionManager.BeginTransaction("Change selected port in experiment configuration", TransactionPurpose.User))
                    {
                        PortConfigModel.TransactionManager.SetActiveTransactionContainedItems(ContainedItemCategory.Child);
                        // The wrapper's Port gets the "1." prefix before storing; for example,
                        // port "A" is stored as "1.A".
                        DatalogExperimentModel.ConfigurationManager.ModifyConfiguration(
                            PortConfigModel, 
                            SelectedPortPropertyName, 
                            "1." + value.Port);
                        
                        //Recalculate the autoID status for hardware and selected ports
                        CalculateAutoIDStatuses();
                        CalculateConflict();
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected plot color.
        /// </summary>
        /// <value>
        /// The selected plot color.
        /// </value>
        public SolidColorBrush SelectedPlotColor
        {
            // The setter stores Color.ToString(), which for a WPF Color has the form "#AARRGGBB",
            // for example "#FFFF0000" for opaque red, so the lookup matches by the same text; it
            // returns null if no available color matches.
            get { return AvailablePlotColors.Where(t => t.Color.ToString() == PortConfigModel.SelectedPlotColor).FirstOrDefault(); }

            set
            {
                using (
                    var transaction = 
                        PortConfigModel.TransactionManager.BeginTransaction("Change selected plot color in experiment configuration", TransactionPurpose.User))
                {
                    PortConfigModel.TransactionManager.SetActiveTransactionContainedItems(ContainedItemCategory.Child);
                    // Expects a non-null brush, since its Color is read to build the stored
                    // string.
                    DatalogExperimentModel.ConfigurationManager.ModifyConfiguration(
                        PortConfigModel, 
                        SelectedPlotColorPropertyName, 
                        value.Color.ToString());
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is port configured.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is in the port configured; otherwise, <c>false</c>.
        /// </value>
        public bool IsPortConfigured
        {
            get { return PortConfigModel.IsPortConfigured; }
            // Writes the model directly, with no transaction and no notification from here; the
            // view learns of the change only if the model raises IsPortConfigured, which
            // ModelPropertyChanged relays.
            set { PortConfigModel.IsPortConfigured = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is conflict.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is conflict; otherwise, <c>false</c>.
        /// </value>
        public bool IsConflict
        {
            get { return _isConflict; }
            set
            {
                // Notifies on every assignment, even when the value is unchanged.
                _isConflict = value;

                NotifyPropertyChanged(IsConflictPropertyName);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        public bool IsValid
        {
            get
            {
                // Read straight from the model; change notification arrives through the IsValid
                // case in ModelPropertyChanged.
                return PortConfigModel.IsValid;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatalogExpPortConfigInfoViewModel"/> class.
        /// </summary>
        /// <param name="portConfigModel">The port configuration model.</param>
        /// <param name="datalogExperimentModel">The datalog experiment model.</param>
        /// <param name="client">The client.</param>
        public DatalogExpPortConfigInfoViewModel(
            DatalogExpPortConfigInfo portConfigModel,
            DataLogExperimentDataService datalogExperimentModel,
            IClient client)
        {
            // Models and client are assigned first, since everything below reads them.
            PortConfigModel = portConfigModel;
            DatalogExperimentModel = datalogExperimentModel;
            Client = client;
            // The same port claimer instance is used by the sensor and port wrappers for their
            // autoID checks.
            PortClaimerModel = portConfigModel.PortClaimerModel;

            //Initialize the available sensors
            _availableSensors = new ObservableCollection<ModeSelectorCategoryWithAutoIDViewModel>();

            foreach (var category in PortConfigModel.AvailableSensors)
            {
                var modeSelectorCategory = new ModeSelectorCategoryWithAutoIDViewModel(PortConfigModel, category);
                // At this point the status is computed against no port; CalculateAutoIDStatuses
                // below recomputes it against the selected port.
                modeSelectorCategory.CalculateAutoIDStatus(null);
                _availableSensors.Add(modeSelectorCategory);
            }

            // During construction nothing can have subscribed to PropertyChanged yet, so these
            // notifications reach no one.
            NotifyPropertyChanged(AvailableSensorsPropertyName);

            //Initialize the modes list
            _modesList = new ObservableCollection<ModeSelectorBlockWithAutoIDViewModel>();

            foreach (var category in PortConfigModel.ModesList)
            {
                // Mode wrappers carry no autoID status, only a validity flag taken from the config
                // model.
                var modeSelectorBlock = new ModeSelectorBlockWithAutoIDViewModel(PortConfigModel, category);
                _modesList.Add(modeSelectorBlock);
            }

            NotifyPropertyChanged(ModesListPropertyName);

            //Initialize the ports list
            _portsList = new ObservableCollection<PortWithAutoIDViewModel>();

            foreach (var port in PortConfigModel.PortsList)
            {
                // This uses the constructor parameter, which is the same object as
                // PortConfigModel.
                PortWithAutoIDViewModel portForViewModel = new PortWithAutoIDViewModel(portConfigModel, port);
                portForViewModel.CalculateAutoIDStatus(null);
                _portsList.Add(portForViewModel);
            }

            NotifyPropertyChanged(PortsListPropertyName);

            //Initialize conflict and autoIDStatuses
            CalculateAutoIDStatuses();
            CalculateConflict();

            //Initialize the colors list
            _availablePlotColors = new ObservableCollection<SolidColorBrush>();

            foreach (String strColor in PortConfigModel.AvailablePlotColors)
            {
                // Each model string is converted to a brush; the list order follows the model's
                // list.
                _availablePlotColors.Add(ColorHelpers.ConvertHexStringToSolidColorBrush(strColor));
            }

            NotifyPropertyChanged(AvailablePlotColorsPropertyName);

            //Add listeners
            PropertyChangedEventManager.AddListener(
                (DatalogExpPortConfigInfo)PortConfigModel, this, string.Empty);
            // An empty property name subscribes to every property change, and the weak manager
            // does not keep this view model alive; ReceiveWeakEvent tells the three senders apart
            // by their type.
            PropertyChangedEventManager.AddListener(PortClaimerModel, this, string.Empty);
            PropertyChangedEventManager.AddListener(DatalogExperimentModel.ConfigurationManager, this, string.Empty);

            // Only a notification is raised on collection changes; the wrapper list itself is
            // rebuilt only on a selected-hardware change.
            PortConfigModel.ModesList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(ModesList_CollectionChanged);
        }

        private void ModesList_CollectionChanged(Object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            NotifyPropertyChanged(ModesListPropertyName);
        }

        /// <summary>
        /// Removes PortConfigInfo and CommentLine
        /// </summary>
        public void RemoveConfigInfo()
        {
            // The removal goes through the configuration manager as a single user transaction.
            using (var transaction =
                PortConfigModel.TransactionManager.BeginTransaction("Remove config info", TransactionPurpose.User))
            {
                DatalogExperimentModel.ConfigurationManager.RemoveConfigInfo(PortConfigModel);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Calculates if the current port/hardware is in conflict with the currently claimed port claims
        /// </summary>
        private void CalculateConflict()
        {
            // A conflict needs both a port and a hardware selection. No claim on the port, or a
            // claim in the NotConfigured state, means no conflict. Otherwise there is a conflict
            // when the claim is not valid for the poly group of the hardware's first block, which
            // must exist.
            if(SelectedPort != null && SelectedHardware != null)
            {
                var portClaim = PortClaimerModel.GetPortClaim(SelectedPort.Port);
                if (portClaim == null)
                {
                    IsConflict = false;
                }
                else if (portClaim.PortStatus == PortClaimerPortStatus.NotConfigured)
                {
                    IsConflict = false;
                }
                else
                {
                    // For example, a port claimed and configured by another sensor whose poly
                    // group differs makes IsPortClaimValid false, so IsConflict becomes true.
                    IsConflict = !PortClaimerModel.IsPortClaimValid(
                        SelectedPort.Port, 
                        SelectedHardware.ModeSelectorCategory.Blocks[0].BlockDefinition.PolyGroup);
                }
            }
            else
            {
                IsConflict = false;
            }
        }

        /// <summary>
        /// Iterates the available sensors and ports, calculating their autoID status
        /// </summary>
        private void CalculateAutoIDStatuses()
        {
            // Each sensor is evaluated against the selected port and each port against the
            // selected hardware; the selection getters run their linear search again on every
            // iteration.
            foreach (ModeSelectorCategoryWithAutoIDViewModel hardware in AvailableSensors)
            {
                hardware.CalculateAutoIDStatus(SelectedPort);
            }

            foreach (PortWithAutoIDViewModel port in PortsList)
            {
                port.CalculateAutoIDStatus(SelectedHardware);
            }
        }

        #region INPC

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        [SuppressMessage(
            "NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods",
            Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public void NotifyPropertyChanged(string propertyName)
        {
            // Subscribers run synchronously on the calling thread.
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion //INPC

        #region IWeakEventListener Members

        /// <summary>
        /// Returns true for every event, including ones from other managers; the sender's type
        /// picks the handler, checked in the order shown.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                if (sender is DatalogExpPortConfigInfo)
                {
                    ModelPropertyChanged(sender, (PropertyChangedEventArgs)e);
                }
                else if (sender is PortClaimerModel)
                {
                    PortClaimerModelPropertyChanged(sender, (PropertyChangedEventArgs)e);
                }
                else if (sender is DatalogExperimentConfigurationManager)
                {
                    ConfigurationManagerPropertyChanged(sender, (PropertyChangedEventArgs)e);
                }
            }

            return true;
        }

        // WeakEvent handling for the model
        private void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var propertyName = e.PropertyName;
            switch (propertyName)
            {
                // A hardware change alters which modes and ports exist, so both wrapper lists are
                // refilled from the model. Mode wrappers get no status, while port wrappers get
                // theirs against the current hardware.
                case SelectedHardwarePropertyName:
                    //Need to regenerate the ModesList collection
                    ModesList.Clear();
                    foreach (var modeselector in PortConfigModel.ModesList)
                    {
                        var modeSelectorBlockForViewModel = new ModeSelectorBlockWithAutoIDViewModel(PortConfigModel, modeselector);
                        _modesList.Add(modeSelectorBlockForViewModel);                    
                    }

                    //Need to regenerate the PortsList collection
                    PortsList.Clear();
                    foreach (string port in PortConfigModel.PortsList)
                    {
                        var portForViewModel = new PortWithAutoIDViewModel(PortConfigModel, port);
                        portForViewModel.CalculateAutoIDStatus(SelectedHardware);
                        _portsList.Add(portForViewModel);
                    }

                    // These are raised only after both lists are refilled, so the selection
                    // getters resolve to the new wrappers.
                    NotifyPropertyChanged(ModesListPropertyName);
                    NotifyPropertyChanged(SelectedModePropertyName);
                    NotifyPropertyChanged(PortsListPropertyName);
                    NotifyPropertyChanged(SelectedPortPropertyName);
                    NotifyPropertyChanged(SelectedHardwarePropertyName);
                    break;
                // The remaining cases relay the same property name unchanged; names not listed
                // here are dropped.
                case SelectedHardwareIconPathPropertyName:
                    NotifyPropertyChanged(SelectedHardwareIconPathPropertyName);
                    break;
                case SelectedModePropertyName:
                    NotifyPropertyChanged(SelectedModePropertyName);
                    break;
                case SelectedPortPropertyName:
                    NotifyPropertyChanged(SelectedPortPropertyName);
                    break;
                case SelectedPlotColorPropertyName:
                    NotifyPropertyChanged(SelectedPlotColorPropertyName);
                    break;
                case ModesListPropertyName:
                    NotifyPropertyChanged(ModesListPropertyName);
                    break;
                case IsPortConfiguredPropertyName:
                    NotifyPropertyChanged(IsPortConfiguredPropertyName);
                    break;
                case AvailablePlotColorsPropertyName:
                    NotifyPropertyChanged(AvailablePlotColorsPropertyName);
                    break;
                case IsValidPropertyName:
                    NotifyPropertyChanged(IsValidPropertyName);
                    break;
                case PortsListPropertyName:
                    NotifyPropertyChanged(PortsListPropertyName);
                    break;
            }
        }

        // WeakEvent handling for the model
        private void PortClaimerModelPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // This is a substring match, so any property name containing "ClaimManager" triggers a
            // full recalculation of statuses and conflict.
            if (args.PropertyName.Contains("ClaimManager"))
            {
                CalculateAutoIDStatuses();
                CalculateConflict();
            }
        }

        private void ConfigurationManagerPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                // Re-raised under the same name, although this class defines no ConfigInfoList
                // property; any other name is ignored.
                case "ConfigInfoList":
                    NotifyPropertyChanged("ConfigInfoList");
                    break;
            }
        }

        #endregion //IWeakEventListener Members
    }
}
