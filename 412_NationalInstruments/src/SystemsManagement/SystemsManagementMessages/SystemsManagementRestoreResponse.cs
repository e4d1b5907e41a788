namespace NationalInstruments.SystemsManagement.SystemsManagementMessages;


using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;

/// <summary>
/// Restore response data model
/// </summary>
public class SystemsManagementRestoreResponseBody
{
 /// <summary>
 /// status code
 /// </summary>
 [JsonProperty(PropertyName = "status_code")]
 public int StatusCode { get; set; }

}
/// <summary>
/// Restore response message
/// </summary>
[Message(Name = "SystemsManagementRestoreResponse")]
public class SystemsManagementRestoreResponse : ResponseMessage
{
    /// <summary>
    /// Name of the message
    /// </summary>
    public const string Name = "SystemsManagementRestoreResponse";

    /// <summary>
    /// Cached body, parsed lazily from BodyString on first access and reused by StatusCode
    /// afterwards.
    /// </summary>
    private SystemsManagementRestoreResponseBody _body;


    /// <summary>
    /// Constructor for test tools to be able to create this message
    /// </summary>
    /// <param name="message">GenericMessage</param>
    public SystemsManagementRestoreResponse(GenericMessage message)
        : base(message)
    {
    }

    /// <summary>
    /// Restore response constructor for success
    /// </summary>
    public SystemsManagementRestoreResponse(IRoutingSource routingSource, int statusCode)
        : base(Name, "application/json", routingSource.ReplyTo)
    {
        // Copying the correlation id lets the requester match this reply to its request; the reply
        // goes to routingSource.ReplyTo.
        this.CorrelationId = routingSource.CorrelationId;
        StatusCode = statusCode;
    }

    /// <summary>
    /// Constructor for error response.
    /// </summary>
    public SystemsManagementRestoreResponse(IRoutingSource routingSource, Error error)
        : base(Name, "application/json", routingSource.ReplyTo)
    {
        // The error constructor never touches MessageBody, so StatusCode reads back as 0 unless
        // the received body says otherwise.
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

    [JsonIgnore]
    private SystemsManagementRestoreResponseBody MessageBody
    {
        get
        {
            // Parsing happens once; the cached object wins over any later BodyString.
            if (_body == null)
            {
                var bodyString = BodyString;
                // With an empty body StatusCode defaults to 0, which cannot be told apart from an
                // explicit 0 in the JSON.
                _body = String.IsNullOrEmpty(bodyString) ?  new SystemsManagementRestoreResponseBody() : JsonConvert.DeserializeObject<SystemsManagementRestoreResponseBody>(bodyString, _converters);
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
        // What is sent is the cached body, including a default StatusCode of 0 for error
        // responses.
        return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
    }

    /// <summary>
    /// Convert values from the .NET code to something LabVIEW can use
    /// </summary>
    /// <param name="generic">The message to convert</param>
    public static void ToLv(GenericMessage generic)
    {
        // Converts the status code body into the LabVIEW JSON form, overwriting BodyBytes.
        var body = JsonConvert.DeserializeObject<SystemsManagementRestoreResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
        generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
    }

    /// <summary>
    /// Convert values from LabVIEW to something the .NET code can use
    /// </summary>
    /// <param name="generic">The message to convert</param>
    public static void FromLv(GenericMessage generic)
    {
        // Reads LabVIEW JSON and rewrites it with the .NET converters; must mirror ToLv.
        var body = JsonConvert.DeserializeObject<SystemsManagementRestoreResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
        generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
    }

    /// <inheritdoc />
    public string GetBodyLogString()
    {
        // Invariant culture keeps the number format independent of locale.
        return string.Empty + 
            string.Format(CultureInfo.InvariantCulture, "StatusCode={0} | ", StatusCode);
    }
}
