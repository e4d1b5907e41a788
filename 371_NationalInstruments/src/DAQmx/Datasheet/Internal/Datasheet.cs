using Newtonsoft.Json.Linq;
using NationalInstruments.DAQmx.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace NationalInstruments.DAQmx.Datasheet.Internal
{
    using NationalInstruments.DAQmx.Api.Internal;
  /// <summary>
  /// Handles getting values from an product's datasheet.
  /// </summary>
  internal abstract class Datasheet : IDatasheet
  {
    /// <summary>
    /// This device's token.
    /// </summary>
    private readonly JToken device;

    /// <summary>
    /// The channel requested from the device.
    /// </summary>
    private readonly string channel;

    /// <summary>
    /// The product identifier of the device.
    /// </summary>
    private readonly uint productIdentifier;

    /// <summary>
    /// Whether the device was accessed through an accessory.
    /// </summary>
    private readonly bool hasAccessoryProductIdentifier;

    /// <summary>
    /// The product identifier of the device this was accessed through.
    /// </summary>
    private readonly uint accessoryProductIdentifier;

    /// <summary>
    /// Initializes a new instance of the <see cref="Datasheet"/> class using the given
    /// parameters.
    /// </summary>
    /// <param name="deviceToken">The top level <see cref="JToken"/> in
    ///   the product datasheet.</param>
    /// <param name="productIdentifier">The product identifier of the device.</param>
    /// <param name="channel">The channel number requested from the device.</param>
    /// <param name="accessoryProductIdentifier">The product identifier of the device this was
    ///   accessed through.</param>
    protected Datasheet(JToken deviceToken, uint productIdentifier, string channel,
      uint accessoryProductIdentifier)
    {
      // No null check is made on the token; a null device surfaces later as a failure inside
      // DeviceProperties or MeasurementToken on first use.
      device = deviceToken;
      this.productIdentifier = productIdentifier;
      this.channel = channel;
      // This flag, not the identifier's value, decides whether accessory overrides are searched,
      // so an accessory identifier of zero still triggers the Accessories lookup.
      hasAccessoryProductIdentifier = true;
      this.accessoryProductIdentifier = accessoryProductIdentifier;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Datasheet"/> class using the given
    /// parameters.
    /// </summary>
    /// <param name="deviceToken">The top level <see cref="JToken"/> in
    ///   the product datasheet.</param>
    /// <param name="productIdentifier">The product identifier of the device.</param>
    /// <param name="channel">The channel number requested from the device.</param>
    protected Datasheet(JToken deviceToken, uint productIdentifier, string channel)
    {
      // This overload sets no accessory identifier, so the field keeps its default and is never
      // read while the flag below is false.
      device = deviceToken;
      this.productIdentifier = productIdentifier;
      this.channel = channel;
      hasAccessoryProductIdentifier = false;
    }

    /// <summary>
    /// Gets an enumerable list of terminal names reserved for the device.
    /// </summary>
    public System.Collections.Generic.IEnumerable<string> Terminals => GetAttributeValue<string[]>();

    /// <summary>
    /// Gets the number of the slot in which the device resides.
    /// </summary>
    public uint SlotNumber => GetAttributeValue<uint>();

    /// <summary>
    /// Gets the product identifier of this device.
    /// </summary>
    public uint ProductIdentifier => productIdentifier;

    /// <summary>
    /// Gets the bus to which the device is connected.
    /// </summary>
    public NationalInstruments.DAQmx.Api.Internal.BusType BusType => GetAttributeEnumValue<NationalInstruments.DAQmx.Api.Internal.BusType>();

    /// <summary>
    /// Gets the unique category for the DAQmx Device to help narrow down specific features.
    /// </summary>
    public NationalInstruments.DAQmx.Api.Internal.ProductCategory ProductCategory => GetAttributeEnumValue<NationalInstruments.DAQmx.Api.Internal.ProductCategory>();

    /// <summary>
    /// Gets the physical label of the device.
    /// </summary>
    public string DeviceLabel => GetAttributeValue<string>();

    /// <summary>
    /// Gets the default device name.
    /// </summary>
    public string DeviceName => GetAttributeValue<string>("SD_ProductName");

    /// <summary>
    /// Gets a system-specific description of how data is transferred to and from the device.
    /// </summary>
    public StorageClass StorageClass => GetAttributeValue<StorageClass>();

    /// <summary>
    /// Gets a value indicating whether this instance is valid. This will return
    /// <code>False</code> when the product datasheet could not be queried due to various
    /// circumstances, such as when a device is not plugged in when a LabVIEW VI is
    /// running or loaded by a developer.
    /// </summary>
    public bool IsValid
    {
      get
      {
        // A device token with no Properties child is treated as invalid instead of throwing, so
        // callers can probe IsValid before reading any attribute.
        if (DeviceProperties == null)
        {
          return false;
        }
        // BusType is used as the marker of a populated datasheet; a Properties object without it
        // still counts as invalid.
        return DeviceProperties["BusType"] != null;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the current device is a bank device.
    /// </summary>
    public bool IsBankDevice => GetAttributeValue<bool>();

    /// <summary>
    /// Gets or sets a value that determines if the datasheet should use the cache for values
    /// or if each property should always search the datasheet.
    /// </summary>
    public bool UseDatasheetCache { get; set; }

    /// <summary>
    /// Gets the key to be paired with <see cref="Channel"/> to locate
    /// device measurement tasks.
    /// </summary>
    protected abstract string MeasurementTokenKey { get; }

    /// <summary>
    /// Gets the key to be paired with <see cref="Channel"/> to locate
    /// device channels.
    /// </summary>
    protected abstract string PhysicalChannelsKey { get; }

    /// <summary>
    /// Gets the product datasheet device <see cref="JToken"/>.
    /// </summary>
    protected JToken DeviceToken => device;

    /// <summary>
    /// Gets the device properties token,
    /// which is a child of device <see cref="JToken"/>.
    /// </summary>
    protected JToken DeviceProperties => device["Properties"];

    /// <summary>
    /// Gets the stored measurement channel used to find the appropriate <see cref="JToken"/>.
    /// </summary>
    protected string Channel => channel;

    /// <summary>
    /// Gets the measurement token contained within the device datasheet casted to type
    /// <see cref="JToken"/>.
    /// If the measurement token is null, then returns the device token.
    /// </summary>
    protected JToken MeasurementToken
    {
      get
      {
        // The key comes from the subclass, for example "AO", "CI" or "CO", selecting that
        // subsystem's section of the device token.
        var measurementToken = MeasurementTokenKey;
        var retToken = DeviceToken[measurementToken];
        // Falling back to the whole device token lets device-level attributes such as SlotNumber
        // resolve even when the device has no section for this subsystem.
        return retToken ?? DeviceToken;
      }
    }

    /// <summary>
    /// Keyed only by attribute name, not by type, so the same name read through two different
    /// getters would return the first cached object and the cast can fail. Entries are never
    /// cleared, and the cache is only read while UseDatasheetCache is true.
    /// </summary>
    private readonly Dictionary<string, object> cache = new Dictionary<string, object>();

    /// <summary>
    /// Gets the given value from the device
    /// </summary>
    /// <typeparam name="TValueType">The return type of the property</typeparam>
    /// <param name="attributeString">The property to be queried.</param>
    /// <returns>A value of type TValueType containing the value of the property.</returns>
    /// <summary>
    /// Reads an attribute the datasheet may leave out (the data-logging providers' legacy-counter, counter and PFI
    /// checks): the default where no level holds it.
    /// </summary>
    internal TValueType GetAttributeValueOrDefault<TValueType>(string attributeString, TValueType defaultValue)
    {
      try
      {
        return GetAttributeValue<TValueType>(attributeString);
      }
      catch (AttributeNotFoundException)
      {
        return defaultValue;
      }
    }

    protected TValueType GetAttributeValue<TValueType>([CallerMemberName]string attributeString = "")
    {
      // The default attribute name is the calling property's name, so a property's name must match
      // its datasheet key exactly unless a name is passed explicitly, as DeviceName does.
      if (UseDatasheetCache)
        return GetAttributeValueFromCache<TValueType>(attributeString);
      else
        return GetAttributeValueCore<TValueType>(attributeString);
    }

    /// <summary>
    /// Gets the given enumerated value from the device.
    /// </summary>
    /// <typeparam name="TEnum">The enumerated type of the attribute</typeparam>
    /// <param name="attributeString">The attribute to be queried.</param>
    /// <returns>A type of TEnum containing the product value of the queried attribute.</returns>
    protected TEnum GetAttributeEnumValue<TEnum>([CallerMemberName]string attributeString = "") where TEnum : struct, IConvertible
    {
      if (UseDatasheetCache)
        return GetAttributeEnumValueFromCache<TEnum>(attributeString);
      else
        return GetAttributeEnumValueCore<TEnum>(attributeString);
    }

    /// <summary>
    /// Gets the given attribute values from the product.
    /// </summary>
    /// <typeparam name="TEnum">The enumerated type of the attribute</typeparam>
    /// <param name="attributeString">The attribute to be queried.</param>
    /// <returns>An enumerated list containing the product values of the queried attribute.</returns>
    protected System.Collections.Generic.IEnumerable<TEnum> GetAttributeEnumValues<TEnum>([CallerMemberName]string attributeString = "") where TEnum : struct, IConvertible
    {
      if (UseDatasheetCache)
        return GetAttributeEnumValuesFromCache<TEnum>(attributeString);
      else
        return GetAttributeEnumValuesCore<TEnum>(attributeString);
    }

    /// <summary>
    /// Gets the deepest valid token based on a given channel.
    /// </summary>
    /// <param name="ioToken">The token to search within.</param>
    /// <param name="channel">The channel to search for.</param>
    /// <param name="channelsKey">child to return if channel was not found</param>
    /// <returns>The channel token if it exists. If not, this method will
    /// return the child token.</returns>
    private static JToken GetDeepestValidToken(JToken ioToken, string channel, string channelsKey)
    {
      // With no channel, or no Channels.<channel> entry under the key, the search starts at the
      // subsystem token, so attributes are then read at subsystem level instead of failing.
      if (string.IsNullOrEmpty(channel) || ioToken.SelectToken(new[] { channelsKey, channel }) == null)
      {
        return ioToken;
      }

      // SelectToken with a string array is treated here as the two-segment path key then channel,
      // and the indexer reads that same entry once it is known to exist.
      return ioToken[channelsKey][channel];
    }

    /// <summary>
    /// Attempts to pull the requested attribute through the given token.
    /// </summary>
    /// <param name="token">The token to search.</param>
    /// <param name="attribute">The attribute to find.</param>
    /// <param name="accessoryProductIdentifier">The product identifier of the accessory.</param>
    /// <param name="valueToken">The resulting value as a token.</param>
    /// <returns>True if the attribute was successfully parsed and was valid. False otherwise.</returns>
    private static bool TryParseAttribute(JToken token, string attribute,
      uint accessoryProductIdentifier, out JToken valueToken)
    {
      // Builds a path like "Accessories.123.MinimumRate" from the identifier and the attribute
      // name.
      var attributePath = $"Accessories.{accessoryProductIdentifier}.{attribute}";

      // The search starts at the token's parent, so the accessory override is never read from the
      // channel token itself but from its container and upward through the ancestors.
      return TryParseAttribute(token.Parent, attributePath, out valueToken);
    }

    /// <summary>
    /// Attempts to pull the requested attribute through the given token.
    /// </summary>
    /// <param name="token">The token to search.</param>
    /// <param name="attribute">The attribute to find.</param>
    /// <param name="valueToken">The resulting value as a token.</param>
    /// <returns>True if the attribute was successfully parsed and was valid. False otherwise.</returns>
    private static bool TryParseAttribute(JToken token, string attribute,
      out JToken valueToken)
    {
      // SelectToken returns null when the path is absent, which drives the fallbacks below.
      valueToken = token.SelectToken(attribute);

      // We found it directly
      if (valueToken != null)
        return true;
      // we failed to find it directly, Check sub-properties
      else
      {
        // Each level is searched both directly and under a Properties child, so device properties
        // such as BusType are found from any channel token below them.
        valueToken = token.SelectToken("Properties." + attribute);
        // We found it in properties
        if (valueToken != null)
          return true;

        // Our root is null
        if (token.Parent == null)
          return false;

        // Recursion climbs toward the root, so the nearest definition wins: a channel value
        // overrides a subsystem value, which overrides a device value.
        return TryParseAttribute(token.Parent, attribute, out valueToken);
      }
    }

    /// <summary>
    /// Any name that does not parse aborts the whole list with UnknownEnumException; an empty array
    /// gives an empty list.
    /// </summary>
    private IEnumerable<TEnum> ConvertStringsToEnum<TEnum>(string[] enumStrings)
      where TEnum : struct, IConvertible
    {
      var enumsList = new List<TEnum>();
      foreach (var enumString in enumStrings)
      {
        // Parsing is case-sensitive, because the second argument is false, so datasheet strings
        // must match enum member names exactly.
        if (!Enum.TryParse(enumString, false, out TEnum enumValue))
        {
          throw new NationalInstruments.DAQmx.Datasheet.Internal.UnknownEnumException(enumString);
        }
        enumsList.Add(enumValue);
      }
      return enumsList;
    }

    /// <summary>
    /// The channel token is recomputed on every call, so every uncached read walks the JSON again.
    /// </summary>
    private TValueType GetAttributeValueCore<TValueType>(string attributeString)
    {
      JToken jToken;
      var ioToken = GetDeepestValidToken(MeasurementToken, Channel, PhysicalChannelsKey);
      // An accessory value takes precedence; when no override is found the code falls through to
      // the normal search, not to an error.
      if (hasAccessoryProductIdentifier)
      {
        if (TryParseAttribute(ioToken, attributeString, accessoryProductIdentifier, out jToken))
        {
          // A value that is found but has the wrong shape for TValueType fails in ToObject with a
          // Json.NET exception, not with AttributeNotFoundException.
          return jToken.ToObject<TValueType>();
        }
      }
      if (!TryParseAttribute(ioToken, attributeString, out jToken))
      {
        // Reached only when neither the accessory path nor any ancestor level holds the attribute.
        throw new AttributeNotFoundException(attributeString);
      }
      return jToken.ToObject<TValueType>();
    }

    private TValueType GetAttributeValueFromCache<TValueType>(string attributeString)
    {
      object val;

      // Only successful reads are cached; a failed lookup throws before anything is stored, so it
      // is retried on the next access.
      if (!cache.TryGetValue(attributeString, out val))
      {
        val = GetAttributeValueCore<TValueType>(attributeString);
        cache[attributeString] = val;
      }

      // The unboxing cast requires the cached object to be exactly TValueType, which holds only if
      // every reader of this name uses the same type.
      return (TValueType)val;
    }

    private TEnum GetAttributeEnumValueCore<TEnum>(string attributeString) where TEnum : struct, IConvertible
    {
      // Enum attributes are stored as names in the datasheet, not as numbers, so the value is read
      // as a string first.
      var enumAsString = GetAttributeValueCore<string>(attributeString);
      // Case-sensitive parsing again; a missing attribute has already thrown
      // AttributeNotFoundException before this point.
      if (!Enum.TryParse(enumAsString, false, out TEnum retVal))
      {
        throw new NationalInstruments.DAQmx.Datasheet.Internal.UnknownEnumException(enumAsString);
      }
      return retVal;
    }

    private TEnum GetAttributeEnumValueFromCache<TEnum>(string attributeString) where TEnum : struct, IConvertible
    {
      object val;

      if (!cache.TryGetValue(attributeString, out val))
      {
        // The parsed enum value is cached, not the raw string, so later reads skip both the JSON
        // search and the parse.
        val = GetAttributeEnumValueCore<TEnum>(attributeString);
        cache[attributeString] = val;
      }

      return (TEnum)val;
    }

    private System.Collections.Generic.IEnumerable<TEnum> GetAttributeEnumValuesCore<TEnum>(string attributeString) where TEnum : struct, IConvertible
    {
      // A missing attribute throws here; a present but empty array yields an empty list.
      var enumStrings = GetAttributeValueCore<string[]>(attributeString);
      return ConvertStringsToEnum<TEnum>(enumStrings);
    }

    private System.Collections.Generic.IEnumerable<TEnum> GetAttributeEnumValuesFromCache<TEnum>(string attributeString) where TEnum : struct, IConvertible
    {
      object val;

      if (!cache.TryGetValue(attributeString, out val))
      {
        // The materialized list is cached and the same instance is returned to every caller while
        // caching stays on.
        val = GetAttributeEnumValuesCore<TEnum>(attributeString);
        cache[attributeString] = val;
      }

      return (System.Collections.Generic.IEnumerable<TEnum>)val;
    }
  }
}
