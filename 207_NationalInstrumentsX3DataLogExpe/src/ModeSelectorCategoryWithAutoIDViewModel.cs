/*
 * Wraps one sensor category for display, holding an autoID status text that says whether the
 * category's hardware is available on a given port. CalculateAutoIDStatus asks the shared port
 * claimer, using the poly group of the category's first block and an optional port, and the owning
 * port-config view model calls it again whenever the port selection or port claims change. A weak
 * listener on the config model raises IsConfigurationValid when the model reports IsValid or
 * IsConflicting.
 */
using System;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.X3.DataLogExperiment.DataServices;
using NationalInstruments.X3.Model;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.X3.Model.Block;

namespace NationalInstruments.X3.DataLogExperiment.ViewModels
{
    public class ModeSelectorCategoryWithAutoIDViewModel :
        INotifyPropertyChanged, IWeakEventListener
    {
        /// <summary>
        /// This comes from the config model, so every wrapper of the same configuration queries the
        /// same claimer.
        /// </summary>
        private PortClaimerModel _portClaimerModel;
        private DatalogExpPortConfigInfo _portConfigModel;

        private const string AutoIDStatusPropertyName = "AutoIDStatus";
        /// <summary>
        /// This holds the text last returned by IsHardwareAvailable; it is null only until the
        /// constructor runs its first calculation.
        /// </summary>
        private string _autoIDStatus;

        public ModeSelectorCategory ModeSelectorCategory { get; set; }

        /// <summary>
        /// Stores whether a port/hardware combination is valid or not
        /// </summary>
        public string AutoIDStatus
        {
            get { return _autoIDStatus; }
            set
            {
                // Notifies only on a real change, so repeated recalculations that give the same
                // text cause no UI refresh.
                if(value != _autoIDStatus)
                {
                    _autoIDStatus = value;
                    NotifyPropertyChanged(AutoIDStatusPropertyName);
                }
            }
        }
     
        /// <summary>
        /// Requires ModeSelectorCategory to be set, or this throws.
        /// </summary>
        public string DisplayName => ModeSelectorCategory.DisplayName;

        public const string IsConfigurationValidPropertyName = "IsConfigurationValid";
        /// <summary>
        /// Read live from the config model, the same source the mode block wrappers use.
        /// </summary>
        public bool IsConfigurationValid => _portConfigModel.ConfigurationIsOK;

        public ModeSelectorCategoryWithAutoIDViewModel(DatalogExpPortConfigInfo portConfigModel, ModeSelectorCategory modeSelectorCategory)
        {
            _portConfigModel = portConfigModel;
            ModeSelectorCategory = modeSelectorCategory;

            _portClaimerModel = portConfigModel.PortClaimerModel;

            // Gives AutoIDStatus a value before any binding reads it, computed against no port;
            // the owning view model recomputes it later against the selected port.
            CalculateAutoIDStatus(null);

            PropertyChangedEventManager.AddListener(_portConfigModel, this, string.Empty);
        }

        /// <summary>
        /// Validates PortStatus and set AutoIDStatus
        /// </summary>
        /// <param name="portWithAutoIDViewModel">The port for which port classification should be recalculated (optional)</param>
        public void CalculateAutoIDStatus(PortWithAutoIDViewModel portWithAutoIDViewModel)
        {
            // With no port given, an empty string is passed to the claimer as the port.
            String port = string.Empty;
            // A given port is first passed through AddLayerToPort, matching the layered form the
            // port selection stores in the model.
            if (portWithAutoIDViewModel != null)
                port = DatalogExpPortConfigInfo.AddLayerToPort(portWithAutoIDViewModel.Port);
            // Only the first block's poly group is used, so the category needs at least one block.
            AutoIDStatus = _portClaimerModel.IsHardwareAvailable(this.ModeSelectorCategory.Blocks[0].BlockDefinition.PolyGroup, port);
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
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion //INPC

        #region IWeakEventListener Members

        /// <summary>
        /// Returns true for every event; only changes from a DatalogExpPortConfigInfo sender are
        /// handled.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                var eventArgs = (PropertyChangedEventArgs)e;
                var model = sender as DatalogExpPortConfigInfo;
                if (model != null)
                {
                    ModelPropertyChanged(sender, eventArgs);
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
                // Either property change affects ConfigurationIsOK and raises one
                // IsConfigurationValid notification; AutoIDStatus is not recalculated here.
                case "IsValid":
                case "IsConflicting":
                    NotifyPropertyChanged(IsConfigurationValidPropertyName);
                    break;
            }
        }

        #endregion //IWeakEventListener Members
    }
}
