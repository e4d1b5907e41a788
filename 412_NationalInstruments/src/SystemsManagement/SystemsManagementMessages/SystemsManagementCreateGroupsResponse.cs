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
/// Create Groups response data model
/// </summary>
public class SystemsManagementCreateGroupsResponseBody
{
 /// <summary>
 /// status code
 /// </summary>
 [JsonProperty(PropertyName = "status_code")]
 public int StatusCode { get; set; }

 /// <summary>
 /// result
 /// </summary>
 [JsonProperty(PropertyName = "result")]
 public List<CreateGroupsResponseData> Result { get; set; }

}
/// <summary>
/// Create Groups response message
/// </summary>
[Message(Name = "SystemsManagementCreateGroupsResponse")]
public class SystemsManagementCreateGroupsResponse : ResponseMessage
{
    /// <summary>
    /// Name of the message
    /// </summary>
    public const string Name = "SystemsManagementCreateGroupsResponse";

    /// <summary>
    /// Cached body with StatusCode and Result, built lazily once.
    /// </summary>
    private SystemsManagementCreateGroupsResponseBody _body;


    /// <summary>
    /// Constructor for test tools to be able to create this message
    /// </summary>
    /// <param name="message">GenericMessage</param>
    public SystemsManagementCreateGroupsResponse(GenericMessage message)
        : base(message)
    {
    }

    /// <summary>
    /// Create Groups response constructor for success
    /// </summary>
    public SystemsManagementCreateGroupsResponse(IRoutingSource routingSource, int statusCode, List<CreateGroupsResponseData> result)
        : base(Name, "application/json", routingSource.ReplyTo)
    {
        // Reply is routed to ReplyTo and tagged with the request's correlation id.
        this.CorrelationId = routingSource.CorrelationId;
        StatusCode = statusCode;
        // The result list is kept by reference, not copied.
        Result = result;
    }

    /// <summary>
    /// Constructor for error response.
    /// </summary>
    public SystemsManagementCreateGroupsResponse(IRoutingSource routingSource, Error error)
        : base(Name, "application/json", routingSource.ReplyTo)
    {
        // The error form leaves StatusCode 0 and Result null in the body.
        CorrelationId = routingSource.CorrelationId;
        Error = error;
    }

    /// <summary>
    /// status code
    /// </summary>
    [JsonIgnore]
    public int StatusCode
    {
        get { return MessageBody.StatusCode; }
        set { MessageBody.StatusCode = value; }
    }

    /// <summary>
    /// result
    /// </summary>
    [JsonIgnore]
    public List<CreateGroupsResponseData> Result
    {
        get { return MessageBody.Result; }
        set { MessageBody.Result = value; }
    }

    [JsonIgnore]
    private SystemsManagementCreateGroupsResponseBody MessageBody
    {
        get
        {
            // Parsed at most once per message instance.
            if (_body == null)
            {
                var bodyString = BodyString;
                // An empty body gives StatusCode 0 and Result null.
                _body = String.IsNullOrEmpty(bodyString) ?  new SystemsManagementCreateGroupsResponseBody() : JsonConvert.DeserializeObject<SystemsManagementCreateGroupsResponseBody>(bodyString, _converters);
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
        // Sends the cached body, so property changes are included.
        return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
    }

    /// <summary>
    /// Convert values from the .NET code to something LabVIEW can use
    /// </summary>
    /// <param name="generic">The message to convert</param>
    public static void ToLv(GenericMessage generic)
    {
        // Converts status and results into LabVIEW JSON in place.
        var body = JsonConvert.DeserializeObject<SystemsManagementCreateGroupsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
        generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
    }

    /// <summary>
    /// Convert values from LabVIEW to something the .NET code can use
    /// </summary>
    /// <param name="generic">The message to convert</param>
    public static void FromLv(GenericMessage generic)
    {
        // Inverse of ToLv; both directions must use matching converters.
        var body = JsonConvert.DeserializeObject<SystemsManagementCreateGroupsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
        generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
    }

    /// <inheritdoc />
    public string GetBodyLogString()
    {
        // Result prints as the list type name, not as each group.
        return string.Empty + 
            string.Format(CultureInfo.InvariantCulture, "StatusCode={0} | ", StatusCode) +
            string.Format(CultureInfo.InvariantCulture, "Result={0} | ", Result);
    }
}
