/*
 * Models an IEPE input as a DAQmx analog voltage channel. The factory builds it from saved XML,
 * and CreateMediator supplies an IepeConfigurationMediator. ConfigureAnalogInputChannel later
 * reads that mediator's unscaled limits to create the voltage channel, then hands the same channel
 * name to the excitation model. The offered ranges come from the datasheet's IEPE voltage ranges,
 * and new channels default to pseudodifferential wiring.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Represents an IEPE channel in DAQmx.
    /// </summary>
    public sealed class IepeInputModel : AnalogInputModel
    {
        /// <summary>
        /// IEPE input model name in XML.
        /// </summary>
        private const string LocalName = "DAQmxIepeInput";

        #region Configuration

        /// <inheritdoc />
        public override Unit DefaultElectricalUnits => Unit.Volts;

        /// <inheritdoc />
        public override IUnitConverter ElectricalUnitConverter => PrefixUnitConverter.Instance;

        /// <inheritdoc />
        public override IEnumerable<ValueAndUnit<Range<double>>> SupportedElectricalRanges
        {
            get
            {
                // The ranges are built from the datasheet on each read, so a replaced datasheet
                // changes the ranges offered without any cached copy to refresh.
                return UnflattenRanges(Datasheet.IepeVoltageRanges, Unit.Volts);
            }
        }

        /// <inheritdoc />
        public override TerminalConfiguration DefaultTerminalConfiguration => TerminalConfiguration.Pseudodifferential;

        #endregion

        #region XmlPersistence

        /// <inheritdoc cref="NationalInstruments.SourceModel.Persistence.IXmlPersistPlugin.XmlElementName" />
        public override XName XmlElementName => XName.Get(LocalName, DAQmxSourceModel.SourceNamespace);

        #endregion

        /// <summary>
        /// Creates a new <see cref="IepeInputModel"/> by reading the provided XML representation.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, DAQmxSourceModel.SourceNamespace)]
        public static IepeInputModel Create(IElementCreateInfo info)
        {
            var model = new IepeInputModel();
            // Initialize fills the new model from the XML element info before it is returned to
            // the parser.
            model.Initialize(info);
            return model;
        }

        #region InternalBehaviour

        /// <inheritdoc />
        internal override IConfigurationMediator CreateMediator(Channel.InputChannelModel channel)
        {
            return new IepeConfigurationMediator(channel);
        }

        /// <summary>
        /// Configures the new channel with the values provided and calls
        /// the proper method to configure it.
        /// </summary>
        internal override void ConfigureAnalogInputChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel, string scaleName)
        {
            var terminalConfiguration = TerminalConfigurationConverter.ConvertValueToDriver(TerminalConfiguration);
            // The limits are the mediator's unscaled actual values. The mediator is assigned only
            // in InitializeModel, so calling this method before that runs dereferences a null
            // mediator.
            double maxVoltage = ConfigurationMediator.UnscaledActualMaximum;
            double minVoltage = ConfigurationMediator.UnscaledActualMinimum;
            task.CreateAIVoltageChan(physicalChannel, nameToAssignToChannel, terminalConfiguration, minVoltage, maxVoltage, VoltageUnits2.Volts, scaleName);
            // This call must come after CreateAIVoltageChan because the excitation settings target
            // the channel by name, and that name exists in the task only once the channel has been
            // created.
            ExcitationModel.ConfigureAnalogInputChannel(task, nameToAssignToChannel);
        }

        #endregion
    }
}
