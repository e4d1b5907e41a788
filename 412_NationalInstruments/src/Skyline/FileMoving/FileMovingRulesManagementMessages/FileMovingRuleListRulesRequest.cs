using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.FileMoving.FileMovingRulesManagementMessages
{
    /// <summary>
    /// JSON shape of the list request; Ids, ordering and paging travel together in one body.
    /// </summary>
    public class FileMovingRuleListRulesRequestBody
    {
        #region Ids
        [JsonProperty("ids")]
        public List<string> Ids { get; set; }
        #endregion Ids

        #region OrderBy
        [JsonProperty("orderBy")]
        public string OrderBy { get; set; }
        #endregion OrderBy

        #region OrderByDescending
        /// <summary>
        /// True sorts descending and false ascending; a body without the field reads as false, so
        /// ascending.
        /// </summary>
        [JsonProperty("orderByDescending")]
        public bool OrderByDescending { get; set; }
        #endregion OrderByDescending

        #region Skip
        /// <summary>
        /// Skip and Take are plain ints with no range check here; an omitted value reads as 0, and
        /// negative values pass through unchanged.
        /// </summary>
        [JsonProperty("skip")]
        public int Skip { get; set; }
        #endregion Skip

        #region Take
        [JsonProperty("take")]
        public int Take { get; set; }
        #endregion Take
    }

    /// <summary>
   /// Request to list file moving rules.
   /// </summary>

    [Message(Name = Name)]
    public class FileMovingRuleListRulesRequest : RequestMessage
    {
        public const string Name = "FileMovingRuleListRulesRequest";
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// All list requests go out on this fixed routing value.
        /// </summary>
        private const string RoutingParam = @"FileMovingRulesManagement";

        /// <summary>
        /// Initializes a new instance of the <see cref="FileMovingRuleListRulesRequest"/>
        /// class.
        /// </summary>
        /// <param name="message">
        /// A message.  Must be of type FileMovingRuleListRulesRequest.
        /// </param>
        public FileMovingRuleListRulesRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates a new <see cref="FileMovingRuleListRulesRequest"/>
        /// </summary>
        public FileMovingRuleListRulesRequest(List<string> ids, string orderBy, bool orderByDescending, int skip, int take)
            : base(Name, "application/json", RoutingParam)
        {
            // The list is stored by reference, not copied, so later changes to the caller's list
            // show up in the serialized body.
            Ids = ids;
            OrderBy = orderBy;
            OrderByDescending = orderByDescending;
            Skip = skip;
            Take = take;
        }
        #region Ids
        /// <summary>
        /// Gets or sets the group of ids.
        /// </summary>
        [JsonIgnore]
        public List<string> Ids
        {
            get => MessageBody.Ids;
            set => MessageBody.Ids = value;
        }
        #endregion Ids
        #region OrderBy
        /// <summary>
        /// Gets or sets the field by which to sort the rules.
        /// </summary>
        [JsonIgnore]
        public string OrderBy
        {
            get => MessageBody.OrderBy;
            set => MessageBody.OrderBy = value;
        }
        #endregion OrderBy
        #region OrderByDescending
        /// <summary>
        /// Gets or sets if the rules order is ascending or descending. True = Descending, False = Ascending.
        /// </summary>
        [JsonIgnore]
        public bool OrderByDescending
        {
            get => MessageBody.OrderByDescending;
            set => MessageBody.OrderByDescending = value;
        }
        #endregion OrderByDescending
        #region Skip
        /// <summary>
        /// Gets or sets the number of rules to skip in the query.
        /// </summary>
        [JsonIgnore]
        public int Skip
        {
            get => MessageBody.Skip;
            set => MessageBody.Skip = value;
        }
        #endregion Skip
        #region Take
        /// <summary>
        /// Gets or sets the number of rules to include in the query.
        /// </summary>
        [JsonIgnore]
        public int Take
        {
            get => MessageBody.Take;
            set => MessageBody.Take = value;
        }
        #endregion Take
        [JsonIgnore]
        private FileMovingRuleListRulesRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty body gives null Ids, null OrderBy and zero Skip and Take.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new FileMovingRuleListRulesRequestBody()
                        : JsonConvert.DeserializeObject<FileMovingRuleListRulesRequestBody>(bodyString, _converters);
                }
                return _body;
            }
        }
        private FileMovingRuleListRulesRequestBody _body;
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts the body of a message to the LabVIEW compatible JSON format.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Converts in place from the .NET format to the LabVIEW format.
            FileMovingRuleListRulesRequestBody newBody = JsonConvert.DeserializeObject<FileMovingRuleListRulesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            // Message was received from .net so make sure it's DT compatible
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(newBody, JsonConverters.LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts in place from the LabVIEW format back to the .NET format.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            FileMovingRuleListRulesRequestBody newBody = JsonConvert.DeserializeObject<FileMovingRuleListRulesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            // Message was received from LabVIEW so convert it to the .net format
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(newBody, _converters));
        }

        /// <summary>
        /// Generates a string for the body property for easier logging.
        /// </summary>
        /// <returns>Returns a string describing the body of the message.</returns>
        public string GetBodyLogString()
        {
         string bodyString = string.Empty;
         // A List is written through its ToString, which prints the type name rather than the ids,
         // and a null list prints as empty.
         bodyString += String.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids); 
         bodyString += String.Format(CultureInfo.InvariantCulture, "OrderBy={0} | ", OrderBy); 
         bodyString += String.Format(CultureInfo.InvariantCulture, "OrderByDescending={0} | ", OrderByDescending); 
         bodyString += String.Format(CultureInfo.InvariantCulture, "Skip={0} | ", Skip); 
         bodyString += String.Format(CultureInfo.InvariantCulture, "Take={0} | ", Take); 
            return bodyString;
        }
        
    }
}
