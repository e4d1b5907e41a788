/*
 * Defines the request that asks for a file-moving rule to be created: its name, matching query,
 * destination, conflict option and three flags, carried as a JSON body. The typed properties all
 * read and write one body object. That object is parsed lazily from the base message's BodyString
 * on first access and then cached, and GetMessageBodyAsBytes serializes the same object back to
 * UTF-8 JSON, so edits made through the setters are what go out. The static ToLv and FromLv
 * methods rewrite a GenericMessage's body bytes in place, switching between the default converters
 * and the LabVIEW converter.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.FileMoving.FileIngestionObjects;
using NationalInstruments.Skyline.MessageBus;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.FileMoving.FileMovingRulesManagementMessages
{
    /// <summary>
    /// Serializable shape of the request body; the JsonProperty names fix the camelCase wire keys
    /// independently of the C# property names.
    /// </summary>
    public class FileMovingRuleCreateRequestBody
    {
        [JsonProperty(PropertyName = "ruleName")]
        public string RuleName { get; set; }

        [JsonProperty(PropertyName = "ruleMatchingMetadata")]
        public FileMetadataQuery RuleMatchingMetadata { get; set; }

        /// <summary>
        /// Although it is a string in C#, the Bson attributes make this the document's _id and
        /// store it as an ObjectId when written through the MongoDB driver, so there it must be a
        /// valid ObjectId string; in JSON the key stays rootDestinationPathId.
        /// </summary>
        [BsonId]
        [BsonRepresentation(BsonType.ObjectId)]
        [JsonProperty(PropertyName = "rootDestinationPathId")]
        public string RootDestinationPathId { get; set; }

        [JsonProperty(PropertyName = "destinationPathRelativeToRoot")]
        public string DestinationPathRelativeToRoot { get; set; }

        [JsonProperty(PropertyName = "fileExistsConflictResolutionOption")]
        public FileExistsConflictResolutionOption FileExistsConflictResolutionOption { get; set; }

        [JsonProperty(PropertyName = "deleteOriginal")]
        public bool DeleteOriginal { get; set; }

        [JsonProperty(PropertyName = "replaceInvalidChars")]
        public bool ReplaceInvalidChars { get; set; }

        [JsonProperty(PropertyName = "enabled")]
        public bool Enabled { get; set; }
    }

    [Message(Name = Name)]
    public class FileMovingRuleCreateRequest : RequestMessage
    {
        /// <summary>
        /// Serves both as the Message attribute's name and as the lookup key in the LabVIEW
        /// conversion list, so renaming it changes how the message is identified in both places.
        /// </summary>
        public const string Name = "FileMovingRuleCreateRequest";
        
        /// <summary>
        /// Passed to the base constructor as the routing value for requests built with the
        /// field-by-field constructor.
        /// </summary>
        private const string RoutingParam = "FileMovingRulesManagement";

        private static readonly JsonConverter[] _converters = DefaultConverters;

        private FileMovingRuleCreateRequestBody _body;

        /// <summary>
        /// Wraps a received message without parsing it; the body is deserialized only when a
        /// property is first read or written.
        /// </summary>
        public FileMovingRuleCreateRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Each assignment below goes through MessageBody, so the first one creates or parses the
        /// body object and the rest fill it in.
        /// </summary>
        public FileMovingRuleCreateRequest(string ruleName, FileMetadataQuery ruleMatchingMetadata, string rootDestinationPathId, string destinationPathRelativeToRoot, FileExistsConflictResolutionOption fileExistsConflictResolutionOption, bool deleteOriginal, bool replaceInvalidChars, bool enabled)
            : base(Name, "application/json", RoutingParam)
        {
            RuleName = ruleName;
            RuleMatchingMetadata = ruleMatchingMetadata;
            RootDestinationPathId = rootDestinationPathId;
            DestinationPathRelativeToRoot = destinationPathRelativeToRoot;
            FileExistsConflictResolutionOption = fileExistsConflictResolutionOption;
            DeleteOriginal = deleteOriginal;
            ReplaceInvalidChars = replaceInvalidChars;
            Enabled = enabled;
        }

        #region Return Values

        /// <summary>
        /// JsonIgnore keeps these wrapper properties out of any serialization of the message object
        /// itself, because the data lives only in the body.
        /// </summary>
        [JsonIgnore]
        public string RuleName
        {
            get { return MessageBody.RuleName; }
            set { MessageBody.RuleName = value; }
        }

        [JsonIgnore]
        public FileMetadataQuery RuleMatchingMetadata
        {
            get { return MessageBody.RuleMatchingMetadata; }
            set { MessageBody.RuleMatchingMetadata = value; }
        }

        [JsonIgnore]
        public string RootDestinationPathId
        {
            get { return MessageBody.RootDestinationPathId; }
            set { MessageBody.RootDestinationPathId = value; }
        }

        [JsonIgnore]
        public string DestinationPathRelativeToRoot
        {
            get { return MessageBody.DestinationPathRelativeToRoot; }
            set { MessageBody.DestinationPathRelativeToRoot = value; }
        }

        [JsonIgnore]
        public FileExistsConflictResolutionOption FileExistsConflictResolutionOption
        {
            get { return MessageBody.FileExistsConflictResolutionOption; }
            set { MessageBody.FileExistsConflictResolutionOption = value; }
        }

        [JsonIgnore]
        public bool DeleteOriginal
        {
            get { return MessageBody.DeleteOriginal; }
            set { MessageBody.DeleteOriginal = value; }
        }

        [JsonIgnore]
        public bool ReplaceInvalidChars
        {
            get { return MessageBody.ReplaceInvalidChars; }
            set { MessageBody.ReplaceInvalidChars = value; }
        }

        [JsonIgnore]
        public bool Enabled
        {
            get { return MessageBody.Enabled; }
            set { MessageBody.Enabled = value; }
        }

        #endregion

        /// <summary>
        /// Builds the body once. A null or empty BodyString yields a fresh body with default values
        /// (null strings, false flags); otherwise the JSON is parsed with the default converters.
        /// The result is cached in _body, so a later change to BodyString is not read again.
        /// </summary>
        [JsonIgnore]
        private FileMovingRuleCreateRequestBody MessageBody
        {
            get
            {
                if (this._body == null)
                {
                    var jsonBody = BodyString;
                    _body = string.IsNullOrEmpty(jsonBody)
                        ? new FileMovingRuleCreateRequestBody()
                        : JsonConvert.DeserializeObject<FileMovingRuleCreateRequestBody>(jsonBody, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Serializes the cached body rather than BodyString, so values changed through the setters
        /// are what appear in the bytes.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Round-trips the body through the typed class: it parses with the default converters,
        /// writes with the LabVIEW converter and replaces the bytes in place. JSON members that the
        /// body class does not declare are dropped along the way.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var message = JsonConvert.DeserializeObject<FileMovingRuleCreateRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message, JsonConverters.LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Inverse of ToLv: reads LabVIEW-form JSON and rewrites the bytes in the default converter
        /// form, again keeping only the declared members.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var mineMessage = JsonConvert.DeserializeObject<FileMovingRuleCreateRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(mineMessage, _converters));
        }

        /// <summary>
        /// Produces one line such as RuleName=Archive | ... | Enabled=True |, including the
        /// trailing separator. Invariant culture keeps value formatting independent of the
        /// machine's locale, and RuleMatchingMetadata shows whatever its ToString returns.
        /// </summary>
        public string GetBodyLogString()
        {
            return string.Empty + 
            string.Format(CultureInfo.InvariantCulture, "RuleName={0} | ", RuleName) +
            string.Format(CultureInfo.InvariantCulture, "RuleMatchingMetadata={0} | ", RuleMatchingMetadata) +
            string.Format(CultureInfo.InvariantCulture, "RootDestinationPathId={0} | ", RootDestinationPathId) +
            string.Format(CultureInfo.InvariantCulture, "DestinationPathRelativeToRoot={0} | ", DestinationPathRelativeToRoot) +
            string.Format(CultureInfo.InvariantCulture, "FileExistsConflictResolutionOption={0} | ", FileExistsConflictResolutionOption) +
            string.Format(CultureInfo.InvariantCulture, "DeleteOriginal={0} | ", DeleteOriginal) +
            string.Format(CultureInfo.InvariantCulture, "ReplaceInvalidChars={0} | ", ReplaceInvalidChars) +
            string.Format(CultureInfo.InvariantCulture, "Enabled={0} | ", Enabled);
        }
    }
}
