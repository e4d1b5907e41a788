using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds {
  /// <summary>
  /// The TEDS configuration logic for TEDS Template 36, Thermocouple devices.
  /// </summary>
  /// NOTE: The logic to process TEDS and to configure the DAQmx device is encapsulated in ITedsChannelConfigurationStrategy,
  /// Specifically in each TedsChannelConfigurationStrategyProvider's Create method and ITedsChannelConfigurationStrategy's
  /// ParseTedsInformation, CanConfigureChannel, and ConfigureChannel functions. We encapsulate the logic this way to make
  /// the TEDS configuration strategies easy to extend by creating a new implementation of ITedsChannelConfigurationStrategy
  /// and register a new TedsChannelConfigurationStrategyProvider as to tell the MEF (Managed Extensibility Framework) where to
  /// search for the logic to instantiate any DAQmx control by name. At the time the Create method is called, the instance must parse
  /// the TEDS information in the ParseTedsInformation method. Following the control of the execution by DAQmx, we check TEDS
  /// compatibility with the supplied AnalogInputChannelModel through the CanConfigureChannel method, and ultimately we configure
  /// the DAQmx device through the ConfigureChannel method.
  public class Template36TedsChannelConfigurationStrategy : TedsTemplateChannelConfigurationStrategyBase {
    private TedsRangeAndUnits _physicalRangeAndUnits;
    private TedsThermocoupleConfigurationParameters _thermocoupleConfigurationParameters;

    /// <summary>
    /// This property indicates the physical measurement configured via this strategy to be supplied to the AnalogInputChannel's SensorModel
    /// property.
    /// </summary>
    internal override PhysicalMeasurement PhysicalMeasurement {
      get { return PhysicalMeasurement.Temperature; }
    }

    /// <summary>
    /// This property indicates the sensor class configured via this strategy to be supplied to the AnalogInputChannel's SensorModel
    /// property.
    /// </summary>
    internal override SensorClass SensorClass {
      get { return SensorClass.Thermocouple; }
    }

    /// <summary>
    /// This property indicates the physical units configured via this strategy to be supplied to the AnalogInputChannel's SensorModel
    /// property.
    /// </summary>
    internal override Unit PhysicalUnits {
      get { return Unit.DegreesCelsius; }
    }

    /// <summary>
    /// This property indicates the physical range and units parsed in the ParseTedsInformation call. We store these after
    /// parsing in order to configure the device when ConfigureChannel is called by DAQmx.
    /// </summary>
    internal TedsRangeAndUnits PhysicalRangeAndUnits {
      get { return _physicalRangeAndUnits; }
    }

    /// <summary>
    /// This property indicates the thermocouple type and Cjc source parsed in ParseTedsInformation, which will subsequently 
    /// be used when configuring the device in ConfigureChannel.
    /// </summary>
    internal TedsThermocoupleConfigurationParameters ThermocoupleConfigurationParameters {
      get { return _thermocoupleConfigurationParameters; }
    }

    /// <summary>
    /// This constructor stores the TEDS information in the base class. The base constructor ensures the supplied
    /// TEDS information is populated with values used in configuration, otherwise we throw TedsExceptions to let
    /// the user know how to fix broadly the error. You can't fix the TEDS problem, but you can circumvent it by using
    /// DAQmx's Auto Config feature.
    /// </summary>
    /// <param name="tedsInformation">The TEDS information to parse in this builder.</param>
    public Template36TedsChannelConfigurationStrategy(TedsInformation tedsInformation)
      : base(tedsInformation) { }

    /// <summary>
    /// This is the entry point into our TEDS configuration strategies, and is used to parse TEDS information. Since all TEDS Templates
    /// must support the "%PhyUnits" TEDS value, we define supporting this in the base class. Calls the methods defined in the
    /// TedsInformationExtensions class as defined in the TedsModel.Shared class library to parse the bridge configuration
    /// parameters.
    /// </summary>
    /// <returns>Returns the result of whether we parsed the TEDS information successfully.</returns>
    /// <failure cref="ParseTedsInformation"> Returns parse exception information when TryGetPhysicalRangeAndUnits or TryGetThermocoupleConfigurationParameters fails.</failure>
    public override TedsConfigurationStatus ParseTedsInformation() {
      //Parse Template 36, Table A-3.

      TedsConfigurationStatus tryResult;

      // The range is stored straight into the backing field. If parsing fails it stays null, and
      // both CanConfigureChannel and ConfigureChannel would then fail on it.
      tryResult = TedsInformation.TryGetPhysicalRangeAndUnits(out _physicalRangeAndUnits);

      if (!tryResult.Success) {
        return tryResult;
      }

      //Parse Table A-25 CJC TEDS Parameters, return tryResult
      tryResult = TedsInformation.TryGetThermocoupleConfigurationParameters(out _thermocoupleConfigurationParameters);

      return tryResult;
    }

    /// <summary>
    /// Returns whether or not this TEDS Template is capable of being configured given the supplied AnalogInputChannelModel.
    /// </summary>
    /// <param name="analogInputChannelModel">The AnalogInputChannel that is to be configured with the TEDS data.</param>
    /// <returns>Returns the status of whether the TEDS was able to configure.</returns>
    /// <failure cref="CanConfigureChannel"> Returns failed value indicates whether we can configure the thermocouple type parsed in the ParseTedsInformation call, when we are unable
    /// to ,and indicates that Cjc source parsed in the ParseTedsInformation call with that thermocouple type that cannot be configured by the device, when we are unable to configure.
    /// Also returns whether we can configure the channel when the base.CanConfigureChannel supports all PhysicalMeasurement, SensorClass and PhysicalUnits.</failure>
    public override TedsConfigurationStatus CanConfigureChannel(AnalogInputChannelModel analogInputChannelModel) {
      TedsConfigurationStatus tryResult = base.CanConfigureChannel(analogInputChannelModel);

      if (!tryResult.Success) {
        return tryResult;
      }

      // The thermocouple type is checked against the types the sensor model supports for all
      // channels, while the CJC source check below depends on this channel's datasheet.
      if (!ThermocoupleSensorModel.AllSupportedThermocoupleTypes.Contains(ThermocoupleConfigurationParameters.ThermocoupleType)) {
        return TedsConfigurationStatusFactory.ForPropertyValueUnsupportedByChannelConfiguration(LocalizedStrings.ThermocoupleType, ThermocoupleConfigurationParameters.ThermocoupleType);
      }

      // A CJC source that the channel hardware cannot provide fails here, so ConfigureChannel
      // never assigns an unsupported source.
      if (!ThermocoupleInputModel.GetSupportedCjcSources(analogInputChannelModel.Datasheet).Contains(ThermocoupleConfigurationParameters.CjcSource)) {
        return TedsConfigurationStatusFactory.ForPropertyValueUnsupportedByChannelConfiguration(LocalizedStrings.CjcSource, ThermocoupleConfigurationParameters.CjcSource);
      }

      return TedsConfigurationStatusFactory.ForSuccess;
    }

    /// <summary>
    /// Configures a supplied AnalogInputChannel to match TEDS information supplied at construction and parsed in the
    /// ParseTedsInformation call.
    /// </summary>
    /// <param name="analogInputChannelModel">The AnalogInputChannel that is to be configured using the TEDS data.</param>
    public override void ConfigureChannel(AnalogInputChannelModel analogInputChannelModel) {
      base.ConfigureChannel(analogInputChannelModel);

      // The cast relies on the base configuration having already installed a thermocouple sensor
      // model for this template.
      ThermocoupleSensorModel thermocoupleSensorModel = (ThermocoupleSensorModel)analogInputChannelModel.SensorModel;
      thermocoupleSensorModel.PhysicalMaximum = PhysicalRangeAndUnits.Maximum;
      thermocoupleSensorModel.PhysicalMinimum = PhysicalRangeAndUnits.Minimum;

      thermocoupleSensorModel.ThermocoupleType = ThermocoupleConfigurationParameters.ThermocoupleType;

      ((ThermocoupleInputModel)analogInputChannelModel.InputModel).CjcSource = ThermocoupleConfigurationParameters.CjcSource;
    }
  }
}
