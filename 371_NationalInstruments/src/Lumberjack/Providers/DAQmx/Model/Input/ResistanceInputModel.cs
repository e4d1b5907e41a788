using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using DAQmxApi = NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Resistance PurePropertyParser that loads resistance input model from xml configuration.
    /// </summary>
    public class ResistanceInputModel : AnalogInputModel
    {
        private const string LocalName = "DAQmxResistanceInput";
        /// <summary>
        /// Maps the model's wiring configurations to driver values, in both directions between
        /// two-, three- and four-wire.
        /// </summary>
        internal static readonly DriverValueConverter<ResistanceConfiguration, DAQmxApi.ResistanceConfiguration> ResistanceConfigurationConverter =
            new DriverValueConverter<ResistanceConfiguration, DAQmxApi.ResistanceConfiguration>(
                new Dictionary<ResistanceConfiguration, DAQmxApi.ResistanceConfiguration>
                {
                    { ResistanceConfiguration.TwoWire, DAQmxApi.ResistanceConfiguration.TwoWire },
                    { ResistanceConfiguration.ThreeWire, DAQmxApi.ResistanceConfiguration.ThreeWire },
                    { ResistanceConfiguration.FourWire, DAQmxApi.ResistanceConfiguration.FourWire }
                });

        /// <summary>
        /// ResistanceInputModel constructor.
        /// </summary>
        protected ResistanceInputModel() { }

        internal new IResistanceConfigurationMediator ConfigurationMediator => base.ConfigurationMediator as IResistanceConfigurationMediator;

        /// <summary>
        /// Gets the supported resistance configurations.
        /// </summary>
        public virtual IEnumerable<ResistanceConfiguration> SupportedResistanceConfigurations =>
            ResistanceConfigurationConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedResistanceResistanceConfigurationTypes);

        /// <summary>
        /// Overridden to return the LocalName.
        /// </summary>
        public override XName XmlElementName => XName.Get(LocalName, XmlConstants.NS);

        /// <summary>
        /// Gets the default electrical units for this input model.
        /// </summary>
        public override Unit DefaultElectricalUnits => Unit.Ohms;

        /// <summary>
        /// Gets the unit converter for ElectricalUnits.
        /// </summary>
        public override IUnitConverter ElectricalUnitConverter => PrefixUnitConverter.Instance;

        /// <summary>
        /// Gets the electrical ranges supported by this ResistanceInputModel.
        /// </summary>
        public override IEnumerable<ValueAndUnit<Controls.Range<double>>> SupportedElectricalRanges
            => UnflattenRanges(Datasheet.ResistanceRanges, Unit.Ohms);

        /// <summary>
        /// Gets the ResistanceExcitationModel. Same as ExcitationModel cast to ResistanceExcitationModel - convenience property for binding.
        /// </summary>
        public Excitation.ExcitationApiModel ExcitationModel => base.ExcitationModel as Excitation.ExcitationApiModel;

        /// <summary>
        /// Factory method that creates a new instance of ResistanceInputModel, initialized with the info passed in.
        /// </summary>
        /// <param name="info">Factory info for the XML element being created.</param>
        /// <returns>The new ResistanceInputModel created.</returns>
        [XmlParserFactoryMethod(LocalName, XmlConstants.NS)]
        public static ResistanceInputModel Create(IElementCreateInfo info)
        {
            var model = new ResistanceInputModel();
            model.Initialize(info);
            return model;
        }

        internal override IConfigurationMediator CreateMediator(Channel.InputChannelModel channel)
        {
            return new ResistanceConfigurationMediator(channel);
        }

        internal override void ConfigureAnalogInputChannel(DAQmxApi.IDaqTask task, string physicalChannel, string nameToAssignToChannel, string scaleName)
        {
            // Range limits are the unscaled values, in ohms, matching the units passed to the
            // driver below.
            var minimum = ConfigurationMediator.UnscaledActualMinimum;
            var maximum = ConfigurationMediator.UnscaledActualMaximum;
            // The mediator cast yields null when the base mediator is not a resistance mediator,
            // and the reads here would then fail.
            var configuration = ResistanceConfigurationConverter.ConvertValueToDriver(ConfigurationMediator.ResistanceConfiguration);
            var excitationSource = ExcitationApiModel.ExcitationTypeConverter.ConvertValueToDriver(ExcitationModel.ExcitationSource);
            var excitationValue = ExcitationModel.ExcitationValue;

            // The channel is always created in ohms, whatever the displayed electrical units.
            task.CreateAIResistanceChan(physicalChannel, nameToAssignToChannel, minimum, maximum,
                DAQmxApi.ResistanceUnits2.Ohms, configuration, excitationSource, excitationValue, scaleName);
        }
    }
}
