using System.Xml.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Lvdt PurePropertyParser that loads LvdtInputModel from xml configuration.
    /// </summary>
    public sealed class LvdtInputModel : DifferentialTransformerInputModel
    {
        private const string LocalName = "DAQmxLvdtInput";

        /// <summary>
        /// LvdtInputModel constructor.
        /// </summary>
        private LvdtInputModel() { }

        /// <summary>
        /// Overridden to return the LocalName and XmlConstants.
        /// </summary>
        public override XName XmlElementName => XName.Get(LocalName, XmlConstants.NS);

        /// <summary>
        /// Factory method that creates a new instance of LvdtInputModel, initialized with the info passed in.
        /// </summary>
        /// <param name="info">Factory info for the XML element being created.</param>
        /// <returns>The new LvdtInputModel created.</returns>
        [XmlParserFactoryMethod(LocalName, XmlConstants.NS)]
        public static LvdtInputModel Create(IElementCreateInfo info)
        {
            var model = new LvdtInputModel();
            model.Initialize(info);
            return model;
        }

        internal sealed override void ConfigureAnalogInputChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel, string scaleName)
        {
            // Unscaled limits are passed in meters, the length unit given to the driver below.
            var maximum = ConfigurationMediator.UnscaledActualMaximum;
            var minimum = ConfigurationMediator.UnscaledActualMinimum;
            var model = ExcitationModel;

            var excitationSource = DifferentialTransformerVoltageExcitationModel.ExcitationTypeConverter.ConvertValueToDriver(model.ExcitationSource);
            var excitationValue = model.ExcitationValue;
            var excitationFrequency = model.ExcitationFrequency;

            // A sensitivity of 0.001 in mV/V per millimeter is fixed here, and wiring is always
            // four-wire; the scale carries the user's conversion.
            task.CreateAIPosLVDTChan(physicalChannel, nameToAssignToChannel, minimum, maximum,
                LengthUnits2.Meters, 0.001, LVDTSensitivityUnits1.MillivoltsPerVoltPerMillimeter,
                excitationSource, excitationValue, excitationFrequency, ACExcitWireMode.FourWire, scaleName);
        }
    }
}
