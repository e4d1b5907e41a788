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
/// Restore request data model
/// </summary>
public class SystemsManagementRestoreRequestBody
{
    /// <summary>
    /// backup file path
    /// </summary>
    [JsonProperty(PropertyName = "backup_file_path")]
    public string BackupFilePath { get; set; }

}


/// <summary>
/// Restore request message
/// </summary>
[Message(Name = "SystemsManagementRestoreRequest")]
public class SystemsManagementRestoreRequest : RequestMessage
{
    /// <summary>
    /// Name of the message
    /// </summary>
    public const string Name = "SystemsManagementRestoreRequest";

    /// <summary>
    /// Routing parameter
    /// </summary>
    private const string RoutingParam = "SystemsManagement";

    /// <summary>
    /// Cached body, built on first access to MessageBody; every property getter and setter reads
    /// and writes this one instance.
    /// </summary>
    private SystemsManagementRestoreRequestBody _body;


    /// <summary>
    /// Constructor for test tools to be able to create this message
    /// </summary>
    /// <param name="message">GenericMessage</param>
    public SystemsManagementRestoreRequest(GenericMessage message)
        : base(message)
    {
    }

    /// <summary>
    /// Restore request constructor.
    /// </summary>
    public SystemsManagementRestoreRequest(string backupFilePath)
        : base(Name, "application/json", RoutingParam)
    {
        // The setter goes through MessageBody, so this constructor creates the empty body object
        // before storing the path.
        BackupFilePath = backupFilePath;
    }

    /// <summary>
    /// Backup file path
    /// </summary>
    [JsonIgnore]
    public string BackupFilePath
    {
        get { return MessageBody.BackupFilePath; }
        set { MessageBody.BackupFilePath = value; }
    }

    [JsonIgnore]
    private SystemsManagementRestoreRequestBody MessageBody
    {
        get
        {
            // The body is parsed at most once; later changes to BodyString are not seen after the
            // first access.
            if (_body == null)
            {
                var bodyString = BodyString;
                // An empty or null body yields a fresh object with BackupFilePath null, so a
                // message with no body still serializes without throwing.
                _body = String.IsNullOrEmpty(bodyString) ?  new SystemsManagementRestoreRequestBody() : JsonConvert.DeserializeObject<SystemsManagementRestoreRequestBody>(bodyString, _converters);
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
        // Serializes the cached body object, so values set through properties are what get sent,
        // not the original BodyString.
        return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
    }

    /// <summary>
    /// Convert values from the .NET code to something LabVIEW can use
    /// </summary>
    /// <param name="generic">The message to convert</param>
    public static void ToLv(GenericMessage generic)
    {
        // Parses with the .NET converters and re-serializes with the LabVIEW converter; BodyBytes
        // is replaced in place.
        var body = JsonConvert.DeserializeObject<SystemsManagementRestoreRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
        generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
    }

    /// <summary>
    /// Convert values from LabVIEW to something the .NET code can use
    /// </summary>
    /// <param name="generic">The message to convert</param>
    public static void FromLv(GenericMessage generic)
    {
        // Reverse of ToLv: read with the LabVIEW converter, write with the .NET converters, so the
        // two must stay paired.
        var body = JsonConvert.DeserializeObject<SystemsManagementRestoreRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
        generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
    }

    /// <inheritdoc />
    public string GetBodyLogString()
    {
        // Invariant culture keeps the log text the same on every machine locale.
        return string.Empty + 
            string.Format(CultureInfo.InvariantCulture, "BackupFilePath={0} | ", BackupFilePath);
    }
}
