using System.Collections.Generic;
using System.Globalization;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.FileIngestion.FileIngestionMessages
{
    /// <summary>
    /// A message body class to serialize the ids of the files to delete.
    /// </summary>
    public class FileDeleteRoutedMessageBody
    {
        /// <summary>
        /// Gets or sets A List of the fileIds that need to be deleted.
        /// </summary>
        [JsonProperty("ids")]
        public List<string> Ids
        { get; set; }
    }

    /// <summary>
    /// A routed message to request the deletion of files.
    /// </summary>
    [Message(Name = Name)]
    public class FileDeleteRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// The name of the delete message.
        /// </summary>
        public const string Name = "FileDeleteRoutedMessage";
        /// <summary>
        /// Every delete request is routed with this fixed parameter, so only consumers bound to it
        /// receive the request.
        /// </summary>
        private const string RoutingParam = "FileIngestion";

        private static readonly JsonConverter[] _converters = DefaultConverters;
        private FileDeleteRoutedMessageBody _body;

        /// <summary>
        /// Constructor to create a <see cref="FileDeleteRoutedMessage"/> message used internally by the <see cref="MessageQueue"/>.
        /// </summary>
        /// <param name="message">
        /// A <see cref="GenericMessage"/> instance of the message.
        /// </param>
        public FileDeleteRoutedMessage(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor to create a specific <see cref="FileDeleteRoutedMessage"/> message.
        /// </summary>
        /// <param name="ids">
        /// List of ids of the files which need to be deleted.
        /// </param>
        public FileDeleteRoutedMessage(List<string> ids)
            : base(Name, "application/json", RoutingParam)
        {
            // A null or empty list is stored as given; this constructor does no checking, and the
            // body then carries null or an empty array.
            Ids = ids;
        }

        ///<inheritdoc cref="FileDeleteRoutedMessageBody.Ids"/>
        [JsonIgnore]
        public List<string> Ids
        {
            get
            {
                return MessageBody.Ids;
            }
            set
            {
                MessageBody.Ids = value;
            }
        }

        /// <summary>
        /// Gets the body of the message. This will keep the body in memory and deserialized instead
        /// of having to parse the body each time a parameter is accessed internally by this class.
        /// </summary>
        [JsonIgnore]
        private FileDeleteRoutedMessageBody MessageBody
        {
            get
            {
                // Only occurs the first time a property is accessed after constructor
                if (null == _body)
                {
                    string jsonObjectBody = BodyString;

                    // An empty BodyString leaves Ids null, so code that reads Ids from an unbuilt
                    // message must handle null.
                    _body = string.IsNullOrEmpty(jsonObjectBody) ? new FileDeleteRoutedMessageBody() : JsonConvert.DeserializeObject<FileDeleteRoutedMessageBody>(jsonObjectBody, _converters);
                }

                return _body;
            }
        }

        /// <summary>
        /// Internal method to get the message body as bytes.
        /// </summary>
        /// <returns>Returns an array of bytes of the message body.</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            string fileIdsString = JsonConvert.SerializeObject(MessageBody, _converters);
            return Encoding.UTF8.GetBytes(fileIdsString);
        }

        /// <summary>
        /// Transforms the message body so that it can be deserialized by Labview.
        /// </summary>
        /// <param name="generic">
        /// Contains the JSON body string of the message.
        /// </param>
        public static void ToLv(GenericMessage generic)
        {
            // The conversion keeps the body type fixed, so a JSON member other than "ids" is
            // dropped on the way through either direction.
            FileDeleteRoutedMessageBody body = JsonConvert.DeserializeObject<FileDeleteRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            string bodyString = JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyString);
        }

        /// <summary>
        /// Transforms the message body from the Labview format back to the default format.
        /// </summary>
        /// <param name="generic">
        /// Contains the JSON body string of the message.
        /// </param>
        public static void FromLv(GenericMessage generic)
        {
            FileDeleteRoutedMessageBody body = JsonConvert.DeserializeObject<FileDeleteRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            string bodyString = JsonConvert.SerializeObject(body, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyString);
        }

        /// <summary>
        /// Compose a string summarizing the message body for logging.
        /// </summary>
        /// <returns>Returns a string of values passed in message body.</returns>
        public string GetBodyLogString()
        {
            return string.Empty +
                   string.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids == null ? string.Empty : string.Join(",", Ids));
        }
    }
}
