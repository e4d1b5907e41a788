using Newtonsoft.Json.Linq;

namespace NationalInstruments.DAQmx.Datasheet.Internal
{
  /// <summary>
  /// Handles getting values from a product's datasheet for analog output.
  /// </summary>
  internal sealed class AnalogOutput : DeviceDatasheet, IAnalogOutputDatasheet
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="AnalogOutput"/> class using the given
    /// parameters.
    /// </summary>
    /// <param name="deviceToken">The top level <see cref="JToken"/> in
    ///   the datasheet.</param>
    /// <param name="productIdentifier">The product identifier of the device.</param>
    /// <param name="channel">The channel number requested from the device.</param>
    /// <param name="accessoryProductIdentifier">The product identifier of the device this was
    ///   accessed through.</param>
    public AnalogOutput(JToken deviceToken, uint productIdentifier, string channel, uint accessoryProductIdentifier) :
      base(deviceToken, productIdentifier, channel, accessoryProductIdentifier)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="AnalogOutput"/> class using the given
    /// parameters.
    /// </summary>
    /// <param name="deviceToken">The top level <see cref="JToken"/> in
    ///   the datasheet.</param>
    /// <param name="productIdentifier">The product identifier of the device.</param>
    /// <param name="channel">The channel number requested from the device.</param>
    public AnalogOutput(JToken deviceToken, uint productIdentifier, string channel) :
      base(deviceToken, productIdentifier, channel)
    {
    }

    /// <summary>
    /// Gets an enumerable object that contains the current range values for this Analog Output
    /// channel.
    /// </summary>
    /// <exception cref="DatasheetException"><para>This property is not applicable.</para></exception>
    public System.Collections.Generic.IEnumerable<double> CurrentRanges => GetAttributeValue<double[]>();

    /// <summary>
    /// Gets a value that specifies in samples per second (S/s) the lowest rate you
    /// can sample the channel.
    /// </summary>
    public double MinimumRate => GetAttributeValue<double>();

    /// <summary>
    /// Gets an enumerable list of all the physical channels that are available for this analog
    /// output channel/terminal.
    /// </summary>
    /// <remarks>
    /// Unlike the method this property replaces, this will always contain a single element,
    /// because analog output channels/terminals are a 1:1 mapping to physical channels.
    /// </remarks>
    public System.Collections.Generic.IEnumerable<string> PhysicalChannels => GetAttributeValue<string[]>();

    /// <summary>
    /// Gets an enumerable object that contains the timing type values for the analog output
    /// channel/terminal.
    /// </summary>
    public System.Collections.Generic.IEnumerable<NationalInstruments.DAQmx.Api.Internal.SampleTimingType> SupportedTimingTypes
        => GetAttributeEnumValues<NationalInstruments.DAQmx.Api.Internal.SampleTimingType>();

    /// <summary>
    /// Gets an enumerable object that contains the voltage range values for this analog output
    /// channel.
    /// </summary>
    public System.Collections.Generic.IEnumerable<double> VoltageRanges => GetAttributeValue<double[]>();

    /// <summary>
    /// Gets the type of output channel this analog output channel/terminal supports.
    /// </summary>
    public System.Collections.Generic.IEnumerable<NationalInstruments.DAQmx.Api.Internal.AOOutputChannelType> SupportedOutputTypes
        => GetAttributeEnumValues<NationalInstruments.DAQmx.Api.Internal.AOOutputChannelType>();

    /// <summary>
    /// Gets an enumerable object that contains the current unit values for the analog output
    /// channel channel/terminal.
    /// </summary>
    public System.Collections.Generic.IEnumerable<NationalInstruments.DAQmx.Api.Internal.CurrentUnits1> SupportedCurrentUnits
        => GetAttributeEnumValues<NationalInstruments.DAQmx.Api.Internal.CurrentUnits1>();

    /// <summary>
    /// Gets the primary unit of current for the analog output channel.
    /// </summary>
    public NationalInstruments.DAQmx.Api.Internal.CurrentUnits1 DefaultCurrentUnit
        => GetAttributeEnumValue<NationalInstruments.DAQmx.Api.Internal.CurrentUnits1>();

    /// <summary>
    /// Gets an enumerable object that contains the voltage unit values for the analog output
    /// channel channel/terminal.
    /// </summary>
    public System.Collections.Generic.IEnumerable<NationalInstruments.DAQmx.Api.Internal.VoltageUnits2> SupportedVoltageUnits
        => GetAttributeEnumValues<NationalInstruments.DAQmx.Api.Internal.VoltageUnits2>();

    /// <summary>
    /// Gets the primary unit of voltage for the analog output channel.
    /// </summary>
    public NationalInstruments.DAQmx.Api.Internal.VoltageUnits2 DefaultVoltageUnit
        => GetAttributeEnumValue<NationalInstruments.DAQmx.Api.Internal.VoltageUnits2>();

    /// <summary>
    /// Gets a value that specifies in samples per second (S/s) the highest rate you
    /// can sample the channel.
    /// </summary>
    public double MaximumRate => GetAttributeValue<double>();

    /// <summary>
    /// Gets the key to be paired with <see cref="Datasheet.Channel"/> to locate
    /// device measurement tasks.
    /// </summary>
    protected override string MeasurementTokenKey => "AO";

    /// <summary>
    /// Gets the key to be paired with <see cref="Datasheet.Channel"/> to locate
    /// device channels.
    /// </summary>
    protected override string PhysicalChannelsKey => "Channels";
  }
}
