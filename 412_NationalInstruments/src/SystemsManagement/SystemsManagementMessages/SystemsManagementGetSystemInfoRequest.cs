namespace NationalInstruments.SystemsManagement.SystemsManagementMessages;


using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.SystemsManagement.MessageObjects;

/// <summary>
/// Get System Info request data model
/// </summary>
public class SystemsManagementGetSystemInfoRequestBody
{
    /// <summary>
    /// systems credentials
    /// </summary>
    [JsonProperty(PropertyName = "systems_credentials")]
    public List<RegisterMinionData> SystemsCredentials { get; set; }

}


/// <summary>
/// Get System Info request message
/// </summary>
[Message(Name = "SystemsManagementGetSystemInfoRequest")]
public class SystemsManagementGetSystemInfoRequest : RequestMessage
{
    /// <summary>
    /// Name of the message
    /// </summary>
    public const string Name = "SystemsManagementGetSystemInfoRequest";

    /// <summary>
    /// Routing parameter
    /// </summary>
    private const string RoutingParam = "SystemsManagement";

    /// <summary>
    /// Cached body; the credentials list lives here and is parsed from BodyString only on first
    /// access.
    /// </summary>
    private SystemsManagementGetSystemInfoRequestBody _body;


    /// <summary>
    /// Constructor for test tools to be able to create this message
    /// </summary>
    /// <param name="message">GenericMessage</param>
    public SystemsManagementGetSystemInfoRequest(GenericMessage message)
        : base(message)
    {
    }

    /// <summary>
    /// Get System Info request constructor.
    /// </summary>
    public SystemsManagementGetSystemInfoRequest(List<RegisterMinionData> systemsCredentials)
        : base(Name, "application/json", RoutingParam)
    {
        // Stores the caller's list reference in the body, so later changes to that list before
        // sending appear in the message.
        SystemsCredentials = systemsCredentials;
    }

    /// <summary>
    /// systems credentials
    /// </summary>
    [JsonIgnore]
    public List<RegisterMinionData> SystemsCredentials
    {
        get { return MessageBody.SystemsCredentials; }
        set { MessageBody.SystemsCredentials = value; }
    }

    [JsonIgnore]
    private SystemsManagementGetSystemInfoRequestBody MessageBody
    {
        get
        {
            // Parsed once; later BodyString changes are ignored.
            if (_body == null)
            {
                var bodyString = BodyString;
                // An empty body gives SystemsCredentials as null, not an empty list; callers must
                // handle null.
                _body = String.IsNullOrEmpty(bodyString) ?  new SystemsManagementGetSystemInfoRequestBody() : JsonConvert.DeserializeObject<SystemsManagementGetSystemInfoRequestBody>(bodyString, _converters);
            }

            return _body;
        }
    }

    /// <summary>
    /// JSON converters
    /// </summary>
    static private readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

    /// <inheritdoc />
    protected override byte[] GetMessageBodyAsBytes()
    {
        // Serializes the cached body, so a null list is written according to the default converter
        // settings.
        return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
    }

    /// <summary>
    /// Convert values from the .NET code to something LabVIEW can use
    /// </summary>
    /// <param name="generic">The message to convert</param>
    public static void ToLv(GenericMessage generic)
    {
        // Round-trips the body through the LabVIEW converter so LabVIEW can read the credentials
        // list.
        var body = JsonConvert.DeserializeObject<SystemsManagementGetSystemInfoRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
        generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
    }

    /// <summary>
    /// Convert values from LabVIEW to something the .NET code can use
    /// </summary>
    /// <param name="generic">The message to convert</param>
    public static void FromLv(GenericMessage generic)
    {
        // Inverse of ToLv; keep both converters in step or the list will not survive the round
        // trip.
        var body = JsonConvert.DeserializeObject<SystemsManagementGetSystemInfoRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
        generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
    }

    /// <inheritdoc />
    public string GetBodyLogString()
    {
        // Formats the list object itself, so the log shows its type name rather than the entries.
        return string.Empty + 
            string.Format(CultureInfo.InvariantCulture, "SystemsCredentials={0} | ", SystemsCredentials);
    }
}
