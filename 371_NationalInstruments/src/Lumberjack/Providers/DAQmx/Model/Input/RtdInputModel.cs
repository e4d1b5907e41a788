/*
 * Models an RTD temperature input on a DAQmx analog input channel. It turns the alpha coefficient,
 * wiring, excitation and unit settings held by the RTD configuration mediator into driver values
 * and creates the driver channel from them. It also works out the supported temperature range from
 * the device datasheet: GetElectricalRange takes the widest datasheet resistance range, scales
 * both ends by the excitation value, and converts each end to Celsius through
 * RtdVoltageToTemperatureInCelsius. Any result outside fixed limits is replaced by that limit. The
 * constructor is private, so instances come only from Create, which runs Initialize on each new
 * instance before returning it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.DAQmx;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// <see cref="RtdInputModel"/> represents a temperature measurement using a resistance temperature detector
    /// connected to an analog input channel.
    /// </summary>
    /// <remarks>
    /// A single measurement channel uses a single measurement task that connects to one physical channel.
    /// </remarks>
    public sealed class RtdInputModel : ResistanceInputModel
    {
        /// <summary>
        /// The same name feeds XmlElementName and the factory attribute on Create, so elements with
        /// this name and namespace are matched to Create.
        /// </summary>
        private const string LocalName = "DAQmxRtdInput";

        /// <summary>Constant representing the minimum value of the RTD sensor in Celsius.</summary>
        internal const double RtdMinimumInCelsius = -237.15;

        /// <summary>Constant representing the new updated minimum value of the RTD sensor in Celsius.</summary>
        /// <remarks>-273.15D is 0 Kelvin</remarks>
        internal const double NewRtdMinimumInCelsius = -273.15;

        /// <summary>Constant representing the maximum value of the RTD sensor in Celsius.</summary>
        internal const double RtdMaximumInCelsius = 800;

        /// <summary>
        /// One-to-one pairing of the model's seven alpha coefficient values, Custom included, with
        /// the driver's RTD types; SupportedAlphaCoefficients and ConfigureAnalogInputChannel both
        /// go through it.
        /// </summary>
        internal static readonly DriverValueConverter<RtdAlphaCoefficient, RTDType1> RtdAlphaCoefficientConverter =
            new DriverValueConverter<RtdAlphaCoefficient, RTDType1>(new Dictionary<RtdAlphaCoefficient, RTDType1>
            {
                {RtdAlphaCoefficient.Pt3750, RTDType1.Pt3750},
                {RtdAlphaCoefficient.Pt3851, RTDType1.Pt3851},
                {RtdAlphaCoefficient.Pt3911, RTDType1.Pt3911},
                {RtdAlphaCoefficient.Pt3916, RTDType1.Pt3916},
                {RtdAlphaCoefficient.Pt3920, RTDType1.Pt3920},
                {RtdAlphaCoefficient.Pt3928, RTDType1.Pt3928},
                {RtdAlphaCoefficient.Custom, RTDType1.Custom},
            });

        // The ABC coefficients used for each alpha value are from HFRTD-175 -> The requirement for RTD
        internal static readonly Dictionary<RtdAlphaCoefficient, Tuple<double, double, double>>
            RtdAlphaToABCCoefficientsLookup = new Dictionary<RtdAlphaCoefficient, Tuple<double, double, double>>
            {
                {RtdAlphaCoefficient.Pt3750, new Tuple<double, double, double>(0.0038100, -6.0200e-07, -6.000e-12)},
                {RtdAlphaCoefficient.Pt3851, new Tuple<double, double, double>(0.0039083, -5.7750e-07, -4.183e-12)},
                {RtdAlphaCoefficient.Pt3911, new Tuple<double, double, double>(0.0039692, -5.8495e-07, -4.233e-12)},
                {RtdAlphaCoefficient.Pt3916, new Tuple<double, double, double>(0.0039739, -5.8700e-07, -4.400e-12)},
                {RtdAlphaCoefficient.Pt3920, new Tuple<double, double, double>(0.0039787, -5.8686e-07, -4.167e-12)},
                {RtdAlphaCoefficient.Pt3928, new Tuple<double, double, double>(0.0039888, -5.9150e-07, -3.850e-12)}
            };

        /// <summary>
        /// Private so that the only way to get an instance is Create, which also initializes it.
        /// </summary>
        private RtdInputModel()
        {
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(LocalName, DAQmxConstants.Xmlns);

        /// <summary>
        /// Gets the excitation model.
        /// </summary>
        public new ExcitationApiModel ExcitationModel => base.ExcitationModel;

        /// <summary>
        /// This is a hard cast, so it throws InvalidCastException if the base mediator does not
        /// implement IRtdConfigurationMediator; CreateMediator below supplies an
        /// RtdConfigurationMediator.
        /// </summary>
        internal new IRtdConfigurationMediator ConfigurationMediator => (IRtdConfigurationMediator)base.ConfigurationMediator;

        /// <summary>
        /// Gets the temperature physical unit.
        /// </summary>
        public override Unit DefaultElectricalUnits => ConfigurationMediator.PhysicalUnits;

        /// <inheritdoc/>
        public override IUnitConverter ElectricalUnitConverter => TemperatureUnitConverter.Instance;

        /// <inheritdoc/>
        public override IEnumerable<ValueAndUnit<Range<double>>> SupportedElectricalRanges =>
            new List<ValueAndUnit<Range<double>>>{ new ValueAndUnit<Range<double>>(GetElectricalRange(), Unit.None) };

        /// <summary>
        /// Gets the maximum resistance range from the range dataset from the datasheet.
        /// </summary>
        public ValueAndUnit<Range<double>> MaximumRtdResistanceRange =>
            UnflattenRanges(Datasheet.RtdResistanceRanges, Unit.Percent).MaxByOrDefault(range => range.Value.Maximum - range.Value.Minimum);

        /// <summary>
        /// Gets the supported alpha coefficients for the device.
        /// </summary>
        public IEnumerable<RtdAlphaCoefficient> SupportedAlphaCoefficients => RtdAlphaCoefficientConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedRtdTypes);

        /// <inheritdoc/>
        public override IEnumerable<ResistanceConfiguration> SupportedResistanceConfigurations =>
            ResistanceConfigurationConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedRtdResistanceConfigurationTypes);

        /// <summary>
        /// Supplies the mediator built for the owning channel; the ConfigurationMediator property
        /// casts this object back to the RTD mediator interface.
        /// </summary>
        internal override IConfigurationMediator CreateMediator(InputChannelModel channel)
        {
            return new RtdConfigurationMediator(channel);
        }

        /// <summary>
        /// Constructs an RTD input model from the specified creation info.
        /// </summary>
        /// <param name="info">creation parameters</param>
        /// <returns>a new RTD input model</returns>
        [XmlParserFactoryMethod(LocalName, DAQmxConstants.Xmlns)]
        public static RtdInputModel Create(IElementCreateInfo info)
        {
            // Initialize runs before the instance is returned, so callers never see an
            // uninitialized model.
            var retVal = new RtdInputModel();
            retVal.Initialize(info);
            return retVal;
        }

        /// <summary>
        /// Creates the RTD channel in the task from the current mediator and excitation settings;
        /// the custom A, B and C coefficients are written only after the channel exists.
        /// </summary>
        internal override void ConfigureAnalogInputChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel, string scaleName)
        {
            // Every model-side enum is mapped to its driver counterpart before the call, because
            // CreateAIRTDChan takes only driver types.
            var rtdType = RtdAlphaCoefficientConverter.ConvertValueToDriver(ConfigurationMediator.AlphaCoefficient);
            var driverResistanceConfiguration = ResistanceConfigurationConverter.ConvertValueToDriver(ConfigurationMediator.ResistanceConfiguration);
            var driverExcitationType = ExcitationApiModel.ExcitationTypeConverter.ConvertValueToDriver(ExcitationModel.ExcitationSource);
            double driverExcitationValue = ExcitationModel.ExcitationValue;
            // The temperature unit mapping is borrowed from the thermocouple model, so both
            // temperature inputs send units to the driver the same way.
            var driverTemperatureUnits = ThermocoupleInputModel.TemperatureDriverUnitConverter.ConvertValueToDriver(ConfigurationMediator.PhysicalUnits);

            task.CreateAIRTDChan(physicalChannel,
                                 nameToAssignToChannel,
                                 ConfigurationMediator.UnscaledActualMinimum,
                                 ConfigurationMediator.UnscaledActualMaximum,
                                 driverTemperatureUnits,
                                 rtdType,
                                 driverResistanceConfiguration,
                                 driverExcitationType,
                                 driverExcitationValue,
                                 ConfigurationMediator.R0);

            // For the built-in alpha types the driver gets no explicit A, B and C; only Custom
            // needs them set.
            if (rtdType != RTDType1.Custom)
            {
                return;
            }

            // These setters address the channel by the name given to CreateAIRTDChan, so they must
            // come after channel creation.
            task.SetAIRTDA(nameToAssignToChannel, ConfigurationMediator.A);
            task.SetAIRTDB(nameToAssignToChannel, ConfigurationMediator.B);
            task.SetAIRTDC(nameToAssignToChannel, ConfigurationMediator.C);
        }

        /// <summary>
        /// Writes the stored range to the hardware after converting it with
        /// ConvertToElectricalUnit.
        /// </summary>
        internal override void SetHardwareRange(IDaqTask task, string channelName)
        {
            // Here we are changing the value from a resistance to a temperature that we can set to the hardware task.
            var convertedRange = ConvertToElectricalUnit(ElectricalRange);
            task.SetAIMax(channelName, convertedRange.Value.Maximum);
            task.SetAIMin(channelName, convertedRange.Value.Minimum);
        }

        /// <summary>
        /// Example: for datasheet ranges spanning 0 to 400 and 0 to 4000, MaximumRtdResistanceRange
        /// picks 0 to 4000. With an excitation value of 0.001 the ends become 0 and 4, and each is
        /// then converted to Celsius.
        /// </summary>
        private Range<double> GetElectricalRange()
        {
            // Calculating minimum range :: minimumTempVoltage = resistanceValue * excitationVoltage / R0;
            double minimumTempVoltage = MaximumRtdResistanceRange.Value.Minimum * ConfigurationMediator.ExcitationValue;
            double maximumTempVoltage = MaximumRtdResistanceRange.Value.Maximum * ConfigurationMediator.ExcitationValue;

            // A NaN result means the converted temperature fell outside the allowed band, so the
            // lower end falls back to -273.15.
            double rtdMinimum = RtdVoltageToTemperatureInCelsius(minimumTempVoltage);
            rtdMinimum = double.IsNaN(rtdMinimum) ? NewRtdMinimumInCelsius : rtdMinimum;

            double rtdMaximum = RtdVoltageToTemperatureInCelsius(maximumTempVoltage);
            // The upper end falls back to 800 in the same way.
            rtdMaximum = double.IsNaN(rtdMaximum) ? RtdMaximumInCelsius : rtdMaximum;

            return new Range<double>(rtdMinimum, rtdMaximum);
        }

        /// <summary>
        /// Converts a reading to Celsius with the native DAQmx scaling library, using the current
        /// excitation, R0, wiring and A, B, C coefficients. Results outside -273.15 to 800 come
        /// back as NaN.
        /// </summary>
        private double RtdVoltageToTemperatureInCelsius(double voltageValue)
        {
            // For Custom the coefficients come from the mediator. No other value may be missing
            // from the lookup table, or the indexer would throw KeyNotFoundException.
            var custom = ConfigurationMediator.AlphaCoefficient == RtdAlphaCoefficient.Custom;

            double a = custom ? ConfigurationMediator.A : RtdAlphaToABCCoefficientsLookup[ConfigurationMediator.AlphaCoefficient].Item1;
            double b = custom ? ConfigurationMediator.B : RtdAlphaToABCCoefficientsLookup[ConfigurationMediator.AlphaCoefficient].Item2;
            double c = custom ? ConfigurationMediator.C : RtdAlphaToABCCoefficientsLookup[ConfigurationMediator.AlphaCoefficient].Item3;

            // The native call writes its result into this variable through the ref parameter.
            double temperatureValue = 0;

            // A nonzero status from the native call becomes a DAQmxException through ThrowOnError,
            // with Host passed along; on that path no temperature is returned.
            DAQmxException.ThrowOnError(NativeMethods.DaqScalingLibrary_RtdConvertVoltsToTemp(
                ref temperatureValue, voltageValue, ConfigurationMediator.ExcitationValue,
                ConfigurationMediator.R0, a, b, c, 0,
                (int)ResistanceConfigurationConverter.ConvertValueToDriver(ConfigurationMediator.ResistanceConfiguration)),
                Host);

            // Example: a conversion giving 900 is above 800, so NaN is returned and
            // GetElectricalRange uses 800 instead.
            if (temperatureValue < NewRtdMinimumInCelsius || temperatureValue > RtdMaximumInCelsius)
            {
                return double.NaN;
            }

            return temperatureValue;
        }
    }
}
