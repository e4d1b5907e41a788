/*
 * Defines bus messages for file fetcher and file ingestion requests and responses, together with
 * the plain body and custom types those messages carry as JSON. Each message class keeps its
 * fields in a private body object. Public properties forward to that body, which is parsed from
 * the message's body text on first access and written back as UTF-8 JSON when the bus asks for
 * bytes. Requests route through a fixed "FileIngestion" parameter, while responses copy the reply
 * address and correlation id from the routing source they answer. Static ToLv and FromLv pairs
 * re-encode a generic message body between the default converters and the LabVIEW converter, and
 * FileFetcherLvConversion publishes those pairs keyed by message name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
//---------------

namespace NationalInstruments.Skyline.FileFetcher.FileFetcherMessages
{
	//------------Message Definitions
	[NationalInstruments.Skyline.MessageBus.Message(Name = FileFetcherDownloadOrGetFileResponse.Name)]
	public class FileFetcherDownloadOrGetFileResponse : NationalInstruments.Skyline.MessageBus.ResponseMessage
	{
		/// <summary>
		/// The same constant feeds the Message attribute and the name passed to the base
		/// constructor, so dispatch and outgoing messages agree; changing it changes the name on
		/// the wire.
		/// </summary>
		public const String Name = "FileFetcherDownloadOrGetFileResponse";

		/// <summary>
		/// Wraps a message that has already been received; the body text is not parsed here but on
		/// the first property access through MessageBody.
		/// </summary>
		public FileFetcherDownloadOrGetFileResponse(NationalInstruments.Skyline.MessageBus.GenericMessage message) : base(message)
		{ }

		/// <summary>
		/// Success reply: it goes to the requester's ReplyTo, and copying CorrelationId lets the
		/// requester match this reply to its request.
		/// </summary>
		public FileFetcherDownloadOrGetFileResponse(NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, Boolean fileIsPresent, String path) 
			: base(FileFetcherDownloadOrGetFileResponse.Name, "application/json", routingSource.ReplyTo)
		{
			CorrelationId = routingSource.CorrelationId;

			// Assigning through the forwarding property first builds or parses the body via
			// MessageBody, then stores the value on it.
			this.FileIsPresent = fileIsPresent;
			this.Path = path;
		}

		/// <summary>
		/// Failure reply that sets only Error; FileIsPresent and Path stay at whatever the lazily
		/// built body holds, which for a fresh body is false and null.
		/// </summary>
		public FileFetcherDownloadOrGetFileResponse(NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, NationalInstruments.Skyline.MessageBus.Error error) 
			: base(FileFetcherDownloadOrGetFileResponse.Name, "application/json", routingSource.ReplyTo)
		{
			CorrelationId = routingSource.CorrelationId;
			Error = error;

		}


		/// <summary>
		/// Captured once per type from the base DefaultConverters; the same array is used to parse
		/// and to serialize, so the body format round trips.
		/// </summary>
		private static readonly JsonConverter[] _converters = DefaultConverters;

		/// <summary>
		/// JsonIgnore keeps the forwarding properties out of any serialization of the message
		/// object itself; only the body object goes on the wire.
		/// </summary>
		[JsonIgnore]
		public Boolean FileIsPresent 
		{
			get 
			{
				return MessageBody.FileIsPresent;
			}
			set
			{
				MessageBody.FileIsPresent = value;
			}
		}

		[JsonIgnore]
		public String Path 
		{
			get 
			{
				return MessageBody.Path;
			}
			set
			{
				MessageBody.Path = value;
			}
		}

		/// <summary>
		/// Cached body, null until MessageBody is first read; once it is set, later changes to
		/// BodyString are not read again.
		/// </summary>
		private FileFetcherDownloadOrGetFileResponseBody _body;

		[JsonIgnore]
		private FileFetcherDownloadOrGetFileResponseBody MessageBody
		{
			get
			{
				// Lazy parse. Null or empty body text yields a blank body with default field
				// values; any other text is deserialized with _converters.
				if (_body == null)
				{
					var bodyText = this.BodyString;
					_body = string.IsNullOrEmpty(bodyText) ? new FileFetcherDownloadOrGetFileResponseBody() : JsonConvert.DeserializeObject<FileFetcherDownloadOrGetFileResponseBody>(bodyText, _converters);
				}
				return _body;
			}
		}

		/// <summary>
		/// Serializes the cached body, creating it if needed, so values set through the properties
		/// are exactly what is sent.
		/// </summary>
		protected override byte[] GetMessageBodyAsBytes() 
		{
			return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
		}
		
		/// <summary>
		/// Re-encodes BodyBytes in place: parse UTF-8 JSON with the default converters, then write
		/// it with the LabVIEW converter. FromLv below is the exact inverse, and both replace the
		/// whole byte array.
		/// </summary>
		public static void ToLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
		{
			var body = JsonConvert.DeserializeObject<FileFetcherDownloadOrGetFileResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
		}

		/// <summary>
		/// Parses with the LabVIEW converter and writes with the default converters, so a body
		/// produced by ToLv converts back to the default format.
		/// </summary>
		public static void FromLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
		{
			var body = JsonConvert.DeserializeObject<FileFetcherDownloadOrGetFileResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
		}

		/// <summary>
		/// Builds "FileIsPresent=True | Path=x | " with invariant culture, so booleans print True
		/// or False in any locale; every field, including the last, ends with " | ".
		/// </summary>
		public String GetBodyLogString()
		{
			return String.Empty
				+ String.Format(CultureInfo.InvariantCulture, "FileIsPresent={0} | ", FileIsPresent)
				+ String.Format(CultureInfo.InvariantCulture, "Path={0} | ", Path);
		}
	}


	//------------LvConversion
	namespace LvConversion
	{
		using NationalInstruments.Skyline.MessageBus;
		using NationalInstruments.Skyline.MessageBus.Interfaces;
		using System.Collections.Generic;
		using System.ComponentModel.Composition;

		/// <summary>
		/// The MEF Export attribute lets a composition container find this class under the
		/// ILvConversion contract.
		/// </summary>
		[Export(typeof(ILvConversion))]
		public class FileFetcherLvConversion : ILvConversion
		{
			/// <summary>
			/// Every instance returns the same static list, so entries are shared across all
			/// instances.
			/// </summary>
			public IEnumerable<KeyValuePair<String, MessageConversion>> Conversions { get { return ConversionList; } }

			/// <summary>
			/// Each entry pairs a message name with its ToLv and FromLv delegates. The key must
			/// equal that message's Name constant for a lookup by name to reach the matching
			/// converters.
			/// </summary>
			private static readonly List<KeyValuePair<String, MessageConversion>> ConversionList = new List<KeyValuePair<String, MessageConversion>>
			{
				new KeyValuePair<String, MessageConversion>(FileFetcherAddedLocalFileNoticeBroadcast.Name, new MessageConversion(FileFetcherAddedLocalFileNoticeBroadcast.ToLv, FileFetcherAddedLocalFileNoticeBroadcast.FromLv)),
				new KeyValuePair<String, MessageConversion>(FileFetcherCacheFileAccessedBroadcast.Name, new MessageConversion(FileFetcherCacheFileAccessedBroadcast.ToLv, FileFetcherCacheFileAccessedBroadcast.FromLv)),
				new KeyValuePair<String, MessageConversion>(FileFetcherDownloadOrGetFileRequest.Name, new MessageConversion(FileFetcherDownloadOrGetFileRequest.ToLv, FileFetcherDownloadOrGetFileRequest.FromLv)),
				new KeyValuePair<String, MessageConversion>(FileFetcherDownloadOrGetFileResponse.Name, new MessageConversion(FileFetcherDownloadOrGetFileResponse.ToLv, FileFetcherDownloadOrGetFileResponse.FromLv)),

			};
		}
	}
}

namespace NationalInstruments.Skyline.FileIngestion.FileIngestionMessages
{
	//------------Message Definitions
	[NationalInstruments.Skyline.MessageBus.Message(Name = FileSendRequest.Name)]
	public class FileSendRequest : NationalInstruments.Skyline.MessageBus.RequestMessage
	{
		public const String Name = "FileSendRequest";
		/// <summary>
		/// Requests pass this fixed routing parameter to the base constructor, whereas responses
		/// pass the ReplyTo of the message they answer.
		/// </summary>
		private const String RoutingParam = "FileIngestion";

		public FileSendRequest(NationalInstruments.Skyline.MessageBus.GenericMessage message) : base(message)
		{ }

		/// <summary>
		/// Builds an outgoing request. Each assignment goes through MessageBody, so all four values
		/// land on one body object that GetMessageBodyAsBytes later serializes.
		/// </summary>
		public FileSendRequest(Dictionary<String, String> properties, Boolean notifyComplete, String id, String workspace) 
			: base(FileSendRequest.Name, "application/json", RoutingParam)
		{
			this.Properties = properties;
			this.NotifyComplete = notifyComplete;
			this.Id = id;
			this.Workspace = workspace;
		}


		/// <summary>
		/// Same per-type converter capture as in the other message classes; parsing and writing
		/// both use it.
		/// </summary>
		private static readonly JsonConverter[] _converters = DefaultConverters;

		[JsonIgnore]
		public Dictionary<String, String> Properties 
		{
			get 
			{
				return MessageBody.Properties;
			}
			set
			{
				MessageBody.Properties = value;
			}
		}

		[JsonIgnore]
		public Boolean NotifyComplete 
		{
			get 
			{
				return MessageBody.NotifyComplete;
			}
			set
			{
				MessageBody.NotifyComplete = value;
			}
		}

		[JsonIgnore]
		public String Id 
		{
			get 
			{
				return MessageBody.Id;
			}
			set
			{
				MessageBody.Id = value;
			}
		}

		[JsonIgnore]
		public String Workspace 
		{
			get 
			{
				return MessageBody.Workspace;
			}
			set
			{
				MessageBody.Workspace = value;
			}
		}

		/// <summary>
		/// Cached body that follows the same lazy pattern: null until first read, then reused.
		/// </summary>
		private FileSendRequestBody _body;

		[JsonIgnore]
		private FileSendRequestBody MessageBody
		{
			get
			{
				if (_body == null)
				{
					var bodyText = this.BodyString;
					// Null or empty body text gives a blank FileSendRequestBody in which
					// Properties is null and NotifyComplete is false.
					_body = string.IsNullOrEmpty(bodyText) ? new FileSendRequestBody() : JsonConvert.DeserializeObject<FileSendRequestBody>(bodyText, _converters);
				}
				return _body;
			}
		}

		/// <summary>
		/// Writes the cached body as UTF-8 JSON using the property names declared on
		/// FileSendRequestBody.
		/// </summary>
		protected override byte[] GetMessageBodyAsBytes() 
		{
			return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
		}
		
		/// <summary>
		/// Same in-place pair of LabVIEW conversions, typed to FileSendRequestBody so that only its
		/// declared fields survive the round trip.
		/// </summary>
		public static void ToLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
		{
			var body = JsonConvert.DeserializeObject<FileSendRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
		}

		public static void FromLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
		{
			var body = JsonConvert.DeserializeObject<FileSendRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
		}

		/// <summary>
		/// Logs only the number of properties, not their keys or values; for example, two entries
		/// give "Properties.Count=2 | ".
		/// </summary>
		public String GetBodyLogString()
		{
			return String.Empty
				+ String.Format(CultureInfo.InvariantCulture, "Properties.Count={0} | ", Properties.Count)
				+ String.Format(CultureInfo.InvariantCulture, "NotifyComplete={0} | ", NotifyComplete)
				+ String.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id)
				+ String.Format(CultureInfo.InvariantCulture, "Workspace={0} | ", Workspace);
		}
	}


	[NationalInstruments.Skyline.MessageBus.Message(Name = FileSendResponse.Name)]
	public class FileSendResponse : NationalInstruments.Skyline.MessageBus.ResponseMessage
	{
		public const String Name = "FileSendResponse";

		public FileSendResponse(NationalInstruments.Skyline.MessageBus.GenericMessage message) : base(message)
		{ }

		/// <summary>
		/// Reply that carries the id; the reply address and correlation id come from the request's
		/// routing source.
		/// </summary>
		public FileSendResponse(NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, String id) 
			: base(FileSendResponse.Name, "application/json", routingSource.ReplyTo)
		{
			CorrelationId = routingSource.CorrelationId;

			this.Id = id;
		}

		/// <summary>
		/// Error reply with no id set; reading Id on it returns the fresh body's null.
		/// </summary>
		public FileSendResponse(NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, NationalInstruments.Skyline.MessageBus.Error error) 
			: base(FileSendResponse.Name, "application/json", routingSource.ReplyTo)
		{
			CorrelationId = routingSource.CorrelationId;
			Error = error;

		}


		private static readonly JsonConverter[] _converters = DefaultConverters;

		[JsonIgnore]
		public String Id 
		{
			get 
			{
				return MessageBody.Id;
			}
			set
			{
				MessageBody.Id = value;
			}
		}

		/// <summary>
		/// Lazily parsed body that holds only the id.
		/// </summary>
		private FileSendResponseBody _body;

		[JsonIgnore]
		private FileSendResponseBody MessageBody
		{
			get
			{
				if (_body == null)
				{
					var bodyText = this.BodyString;
					_body = string.IsNullOrEmpty(bodyText) ? new FileSendResponseBody() : JsonConvert.DeserializeObject<FileSendResponseBody>(bodyText, _converters);
				}
				return _body;
			}
		}

		protected override byte[] GetMessageBodyAsBytes() 
		{
			return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
		}
		
		/// <summary>
		/// Converts the single-field body between the default and LabVIEW JSON encodings in place.
		/// </summary>
		public static void ToLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
		{
			var body = JsonConvert.DeserializeObject<FileSendResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
		}

		public static void FromLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
		{
			var body = JsonConvert.DeserializeObject<FileSendResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
		}

		/// <summary>
		/// Produces a single "Id=value | " segment.
		/// </summary>
		public String GetBodyLogString()
		{
			return String.Empty
				+ String.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id);
		}
	}


	[NationalInstruments.Skyline.MessageBus.Message(Name = FileUpdateMetadataPropertiesRequest.Name)]
	public class FileUpdateMetadataPropertiesRequest : NationalInstruments.Skyline.MessageBus.RequestMessage
	{
		public const String Name = "FileUpdateMetadataPropertiesRequest";
		private const String RoutingParam = "FileIngestion";

		public FileUpdateMetadataPropertiesRequest(NationalInstruments.Skyline.MessageBus.GenericMessage message) : base(message)
		{ }

		/// <summary>
		/// expectedRevision is nullable, so a caller can leave it as null instead of giving a
		/// revision number; replaceExisting and the dictionary are stored as given.
		/// </summary>
		public FileUpdateMetadataPropertiesRequest(String id, Boolean replaceExisting, Dictionary<String, String> properties, Int32? expectedRevision, String workspace) 
			: base(FileUpdateMetadataPropertiesRequest.Name, "application/json", RoutingParam)
		{
			this.Id = id;
			this.ReplaceExisting = replaceExisting;
			this.Properties = properties;
			this.ExpectedRevision = expectedRevision;
			this.Workspace = workspace;
		}


		/// <summary>
		/// Converters used for this request's body in both directions.
		/// </summary>
		private static readonly JsonConverter[] _converters = DefaultConverters;

		[JsonIgnore]
		public String Id 
		{
			get 
			{
				return MessageBody.Id;
			}
			set
			{
				MessageBody.Id = value;
			}
		}

		[JsonIgnore]
		public Boolean ReplaceExisting 
		{
			get 
			{
				return MessageBody.ReplaceExisting;
			}
			set
			{
				MessageBody.ReplaceExisting = value;
			}
		}

		[JsonIgnore]
		public Dictionary<String, String> Properties 
		{
			get 
			{
				return MessageBody.Properties;
			}
			set
			{
				MessageBody.Properties = value;
			}
		}

		/// <summary>
		/// Forwards the nullable revision unchanged; null stays null in the body and is written as
		/// JSON null under the default Newtonsoft settings.
		/// </summary>
		[JsonIgnore]
		public Int32? ExpectedRevision 
		{
			get 
			{
				return MessageBody.ExpectedRevision;
			}
			set
			{
				MessageBody.ExpectedRevision = value;
			}
		}

		[JsonIgnore]
		public String Workspace 
		{
			get 
			{
				return MessageBody.Workspace;
			}
			set
			{
				MessageBody.Workspace = value;
			}
		}

		/// <summary>
		/// Cached request body, built on first access from the body text or as an empty default.
		/// </summary>
		private FileUpdateMetadataPropertiesRequestBody _body;

		[JsonIgnore]
		private FileUpdateMetadataPropertiesRequestBody MessageBody
		{
			get
			{
				if (_body == null)
				{
					var bodyText = this.BodyString;
					_body = string.IsNullOrEmpty(bodyText) ? new FileUpdateMetadataPropertiesRequestBody() : JsonConvert.DeserializeObject<FileUpdateMetadataPropertiesRequestBody>(bodyText, _converters);
				}
				return _body;
			}
		}

		protected override byte[] GetMessageBodyAsBytes() 
		{
			return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
		}
		
		/// <summary>
		/// Converts the five-field body between the default and LabVIEW JSON encodings in place.
		/// </summary>
		public static void ToLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
		{
			var body = JsonConvert.DeserializeObject<FileUpdateMetadataPropertiesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
		}

		public static void FromLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
		{
			var body = JsonConvert.DeserializeObject<FileUpdateMetadataPropertiesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
		}

		/// <summary>
		/// Null values format as empty text, so a missing ExpectedRevision logs as
		/// "ExpectedRevision= | ".
		/// </summary>
		public String GetBodyLogString()
		{
			return String.Empty
				+ String.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id)
				+ String.Format(CultureInfo.InvariantCulture, "ReplaceExisting={0} | ", ReplaceExisting)
				+ String.Format(CultureInfo.InvariantCulture, "Properties.Count={0} | ", Properties.Count)
				+ String.Format(CultureInfo.InvariantCulture, "ExpectedRevision={0} | ", ExpectedRevision)
				+ String.Format(CultureInfo.InvariantCulture, "Workspace={0} | ", Workspace);
		}
	}


	[NationalInstruments.Skyline.MessageBus.Message(Name = FileUpdateMetadataPropertiesResponse.Name)]
	public class FileUpdateMetadataPropertiesResponse : NationalInstruments.Skyline.MessageBus.ResponseMessage
	{
		public const String Name = "FileUpdateMetadataPropertiesResponse";

		public FileUpdateMetadataPropertiesResponse(NationalInstruments.Skyline.MessageBus.GenericMessage message) : base(message)
		{ }

		/// <summary>
		/// Success reply whose body carries the file's metadata object.
		/// </summary>
		public FileUpdateMetadataPropertiesResponse(NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, FileIngestionMetadata metadata) 
			: base(FileUpdateMetadataPropertiesResponse.Name, "application/json", routingSource.ReplyTo)
		{
			CorrelationId = routingSource.CorrelationId;

			this.Metadata = metadata;
		}

		public FileUpdateMetadataPropertiesResponse(NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, NationalInstruments.Skyline.MessageBus.Error error) 
			: base(FileUpdateMetadataPropertiesResponse.Name, "application/json", routingSource.ReplyTo)
		{
			CorrelationId = routingSource.CorrelationId;
			Error = error;

		}


		/// <summary>
		/// Converters that also apply to the nested FileIngestionMetadata when the body is parsed
		/// or written.
		/// </summary>
		private static readonly JsonConverter[] _converters = DefaultConverters;

		[JsonIgnore]
		public FileIngestionMetadata Metadata 
		{
			get 
			{
				return MessageBody.Metadata;
			}
			set
			{
				MessageBody.Metadata = value;
			}
		}

		/// <summary>
		/// Cached response body, which holds the single metadata field.
		/// </summary>
		private FileUpdateMetadataPropertiesResponseBody _body;

		[JsonIgnore]
		private FileUpdateMetadataPropertiesResponseBody MessageBody
		{
			get
			{
				if (_body == null)
				{
					var bodyText = this.BodyString;
					_body = string.IsNullOrEmpty(bodyText) ? new FileUpdateMetadataPropertiesResponseBody() : JsonConvert.DeserializeObject<FileUpdateMetadataPropertiesResponseBody>(bodyText, _converters);
				}
				return _body;
			}
		}

		protected override byte[] GetMessageBodyAsBytes() 
		{
			return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
		}
		
		/// <summary>
		/// The whole nested metadata object is parsed and rewritten as part of each conversion.
		/// </summary>
		public static void ToLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
		{
			var body = JsonConvert.DeserializeObject<FileUpdateMetadataPropertiesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
		}

		public static void FromLv(NationalInstruments.Skyline.MessageBus.GenericMessage generic)
		{
			var body = JsonConvert.DeserializeObject<FileUpdateMetadataPropertiesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
		}

		/// <summary>
		/// Metadata is formatted through its ToString result inside the single "Metadata= | "
		/// segment.
		/// </summary>
		public String GetBodyLogString()
		{
			return String.Empty
				+ String.Format(CultureInfo.InvariantCulture, "Metadata={0} | ", Metadata);
		}
	}


	//------------Custom Type Definitions
	public class FileIngestionMetadata
	{
		/// <summary>
		/// Key under which the string constructor stores the application name in Properties.
		/// </summary>
		public const String ApplicationNameProperty = "App";

		/// <summary>
		/// Marks this overload for Newtonsoft, so deserialization does not pick the string
		/// constructor; Properties stays null unless the JSON supplies it.
		/// </summary>
		[Newtonsoft.Json.JsonConstructor]
		public FileIngestionMetadata()
		{
		}

		/// <summary>
		/// Held as a string in C#, but the MongoDB driver stores it as an ObjectId document key, so
		/// the value must be a valid ObjectId string for BSON writes.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("id")]
		[MongoDB.Bson.Serialization.Attributes.BsonId]
		[MongoDB.Bson.Serialization.Attributes.BsonRepresentation(MongoDB.Bson.BsonType.ObjectId)]
		public System.String Id  
		{ 
			get; 
			set; 
		}

		[Newtonsoft.Json.JsonProperty("size")]
		public System.Int32 Size  
		{ 
			get; 
			set; 
		}

		[Newtonsoft.Json.JsonProperty("created")]
		public System.DateTime Created  
		{ 
			get; 
			set; 
		}

		[Newtonsoft.Json.JsonProperty("serviceGroup")]
		public System.String ServiceGroup  
		{ 
			get; 
			set; 
		}

		[Newtonsoft.Json.JsonProperty("workspace")]
		public System.String Workspace  
		{ 
			get; 
			set; 
		}

		[Newtonsoft.Json.JsonProperty("properties")]
		public System.Collections.Generic.Dictionary<System.String, System.String> Properties  
		{ 
			get; 
			set; 
		}

		[Newtonsoft.Json.JsonProperty("size64")]
		public System.Int64 Size64  
		{ 
			get; 
			set; 
		}

		/// <summary>
		/// Kept as a plain integer; the shown code does not compare it with ExpectedRevision.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("metaDataRevision")]
		public System.Int32 MetaDataRevision  
		{ 
			get; 
			set; 
		}

		[Newtonsoft.Json.JsonProperty("lastUpdatedTimestamp")]
		public System.DateTime LastUpdatedTimestamp  
		{ 
			get; 
			set; 
		}

		/// <summary>
		/// Seeds Properties with a single entry; for example, "Viewer" gives {"App": "Viewer"}. The
		/// other fields keep their defaults.
		/// </summary>
		public FileIngestionMetadata(string applicationName)
		{
			this.Properties = new System.Collections.Generic.Dictionary<string, string>
			{
				{ApplicationNameProperty , applicationName },
			};
		}

		/// <summary>
		/// Creates the dictionary if it is absent, then assigns through the indexer, so a duplicate
		/// key overwrites the old value instead of throwing; a null key throws
		/// ArgumentNullException.
		/// </summary>
		public void AddProperty(string property, string value)
		{
			if (this.Properties == null)
			{
				this.Properties = new System.Collections.Generic.Dictionary<string, string>();
			}

			this.Properties[property] = value;
		}

		/// <summary>
		/// Builds a request with notifyComplete set to true and with id and workspace null, then
		/// replaces the routing key so the request targets a chosen FileIngestion variant.
		/// </summary>
		public static FileSendRequest CreateFileSendRequest(System.Collections.Generic.Dictionary<string, string> properties, string variant)
		{
			var req = new FileSendRequest(properties, true, null, null);
			string routingKeyVariant = NationalInstruments.Skyline.MessageBus.MessageService.GetFullName("FileIngestion", variant);
			// The key is built from three parts joined by dots; if GetFullName returns F, the key
			// is "Skyline.F." followed by the request's MessageName.
			req.Header.RoutingKey = string.Join(".", new string[] { "Skyline", routingKeyVariant, req.MessageName });
			return req;
		}
	}


	/// <summary>
	/// Key, value and operator triple whose lowercase JSON names form the wire contract.
	/// </summary>
	public class StringQueryEntry
	{
		[Newtonsoft.Json.JsonConstructor]
		public StringQueryEntry()
		{
		}

		[Newtonsoft.Json.JsonProperty("key")]
		public System.String Key  
		{ 
			get; 
			set; 
		}

		[Newtonsoft.Json.JsonProperty("value")]
		public System.String Value  
		{ 
			get; 
			set; 
		}

		[Newtonsoft.Json.JsonProperty("operation")]
		public NationalInstruments.Skyline.FileIngestion.FileIngestionMessages.QueryOperator Operation  
		{ 
			get; 
			set; 
		}
	}


	/// <summary>
	/// Carries both a 32-bit and a 64-bit value under separate JSON names; both default to 0 and
	/// both are always serialized.
	/// </summary>
	public class IntQueryEntry
	{
		[Newtonsoft.Json.JsonConstructor]
		public IntQueryEntry()
		{
		}

		[Newtonsoft.Json.JsonProperty("key")]
		public System.String Key  
		{ 
			get; 
			set; 
		}

		[Newtonsoft.Json.JsonProperty("value")]
		public System.Int32 Value  
		{ 
			get; 
			set; 
		}

		[Newtonsoft.Json.JsonProperty("operation")]
		public NationalInstruments.Skyline.FileIngestion.FileIngestionMessages.QueryOperator Operation  
		{ 
			get; 
			set; 
		}

		[Newtonsoft.Json.JsonProperty("value64")]
		public System.Int64 Value64  
		{ 
			get; 
			set; 
		}
	}


	/// <summary>
	/// Date form of the query triple, in which Value is a DateTime written by Newtonsoft's date
	/// handling.
	/// </summary>
	public class DateQueryEntry
	{
		[Newtonsoft.Json.JsonConstructor]
		public DateQueryEntry()
		{
		}

		[Newtonsoft.Json.JsonProperty("key")]
		public System.String Key  
		{ 
			get; 
			set; 
		}

		[Newtonsoft.Json.JsonProperty("value")]
		public System.DateTime Value  
		{ 
			get; 
			set; 
		}

		[Newtonsoft.Json.JsonProperty("operation")]
		public NationalInstruments.Skyline.FileIngestion.FileIngestionMessages.QueryOperator Operation  
		{ 
			get; 
			set; 
		}
	}


	/// <summary>
	/// Body type that pairs an ObjectId-mapped id with a packet size limit.
	/// </summary>
	public class FileReceiveRoutedMessageBody
	{
		public FileReceiveRoutedMessageBody()
		{
		}

		[Newtonsoft.Json.JsonProperty("id")]
		[MongoDB.Bson.Serialization.Attributes.BsonId]
		[MongoDB.Bson.Serialization.Attributes.BsonRepresentation(MongoDB.Bson.BsonType.ObjectId)]
		public System.String Id  
		{ 
			get; 
			set; 
		}

		[Newtonsoft.Json.JsonProperty("maxPacketSize")]
		public System.Int32 MaxPacketSize  
		{ 
			get; 
			set; 
		}
	}


	/// <summary>
	/// The JSON names here are what FileSendRequest actually sends; the message's forwarding
	/// properties are ignored during serialization.
	/// </summary>
	public class FileSendRequestBody
	{
		public FileSendRequestBody()
		{
		}

		[Newtonsoft.Json.JsonProperty("properties")]
		public System.Collections.Generic.Dictionary<System.String, System.String> Properties  
		{ 
			get; 
			set; 
		}

		[Newtonsoft.Json.JsonProperty("notifyComplete")]
		public System.Boolean NotifyComplete  
		{ 
			get; 
			set; 
		}

		/// <summary>
		/// This id is null in requests built by CreateFileSendRequest and is then written as JSON
		/// null.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("id")]
		[MongoDB.Bson.Serialization.Attributes.BsonId]
		[MongoDB.Bson.Serialization.Attributes.BsonRepresentation(MongoDB.Bson.BsonType.ObjectId)]
		public System.String Id  
		{ 
			get; 
			set; 
		}

		[Newtonsoft.Json.JsonProperty("workspace")]
		public System.String Workspace  
		{ 
			get; 
			set; 
		}
	}


	public class FileSendResponseBody
	{
		public FileSendResponseBody()
		{
		}

		[Newtonsoft.Json.JsonProperty("id")]
		[MongoDB.Bson.Serialization.Attributes.BsonId]
		[MongoDB.Bson.Serialization.Attributes.BsonRepresentation(MongoDB.Bson.BsonType.ObjectId)]
		public System.String Id  
		{ 
			get; 
			set; 
		}
	}


	/// <summary>
	/// Body behind FileUpdateMetadataPropertiesRequest, holding the five fields its constructor
	/// sets.
	/// </summary>
	public class FileUpdateMetadataPropertiesRequestBody
	{
		public FileUpdateMetadataPropertiesRequestBody()
		{
		}

		[Newtonsoft.Json.JsonProperty("id")]
		[MongoDB.Bson.Serialization.Attributes.BsonId]
		[MongoDB.Bson.Serialization.Attributes.BsonRepresentation(MongoDB.Bson.BsonType.ObjectId)]
		public System.String Id  
		{ 
			get; 
			set; 
		}

		[Newtonsoft.Json.JsonProperty("replaceExisting")]
		public System.Boolean ReplaceExisting  
		{ 
			get; 
			set; 
		}

		[Newtonsoft.Json.JsonProperty("properties")]
		public System.Collections.Generic.Dictionary<System.String, System.String> Properties  
		{ 
			get; 
			set; 
		}

		/// <summary>
		/// Nullable so that an absent revision can be told apart from revision 0.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("expectedRevision")]
		public System.Nullable<System.Int32> ExpectedRevision  
		{ 
			get; 
			set; 
		}

		[Newtonsoft.Json.JsonProperty("workspace")]
		public System.String Workspace  
		{ 
			get; 
			set; 
		}
	}


	/// <summary>
	/// Wraps the metadata under the "metadata" JSON name for FileUpdateMetadataPropertiesResponse.
	/// </summary>
	public class FileUpdateMetadataPropertiesResponseBody
	{
		public FileUpdateMetadataPropertiesResponseBody()
		{
		}

		[Newtonsoft.Json.JsonProperty("metadata")]
		public NationalInstruments.Skyline.FileIngestion.FileIngestionMessages.FileIngestionMetadata Metadata  
		{ 
			get; 
			set; 
		}
	}


}
