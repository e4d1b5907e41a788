using System;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds {
  /// <summary>
  /// The TEDS configuration logic for TEDS Template 37, RTD devices.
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
  public class Template37TedsChannelConfigurationStrategy : TedsTemplateChannelConfigurationStrategyBase {
    private TedsRangeAndUnits _physicalRangeAndUnits;
    private TedsRtdConfigurationParameters _rtdConfigurationParameters;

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
      get { return SensorClass.Rtd; }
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
    /// This property indicates the RTD constants coefficients parsed in ParseTedsInformation, which will subsequently be used when
    /// configuring the device in ConfigureChannel.
    /// </summary>
    internal TedsRtdConfigurationParameters RtdConfigurationParameters {
      get { return _rtdConfigurationParameters; }
    }

    /// <summary>
    /// This constructor stores the TEDS information in the base class. The base constructor ensures the supplied
    /// TEDS information is populated with values used in configuration, otherwise we throw TedsExceptions to let
    /// the user know how to fix broadly the error. You can't fix the TEDS problem, but you can circumvent it by using
    /// DAQmx's Auto Config feature.
    /// </summary>
    /// <param name="tedsInformation">The TEDS information to parse in this builder.</param>
    public Template37TedsChannelConfigurationStrategy(TedsInformation tedsInformation)
      : base(tedsInformation) { }

    /// <summary>
    /// This is the entry point into our TEDS configuration strategies, and is used to parse TEDS information. Since all TEDS Templates
    /// must support the "%PhyUnits" TEDS value, we define supporting this in the base class. Calls the methods defined in the
    /// TedsInformationExtensions class as defined in the TedsModel.Shared class library to parse the bridge configuration
    /// parameters.
    /// </summary>
    /// <returns>Returns the result of whether we parsed the TEDS information successfully.</returns>
    /// <failure cref="ParseTedsInformation"> Returns parse exception information when TryGetPhysicalRangeAndUnits or TryGetRtdConfigurationParameters fails.</failure>
    public override TedsConfigurationStatus ParseTedsInformation() {
      //Parse Template 37, Table E-3.

      TedsConfigurationStatus tryResult;

      // The physical range is written straight into the backing field, so on failure the field is
      // left null, and ConfigureChannel must not run unless parsing succeeded.
      tryResult = TedsInformation.TryGetPhysicalRangeAndUnits(out _physicalRangeAndUnits);

      if (!tryResult.Success) {
        return tryResult;
      }

      //Template 37: Parse R0, Alpha, Beta, Delta, and Gamma Parameters
      tryResult = TedsInformation.TryGetRtdConfigurationParameters(out _rtdConfigurationParameters);

      return tryResult;
    }

    /// <summary>
    /// Returns whether or not this TEDS Template is capable of being configured given the supplied AnalogInputChannelModel.
    /// </summary>
    /// <param name="analogInputChannelModel">The AnalogInputChannel that is to be configured with the TEDS data.</param>
    /// <returns>Returns the status of whether the TEDS was able to configure.</returns>
    /// <failure cref="CanConfigureChannel"> Returns a value indicating whether we cannot configure the channel only when the base.CanConfigureChannel fails.</failure>.
    public override TedsConfigurationStatus CanConfigureChannel(AnalogInputChannelModel analogInputChannelModel) {
      TedsConfigurationStatus tryResult = base.CanConfigureChannel(analogInputChannelModel);

      if (!tryResult.Success) {
        return tryResult;
      }

      // The channel is accepted when at least one internal current excitation value is at or below
      // the TEDS maximum. This is the same condition that ConfigureChannel needs for its First
      // call to find a value.
      if (!analogInputChannelModel.Datasheet.SupportedInternalCurrentExcitationValues.Any(v => v <= RtdConfigurationParameters.ExcitationValueMax)) {
        // The reported supported range runs from 0 up to the TEDS maximum, in amps.
        return TedsConfigurationStatusFactory.ForPropertyRangeUnsupportedByChannelConfiguration(LocalizedStrings.ExcitationValue, 0, RtdConfigurationParameters.ExcitationValueMax, Unit.Amps);
      }

      return TedsConfigurationStatusFactory.ForSuccess;
    }

    /// <summary>
    /// Configures a supplied AnalogInputChannel to match TEDS information supplied at construction and parsed in the
    /// ParseTedsInformation call.
    /// </summary>
    /// <param name="analogInputChannelModel">The AnalogInputChannel that is to be configured using the TEDS data.</param>
    public override void ConfigureChannel(AnalogInputChannelModel analogInputChannelModel) {
      // The base runs first, so the sensor and input models have already been set for this
      // template before they are cast below.
      base.ConfigureChannel(analogInputChannelModel);

      /*
       * We know we're working with an RTD as determined by ITedsChannelConfigurationStrategyProviderBase.CreateTedsProviderFromTedsInformation
       * as called from the DevicePluginTasksBase.ConfigDTransferUserTask method. We don't have to check this now before configuration.
       */
      RtdSensorModel rtdSensorModel = (RtdSensorModel)analogInputChannelModel.SensorModel;
      rtdSensorModel.PhysicalMaximum = PhysicalRangeAndUnits.Maximum;
      rtdSensorModel.PhysicalMinimum = PhysicalRangeAndUnits.Minimum;

      // Template 37: 5.3 RTD (Resistance Temperature Detectors) 
      rtdSensorModel.R0 = RtdConfigurationParameters.R0;
      // The alpha choice is set to Custom so that the A, B and C coefficients from TEDS are used
      // in place of a standard alpha curve.
      rtdSensorModel.AlphaCoefficient = RtdAlphaCoefficient.Custom;
      rtdSensorModel.A = RtdConfigurationParameters.CoefficientA;
      rtdSensorModel.B = RtdConfigurationParameters.CoefficientB;
      rtdSensorModel.C = RtdConfigurationParameters.CoefficientC;

      // This cast assumes the input model holds an RTD excitation model, which the base
      // configuration is relied on to set up.
      var rtdExcitationModel = (RtdExcitationModel)((RtdInputModel)analogInputChannelModel.InputModel).ExcitationModel;

      // Test to ensure supported value. Select the closest supported excitation value to nominal, less than or equal to max.
      double supportedValue = rtdExcitationModel.SupportedInternalExcitationValues.OrderBy(v => Math.Abs(v - RtdConfigurationParameters.ExcitationValueNominal))
                                                                                  .First(v => v <= RtdConfigurationParameters.ExcitationValueMax);

      rtdExcitationModel.ExcitationValue = supportedValue;
    }
  }
}
