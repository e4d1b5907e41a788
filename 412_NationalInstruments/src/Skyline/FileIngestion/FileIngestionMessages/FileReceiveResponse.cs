using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using MongoDB.Bson.Serialization.Attributes;

namespace NationalInstruments.Skyline.FileIngestion.FileIngestionMessages
{
    /// <summary>
    /// Inform the sender that their message was successfully received
    /// </summary>
    [Message(Name = Name)]
    public class FileReceiveResponse : ResponseMessage
    {
        /// <summary>
        /// Message Name
        /// </summary>
        public const string Name = "FileReceiveResponse";
        /// <summary>
        /// Responses have no routing parameter field; the destination comes from the request's
        /// ReplyTo.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        /// <summary>
        /// Cached body, created lazily and shared by the success and the error constructors.
        /// </summary>
        private FileReceiveResponseBody _body;

        /// <summary>
        /// Constructor for inbound non partynode messages
        /// </summary>
        /// <param name="message">message being decoded</param>
        /// <exception cref="ArgumentNullException">message</exception>
        public FileReceiveResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Constructor for outbound non partynode messages
        /// </summary>
        /// <param name="routingSource">inbound routing info</param>
        /// <param name="receiveId">Provides a way for the receiver to determine if the response corresponds to a receive that they did</param>
        /// <param name="metadata">The file corresponding to the id</param>
        public FileReceiveResponse(IRoutingSource routingSource, string receiveId, FileIngestionMetadata metadata)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the request's correlation id lets the requester pair this response with its
            // request.
            CorrelationId = routingSource.CorrelationId;
            // ReceiveId and Metadata are both stored in the JSON body, unlike the routing fields.
            ReceiveId = receiveId;
            Metadata = metadata;
        }

        /// <summary>
        /// Responsible for communicating any errors that occured within the processing of the request
        /// </summary>
        /// <param name="routingSource">routing info of the inbound message that caused the problem</param>
        /// <param name="error">error information</param>
        public FileReceiveResponse(IRoutingSource routingSource, Error error) : 
            base(Name, "application/json", routingSource.ReplyTo)
        {
            // The error form never touches MessageBody, so its serialized body holds a default
            // object with null ReceiveId and Metadata.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        #region Message Body Properties

        /// <summary>
        /// Provides a way for the receiver to determine if the response corresponds to a receive that they did
        /// </summary>
        [JsonIgnore]
        public string ReceiveId
        {
            get { return MessageBody.ReceiveId; }
            set { MessageBody.ReceiveId = value; }
        }

        /// <summary>
        /// The file corresponding to the id
        /// </summary>
        [JsonIgnore]
        public FileIngestionMetadata Metadata
        {
            get { return MessageBody.Metadata; }
            set { MessageBody.Metadata = value; }
        }
        #endregion

        [JsonIgnore]
        private FileReceiveResponseBody MessageBody
        {
            get
            {
                // On an empty body the getters return null for both ReceiveId and Metadata rather
                // than throwing.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // Metadata is deserialized with the same default converters that are used when
                    // it is written.
                    _body = string.IsNullOrEmpty(bodyString) ? new FileReceiveResponseBody() : JsonConvert.DeserializeObject<FileReceiveResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Handled in base class
        /// </summary>
        /// <returns>message json as utf8 bytes</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // The whole body object, including nested metadata, is serialized in a single pass.
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        #region LabVIEW

        /// <summary>
        /// This method ensures that the binary content accurately reflects the Json object property names by using the appropriate Json serializer. 
        /// After passing messages from LabVIEW into this library the properties may be untouchable due to some things being PascalCase and others being camelCase and so on.
        /// At the end of this step the properties in the message body bytes array should be serialized consistently, making it easy for a human to read and as well as parse for
        /// the desired content keeping in mind our matching case insensitive serializer/deserializer for the sending/receiving application.
        /// This should only be executed in the LabVIEW path where we know the serialization mess is present. 
        /// </summary>
        /// <param name="generic">body bytes to be updated with properties serialized consistently</param>
        public static void ToLv(GenericMessage generic)
        {
            // The conversion covers nested Metadata too, since the entire body object is
            // reserialized.
            var msgBody = JsonConvert.DeserializeObject<FileReceiveResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msgBody, JsonConverters.LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// This method ensures that the body bytes Json object properties are all using our matching case insensitive json serializer/deserializer.
        /// This should guarantee that any Json object properties received from the LabVIEW path using old LabVIEW serialization options will be received on the other side no matter what.
        /// This should only be executed in the LabVIEW path where we know the serialization mess is present. 
        /// </summary>
        /// <param name="generic">body bytes to be updated with properties serialized consistently</param>
        public static void FromLv(GenericMessage generic)
        {
            // After this call the bytes are in default-converter form and can be read by
            // MessageBody.
            var msgBody = JsonConvert.DeserializeObject<FileReceiveResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msgBody, _converters));
        }

        /// <summary>
        /// Metadata is logged through its own string conversion, and an unset value logs as empty.
        /// </summary>
        public string GetBodyLogString()
        {
            return    string.Empty + string.Format(CultureInfo.InvariantCulture, "ReceiveId={0} | ", ReceiveId)
                    + string.Format(CultureInfo.InvariantCulture, "Metadata={0} | ", Metadata);
        }
        #endregion
    }
}
