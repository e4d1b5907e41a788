/*
 * Data model for the sensor class property across several selected elements. A write goes to each
 * input channel through its sensor class update method, and a read returns null for an analog
 * input channel that has a TEDS scan requested. One static creator builds these data models.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SensorClassSymbolDataModel : DialogUIModelPropertySymbolDataModel
    {
        #region Construction

        /// <summary>
        /// Returns the same creator instance on every call.
        /// </summary>
        public static PropertySymbolDataModelCreator GetCreator()
        {
            return _creator;
        }

        /// <summary>
        /// Constructor for specified models and property
        /// </summary>
        public SensorClassSymbolDataModel(IEnumerable<Element> models, PropertySymbol property) : base(models, property)
        {
        }

        #endregion

        /// <inheritdoc />
        protected override void SetValueOnOneElement(Element model, object value)
        {
            // An element that is not an input channel model leaves the value unchanged and raises
            // no error.
            InputChannelModel result = model as InputChannelModel;
            if (result == null) return;

            SensorClass newSensorClass = (SensorClass)value;
            // Writing the current sensor class again returns early, so the update method is never
            // called for a value that has not changed.
            if (result.SensorClass == newSensorClass) return;

            result.UpdateSensorClass(newSensorClass, true);
        }

        /// <inheritdoc />
        protected override object GetValueOnOneElement(Element model)
        {
            // While a TEDS scan is requested on an analog input channel, its sensor class reads as
            // null. Every other element defers to the base implementation.
            AnalogInputChannelModel result = model as AnalogInputChannelModel;
            if (result != null && result.TedsScanRequested)
            {
                return null;
            }

            return base.GetValueOnOneElement(model);
        }

        private static readonly SensorClassSymbolDataModelCreator _creator = new SensorClassSymbolDataModelCreator();
    }
}
