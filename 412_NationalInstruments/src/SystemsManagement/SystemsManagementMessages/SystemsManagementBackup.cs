/*
 * Wraps the backup request and its reply as bus messages whose payload is a small JSON object.
 * Each message class keeps its payload in a separate body class and parses BodyString into it
 * lazily on first property access. After that, reads and writes go to the cached object, and
 * GetMessageBodyAsBytes serializes it back to UTF-8 JSON. The static ToLv and FromLv methods
 * rewrite a GenericMessage's body bytes in place, converting between the default converter set and
 * LabviewJsonConverter.Instance.
 */
using System.Text;
using System.ComponentModel.Composition;
using System.Globalization;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using NationalInstruments;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Runtime.CompilerServices;
using MongoDB.Bson;
using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// Carries the JSON payload of the request, where the path is written under the key
    /// "backup_file_path".
    /// </summary>
    public class SystemsManagementBackupRequestBody
    {

        [JsonProperty("backup_file_path")]
        public string BackupFilePath { get; set; }
    }

    /// <summary>
    /// The attribute text is the same as the Name constant, which the constructor below passes to
    /// the base message.
    /// </summary>
    [Message(Name = "SystemsManagementBackupRequest")]
    public class SystemsManagementBackupRequest : RequestMessage
    {

        public const string Name = "SystemsManagementBackupRequest";
        private const string RoutingParam = "SystemsManagement";

        /// <summary>
        /// Holds the parsed body once MessageBody has been read, and stays null until then.
        /// </summary>
        private SystemsManagementBackupRequestBody _body;
        
        /// <summary>
        /// Wraps a received message and parses nothing yet, so a malformed body only fails when
        /// BackupFilePath is first read or written.
        /// </summary>
        public SystemsManagementBackupRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// The request is addressed with the fixed "SystemsManagement" routing value, and setting
        /// BackupFilePath goes through MessageBody, which creates the cached body here.
        /// </summary>
        public SystemsManagementBackupRequest(string backupFilePath) : base(Name, "application/json", RoutingParam)
        {
            BackupFilePath = backupFilePath;
        }

        /// <summary>
        /// JsonIgnore keeps this wrapper out of the message's own JSON, so the path only reaches
        /// the wire through the body object.
        /// </summary>
        [JsonIgnore]
        public string BackupFilePath
        {
            get
            {
                return MessageBody.BackupFilePath;
            }
            set
            {
                MessageBody.BackupFilePath = value;
            }
        }

        [JsonIgnore]
        private SystemsManagementBackupRequestBody MessageBody
        {
            get
            {
                // Parsing happens once, and every later access returns the same instance, so
                // values set through the properties are not overwritten by BodyString.
                if (_body == null)
                {
                    string tempbody = BodyString;
                    // A null or empty BodyString gives a fresh body with a null path, and text
                    // that is not valid JSON makes JsonConvert throw.
                    _body = string.IsNullOrEmpty(tempbody) ? new SystemsManagementBackupRequestBody() : JsonConvert.DeserializeObject<SystemsManagementBackupRequestBody>(tempbody, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so it includes anything set through BackupFilePath since
            // parsing.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Replaces BodyBytes: the body is decoded as UTF-8, parsed with the default converters and
        /// written again with LabviewJsonConverter.Instance.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            SystemsManagementBackupRequestBody messageObject = JsonConvert.DeserializeObject<SystemsManagementBackupRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObject, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Does the reverse of ToLv: it parses with LabviewJsonConverter.Instance and writes with
        /// the default converters, again replacing BodyBytes.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            SystemsManagementBackupRequestBody messageObject = JsonConvert.DeserializeObject<SystemsManagementBackupRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObject, _converters));
        }

        public string GetBodyLogString()
        {
            string result = string.Empty;
            // For example, a path of backup.zip gives "BackupFilePath=backup.zip | ", and a null
            // path leaves the value empty.
            result += string.Format(CultureInfo.InvariantCulture, "BackupFilePath={0} | ", BackupFilePath);
            return result;
        }

        /// <summary>
        /// Both the static Lv conversions and the instance serialization share this single array
        /// taken from MessageBase.DefaultConverters.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
    }

    /// <summary>
    /// Carries the reply payload, with the status number written under "status_code".
    /// </summary>
    public class SystemsManagementBackupResponseBody
    {

        [JsonProperty("status_code")]
        public int StatusCode { get; set; }
    }

    [Message(Name = "SystemsManagementBackupResponse")]
    public class SystemsManagementBackupResponse : ResponseMessage
    {
        public const string Name = "SystemsManagementBackupResponse";
        private SystemsManagementBackupResponseBody _body;
        
        public SystemsManagementBackupResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Sends the reply to routingSource.ReplyTo and copies its CorrelationId so the requester
        /// can match it to its request.
        /// </summary>
        public SystemsManagementBackupResponse(IRoutingSource routingSource, int statusCode) : base(Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            StatusCode = statusCode;
        }

        /// <summary>
        /// Error replies set only Error, and a later read of StatusCode parses the body and yields
        /// 0 when the body is empty.
        /// </summary>
        public SystemsManagementBackupResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        [JsonIgnore]
        public int StatusCode
        {
            get
            {
                return MessageBody.StatusCode;
            }
            set
            {
                MessageBody.StatusCode = value;
            }
        }

        [JsonIgnore]
        private SystemsManagementBackupResponseBody MessageBody
        {
            get
            {
                // Uses the same lazy parse as the request: it parses once, and an empty body gives
                // a default object.
                if (_body == null)
                {
                    string tempbody = BodyString;
                    _body = string.IsNullOrEmpty(tempbody) ? new SystemsManagementBackupResponseBody() : JsonConvert.DeserializeObject<SystemsManagementBackupResponseBody>(tempbody, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Uses the same in-place conversion to the LabviewJsonConverter form as the request's
        /// ToLv.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            SystemsManagementBackupResponseBody messageObject = JsonConvert.DeserializeObject<SystemsManagementBackupResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObject, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            SystemsManagementBackupResponseBody messageObject = JsonConvert.DeserializeObject<SystemsManagementBackupResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObject, _converters));
        }

        public string GetBodyLogString()
        {
            string result = string.Empty;
            // For example, a status of 0 gives "StatusCode=0 | ".
            result += string.Format(CultureInfo.InvariantCulture, "StatusCode={0} | ", StatusCode);
            return result;
        }

        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
    }
}
