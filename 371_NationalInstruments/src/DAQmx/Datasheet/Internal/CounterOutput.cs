using Newtonsoft.Json.Linq;

namespace NationalInstruments.DAQmx.Datasheet.Internal
{
  /// <summary>
  /// Handles getting values from a product's datasheet for counter output.
  /// </summary>
  internal sealed class CounterOutput : DeviceDatasheet, ICounterOutputDatasheet
  {
    /// <summary>
    /// Stores the key to be paired with <see cref="Datasheet.Channel"/> to locate
    /// device channels.
    /// </summary>
    private readonly string physicalChannelsKey;

    /// <summary>
    /// Initializes a new instance of the <see cref="CounterOutput"/> class using the given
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
    public CounterOutput(JToken deviceToken, uint productIdentifier, string channel,
      string physicalChannelsKey, uint accessoryProductIdentifier) :
      base(deviceToken, productIdentifier, channel, accessoryProductIdentifier)
    {
      // Counter output applies the same rule as counter input: the physical channels key must be
      // non-empty, because it is the first segment of the channel path searched in the datasheet.
      if (string.IsNullOrEmpty(physicalChannelsKey))
      {
        // Thrown after the base constructor has stored the device token and identifiers, so
        // construction fails before any attribute lookup can use an unusable key.
        throw new DatasheetException("You must have a valid PhysicalChannelKey in order to search the datasheet.");
      }
      // Returned through PhysicalChannelsKey, which the base class pairs with Channel to find the
      // channel token, for example key "Counters" with channel "ctr0" selects Counters.ctr0.
      this.physicalChannelsKey = physicalChannelsKey;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CounterOutput"/> class using the given
    /// parameters.
    /// </summary>
    /// <param name="deviceToken">The top level <see cref="JToken"/> in
    ///   the datasheet.</param>
    /// <param name="productIdentifier">The product identifier of the device.</param>
    /// <param name="channel">The channel number requested from the device.</param>
    /// <param name="physicalChannelsKey">The key used to search the product datasheet for
    ///   a <see cref="JToken"/> containing the physical channels.</param>
    public CounterOutput(JToken deviceToken, uint productIdentifier, string channel,
      string physicalChannelsKey) :
      base(deviceToken, productIdentifier, channel)
    {
      // Same validation as the accessory overload, so both constructors reject a null or empty key
      // with the same DatasheetException.
      if (string.IsNullOrEmpty(physicalChannelsKey))
      {
        // The message matches the other constructors so callers see one failure text for a missing
        // key.
        throw new DatasheetException("You must have a valid PhysicalChannelKey in order to search the datasheet.");
      }
      // In this overload the accessory flag is false in the base class, so lookups go straight to
      // the channel token and its ancestors.
      this.physicalChannelsKey = physicalChannelsKey;
    }

    /// <summary>
    /// Gets the value, in bits, of the largest O/I Device Session accessible counter.
    /// </summary>
    public uint MaximumSize => GetAttributeValue<uint>();

    /// <summary>
    /// Gets the largest source to which you can divide the timebase. 
    /// For example, if you can divide the source from 2^1 to 2^16, this value is 16.
    /// If you cannot divide the source, this value is 0.
    /// </summary>
    public int MaximumTimebase => GetAttributeValue<int>();

    /// <summary>
    /// Gets an enumerable list of all the physical PFI lines that are available for this
    /// counter output terminal.
    /// </summary>
    /// <remarks>
    /// This may contain multiple elements because a terminal may be able to access multiple
    /// PFI lines. For some products, merely connecting a PFI line into a terminal will
    /// automatically disable the previous PFI line. This means that counter output terminals
    /// cannot necessarily connect to another counter output terminal.
    /// </remarks>
    public System.Collections.Generic.IEnumerable<string> PhysicalPfiLines => GetAttributeValue<string[]>();

    /// <summary>
    /// Gets an enumerable list of all the physical channels that are available for this
    /// counter output channel.
    /// </summary>
    /// <remarks>
    /// Unlike the method this property replaces, this will always contain a single element,
    /// because counter output channels/terminals are a 1:1 mapping to physical channels.
    /// </remarks>
    public System.Collections.Generic.IEnumerable<string> PhysicalChannels => GetAttributeValue<string[]>();

    /// <summary>
    /// Gets a value specifying the default terminal for the output signal.
    /// </summary>
    public string PulseFrequencyOutDefaultTerminal => GetAttributeValue<string>();

    /// <summary>
    /// Gets the key to be paired with <see cref="Datasheet.Channel"/> to locate
    /// device measurement tasks.
    /// </summary>
    protected override string MeasurementTokenKey => "CO";

    /// <summary>
    /// Gets the key to be paired with <see cref="Datasheet.Channel"/> to locate
    /// device channels.
    /// </summary>
    protected override string PhysicalChannelsKey => physicalChannelsKey;
  }
}
