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
/// Get System Info response data model
/// </summary>
public class SystemsManagementGetSystemInfoResponseBody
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
 public List<SystemInfoResponseData> Result { get; set; }

}
/// <summary>
/// Get System Info response message
/// </summary>
[Message(Name = "SystemsManagementGetSystemInfoResponse")]
public class SystemsManagementGetSystemInfoResponse : ResponseMessage
{
    /// <summary>
    /// Name of the message
    /// </summary>
    public const string Name = "SystemsManagementGetSystemInfoResponse";

    /// <summary>
    /// Cached body holding both StatusCode and Result; parsed lazily once.
    /// </summary>
    private SystemsManagementGetSystemInfoResponseBody _body;


    /// <summary>
    /// Constructor for test tools to be able to create this message
    /// </summary>
    /// <param name="message">GenericMessage</param>
    public SystemsManagementGetSystemInfoResponse(GenericMessage message)
        : base(message)
    {
    }

    /// <summary>
    /// Get System Info response constructor for success
    /// </summary>
    public SystemsManagementGetSystemInfoResponse(IRoutingSource routingSource, int statusCode, List<SystemInfoResponseData> result)
        : base(Name, "application/json", routingSource.ReplyTo)
    {
        // Correlation id and ReplyTo come from the request so the reply reaches the right caller.
        this.CorrelationId = routingSource.CorrelationId;
        StatusCode = statusCode;
        // The caller's list is stored by reference, not copied.
        Result = result;
    }

    /// <summary>
    /// Constructor for error response.
    /// </summary>
    public SystemsManagementGetSystemInfoResponse(IRoutingSource routingSource, Error error)
        : base(Name, "application/json", routingSource.ReplyTo)
    {
        // Error responses leave StatusCode 0 and Result null in the body.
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
    public List<SystemInfoResponseData> Result
    {
        get { return MessageBody.Result; }
        set { MessageBody.Result = value; }
    }

    [JsonIgnore]
    private SystemsManagementGetSystemInfoResponseBody MessageBody
    {
        get
        {
            // Parsed at most once; changes to BodyString afterwards are ignored.
            if (_body == null)
            {
                var bodyString = BodyString;
                // With an empty body, Result is null and StatusCode is 0.
                _body = String.IsNullOrEmpty(bodyString) ?  new SystemsManagementGetSystemInfoResponseBody() : JsonConvert.DeserializeObject<SystemsManagementGetSystemInfoResponseBody>(bodyString, _converters);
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
        // Sends the cached body, so fields set through properties override any original body text.
        return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
    }

    /// <summary>
    /// Convert values from the .NET code to something LabVIEW can use
    /// </summary>
    /// <param name="generic">The message to convert</param>
    public static void ToLv(GenericMessage generic)
    {
        // Converts the whole response body, both the status and the result list, into LabVIEW
        // form.
        var body = JsonConvert.DeserializeObject<SystemsManagementGetSystemInfoResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
        generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
    }

    /// <summary>
    /// Convert values from LabVIEW to something the .NET code can use
    /// </summary>
    /// <param name="generic">The message to convert</param>
    public static void FromLv(GenericMessage generic)
    {
        // Inverse of ToLv; the two must use matching converters.
        var body = JsonConvert.DeserializeObject<SystemsManagementGetSystemInfoResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
        generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
    }

    /// <inheritdoc />
    public string GetBodyLogString()
    {
        // Result is formatted as the list object, so the log shows a type name and not each
        // system's data.
        return string.Empty + 
            string.Format(CultureInfo.InvariantCulture, "StatusCode={0} | ", StatusCode) +
            string.Format(CultureInfo.InvariantCulture, "Result={0} | ", Result);
    }
}
