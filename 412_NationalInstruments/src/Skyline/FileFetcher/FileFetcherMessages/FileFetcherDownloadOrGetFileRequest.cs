using System;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.FileFetcher.FileFetcherMessages
{	
    /// <summary>
    /// Wire shape of the request body; a missing "downloadIfNecessary" is read as false.
    /// </summary>
    public class FileFetcherDownloadOrGetFileRequestBody
    {
        [JsonProperty("fileId")]
        public string FileId { get; set; }

        [JsonProperty("extension")]
        public string Extension { get; set; }

        [JsonProperty("downloadIfNecessary")]
        public Boolean DownloadIfNecessary { get; set; }
    }

	 /// <summary>
	 /// Request message to get a file, downloading it if necessary.
	 /// </summary>
	 [Message(Name = Name)]
	 public class FileFetcherDownloadOrGetFileRequest : RequestMessage
	 {
	 	/// <summary>
		/// The name of the message.
		/// </summary>
		public const string Name = "FileFetcherDownloadOrGetFileRequest";

		/// <summary>
		/// Construct message by converting from a generic message.
		/// </summary>
		/// <param name="message">The incoming message to deserialize.</param>
		public FileFetcherDownloadOrGetFileRequest(GenericMessage message)
			: base(message)
		{
		}

		/// <summary>Routing parameter for FileFetcherDownloadOrGetFileRequest</summary>
		private const string RoutingParam = "FileFetcher";

		/// <summary>
		/// Construct message by explicit field values.
		/// </summary>
		/// <param name="fileId">The id of the file.</param>
		/// <param name="extension">The extension of the file.</param>
		/// <param name="downloadIfNecessary">Whether the file should be downloaded if it is not present.</param>
		public FileFetcherDownloadOrGetFileRequest(string fileId,string extension,Boolean downloadIfNecessary) :
			base(Name, "application/json", RoutingParam)
		{
			// Each setter goes through MessageBody, so the body object exists before the first
			// assignment.
			FileId	= fileId;
			Extension	= extension;
			DownloadIfNecessary	= downloadIfNecessary;
		}


		/// <summary>
		/// Kept out of JSON; the values are serialized through the body object.
		/// </summary>
		[JsonIgnore]
		public string FileId
		{
			get
			{
				return MessageBody.FileId;
			}
			set
			{
				MessageBody.FileId = value;
			}
		}
		[JsonIgnore]
		public string Extension
		{
			get
			{
				return MessageBody.Extension;
			}
			set
			{
				MessageBody.Extension = value;
			}
		}
		[JsonIgnore]
		public Boolean DownloadIfNecessary
		{
			get
			{
				return MessageBody.DownloadIfNecessary;
			}
			set
			{
				MessageBody.DownloadIfNecessary = value;
			}
		}

		/// <summary>
		/// Null until first access; filled lazily from the received body text or created empty when
		/// the request is built here.
		/// </summary>
		private FileFetcherDownloadOrGetFileRequestBody _body;
		/// <summary>
		/// Make sure that message body is an object in this message class.
		/// </summary>
		[JsonIgnore]
		private FileFetcherDownloadOrGetFileRequestBody MessageBody
		{
			get
			{
				// Parsed once; later changes go to the cached object only.
				if (_body == null)
				{
					var bodyString = BodyString;
					// An empty body gives null FileId and Extension and a false
					// DownloadIfNecessary.
					_body = String.IsNullOrEmpty(bodyString) ? new FileFetcherDownloadOrGetFileRequestBody()
						: JsonConvert.DeserializeObject<FileFetcherDownloadOrGetFileRequestBody>(bodyString, _converters);
				}
				return _body;
			}
		}

		/// <summary>
		/// Return a byte array representing this message.
		/// </summary>
		protected override byte[] GetMessageBodyAsBytes()
		{
			// Serializes the cached body, so property changes made after construction are sent.
			return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
		}

        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// Converts the body in place to the LabVIEW JSON form; fields not declared on the body
        /// type are dropped.
        /// </summary>
        public static new void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<FileFetcherDownloadOrGetFileRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the body in place from the LabVIEW JSON form to the default form.
        /// </summary>
        public static new void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<FileFetcherDownloadOrGetFileRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Log line, e.g. "FileId=abc | Extension=.tdms | DownloadIfNecessary=True | ".
        /// </summary>
        public string GetBodyLogString() => string.Empty

            + $"{nameof(FileId)}={FileId} | "
            + $"{nameof(Extension)}={Extension} | "
            + $"{nameof(DownloadIfNecessary)}={DownloadIfNecessary} | ";

    }
}
