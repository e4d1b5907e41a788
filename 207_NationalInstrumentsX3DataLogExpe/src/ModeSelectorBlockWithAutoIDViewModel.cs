/*
 * Wraps one mode selector block for display and exposes whether the owning port configuration is
 * OK. It listens weakly to that configuration model and raises IsConfigurationValid when the model
 * reports IsValid or IsConflicting. The value itself is always read live from ConfigurationIsOK,
 * so nothing is cached.
 */
using System;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.X3.DataLogExperiment.DataServices;
using NationalInstruments.X3.Model.Block;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.DataLogExperiment.ViewModels
{
    public class ModeSelectorBlockWithAutoIDViewModel : INotifyPropertyChanged, IWeakEventListener
    {
        /// <summary>
        /// This is the owning port configuration, shared with the sensor and port wrappers built
        /// for the same model.
        /// </summary>
        DatalogExpPortConfigInfo _portConfigModel;

        public const string IsConfigurationValidPropertyName = "IsConfigurationValid";
        /// <summary>
        /// Read on each access; bindings refresh it only when the notification below is raised.
        /// </summary>
        public bool IsConfigurationValid => _portConfigModel.ConfigurationIsOK;

        public ModeSelectorBlock ModeSelectorBlock { get; set; }

        /// <summary>
        /// Requires ModeSelectorBlock to be set, or this throws.
        /// </summary>
        public string DisplayName => ModeSelectorBlock.DisplayName;

        public ModeSelectorBlockWithAutoIDViewModel(DatalogExpPortConfigInfo portConfigModel, ModeSelectorBlock modeSelectorBlock)
        {
            _portConfigModel = portConfigModel;

            ModeSelectorBlock = modeSelectorBlock;

            // A weak listener with an empty property name gets every change without keeping this
            // wrapper alive through the model's event.
            PropertyChangedEventManager.AddListener(_portConfigModel, this, string.Empty);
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

            // Returns true for every event, whether or not it was handled.
            return true;
        }

        // WeakEvent handling for the model
        private void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var propertyName = e.PropertyName;
            switch (propertyName)
            {
                // Both model properties affect ConfigurationIsOK, so either one triggers a single
                // IsConfigurationValid notification.
                case "IsValid":
                case "IsConflicting":
                    NotifyPropertyChanged(IsConfigurationValidPropertyName);
                    break;
            }
        }

        #endregion //IWeakEventListener Members
    }
}
