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
/// Create Groups request data model
/// </summary>
public class SystemsManagementCreateGroupsRequestBody
{
    /// <summary>
    /// Groups
    /// </summary>
    [JsonProperty(PropertyName = "groups")]
    public List<CreateGroupsRequestData> Groups { get; set; }

}


/// <summary>
/// Create Groups request message
/// </summary>
[Message(Name = "SystemsManagementCreateGroupsRequest")]
public class SystemsManagementCreateGroupsRequest : RequestMessage
{
    /// <summary>
    /// Name of the message
    /// </summary>
    public const string Name = "SystemsManagementCreateGroupsRequest";

    /// <summary>
    /// Routing parameter
    /// </summary>
    private const string RoutingParam = "SystemsManagement";

    /// <summary>
    /// Cached body for the groups list, parsed from BodyString on first access only.
    /// </summary>
    private SystemsManagementCreateGroupsRequestBody _body;


    /// <summary>
    /// Constructor for test tools to be able to create this message
    /// </summary>
    /// <param name="message">GenericMessage</param>
    public SystemsManagementCreateGroupsRequest(GenericMessage message)
        : base(message)
    {
    }

    /// <summary>
    /// Create Groups request constructor.
    /// </summary>
    public SystemsManagementCreateGroupsRequest(List<CreateGroupsRequestData> groups)
        : base(Name, "application/json", RoutingParam)
    {
        // Stores the caller's list reference; it is not copied.
        Groups = groups;
    }

    /// <summary>
    /// Groups
    /// </summary>
    [JsonIgnore]
    public List<CreateGroupsRequestData> Groups
    {
        get { return MessageBody.Groups; }
        set { MessageBody.Groups = value; }
    }

    [JsonIgnore]
    private SystemsManagementCreateGroupsRequestBody MessageBody
    {
        get
        {
            // Parsed once; the cached object wins over later BodyString changes.
            if (_body == null)
            {
                var bodyString = BodyString;
                // An empty body leaves Groups null rather than an empty list.
                _body = String.IsNullOrEmpty(bodyString) ?  new SystemsManagementCreateGroupsRequestBody() : JsonConvert.DeserializeObject<SystemsManagementCreateGroupsRequestBody>(bodyString, _converters);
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
        // Serializes the cached body, including any Groups set after construction.
        return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
    }

    /// <summary>
    /// Convert values from the .NET code to something LabVIEW can use
    /// </summary>
    /// <param name="generic">The message to convert</param>
    public static void ToLv(GenericMessage generic)
    {
        // Re-serializes the groups body with the LabVIEW converter, replacing BodyBytes.
        var body = JsonConvert.DeserializeObject<SystemsManagementCreateGroupsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
        generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
    }

    /// <summary>
    /// Convert values from LabVIEW to something the .NET code can use
    /// </summary>
    /// <param name="generic">The message to convert</param>
    public static void FromLv(GenericMessage generic)
    {
        // Inverse of ToLv; keep the converter pairing symmetric.
        var body = JsonConvert.DeserializeObject<SystemsManagementCreateGroupsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
        generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
    }

    /// <inheritdoc />
    public string GetBodyLogString()
    {
        // The list prints as its type name, not as the group entries.
        return string.Empty + 
            string.Format(CultureInfo.InvariantCulture, "Groups={0} | ", Groups);
    }
}
