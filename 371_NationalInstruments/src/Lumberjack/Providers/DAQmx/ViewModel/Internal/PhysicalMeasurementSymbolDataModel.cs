/*
 * Data model for the physical measurement property when several elements are edited together.
 * Writes go through the channel's own update method, and reads are blanked while a TEDS scan is
 * requested. A single creator instance builds these data models.
 */
using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// The base class presumably iterates the models and calls the per-element overrides below for
    /// each one.
    /// </summary>
    internal sealed class PhysicalMeasurementSymbolDataModel : DialogUIModelPropertySymbolDataModel
    {
        #region Construction

        /// <summary>
        /// Returns the shared creator, which is constructed once in a static field.
        /// </summary>
        public static PropertySymbolDataModelCreator GetCreator()
        {
            return _creator;
        }

        /// <summary>
        /// Constructor for specified models and property
        /// </summary>
        public PhysicalMeasurementSymbolDataModel(IEnumerable<Element> models, PropertySymbol property) : base(models, property)
        {
        }

        #endregion

        /// <inheritdoc />
        protected override void SetValueOnOneElement(Element model, object value)
        {
            // Elements that are not input channel models are skipped silently, not treated as
            // errors.
            InputChannelModel result = model as InputChannelModel;
            if (result == null) return;

            PhysicalMeasurement newPhysicalMeasurement = (PhysicalMeasurement)value;
            // An unchanged value is skipped, so the update call runs only for a real change.
            if (result.PhysicalMeasurement == newPhysicalMeasurement) return;

            result.UpdatePhysicalMeasurement(newPhysicalMeasurement, true);
        }

        /// <inheritdoc />
        protected override object GetValueOnOneElement(Element model)
        {
            // For an analog input channel with a TEDS scan requested, the method returns null
            // instead of the stored value. All other elements, including non-analog input
            // channels, use the base lookup.
            AnalogInputChannelModel result = model as AnalogInputChannelModel;
            if (result != null && result.TedsScanRequested)
            {
                return null;
            }

            return base.GetValueOnOneElement(model);
        }
        
        private static readonly PhysicalMeasurementSymbolDataModelCreator _creator = new PhysicalMeasurementSymbolDataModelCreator();
    }
}
