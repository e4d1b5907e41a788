/*
 * Carries an update to a stored file moving rule as a message-bus request sent to a fixed routing
 * parameter. Each public property reads or writes one field of a body object. That body is built
 * lazily on first access, from the message's body string when one exists and otherwise as an empty
 * object. GetMessageBodyAsBytes turns the same cached body back into UTF-8 JSON with the default
 * converters. The static converters rewrite a generic message's body bytes between the default
 * JSON form and the form written by the LabVIEW converter.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using NationalInstruments.Skyline.FileMoving.FileIngestionObjects;
using Newtonsoft.Json.Linq;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.FileMoving.FileMovingRulesManagementMessages
{
    /// <summary>
    /// Holds the fields as they appear on the wire. The JsonProperty strings are the JSON keys, so
    /// renaming a C# property keeps the format, but editing an attribute string changes it.
    /// </summary>
    public class FileMovingRuleUpdateRequestBody
    {
        #region Id
        /// <summary>
        /// The Bson attributes only affect MongoDB BSON serialization, where this string is stored
        /// as an ObjectId. They have no effect on the JSON this message sends.
        /// </summary>
        [BsonId]
        [BsonRepresentation(BsonType.ObjectId)]
        [JsonProperty("id")]
        public string Id { get; set; }
        #endregion Id

        #region RuleName
        [JsonProperty("ruleName")]
        public string RuleName { get; set; }
        #endregion RuleName

        #region RuleMatchingMetadata
        /// <summary>
        /// Nested JSON object whose shape comes from FileMetadataQuery's own attributes, not from
        /// this class.
        /// </summary>
        [JsonProperty("ruleMatchingMetadata")]
        public FileMetadataQuery RuleMatchingMetadata { get; set; }
        #endregion RuleMatchingMetadata

        #region RootDestinationPathId
        /// <summary>
        /// Marked like Id, so when this body is written as BSON the string must parse as an
        /// ObjectId. In JSON it stays a plain string.
        /// </summary>
        [BsonId]
        [BsonRepresentation(BsonType.ObjectId)]
        [JsonProperty("rootDestinationPathId")]
        public string RootDestinationPathId { get; set; }
        #endregion RootDestinationPathId

        #region DestinationPathRelativeToRoot
        [JsonProperty("destinationPathRelativeToRoot")]
        public string DestinationPathRelativeToRoot { get; set; }
        #endregion DestinationPathRelativeToRoot

        #region FileExistsConflictResolutionOption
        /// <summary>
        /// Newtonsoft writes an enum as its integer value unless one of the supplied converters
        /// maps it to a name.
        /// </summary>
        [JsonProperty("fileExistsConflictResolutionOption")]
        public FileExistsConflictResolutionOption FileExistsConflictResolutionOption { get; set; }
        #endregion FileExistsConflictResolutionOption

        #region DeleteOriginal
        /// <summary>
        /// A JSON body that omits this key deserializes to false, which cannot be told apart from
        /// an explicit false; the same holds for the two flags below.
        /// </summary>
        [JsonProperty("deleteOriginal")]
        public bool DeleteOriginal { get; set; }
        #endregion DeleteOriginal

        #region ReplaceInvalidChars
        [JsonProperty("replaceInvalidChars")]
        public bool ReplaceInvalidChars { get; set; }
        #endregion ReplaceInvalidChars

        #region Enabled
        [JsonProperty("enabled")]
        public bool Enabled { get; set; }
        #endregion Enabled
    }

    /// <summary>
   /// Request to update a file moving rule.
    /// 
    /// Update an existing rule that has already been saved to the database
   /// </summary>

    [Message(Name = Name)]
    public class FileMovingRuleUpdateRequest : RequestMessage
    {
        /// <summary>
        /// Used both in the Message attribute and as the type name passed to the base constructor,
        /// so the two always match.
        /// </summary>
        public const string Name = "FileMovingRuleUpdateRequest";
        /// <summary>
        /// Shared by every instance and by the static converters as the .NET side of each
        /// conversion.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// The same routing string is used by the other rule-management request messages in this
        /// namespace.
        /// </summary>
        private const string RoutingParam = @"FileMovingRulesManagement";

        /// <summary>
        /// Initializes a new instance of the <see cref="FileMovingRuleUpdateRequest"/>
        /// class.
        /// </summary>
        /// <param name="message">
        /// A message.  Must be of type FileMovingRuleUpdateRequest.
        /// </param>
        public FileMovingRuleUpdateRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates a new <see cref="FileMovingRuleUpdateRequest"/>
        /// </summary>
        public FileMovingRuleUpdateRequest(string id, string ruleName, FileMetadataQuery ruleMatchingMetadata, string rootDestinationPathId, string destinationPathRelativeToRoot, FileExistsConflictResolutionOption fileExistsConflictResolutionOption, bool deleteOriginal, bool replaceInvalidChars, bool enabled)
            : base(Name, "application/json", RoutingParam)
        {
            // Each assignment goes through MessageBody. The first one creates the body, parsed
            // from BodyString or new and empty, and the later ones fill that same object.
            Id = id;
            RuleName = ruleName;
            RuleMatchingMetadata = ruleMatchingMetadata;
            RootDestinationPathId = rootDestinationPathId;
            DestinationPathRelativeToRoot = destinationPathRelativeToRoot;
            FileExistsConflictResolutionOption = fileExistsConflictResolutionOption;
            DeleteOriginal = deleteOriginal;
            ReplaceInvalidChars = replaceInvalidChars;
            Enabled = enabled;
        }
        #region Id
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        [JsonIgnore]
        public string Id
        {
            // All accessors share one cached body, so a value that was set is read back without
            // reparsing.
            get => MessageBody.Id;
            set => MessageBody.Id = value;
        }
        #endregion Id
        #region RuleName
        /// <summary>
        /// Gets or sets the rule name.
        /// </summary>
        [JsonIgnore]
        public string RuleName
        {
            get => MessageBody.RuleName;
            set => MessageBody.RuleName = value;
        }
        #endregion RuleName
        #region RuleMatchingMetadata
        /// <summary>
        /// Gets or sets the rule matching metadata.
        /// </summary>
        [JsonIgnore]
        public FileMetadataQuery RuleMatchingMetadata
        {
            get => MessageBody.RuleMatchingMetadata;
            set => MessageBody.RuleMatchingMetadata = value;
        }
        #endregion RuleMatchingMetadata
        #region RootDestinationPathId
        /// <summary>
        /// Gets or sets the destination root path id.
        /// </summary>
        [JsonIgnore]
        public string RootDestinationPathId
        {
            get => MessageBody.RootDestinationPathId;
            set => MessageBody.RootDestinationPathId = value;
        }
        #endregion RootDestinationPathId
        #region DestinationPathRelativeToRoot
        /// <summary>
        /// Gets or sets the destination path.
        /// </summary>
        [JsonIgnore]
        public string DestinationPathRelativeToRoot
        {
            get => MessageBody.DestinationPathRelativeToRoot;
            set => MessageBody.DestinationPathRelativeToRoot = value;
        }
        #endregion DestinationPathRelativeToRoot
        #region FileExistsConflictResolutionOption
        /// <summary>
        /// Gets or sets the file exists conflict resolution option.
        /// </summary>
        [JsonIgnore]
        public FileExistsConflictResolutionOption FileExistsConflictResolutionOption
        {
            get => MessageBody.FileExistsConflictResolutionOption;
            set => MessageBody.FileExistsConflictResolutionOption = value;
        }
        #endregion FileExistsConflictResolutionOption
        #region DeleteOriginal
        /// <summary>
        /// Gets or sets the delete original.
        /// </summary>
        [JsonIgnore]
        public bool DeleteOriginal
        {
            get => MessageBody.DeleteOriginal;
            set => MessageBody.DeleteOriginal = value;
        }
        #endregion DeleteOriginal
        #region ReplaceInvalidChars
        /// <summary>
        /// Gets or sets the replace invalid chars.
        /// </summary>
        [JsonIgnore]
        public bool ReplaceInvalidChars
        {
            get => MessageBody.ReplaceInvalidChars;
            set => MessageBody.ReplaceInvalidChars = value;
        }
        #endregion ReplaceInvalidChars
        #region Enabled
        /// <summary>
        /// Gets or sets the enabled.
        /// </summary>
        [JsonIgnore]
        public bool Enabled
        {
            get => MessageBody.Enabled;
            set => MessageBody.Enabled = value;
        }
        #endregion Enabled
        /// <summary>
        /// JsonIgnore keeps this wrapper out of the output if the message object itself is
        /// serialized with Newtonsoft.
        /// </summary>
        [JsonIgnore]
        private FileMovingRuleUpdateRequestBody MessageBody
        {
            get
            {
                // The body is parsed only once, on first access, and then cached. Later changes to
                // BodyString are not seen by the properties.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body string gives a body with defaults: null strings and
                    // query, false flags and the enum's zero value.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new FileMovingRuleUpdateRequestBody()
                        : JsonConvert.DeserializeObject<FileMovingRuleUpdateRequestBody>(bodyString, _converters);
                }
                return _body;
            }
        }
        private FileMovingRuleUpdateRequestBody _body;
        /// <summary>
        /// Serializes the cached body, so property changes are included. For a received message
        /// that was never changed, the parsed body is re-serialized, and the bytes may differ from
        /// the original text.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts the body of a message to the LabVIEW compatible JSON format.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Parses with the default converters, then writes with the LabVIEW converter.
            // Malformed bytes make DeserializeObject throw before BodyBytes is overwritten.
            FileMovingRuleUpdateRequestBody newBody = JsonConvert.DeserializeObject<FileMovingRuleUpdateRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            // Message was received from .net so make sure it's DT compatible
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(newBody, JsonConverters.LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Mirror of ToLv: parses with the LabVIEW converter and writes with the default
        /// converters. Running ToLv and then FromLv should give back the default form.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            FileMovingRuleUpdateRequestBody newBody = JsonConvert.DeserializeObject<FileMovingRuleUpdateRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            // Message was received from LabVIEW so convert it to the .net format
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(newBody, _converters));
        }

        /// <summary>
        /// Generates a string for the body property for easier logging.
        /// </summary>
        /// <returns>Returns a string describing the body of the message.</returns>
        public string GetBodyLogString()
        {
         // Fields are appended one by one in a fixed order, and the result ends with a trailing "
         // | ".
         string bodyString = string.Empty;
         // InvariantCulture keeps the output independent of locale. Bools print as True or False,
         // the enum prints its name, and the nested query prints through its ToString. Example:
         // "Id=a1 | RuleName=Logs | ... | Enabled=False | ".
         bodyString += String.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id); 
         bodyString += String.Format(CultureInfo.InvariantCulture, "RuleName={0} | ", RuleName); 
         bodyString += String.Format(CultureInfo.InvariantCulture, "RuleMatchingMetadata={0} | ", RuleMatchingMetadata); 
         bodyString += String.Format(CultureInfo.InvariantCulture, "RootDestinationPathId={0} | ", RootDestinationPathId); 
         bodyString += String.Format(CultureInfo.InvariantCulture, "DestinationPathRelativeToRoot={0} | ", DestinationPathRelativeToRoot); 
         bodyString += String.Format(CultureInfo.InvariantCulture, "FileExistsConflictResolutionOption={0} | ", FileExistsConflictResolutionOption); 
         bodyString += String.Format(CultureInfo.InvariantCulture, "DeleteOriginal={0} | ", DeleteOriginal); 
         bodyString += String.Format(CultureInfo.InvariantCulture, "ReplaceInvalidChars={0} | ", ReplaceInvalidChars); 
         bodyString += String.Format(CultureInfo.InvariantCulture, "Enabled={0} | ", Enabled); 
            return bodyString;
        }
        
    }
}
