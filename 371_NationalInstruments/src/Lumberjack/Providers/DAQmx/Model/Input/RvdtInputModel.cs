using System.Xml.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Rvdt PurePropertyParser that loads RvdtInputModel from xml configuration.
    /// </summary>
    public sealed class RvdtInputModel : DifferentialTransformerInputModel
    {
        private const string LocalName = "DAQmxRvdtInput";

        /// <summary>
        /// RvdtInputModel constructor.
        /// </summary>
        private RvdtInputModel() { }

        /// <summary>
        /// Overridden to return the LocalName and XmlConstants.
        /// </summary>
        public override XName XmlElementName => XName.Get(LocalName, XmlConstants.NS);

        /// <summary>
        /// Factory method that creates a new instance of RvdtInputModel, initialized with the info passed in.
        /// </summary>
        /// <param name="info">Factory info for the XML element being created.</param>
        /// <returns>The new RvdtInputModel created.</returns>
        [XmlParserFactoryMethod(LocalName, XmlConstants.NS)]
        public static RvdtInputModel Create(IElementCreateInfo info)
        {
            var model = new RvdtInputModel();
            model.Initialize(info);
            return model;
        }

        internal sealed override void ConfigureAnalogInputChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel, string scaleName)
        {
            // Unscaled limits are passed in degrees, the angle unit given to the driver below.
            var maximum = ConfigurationMediator.UnscaledActualMaximum;
            var minimum = ConfigurationMediator.UnscaledActualMinimum;
            var model = ExcitationModel;

            var excitationSource = DifferentialTransformerVoltageExcitationModel.ExcitationTypeConverter.ConvertValueToDriver(model.ExcitationSource);
            var excitationValue = model.ExcitationValue;
            var excitationFrequency = model.ExcitationFrequency;

            // A sensitivity of 1.0 in mV/V per degree is fixed here, and wiring is always
            // four-wire; the scale carries the user's conversion.
            task.CreateAIPosRVDTChan(physicalChannel, nameToAssignToChannel, minimum, maximum,
                AngleUnits1.Degrees, 1.0, RVDTSensitivityUnits1.MillivoltsPerVoltPerDegree,
                excitationSource, excitationValue, excitationFrequency, ACExcitWireMode.FourWire, scaleName);
        }
    }
}
