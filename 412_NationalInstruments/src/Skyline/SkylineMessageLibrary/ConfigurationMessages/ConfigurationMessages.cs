namespace NationalInstruments.Skyline.SkylineMessageLibrary.ConfigurationMessages
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Text;
  using Newtonsoft.Json;
  using NationalInstruments.Skyline.MessageBus;
  using NationalInstruments.Skyline.MessageBus.JsonConverters;

  /// <summary>
  /// A data object that contains a section and a dictionary of key-value pairs.
  /// </summary>
  public class SectionKeyValues
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SectionKeyValues" /> class.
    /// </summary>
    [JsonConstructor]
    public SectionKeyValues()
    {
    }

    /// <summary>
    /// Gets or sets the section for this key-value pair.
    /// </summary>
    [JsonProperty("section")]
    public string Section { get; set; }

    /// <summary>
    /// Gets or sets the keys and values to which the section pertains.
    /// </summary>
    [JsonProperty("keyValues")]
    public Dictionary<string, string> KeyValues { get; set; }
  }

  /// <summary>
  /// Wraps up the JSON message body of the ConfigurationGetKeysRequest.
  /// </summary>
  public class ConfigurationGetKeysRequestBody
  {
    /// <summary>
    /// Gets or sets the section to read keys from.
    /// </summary>
    [JsonProperty("section")]
    public string Section { get; set; }
  }

  /// <summary>
  /// Message used to request a set of configuration section keys from a node.
  /// </summary>
  [Message(Name = "ConfigurationGetKeysRequest")]
  public class ConfigurationGetKeysRequest : RequestMessage
  {
    /// <summary>
    /// Message name for this message.
    /// </summary>
    public const string Name = "ConfigurationGetKeysRequest";

    /// <summary>
    /// String to append to the path of the resource this message pertains to.
    /// Used to aid with message routing.
    /// </summary>
    private const string RoutingParam = "Configuration";

    /// <summary>
    /// The JSON message body.
    /// </summary>
    private ConfigurationGetKeysRequestBody _body;

    /// <summary>
    /// Initializes a new instance of the <see cref="ConfigurationGetKeysRequest" /> class.
    /// </summary>
    /// <param name="message">The message to get data from.</param>
    public ConfigurationGetKeysRequest(GenericMessage message)
      : base(message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ConfigurationGetKeysRequest" /> class.
    /// </summary>
    /// <param name="section">The section to read keys from.</param>
    public ConfigurationGetKeysRequest(string section)
      : base(Name, "application/json", RoutingParam)
    {
      // The setter goes through MessageBody. On a new message this creates the empty body object
      // that is serialized later.
      Section = section;
    }

    /// <summary>
    /// Gets or sets the section to read keys from.
    /// </summary>
    [JsonIgnore]
    public string Section
    {
      get
      {
        return MessageBody.Section;
      }

      set
      {
        MessageBody.Section = value;
      }
    }

    /// <summary>
    /// Gets the message body, reading it from the body string on first use.
    /// </summary>
    [JsonIgnore]
    private ConfigurationGetKeysRequestBody MessageBody
    {
      get
      {
        if (_body == null)
        {
          var data = BodyString;

          // The body is parsed lazily, once. An empty body yields a fresh object, so Section reads
          // as null instead of failing, and malformed JSON throws on the first access.
          _body = string.IsNullOrEmpty(data)
                ? new ConfigurationGetKeysRequestBody()
                : JsonConvert.DeserializeObject<ConfigurationGetKeysRequestBody>(data, _converters);
        }

        return _body;
      }
    }

    /// <summary>
    /// Gets the message body of this as a byte array.
    /// </summary>
    /// <returns>The message body.</returns>
    protected override byte[] GetMessageBodyAsBytes()
    {
      // The cached body object is serialized rather than the original bytes, so changes to Section
      // made after construction are sent.
      return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
    }

    /// <summary>
    /// Converts a generic message to a message that is meant for Labview.
    /// </summary>
    /// <param name="generic">The Generic message to convert.</param>
    public static void ToLv(GenericMessage generic)
    {
      // The bytes are read with the default converters and rewritten in the LabVIEW form. This
      // changes the given message in place and returns nothing.
      var message = JsonConvert.DeserializeObject<ConfigurationGetKeysRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

      generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message, LabviewJsonConverter.Instance));
    }

    /// <summary>
    /// Converts a message received from Labview to a message that can be received by other messages.
    /// </summary>
    /// <param name="generic">The Generic message to convert.</param>
    public static void FromLv(GenericMessage generic)
    {
      var message =
        JsonConvert.DeserializeObject<ConfigurationGetKeysRequestBody>(
          Encoding.UTF8.GetString(generic.BodyBytes),
          LabviewJsonConverter.Instance);

      // This is the reverse of ToLv. It reads the LabVIEW form and writes the body back with the
      // default converters.
      generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message, _converters));
    }

    /// <summary>
    /// Returns a string about the message to be used for debugging.
    /// </summary>
    /// <returns>A string to be output.</returns>
    public string GetBodyLogString()
    {
      string logString = string.Empty;

      // The trailing " | " separator matches the format of other log fields that may be appended
      // after it.
      logString += string.Format(CultureInfo.InvariantCulture, "Section={0} | ", Section);
      return logString;
    }

    /// <summary>
    /// The list of custom converters used to convert this message.
    /// </summary>
    private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
  }

  /// <summary>
  /// Response from the ConfigurationGetKeysRequest.
  /// </summary>
  /// <seealso cref="ConfigurationGetKeysRequestBody" />
  public class ConfigurationGetKeysResponseBody
  {
    /// <summary>
    /// Gets or sets the keys for a given configuration section.
    /// </summary>
    [JsonProperty("keys")]
    public Dictionary<string, string> Keys { get; set; }
  }
}
