using Newtonsoft.Json.Linq;

namespace NationalInstruments.DAQmx.Datasheet.Internal
{
  /// <summary>
  /// Handles getting values from a product's datasheet for counter input.
  /// </summary>
  internal sealed class CounterInput : DeviceDatasheet, ICounterInputDatasheet
  {
    /// <summary>
    /// Stores the key to be paired with <see cref="Datasheet.Channel"/> to locate
    /// device channels.
    /// </summary>
    private readonly string physicalChannelsKey;

    /// <summary>
    /// Initializes a new instance of the <see cref="CounterInput"/> class using the given
    /// parameters.
    /// </summary>
    /// <param name="deviceToken">The top level <see cref="JToken"/> in
    ///   the datasheet.</param>
    /// <param name="productIdentifier">The product identifier of the device.</param>
    /// <param name="channel">The channel number requested from the device.</param>
    /// <param name="physicalChannelsKey">The key used to search the product datasheet for
    ///   a <see cref="JToken"/> containing the physical channels.</param>
    /// <param name="accessoryProductIdentifier">The product identifier of the device this was
    ///   accessed through.</param>
    public CounterInput(JToken deviceToken, uint productIdentifier, string channel,
      string physicalChannelsKey, uint accessoryProductIdentifier) :
      base(deviceToken, productIdentifier, channel, accessoryProductIdentifier)
    {
      // The check runs after the base constructor has already stored the device token, product
      // identifier, channel and accessory identifier, so a bad key still fails construction before
      // any lookup can use it.
      if (string.IsNullOrEmpty(physicalChannelsKey))
      {
        // Null and empty keys are both rejected because the key is later used as the first path
        // segment in SelectToken when locating the channel token, and an empty segment would not
        // address a channel collection.
        throw new DatasheetException("You must have a valid PhysicalChannelKey in order to search the datasheet.");
      }
      // Stored here and returned through PhysicalChannelsKey, so counter inputs can search a
      // caller-chosen collection instead of the fixed key that analog output uses.
      this.physicalChannelsKey = physicalChannelsKey;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CounterInput"/> class using the given
    /// parameters.
    /// </summary>
    /// <param name="deviceToken">The top level <see cref="JToken"/> in
    ///   the datasheet.</param>
    /// <param name="productIdentifier">The product identifier of the device.</param>
    /// <param name="channel">The channel number requested from the device.</param>
    /// <param name="physicalChannelsKey">The key used to search the product datasheet for
    ///   a <see cref="JToken"/> containing the physical channels.</param>
    public CounterInput(JToken deviceToken, uint productIdentifier, string channel,
      string physicalChannelsKey) :
      base(deviceToken, productIdentifier, channel)
    {
      // Same rule as the accessory overload: a null or empty key throws DatasheetException before
      // the instance can be used, even though the base constructor has already run.
      if (string.IsNullOrEmpty(physicalChannelsKey))
      {
        // The message is identical to the other overload so both construction paths report the
        // same failure text.
        throw new DatasheetException("You must have a valid PhysicalChannelKey in order to search the datasheet.");
      }
      // Without an accessory identifier, lookups skip the Accessories override path and search
      // only the channel token and its ancestors, but the channel key is still required.
      this.physicalChannelsKey = physicalChannelsKey;
    }

    /// <summary>
    /// Gets the value, in bits, of the largest O/I Device Session accessible counter.
    /// </summary>
    public uint MaximumSize => GetAttributeValue<uint>();

    /// <summary>
    /// Gets the largest source to which you can divide the timebase. For example, if you can
    /// divide the source from 2^1 to 2^16, this value is 16. If you cannot divide the source, this value is 0.
    /// </summary>
    public int MaximumTimebase => GetAttributeValue<int>();

    /// <summary>
    /// Gets a value that specifies in samples per second (S/s) the lowest rate you
    /// can sample the channel.
    /// </summary>
    public double MinimumRate => GetAttributeValue<double>();

    /// <summary>
    /// Gets a value specifying the default terminal for the duty cycle of the pulse signal.
    /// </summary>
    public string DutyCycleDefaultTerminal => GetAttributeValue<string>();

    /// <summary>
    /// Gets a value specifying the default input terminal for the signal to count events.
    /// </summary>
    public string EventCounterDefaultTerminal => GetAttributeValue<string>();

    /// <summary>
    /// Gets a value specifying the default input terminal for the signal to measure.
    /// </summary>
    public string FrequencyCounterDefaultTerminal => GetAttributeValue<string>();

    /// <summary>
    /// Gets a value specifying the default input terminal for the signal to measure.
    /// </summary>
    public string PulseWidthCounterDefaultTerminal => GetAttributeValue<string>();

    /// <summary>
    /// Gets a value specifying the default phase A input terminal.
    /// </summary>
    public string PositionDefaultTerminalA => GetAttributeValue<string>();

    /// <summary>
    /// Gets a value specifying the default phase B input terminal.
    /// </summary>
    public string PositionDefaultTerminalB => GetAttributeValue<string>();

    /// <summary>
    /// Gets a value specifying the default Z input terminal.
    /// </summary>
    public string PositionDefaultTerminalZ => GetAttributeValue<string>();

    /// <summary>
    /// Gets a value specifying the default A input terminal.
    /// </summary>
    public string VelocityDefaultTerminalA => GetAttributeValue<string>();

    /// <summary>
    /// Gets a value specifying the default B input terminal.
    /// </summary>
    public string VelocityDefaultTerminalB => GetAttributeValue<string>();

    /// <summary>
    /// Gets a value specifying the default pulse ratio for angular measurements.
    /// </summary>
    public double AngularDefaultPulseRatio => GetAttributeValue<double>();

    /// <summary>
    /// Gets a value specifying the default pulse ratio for linear measurements.
    /// </summary>
    public double LinearDefaultPulseRatio => GetAttributeValue<double>();

    /// <summary>
    /// Gets a value specifying the default decoding technique the counter uses to interpret pulses
    /// that will indicate the position/angle of the device and the direction of rotation.
    /// </summary>
    public NationalInstruments.DAQmx.Api.Internal.EncoderType2 EncoderDefaultDecodingType
        => GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.EncoderType2>();

    /// <summary>
    /// Gets a value specifying the default maximum value to expect from the measurement.
    /// </summary>
    public double AngularPositionDefaultMaximumValue => GetAttributeValue<double>();

    /// <summary>
    /// Gets a value specifying the default maximum value to expect from the measurement.
    /// </summary>
    public double LinearPositionDefaultMaximumValue => GetAttributeValue<double>();

    /// <summary>
    /// Gets a value specifying the default maximum value to expect from the measurement.
    /// </summary>
    public double AngularVelocityDefaultMaximumValue => GetAttributeValue<double>();

    /// <summary>
    /// Gets a value specifying the default maximum value to expect from the measurement.
    /// </summary>
    public double LinearVelocityDefaultMaximumValue => GetAttributeValue<double>();

    /// <summary>
    /// Gets a value specifying the default minimum value to expect from the measurement.
    /// </summary>
    public double AngularPositionDefaultMinimumValue => GetAttributeValue<double>();

    /// <summary>
    /// Gets a value specifying the default minimum value to expect from the measurement.
    /// </summary>
    public double LinearPositionDefaultMinimumValue => GetAttributeValue<double>();

    /// <summary>
    /// Gets a value specifying the default minimum value to expect from the measurement.
    /// </summary>
    public double AngularVelocityDefaultMinimumValue => GetAttributeValue<double>();

    /// <summary>
    /// Gets a value specifying the default minimum value to expect from the measurement.
    /// </summary>
    public double LinearVelocityDefaultMinimumValue => GetAttributeValue<double>();

    /// <summary>
    /// Gets an enumerable object that contains the valid frequency ranges for this counter input
    /// channel/terminal.
    /// </summary>
    public System.Collections.Generic.IEnumerable<double> FrequencyRange => GetAttributeValue<double[]>();

    /// <summary>
    /// Gets an enumerable list of all the physical PFI lines that are available for this
    /// counter input terminal.
    /// </summary>
    /// <remarks>
    /// This may contain multiple elements because a terminal may be able to access multiple
    /// PFI lines. For some products, merely connecting a PFI line into a terminal will
    /// automatically disable the previous PFI line. This means that counter input terminals
    /// cannot necessarily connect to another counter input terminal.
    /// </remarks>
    public System.Collections.Generic.IEnumerable<string> PhysicalPfiLines => GetAttributeValue<string[]>();

    /// <summary>
    /// Gets an enumerable list of all the physical channels that are available for this counter
    /// input channel/terminal.
    /// </summary>
    /// <remarks>
    /// Unlike the method this property replaces, this will always contain a single element,
    /// because counter input channels/terminals are a 1:1 mapping to physical channels.
    /// </remarks>
    public System.Collections.Generic.IEnumerable<string> PhysicalChannels => GetAttributeValue<string[]>();

    /// <summary>
    /// Gets an enumerable object that contains the supported active edge values for this counter
    /// input channel.
    /// </summary>
    public System.Collections.Generic.IEnumerable<NationalInstruments.DAQmx.Api.Internal.Edge1> SupportedActiveEdges
        => GetAttributeEnumValues<NationalInstruments.DAQmx.Api.Internal.Edge1>();

    /// <summary>
    /// Gets an enumerable object that contains the count direction values for this counter
    /// input channel.
    /// </summary>
    public System.Collections.Generic.IEnumerable<NationalInstruments.DAQmx.Api.Internal.CountDirection1> SupportedCountDirections
        => GetAttributeEnumValues<NationalInstruments.DAQmx.Api.Internal.CountDirection1>();

    /// <summary>
    /// Gets an enumerable object that contains the count direction control type values for this counter
    /// input channel.
    /// </summary>
    public System.Collections.Generic.IEnumerable<NationalInstruments.DAQmx.Api.Internal.SourceSelection> SupportedCountDirectionControlTypes
        => GetAttributeEnumValues<NationalInstruments.DAQmx.Api.Internal.SourceSelection>();

    /// <summary>
    /// Gets an enumerable object that contains the measurement type values for this counter
    /// input channel.
    /// </summary>
    public System.Collections.Generic.IEnumerable<NationalInstruments.DAQmx.Api.Internal.CIMeasurementType> SupportedMeasurementTypes
        => GetAttributeEnumValues<NationalInstruments.DAQmx.Api.Internal.CIMeasurementType>();

    /// <summary>
    /// Gets an enumerable object that contains the reset control type values for this counter
    /// input channel.
    /// </summary>
    public System.Collections.Generic.IEnumerable<NationalInstruments.DAQmx.Api.Internal.SourceSelection> SupportedResetControlTypes
        => GetAttributeEnumValues<NationalInstruments.DAQmx.Api.Internal.SourceSelection>();

    /// <summary>
    /// Gets an enumerable object that contains the supported timing type values for this counter
    /// input channel.
    /// </summary>
    public System.Collections.Generic.IEnumerable<NationalInstruments.DAQmx.Api.Internal.SampleTimingType> SupportedTimingTypes
        => GetAttributeEnumValues<NationalInstruments.DAQmx.Api.Internal.SampleTimingType>();

    /// <summary>
    /// Gets a value that specifies whether this counter input channel supports using multiple
    /// counters.
    /// </summary>
    public bool SupportsMultipleCounters => GetAttributeValue<bool>();

    /// <summary>
    /// Gets a value that specifies the method used by the counter to determine
    /// frequency measurements.
    /// </summary>
    public NationalInstruments.DAQmx.Api.Internal.CounterFrequencyMethod FrequencyMeasurementMethod
        => GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.CounterFrequencyMethod>();

    /// <summary>
    /// Gets an enumerable object that contains the terminal configuration values for this input counter
    /// channel.
    /// </summary>
    public System.Collections.Generic.IEnumerable<NationalInstruments.DAQmx.Api.Internal.InputTermCfg> SupportedTerminalConfigurations
        => GetAttributeEnumValues<NationalInstruments.DAQmx.Api.Internal.InputTermCfg>();

    /// <summary>
    /// Gets a value specifying whether the device supports setting a input voltage threshold.
    /// </summary>
    public bool SupportsVoltageThreshold => GetAttributeValue<bool>();

    /// <summary>
    /// Gets a value specifying whether the device supports setting a per terminal input voltage threshold.
    /// </summary>
    public bool SupportsPerTerminalVoltageThreshold => GetAttributeValue<bool>();

    /// <summary>
    /// Gets an enumerable object that contains the range of Voltage Thresholds.
    /// </summary>
    public System.Collections.Generic.IEnumerable<double> VoltageThresholdRange => GetAttributeValue<double[]>();

    /// <summary>
    /// Gets a value specifying the default voltage threshold value.
    /// </summary>
    public double DefaultVoltageThreshold => GetAttributeValue<double>();

    /// <summary>
    /// Gets a value specifying whether the device supports setting a hysteresis value.
    /// </summary>
    public bool SupportsPerTerminalHysteresis => GetAttributeValue<bool>();

    /// <summary>
    /// Gets an enumerable object that contains the range of Input Hysteresis values.
    /// </summary>
    public System.Collections.Generic.IEnumerable<double> HysteresisRange => GetAttributeValue<double[]>();

    /// <summary>
    /// Gets a value specifying the default value of hysteresis.
    /// </summary>
    public double DefaultHysteresis => GetAttributeValue<double>();

    /// <summary>
    /// Gets an enumerable object that contains the supported input logic level behaviors for this
    /// device.
    /// </summary>
    public System.Collections.Generic.IEnumerable<NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior> SupportedLogicLevelBehaviors
        => GetAttributeEnumValues<NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior>();

    /// <summary>
    /// Gets a value that specifies whether the digital filter applied to input signals before exporting
    /// signals on a counter input terminal is supported.
    /// </summary>
    public bool SupportsDigitalFilter => GetAttributeValue<bool>();

    /// <summary>
    /// Gets an enumerable object that contains the custom digital filter minimum pulse width range values for this counter
    /// input channel.
    /// </summary>
    public System.Collections.Generic.IEnumerable<double> CustomDigitalFilterMinimumPulseWidthRanges
        => GetAttributeValue<double[]>();

    /// <summary>
    /// Gets an enumerable object of potential cut frequencies for the lowpass filter in Hz.
    /// </summary>
    /// <exception cref="DatasheetException"><para>This property is not applicable.</para></exception>
    public System.Collections.Generic.IEnumerable<double> SupportedLowpassFilterCutoffs => GetAttributeValue<double[]>();

    /// <summary>
    /// Gets a value that specifies whether the filter is configurable to be either enabled or disabled.
    /// </summary>
    public bool SupportsFilterEnable => GetAttributeValue<bool>();

    /// <summary>
    /// Gets a value that specifies the default value for the filter enable property.
    /// </summary>
    public bool DefaultFilterEnableValue => GetAttributeValue<bool>();

    /// <summary>
    /// Gets a value specifying whether task requires the filter to be enabled.
    /// </summary>
    public bool FilterMustBeEnabled => GetAttributeValue<bool>();

    /// <summary>
    /// Gets a value that specifies whether the true cutoff frequency is configurable on this filter.
    /// </summary>
    public bool SupportsFilterFrequency => GetAttributeValue<bool>();

    /// <summary>
    /// Gets a value that specifies whether the order of the filter is configurable.
    /// </summary>
    public bool SupportsFilterOrder => GetAttributeValue<bool>();

    /// <summary>
    /// Gets an enumerable object of filter orders supported by the brickwall filter.
    /// </summary>
    /// <exception cref="DatasheetException"><para>This property is not applicable.</para></exception>
    public System.Collections.Generic.IEnumerable<uint> BrickwallFilterOrders => GetAttributeValue<uint[]>();

    /// <summary>
    /// Gets an enumerable object of divisors to divide the sample clock by to determine the true
    /// cutoff frequency.
    /// </summary>
    /// <exception cref="DatasheetException"><para>This property is not applicable.</para></exception>
    public System.Collections.Generic.IEnumerable<double> BrickwallFilterSampleRateDivisors => GetAttributeValue<double[]>();

    /// <summary>
    /// Gets an enumerable object of filter orders supported by the comb filter in Hz.
    /// </summary>
    public System.Collections.Generic.IEnumerable<uint> CombFilterOrders => GetAttributeValue<uint[]>();

    /// <summary>
    /// Gets an enumerable object of divisors to divide the sample clock by
    /// to determine the true cutoff frequency.
    /// </summary>
    public System.Collections.Generic.IEnumerable<double> CombFilterSampleRateDivisors => GetAttributeValue<double[]>();

    /// <summary>
    /// Gets an enumerable object of filter orders supported by the butterworth filter.
    /// </summary>
    public System.Collections.Generic.IEnumerable<uint> ButterworthFilterOrders => GetAttributeValue<uint[]>();

    /// <summary>
    /// Gets an enumerable object of valid multipliers of the sample timebase. The product
    /// of this multiplier and the sample timebase is used in determining the cutoff frequency.
    /// </summary>
    public System.Collections.Generic.IEnumerable<double> ButterworthSampleClockTimebaseMultipliers => GetAttributeValue<double[]>();

    /// <summary>
    /// Gets an enumerable object of cutoff frequencies supported by the butterworth filter.
    /// </summary>
    public System.Collections.Generic.IEnumerable<double> ButterworthCutoffFrequencies => GetAttributeValue<double[]>();

    /// <summary>
    /// Gets an enumerable object of available cutoff frequency ranges for the butterworth filter.
    /// </summary>
    public System.Collections.Generic.IEnumerable<double> ButterworthCutOffFrequencyRanges => GetAttributeValue<double[]>();

    /// <summary>
    /// Gets a value that specifies whether the butterworth filter cutoff frequency can be changed based on
    /// other timing parameters (e.g., Sample Timebase). If set to true, the application may need to explicitly
    /// set the filter frequency prior to setting the timebase; otherwise, the timebase will be set to its default
    /// value (1.0) and will cause the filter to be out of range.
    /// </summary>
    public bool ButterworthFilterCutoffFrequencyDependsOnTimebase => GetAttributeValue<bool>();

    /// <summary>
    /// Gets a value that specifies whether the filter response type of the filter is configurable.
    /// </summary>
    public bool SupportsFilterResponse => GetAttributeValue<bool>();

    /// <summary>
    /// Gets a value that specifies the filter response types supported by this filter.
    /// </summary>
    public System.Collections.Generic.IEnumerable<NationalInstruments.DAQmx.Api.Internal.FilterResponse1> SupportedFilterResponses
        => GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.FilterResponse1[]>();

    /// <summary>
    /// Gets a value that specifies the default filter response type for the filter.
    /// </summary>
    public NationalInstruments.DAQmx.Api.Internal.FilterResponse1 DefaultFilterResponse
        => GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.FilterResponse1>();

    /// <summary>
    /// Gets an enumerable object of useful values for filter cutoffs have more direct control
    /// over the filters by tailoring the requested filter frequency based on the returned divisor and
    /// multiplier. The filter frequency should be able to be any cutoff from 0 to sample rate / 2.1 Hz. 
    /// </summary>
    public System.Collections.Generic.IEnumerable<double> SupportedDiscreteFilterFrequencies => GetAttributeValue<double[]>();

    /// <summary>
    /// Gets an enumerable object of potential cutoff frequencies for the lowpass filter in Hz at 20MHz.
    /// </summary>
    public System.Collections.Generic.IEnumerable<double> SupportedHardwareDefinedFilterCutoffs => GetAttributeValue<double[]>();

    /// <summary>
    /// Gets a value that specifies that the lowpass filter setting can be set per channel.
    /// </summary>
    public bool SupportsPerChannelFilterSettings => GetAttributeValue<bool>();

    /// <summary>
    /// Gets the key to be paired with <see cref="Datasheet.Channel"/> to locate
    /// device measurement tasks.
    /// </summary>
    protected override string MeasurementTokenKey => "CI";

    /// <summary>
    /// Gets the key to be paired with <see cref="Datasheet.Channel"/> to locate
    /// device channels.
    /// </summary>
    protected override string PhysicalChannelsKey => physicalChannelsKey;
  }
}
