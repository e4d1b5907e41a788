/*
 * Defines a journal entry record and a broadcast that announces newly written journal ids.
 * TagIngestionJournalEntry is a plain JSON object. TagNewJournalsWrittenBroadcast keeps its id
 * list in a body object that is parsed lazily from BodyString, changed through JournalIds, and
 * written back as UTF-8 JSON. ToLv and FromLv rewrite a GenericMessage's body bytes between the
 * default converters and LabviewJsonConverter.Instance.
 */
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using MessageBodyLog = System.Collections.Generic.Dictionary<string, string>;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagIngestionMessages
{
    #region skyline.ingestion.journalentry-jsonobject

#pragma warning disable 1591
    /// <summary>
    /// Object 
    /// </summary>
    public class TagIngestionJournalEntry
    {
        /// <summary>
        /// The parameterless constructor is marked for JSON use, so deserialization fills the
        /// properties through their setters.
        /// </summary>
        [JsonConstructor]
        public TagIngestionJournalEntry()
        {
        }
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// CreatedAt stays at default(DateTime) when the JSON lacks createdAt.
        /// </summary>
        [JsonProperty("createdAt")]
        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// A missing seenBy leaves this property null rather than an empty list.
        /// </summary>
        [JsonProperty("seenBy")]
        public List<string> SeenBy { get; set; }

        [JsonProperty("update")]
        public Update Update { get; set; }
    }
#pragma warning restore 1591
    #endregion skyline.ingestion.journalentry-jsonobject
    #region skyline.ingestion.tags-written-broadcast

#pragma warning disable 1591

    /// <summary>
    /// Payload of the broadcast; the ids are written under "journalIds".
    /// </summary>
    public class TagNewJournalsWrittenBroadcastBody
    {
        [JsonProperty("journalIds")]
        public List<string> JournalIds { get; set; }
    }

    /// <summary>
    /// 
    /// Broadcast indicating new journal entries have been written to the database and a tag historian can query them.
    /// 
    /// </summary>
    /// <seealso cref="BroadcastMessage"/>

    [Message(Name=Name)]
    public class TagNewJournalsWrittenBroadcast : BroadcastMessage
    {
        public const string Name = "TagNewJournalsWrittenBroadcast";
        private const string RoutingParam = "";
        [JsonIgnore]
        public List<string> JournalIds
        {
            // Reads and writes go through MessageBody, which parses a received body on first use.
            get { return MessageBody.JournalIds; }
            set { MessageBody.JournalIds = value; }
        }

        [JsonConstructor]
        public TagNewJournalsWrittenBroadcast(MessageHeader header, byte[] body)
            : base(header, body)
        {
        }

        /// <summary>
        /// Stores the given list in a body created on demand; the list is held by reference.
        /// </summary>
        public TagNewJournalsWrittenBroadcast(List<string> journalIds) 
            : base(Name, "application/json", RoutingParam)
        {
            JournalIds = journalIds;
        }

        /// <summary>
        /// Cache filled once by MessageBody and reused by JournalIds and GetMessageBodyAsBytes.
        /// </summary>
        private TagNewJournalsWrittenBroadcastBody _body;
        [JsonIgnore]
        private TagNewJournalsWrittenBroadcastBody MessageBody
        {
            get
            {
                // An empty or null BodyString gives a body with null JournalIds.
                if (_body == null)
                {
                    var str = BodyString;
                    _body = string.IsNullOrEmpty(str) ? new TagNewJournalsWrittenBroadcastBody() :
                        JsonConvert.DeserializeObject<TagNewJournalsWrittenBroadcastBody>(str, MessageBase.DefaultConverters);
                }
                return _body;
            }
        }
        /// <summary>
        /// Serializes the cached body, so edits made through JournalIds are sent.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, MessageBase.DefaultConverters));
        }

        /// <summary>
        /// Replaces BodyBytes in place: parses with the default converters and writes with
        /// LabviewJsonConverter.Instance; FromLv does the reverse.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TagNewJournalsWrittenBroadcastBody>(
                Encoding.UTF8.GetString(generic.BodyBytes), MessageBase.DefaultConverters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TagNewJournalsWrittenBroadcastBody>(
                Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, MessageBase.DefaultConverters));
        }
        /// <summary>
        /// Produces a single "JournalIds=... | " segment using the invariant culture.
        /// </summary>
        public string GetBodyLogString()
        {
            string msg = string.Empty;
            msg += string.Format(CultureInfo.InvariantCulture, "JournalIds={0} | ", JournalIds);
            return msg;
        }
    }
#pragma warning restore 1591
    #endregion skyline.ingestion.tags-written-broadcast
}
