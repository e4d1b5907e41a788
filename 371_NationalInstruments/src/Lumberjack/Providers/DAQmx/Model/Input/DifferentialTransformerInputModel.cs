/*
 * Abstract base for LVDT and RVDT input models: it measures in millivolts per volt, creates a
 * displacement configuration mediator, and hides terminal configuration from the metadata. Its
 * supported electrical ranges are computed from the datasheet's displacement ranges scaled by the
 * current excitation value, so they change when the excitation changes.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Common PurePropertyParser that loads LvdtInputModel or RvdtInputModel from xml configuration.
    /// </summary>
    public abstract class DifferentialTransformerInputModel : AnalogInputModel
    {
        /// <summary>
        /// Hard cast, so it throws if the base excitation model is any other type; the range
        /// calculation checks for NullExcitationModel before reading through this property.
        /// </summary>
        public new DifferentialTransformerVoltageExcitationModel ExcitationModel =>
            (DifferentialTransformerVoltageExcitationModel)base.ExcitationModel;

        internal new IDisplacementConfigurationMediator ConfigurationMediator => (IDisplacementConfigurationMediator)base.ConfigurationMediator;

        public override Unit DefaultElectricalUnits => Unit.MillivoltsPerVolt;

        public override IUnitConverter ElectricalUnitConverter => PrefixUnitConverter.Instance;

        /// <summary>
        /// Gets the electrical ranges supported by this LvdtInputModel.
        /// </summary>
        public override IEnumerable<ValueAndUnit<Controls.Range<double>>> SupportedElectricalRanges =>
            CalculateMillivoltsPerVoltElectricRange();

        /// <summary>
        /// Terminal configuration is filtered out of the inherited metadata items by name; all
        /// other items pass through unchanged.
        /// </summary>
        public override IEnumerable<IMetadataItem> MetadataItems => base.MetadataItems
            .Where(item => item.Name != MetadataItemNames_LanguageInvariant.TerminalConfiguration);

        internal

            override IConfigurationMediator CreateMediator(Channel.InputChannelModel channel) =>
            new DisplacementConfigurationMediator(channel);

        /// <summary>
        /// DifferentialTransformerInputModel constructor.
        /// </summary>
        protected DifferentialTransformerInputModel()
        { }

        /// <summary>
        /// Builds the supported ranges from the datasheet displacement values and the excitation,
        /// then passes them to UnflattenRanges.
        /// </summary>
        private IEnumerable<ValueAndUnit<Controls.Range<double>>>
            CalculateMillivoltsPerVoltElectricRange()
        {
            var displacementRanges = Datasheet.DisplacementRange;

            // With no excitation model, a divisor of 1.0 is used, so each value is only multiplied
            // by 1000.
            var excitation = base.ExcitationModel is NullExcitationModel ? 1.0 : ExcitationModel.ExcitationValue;

            // Each value v becomes v * 1000 / excitation. For example, 0.5 at 2 V excitation gives
            // 0.5 * 1000 / 2 = 250 mV/V.
            var values = displacementRanges.Select(value => (value * 1000 / excitation)).ToList();

            return UnflattenRanges(values, Unit.MillivoltsPerVolt);
        }
    }
}
