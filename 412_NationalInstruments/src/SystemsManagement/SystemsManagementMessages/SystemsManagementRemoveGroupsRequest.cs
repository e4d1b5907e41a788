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
/// Remove Groups request data model
/// </summary>
public class SystemsManagementRemoveGroupsRequestBody
{
    /// <summary>
    /// Groups
    /// </summary>
    [JsonProperty(PropertyName = "groups")]
    public List<RemoveGroupsRequestData> Groups { get; set; }

}


/// <summary>
/// Remove Groups request message
/// </summary>
[Message(Name = "SystemsManagementRemoveGroupsRequest")]
public class SystemsManagementRemoveGroupsRequest : RequestMessage
{
    /// <summary>
    /// Name of the message
    /// </summary>
    public const string Name = "SystemsManagementRemoveGroupsRequest";

    /// <summary>
    /// Routing parameter
    /// </summary>
    private const string RoutingParam = "SystemsManagement";

    /// <summary>
    /// Cached body for the groups to remove, parsed lazily once.
    /// </summary>
    private SystemsManagementRemoveGroupsRequestBody _body;


    /// <summary>
    /// Constructor for test tools to be able to create this message
    /// </summary>
    /// <param name="message">GenericMessage</param>
    public SystemsManagementRemoveGroupsRequest(GenericMessage message)
        : base(message)
    {
    }

    /// <summary>
    /// Remove Groups request constructor.
    /// </summary>
    public SystemsManagementRemoveGroupsRequest(List<RemoveGroupsRequestData> groups)
        : base(Name, "application/json", RoutingParam)
    {
        // The caller's list reference is stored as is.
        Groups = groups;
    }

    /// <summary>
    /// Groups
    /// </summary>
    [JsonIgnore]
    public List<RemoveGroupsRequestData> Groups
    {
        get { return MessageBody.Groups; }
        set { MessageBody.Groups = value; }
    }

    [JsonIgnore]
    private SystemsManagementRemoveGroupsRequestBody MessageBody
    {
        get
        {
            // Parsing happens only on first access.
            if (_body == null)
            {
                var bodyString = BodyString;
                // An empty body leaves Groups null instead of an empty list.
                _body = String.IsNullOrEmpty(bodyString) ?  new SystemsManagementRemoveGroupsRequestBody() : JsonConvert.DeserializeObject<SystemsManagementRemoveGroupsRequestBody>(bodyString, _converters);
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
        // Serializes the cached body, including later property changes.
        return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
    }

    /// <summary>
    /// Convert values from the .NET code to something LabVIEW can use
    /// </summary>
    /// <param name="generic">The message to convert</param>
    public static void ToLv(GenericMessage generic)
    {
        // Rewrites the body in LabVIEW JSON form, replacing BodyBytes.
        var body = JsonConvert.DeserializeObject<SystemsManagementRemoveGroupsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
        generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
    }

    /// <summary>
    /// Convert values from LabVIEW to something the .NET code can use
    /// </summary>
    /// <param name="generic">The message to convert</param>
    public static void FromLv(GenericMessage generic)
    {
        // Inverse of ToLv; the converter pairing must stay symmetric.
        var body = JsonConvert.DeserializeObject<SystemsManagementRemoveGroupsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
        generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
    }

    /// <inheritdoc />
    public string GetBodyLogString()
    {
        // The list prints as its type name, not the groups.
        return string.Empty + 
            string.Format(CultureInfo.InvariantCulture, "Groups={0} | ", Groups);
    }
}
