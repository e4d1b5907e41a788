/*
 * Defines service-manager messages as pairs of a plain JSON body class and a message wrapper that
 * derives from RoutedMessage or BroadcastMessage. Each wrapper's public properties read and write
 * a body object that is built lazily: on first access it is parsed from the base BodyString, or
 * created empty when that string is null or empty. The same body is then serialized back to UTF-8
 * JSON whenever the base asks for the body bytes. The static ToLv and FromLv methods work on a
 * GenericMessage's raw bytes instead of an instance, re-encoding the body between the default
 * converters and LabviewJsonConverter. GetBodyLogString renders the body fields as one text line
 * for logging.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NationalInstruments.Skyline;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace  NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
	/// <summary>
	/// The Name constant feeds both the Message attribute and the base constructor, so the
	/// registered message name and the name an instance is created with are always the same string.
	/// </summary>
	[Message(Name = SvcMgrStopOneServiceRoutedMessage.Name)]
	public class SvcMgrStopOneServiceRoutedMessage : RoutedMessage
	{
		public const string Name = "SvcMgrStopOneServiceRoutedMessage";
		/// <summary>
		/// Cached body. Once it is set, later reads and writes go to this object, and BodyString is
		/// not parsed again.
		/// </summary>
		private SvcMgrStopOneServiceRoutedMessageBody _body;
		/// <summary>
		/// Taken from the inherited DefaultConverters once, when the type is initialized, and
		/// shared by every instance and both static converters of this class.
		/// </summary>
		private static readonly JsonConverter[] _converters = DefaultConverters;

		/// <summary>
		/// Wraps a received message without parsing it; the body is deserialized only when a
		/// property is first read or written.
		/// </summary>
		public SvcMgrStopOneServiceRoutedMessage(GenericMessage message)
			: base(message)
		{
		}

		/// <summary>
		/// Each property assignment below goes through MessageBody, so the first assignment creates
		/// or parses the body and the remaining ones update that same cached object.
		/// </summary>
		public SvcMgrStopOneServiceRoutedMessage(string sendTo, int processId, string serviceGuid, bool kill)
			: base(Name, "application/json", sendTo)
		{
			ProcessId = processId;
			ServiceGuid = serviceGuid;
			Kill = kill;
		}

        /// <summary>
        /// Marked JsonIgnore so Json.NET skips these forwarding properties if the wrapper itself is
        /// serialized; on the wire the value travels only inside the body JSON.
        /// </summary>
        [JsonIgnore]
        public int ProcessId
		{
			get { return MessageBody.ProcessId; }
			set { MessageBody.ProcessId = value; }
		}

        [JsonIgnore]
        public string ServiceGuid
		{
			get { return MessageBody.ServiceGuid; }
			set { MessageBody.ServiceGuid = value; }
		}

        [JsonIgnore]
        public bool Kill
		{
			get { return MessageBody.Kill; }
			set { MessageBody.Kill = value; }
		}

		/// <summary>
		/// Lazy accessor behind every public property. It is private, so callers can only reach the
		/// body through the forwarding properties.
		/// </summary>
		[JsonIgnore]
		private SvcMgrStopOneServiceRoutedMessageBody MessageBody
		{
			get
			{
				if (_body == null)
				{
					var bodyString = BodyString;
					// A null or empty body string yields a body with default values (0, null,
					// false). Any other text must parse as this body type's JSON, or JsonConvert
					// throws on the first property access.
					_body = string.IsNullOrEmpty(bodyString)
						? new SvcMgrStopOneServiceRoutedMessageBody()
						: JsonConvert.DeserializeObject<SvcMgrStopOneServiceRoutedMessageBody>(bodyString, _converters);
				}
				return _body;
			}
		}

		/// <summary>
		/// Serializes the cached body, which includes any edits made through the setters. If the
		/// body was never touched, reading MessageBody here parses BodyString first, so the output
		/// is a re-serialized copy of it.
		/// </summary>
		protected override byte[] GetMessageBodyAsBytes()
		{
			return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
		}

		/// <summary>
		/// Works on the GenericMessage in place: its bytes are decoded as UTF-8, parsed with the
		/// default converters, re-serialized with LabviewJsonConverter, and written back into
		/// BodyBytes. No wrapper instance or cached body is involved.
		/// </summary>
		public static void ToLv(GenericMessage generic)
		{
			var obj = JsonConvert.DeserializeObject<SvcMgrStopOneServiceRoutedMessageBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, LabviewJsonConverter.Instance));
		}

		/// <summary>
		/// The reverse of ToLv: parses the bytes with LabviewJsonConverter and writes them back
		/// serialized with the default converters. Applying ToLv and then FromLv gives a body
		/// re-encoded in the default form.
		/// </summary>
		public static void FromLv(GenericMessage generic)
		{
            var obj = JsonConvert.DeserializeObject<SvcMgrStopOneServiceRoutedMessageBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
			generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, _converters));
		}

		/// <summary>
		/// Each field is appended with a trailing " | ", including the last one. For example,
		/// ProcessId 42, ServiceGuid "abc" and Kill true give "ProcessId=42 | ServiceGuid=abc |
		/// Kill=True | ". A null string prints as nothing after the equals sign.
		/// </summary>
		public string GetBodyLogString()
		{
			string ret = string.Empty;
			ret += string.Format(System.Globalization.CultureInfo.InvariantCulture, "ProcessId={0} | ", ProcessId);
			ret += string.Format(System.Globalization.CultureInfo.InvariantCulture, "ServiceGuid={0} | ", ServiceGuid);
			ret += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Kill={0} | ", Kill);
			return ret;
		}
	}

    /// <summary>
    /// JSON shape of the stop-multiple broadcast body. Keys are the camelCase names in the
    /// JsonProperty attributes, and a key missing from the JSON leaves its property at its default
    /// value.
    /// </summary>
    public class SvcMgrStopMultipleServicesBroadcastBody
    {
        /// <summary>
        /// The JSON key is set explicitly, so renaming the C# property does not change the wire
        /// format.
        /// </summary>
        [JsonProperty("serviceName")]
        public string ServiceName { get; set; }

        [JsonProperty("nodeName")]
        public string NodeName { get; set; }

        [JsonProperty("kill")]
        public bool Kill { get; set; }
        
    }

	/// <summary>
	/// Same lazy-body pattern as the routed message above, but derived from BroadcastMessage. Its
	/// value constructor passes RoutingParam in place of a recipient.
	/// </summary>
	[Message(Name = SvcMgrStopMultipleServicesBroadcast.Name)]
	public class SvcMgrStopMultipleServicesBroadcast : BroadcastMessage
	{
		public const string Name = "SvcMgrStopMultipleServicesBroadcast";
		/// <summary>
		/// Passed unchanged to the base constructor by the value constructor; the wrapping
		/// constructor does not use it.
		/// </summary>
		private const string RoutingParam = "";
		private SvcMgrStopMultipleServicesBroadcastBody _body;
		private static readonly JsonConverter[] _converters = DefaultConverters;

		public SvcMgrStopMultipleServicesBroadcast(GenericMessage message)
			: base(message)
		{
		}

		/// <summary>
		/// The three assignments go through MessageBody in order, so the body is created on the
		/// first one and filled by the rest.
		/// </summary>
		public SvcMgrStopMultipleServicesBroadcast(string serviceName, string nodeName, bool kill)
			: base(Name, "application/json", RoutingParam)
		{
			ServiceName = serviceName;
			NodeName = nodeName;
			Kill = kill;
		}

        [JsonIgnore]
        public string ServiceName
		{
			get { return MessageBody.ServiceName; }
			set { MessageBody.ServiceName = value; }
		}

        [JsonIgnore]
        public string NodeName
		{
			get { return MessageBody.NodeName; }
			set { MessageBody.NodeName = value; }
		}

        [JsonIgnore]
        public bool Kill
		{
			get { return MessageBody.Kill; }
			set { MessageBody.Kill = value; }
		}

		/// <summary>
		/// Parses BodyString at most once per instance. If Json.NET returns null for the text, the
		/// null check lets the next access try parsing again.
		/// </summary>
		[JsonIgnore]
		private SvcMgrStopMultipleServicesBroadcastBody MessageBody
		{
			get
			{
				if (_body == null)
				{
					var bodyString = BodyString;
					_body = string.IsNullOrEmpty(bodyString)
						? new SvcMgrStopMultipleServicesBroadcastBody()
						: JsonConvert.DeserializeObject<SvcMgrStopMultipleServicesBroadcastBody>(bodyString, _converters);
				}
				return _body;
			}
		}

		protected override byte[] GetMessageBodyAsBytes()
		{
			return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
		}

		public static void ToLv(GenericMessage generic)
		{
			var obj = JsonConvert.DeserializeObject<SvcMgrStopMultipleServicesBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, LabviewJsonConverter.Instance));
		}

		public static void FromLv(GenericMessage generic)
		{
            var obj = JsonConvert.DeserializeObject<SvcMgrStopMultipleServicesBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
			generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, _converters));
		}

		/// <summary>
		/// Output looks like "ServiceName=a | NodeName=b | Kill=False | ", with booleans in .NET's
		/// "True"/"False" form.
		/// </summary>
		public string GetBodyLogString()
		{
			string ret = string.Empty;
			ret += string.Format(System.Globalization.CultureInfo.InvariantCulture, "ServiceName={0} | ", ServiceName);
			ret += string.Format(System.Globalization.CultureInfo.InvariantCulture, "NodeName={0} | ", NodeName);
			ret += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Kill={0} | ", Kill);
			return ret;
		}
	}

    /// <summary>
    /// Carries two strings under the keys "service" and "serviceReplyTo". Both stay null if the
    /// keys are absent.
    /// </summary>
    public class SvcMgrServiceHasShutdownBroadcastBody
    {
        [JsonProperty("service")]
        public string Service { get; set; }

        [JsonProperty("serviceReplyTo")]
        public string ServiceReplyTo { get; set; }
        
    }

	/// <summary>
	/// Broadcast wrapper for the two-field body above. Its ToLv and FromLv re-encode only those two
	/// fields, because they deserialize into the body type.
	/// </summary>
	[Message(Name = SvcMgrServiceHasShutdownBroadcast.Name)]
	public class SvcMgrServiceHasShutdownBroadcast : BroadcastMessage
	{
		public const string Name = "SvcMgrServiceHasShutdownBroadcast";
		private const string RoutingParam = "";
		private SvcMgrServiceHasShutdownBroadcastBody _body;
		private static readonly JsonConverter[] _converters = DefaultConverters;

		public SvcMgrServiceHasShutdownBroadcast(GenericMessage message)
			: base(message)
		{
		}

		/// <summary>
		/// The properties are set in the same order the body declares its fields, although
		/// serialization order follows the body class, not this order.
		/// </summary>
		public SvcMgrServiceHasShutdownBroadcast(string service, string serviceReplyTo)
			: base(Name, "application/json", RoutingParam)
		{
			Service = service;
			ServiceReplyTo = serviceReplyTo;
		}

        [JsonIgnore]
        public string Service
		{
			get { return MessageBody.Service; }
			set { MessageBody.Service = value; }
		}

        [JsonIgnore]
        public string ServiceReplyTo
		{
			get { return MessageBody.ServiceReplyTo; }
			set { MessageBody.ServiceReplyTo = value; }
		}

		[JsonIgnore]
		private SvcMgrServiceHasShutdownBroadcastBody MessageBody
		{
			get
			{
				if (_body == null)
				{
					var bodyString = BodyString;
					_body = string.IsNullOrEmpty(bodyString)
						? new SvcMgrServiceHasShutdownBroadcastBody()
						: JsonConvert.DeserializeObject<SvcMgrServiceHasShutdownBroadcastBody>(bodyString, _converters);
				}
				return _body;
			}
		}

		protected override byte[] GetMessageBodyAsBytes()
		{
			return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
		}

		public static void ToLv(GenericMessage generic)
		{
			var obj = JsonConvert.DeserializeObject<SvcMgrServiceHasShutdownBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, LabviewJsonConverter.Instance));
		}

		public static void FromLv(GenericMessage generic)
		{
            var obj = JsonConvert.DeserializeObject<SvcMgrServiceHasShutdownBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
			generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, _converters));
		}

		public string GetBodyLogString()
		{
			string ret = string.Empty;
			ret += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Service={0} | ", Service);
			ret += string.Format(System.Globalization.CultureInfo.InvariantCulture, "ServiceReplyTo={0} | ", ServiceReplyTo);
			return ret;
		}
	}

    /// <summary>
    /// Single-field body; its text travels under the JSON key "consoleWrite".
    /// </summary>
    public class SvcMgrConsoleWriteLineBroadcastBody
    {
        [JsonProperty("consoleWrite")]
        public string ConsoleWrite { get; set; }
        
    }

	[Message(Name = SvcMgrConsoleWriteLineBroadcast.Name)]
	public class SvcMgrConsoleWriteLineBroadcast : BroadcastMessage
	{
		public const string Name = "SvcMgrConsoleWriteLineBroadcast";
		private const string RoutingParam = "";
		private SvcMgrConsoleWriteLineBroadcastBody _body;
		private static readonly JsonConverter[] _converters = DefaultConverters;

		public SvcMgrConsoleWriteLineBroadcast(GenericMessage message)
			: base(message)
		{
		}

		/// <summary>
		/// Stores the text as given. A null argument stays null in the body and is written as a
		/// JSON null.
		/// </summary>
		public SvcMgrConsoleWriteLineBroadcast(string consoleWrite)
			: base(Name, "application/json", RoutingParam)
		{
			ConsoleWrite = consoleWrite;
		}

        [JsonIgnore]
        public string ConsoleWrite
		{
			get { return MessageBody.ConsoleWrite; }
			set { MessageBody.ConsoleWrite = value; }
		}

		[JsonIgnore]
		private SvcMgrConsoleWriteLineBroadcastBody MessageBody
		{
			get
			{
				if (_body == null)
				{
					var bodyString = BodyString;
					_body = string.IsNullOrEmpty(bodyString)
						? new SvcMgrConsoleWriteLineBroadcastBody()
						: JsonConvert.DeserializeObject<SvcMgrConsoleWriteLineBroadcastBody>(bodyString, _converters);
				}
				return _body;
			}
		}

		protected override byte[] GetMessageBodyAsBytes()
		{
			return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
		}

		public static void ToLv(GenericMessage generic)
		{
			var obj = JsonConvert.DeserializeObject<SvcMgrConsoleWriteLineBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, LabviewJsonConverter.Instance));
		}

		public static void FromLv(GenericMessage generic)
		{
            var obj = JsonConvert.DeserializeObject<SvcMgrConsoleWriteLineBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
			generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, _converters));
		}

		public string GetBodyLogString()
		{
			string ret = string.Empty;
			ret += string.Format(System.Globalization.CultureInfo.InvariantCulture, "ConsoleWrite={0} | ", ConsoleWrite);
			return ret;
		}
	}

    /// <summary>
    /// Single-field body carrying the requesting node's name under "requestingNodeName".
    /// </summary>
    public class SvcMgrReportServicesRequestBroadcastBody
    {
        [JsonProperty("requestingNodeName")]
        public string RequestingNodeName { get; set; }
        
    }

	[Message(Name = SvcMgrReportServicesRequestBroadcast.Name)]
	public class SvcMgrReportServicesRequestBroadcast : BroadcastMessage
	{
		public const string Name = "SvcMgrReportServicesRequestBroadcast";
		private const string RoutingParam = "";
		private SvcMgrReportServicesRequestBroadcastBody _body;
		private static readonly JsonConverter[] _converters = DefaultConverters;

		public SvcMgrReportServicesRequestBroadcast(GenericMessage message)
			: base(message)
		{
		}

		/// <summary>
		/// Sets the only field; any other body state comes from the lazily created default body.
		/// </summary>
		public SvcMgrReportServicesRequestBroadcast(string requestingNodeName)
			: base(Name, "application/json", RoutingParam)
		{
			RequestingNodeName = requestingNodeName;
		}

        [JsonIgnore]
        public string RequestingNodeName
		{
			get { return MessageBody.RequestingNodeName; }
			set { MessageBody.RequestingNodeName = value; }
		}

		[JsonIgnore]
		private SvcMgrReportServicesRequestBroadcastBody MessageBody
		{
			get
			{
				if (_body == null)
				{
					var bodyString = BodyString;
					_body = string.IsNullOrEmpty(bodyString)
						? new SvcMgrReportServicesRequestBroadcastBody()
						: JsonConvert.DeserializeObject<SvcMgrReportServicesRequestBroadcastBody>(bodyString, _converters);
				}
				return _body;
			}
		}

		protected override byte[] GetMessageBodyAsBytes()
		{
			return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
		}

		public static void ToLv(GenericMessage generic)
		{
			var obj = JsonConvert.DeserializeObject<SvcMgrReportServicesRequestBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, LabviewJsonConverter.Instance));
		}

		public static void FromLv(GenericMessage generic)
		{
            var obj = JsonConvert.DeserializeObject<SvcMgrReportServicesRequestBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
			generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, _converters));
		}

		public string GetBodyLogString()
		{
			string ret = string.Empty;
			ret += string.Format(System.Globalization.CultureInfo.InvariantCulture, "RequestingNodeName={0} | ", RequestingNodeName);
			return ret;
		}
	}

    /// <summary>
    /// Response body pairing a node name with a list of ServiceInstanceBase objects. How each
    /// element is written depends on the converters in use.
    /// </summary>
    public class SvcMgrReportServicesResponseBroadcastBody
    {
        [JsonProperty("nodeName")]
        public string NodeName { get; set; }

        /// <summary>
        /// Left null when "services" is absent from the JSON, so readers of Services must allow for
        /// null as well as for an empty list.
        /// </summary>
        [JsonProperty("services")]
        public List<ServiceInstanceBase> Services { get; set; }
        
    }

	[Message(Name = SvcMgrReportServicesResponseBroadcast.Name)]
	public class SvcMgrReportServicesResponseBroadcast : BroadcastMessage
	{
		public const string Name = "SvcMgrReportServicesResponseBroadcast";
		private const string RoutingParam = "";
		private SvcMgrReportServicesResponseBroadcastBody _body;
		private static readonly JsonConverter[] _converters = DefaultConverters;

		public SvcMgrReportServicesResponseBroadcast(GenericMessage message)
			: base(message)
		{
		}

		/// <summary>
		/// The caller's list object itself is stored in the body, so changes made to it after
		/// construction are included when the body is later serialized.
		/// </summary>
		public SvcMgrReportServicesResponseBroadcast(string nodeName, List<ServiceInstanceBase> services)
			: base(Name, "application/json", RoutingParam)
		{
			NodeName = nodeName;
			Services = services;
		}

        [JsonIgnore]
        public string NodeName
		{
			get { return MessageBody.NodeName; }
			set { MessageBody.NodeName = value; }
		}

        [JsonIgnore]
        public List<ServiceInstanceBase> Services
		{
			get { return MessageBody.Services; }
			set { MessageBody.Services = value; }
		}

		[JsonIgnore]
		private SvcMgrReportServicesResponseBroadcastBody MessageBody
		{
			get
			{
				if (_body == null)
				{
					var bodyString = BodyString;
					_body = string.IsNullOrEmpty(bodyString)
						? new SvcMgrReportServicesResponseBroadcastBody()
						: JsonConvert.DeserializeObject<SvcMgrReportServicesResponseBroadcastBody>(bodyString, _converters);
				}
				return _body;
			}
		}

		protected override byte[] GetMessageBodyAsBytes()
		{
			return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
		}

		public static void ToLv(GenericMessage generic)
		{
			var obj = JsonConvert.DeserializeObject<SvcMgrReportServicesResponseBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, LabviewJsonConverter.Instance));
		}

		public static void FromLv(GenericMessage generic)
		{
            var obj = JsonConvert.DeserializeObject<SvcMgrReportServicesResponseBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
			generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, _converters));
		}

		/// <summary>
		/// Services is formatted through List's ToString, so the log shows the list's type name and
		/// not its elements.
		/// </summary>
		public string GetBodyLogString()
		{
			string ret = string.Empty;
			ret += string.Format(System.Globalization.CultureInfo.InvariantCulture, "NodeName={0} | ", NodeName);
			ret += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Services={0} | ", Services);
			return ret;
		}
	}

    /// <summary>
    /// Start-services body: two flag and list pairs, one for nodes and one for services, plus an
    /// instance count.
    /// </summary>
    public class SvcMgrStartServicesBroadcastBody
    {
        [JsonProperty("allNodes")]
        public bool AllNodes { get; set; }

        [JsonProperty("nodeNames")]
        public List<string> NodeNames { get; set; }

        [JsonProperty("allServices")]
        public bool AllServices { get; set; }

        [JsonProperty("serviceNames")]
        public List<string> ServiceNames { get; set; }

        /// <summary>
        /// An int on the wire, defaulting to 0 when the key is missing.
        /// </summary>
        [JsonProperty("instanceCount")]
        public int InstanceCount { get; set; }
    }

	[Message(Name = SvcMgrStartServicesBroadcast.Name)]
	public class SvcMgrStartServicesBroadcast : BroadcastMessage
	{
		public const string Name = "SvcMgrStartServicesBroadcast";
		private const string RoutingParam = "";
		private SvcMgrStartServicesBroadcastBody _body;
		private static readonly JsonConverter[] _converters = DefaultConverters;

		public SvcMgrStartServicesBroadcast(GenericMessage message)
			: base(message)
		{
		}

		/// <summary>
		/// All five values go straight into the body. The constructor does not check the flags
		/// against the lists, so any combination, including null lists, is serialized as given.
		/// </summary>
		public SvcMgrStartServicesBroadcast(bool allNodes, List<string> nodeNames, bool allServices, List<string> serviceNames, int instanceCount)
			: base(Name, "application/json", RoutingParam)
		{
			AllNodes = allNodes;
			NodeNames = nodeNames;
			AllServices = allServices;
			ServiceNames = serviceNames;
			InstanceCount = instanceCount;
		}

        [JsonIgnore]
        public bool AllNodes
		{
			get { return MessageBody.AllNodes; }
			set { MessageBody.AllNodes = value; }
		}

        [JsonIgnore]
        public List<string> NodeNames
		{
			get { return MessageBody.NodeNames; }
			set { MessageBody.NodeNames = value; }
		}

        [JsonIgnore]
        public bool AllServices
		{
			get { return MessageBody.AllServices; }
			set { MessageBody.AllServices = value; }
		}

        [JsonIgnore]
        public List<string> ServiceNames
		{
			get { return MessageBody.ServiceNames; }
			set { MessageBody.ServiceNames = value; }
		}

        [JsonIgnore]
        public int InstanceCount
		{
			get { return MessageBody.InstanceCount; }
			set { MessageBody.InstanceCount = value; }
		}

		/// <summary>
		/// Same parse-once accessor as the other wrappers. A malformed or mistyped value, such as a
		/// non-numeric instanceCount, makes the first property access throw.
		/// </summary>
		[JsonIgnore]
		private SvcMgrStartServicesBroadcastBody MessageBody
		{
			get
			{
				if (_body == null)
				{
					var bodyString = BodyString;
					_body = string.IsNullOrEmpty(bodyString)
						? new SvcMgrStartServicesBroadcastBody()
						: JsonConvert.DeserializeObject<SvcMgrStartServicesBroadcastBody>(bodyString, _converters);
				}
				return _body;
			}
		}

		protected override byte[] GetMessageBodyAsBytes()
		{
			return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
		}

		public static void ToLv(GenericMessage generic)
		{
			var obj = JsonConvert.DeserializeObject<SvcMgrStartServicesBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, LabviewJsonConverter.Instance));
		}

		public static void FromLv(GenericMessage generic)
		{
            var obj = JsonConvert.DeserializeObject<SvcMgrStartServicesBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
			generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, _converters));
		}

		/// <summary>
		/// The two lists print as their type name, like Services above. For example: "AllNodes=True
		/// | NodeNames=System.Collections.Generic.List`1[System.String] | ...".
		/// </summary>
		public string GetBodyLogString()
		{
			string ret = string.Empty;
			ret += string.Format(System.Globalization.CultureInfo.InvariantCulture, "AllNodes={0} | ", AllNodes);
			ret += string.Format(System.Globalization.CultureInfo.InvariantCulture, "NodeNames={0} | ", NodeNames);
			ret += string.Format(System.Globalization.CultureInfo.InvariantCulture, "AllServices={0} | ", AllServices);
			ret += string.Format(System.Globalization.CultureInfo.InvariantCulture, "ServiceNames={0} | ", ServiceNames);
			ret += string.Format(System.Globalization.CultureInfo.InvariantCulture, "InstanceCount={0} | ", InstanceCount);
			return ret;
		}
	}

    /// <summary>
    /// Body with a single "serviceName" key. Nothing in this namespace wraps or reads it.
    /// </summary>
    public class SvcMgrGetServiceGroupsRequestBody
    {
        [JsonProperty("serviceName")]
        public string ServiceName { get; set; }
        
    }
}
