using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.X3.DataLogExperiment.DataServices;
using NationalInstruments.X3.Model;
namespace NationalInstruments.X3.DataLogExperiment.ViewModels
{
    /// <summary>
    /// View model for one port row. It listens weakly to the port configuration model, so the model
    /// does not keep this instance alive, and passes validity changes on as IsConfigurationValid.
    /// </summary>
    public class PortWithAutoIDViewModel : INotifyPropertyChanged, IWeakEventListener
    {
        #region Public Properties
        /// <summary>
        /// Name of the port this class represents.
        /// </summary>
        public string Port { get; set; }

        /// <summary>
        /// The AutoID status of the port.
        /// </summary>
        public string AutoIDStatus
        {
            get
            {
                return _autoIDStatus;
            }
            set
            {
                // Strings compare by value, so setting the same status again raises no
                // PropertyChanged.
                if (value != _autoIDStatus)
                {
                    _autoIDStatus = value;
                    NotifyPropertyChanged(PortWithAutoIDViewModel.AutoIDStatusPropertyName);
                    NotifyPropertyChanged("IsConflict");
                }
            }
        }

        /// <summary>
        /// Gets the portal name to use for header text.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return Port;
            }
        }

        /// <summary>
        /// Indicates whether or not the port has an selected sensor that is in conflict.
        /// </summary>
        public bool IsConflict
        {
            get
            {
                // This is a case-sensitive match on the status text. "Unknown" and every other
                // value give false.
                return (AutoIDStatus == "Conflict");
            }
        }

        /// <summary>
        /// Indicates whether the current configuration for this port is valid.
        /// </summary>
        public bool IsConfigurationValid
        {
            get
            {
                return _portConfigModel.ConfigurationIsOK;
            }
        }
        #endregion

        #region Public Constructor
        /// <summary>
        /// Constructor for the PortWithAutoIDViewModel class.
        /// </summary>
        /// <param name="portConfigModel">The model used to send port claim requests.</param>
        /// <param name="port">The port that this instance represents.</param>
        public PortWithAutoIDViewModel(DatalogExpPortConfigInfo portConfigModel, string port)
        {
            _portConfigModel = portConfigModel;
            // Port is kept in the form GetPorts returns. CalculateAutoIDStatus turns it back with
            // AddLayerToPort before it queries the hardware.
            Port = PortClaimerModel.GetPorts(port);
            _portClaimerModel = portConfigModel.PortClaimerModel;

            // The status starts as "Unknown" until a category is supplied. No handler can be
            // attached yet, so this raises nothing.
            CalculateAutoIDStatus(null);
            // The empty property name registers for every property of the model.
            // ModelPropertyChanged then picks out the names that matter.
            PropertyChangedEventManager.AddListener(_portConfigModel, this, string.Empty);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Calculates the AutoID status of the resource within this PortWithAutoIDViewModel.
        /// </summary>
        public void CalculateAutoIDStatus(ModeSelectorCategoryWithAutoIDViewModel modeSelectorCategoryWithAutoIDViewModel)
        {
            if (modeSelectorCategoryWithAutoIDViewModel != null)
            {
                // Only the first block's PolyGroup is checked, so the category must hold at least
                // one block. The returned string becomes the status as is.
                AutoIDStatus = _portClaimerModel.IsHardwareAvailable(modeSelectorCategoryWithAutoIDViewModel.ModeSelectorCategory.Blocks[0].BlockDefinition.PolyGroup, DatalogExpPortConfigInfo.AddLayerToPort(this.Port));
            }
            else
            {
                // A null category resets the status to "Unknown", which makes IsConflict false.
                AutoIDStatus = "Unknown";
            }
        }

        /// <summary>
        /// Called when a property changes on this object.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Used to notify external objects that a property has changed.
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed.</param>
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Receives property change events from various models.
        /// </summary>
        /// <param name="managerType">The type of model.</param>
        /// <param name="sender">The model that sent the event.</param>
        /// <param name="e">The arguments for the event.</param>
        public bool ReceiveWeakEvent(System.Type managerType, object sender, System.EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                if (sender is DatalogExpPortConfigInfo)
                    this.ModelPropertyChanged(sender, (PropertyChangedEventArgs)e);
            }

            // This returns true for every event, including the ones it ignores.
            return true;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Delegate for property change events from the DatalogExpPortConfigInfo model.
        /// </summary>
        /// <param name="sender">The model that sent the event.</param>
        /// <param name="e">The event arguments.</param>
        private void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            switch (propertyName)
            {
                // A change to either model property is reported as IsConfigurationValid, so
                // bindings read ConfigurationIsOK again.
                case ("IsValid"):
                case ("IsConflicting"):
                    NotifyPropertyChanged(PortWithAutoIDViewModel.IsConfigurationValidPropertyName);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Private Member Variables
        /// <summary>
        /// The AutoID status of the port.
        /// </summary>
        private string _autoIDStatus;

        /// <summary>
        /// Model used to send port claim requests.
        /// </summary>
        private DatalogExpPortConfigInfo _portConfigModel;

        private PortClaimerModel _portClaimerModel;
        #endregion

        #region Constants
        /// <summary>
        /// Property path string constant for the AutoIDStatus property.
        /// </summary>
        private const string AutoIDStatusPropertyName = "AutoIDStatus";

        /// <summary>
        /// Property path string constant for the IsConfigurationValid property.
        /// </summary>
        public const string IsConfigurationValidPropertyName = "IsConfigurationValid";
        #endregion
    }
}
