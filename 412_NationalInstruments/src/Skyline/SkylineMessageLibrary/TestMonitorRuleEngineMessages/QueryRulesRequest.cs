/*
 * Defines the request and response messages for creating, updating and toggling rules, each as a
 * typed view over a JSON message body. Each message class with a body keeps a lazily built body
 * object. The first property access either deserializes the existing body text or starts an empty
 * body. Later gets and sets work on that cached object, and GetMessageBodyAsBytes serializes it
 * back to UTF-8 JSON. The static ToLv and FromLv methods rewrite a GenericMessage's body bytes in
 * place, re-encoding the same body type between the default converters and LabviewJsonConverter.
 * Requests are addressed with a fixed routing parameter, while responses reply to the sender's
 * ReplyTo address and copy its CorrelationId.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.SkylineMessageLibrary;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorRuleEngineMessages
{
	/// <summary>
	/// The attribute's Name is bound to the Name constant below, so the attribute and the constant
	/// cannot drift apart.
	/// </summary>
	[NationalInstruments.Skyline.MessageBus.Message(Name = Name)]
	public class TestMonitorRuleEngineCreateRuleRequest : NationalInstruments.Skyline.MessageBus.RequestMessage
	{
		public const string Name = "TestMonitorRuleEngineCreateRuleRequest";

		/// <summary>
		/// Passed as the routing argument of the base constructor, so every request built with the
		/// value constructor is routed by this fixed string rather than by a reply address.
		/// </summary>
		private const string RoutingParam = "TestMonitorRuleEngine";

		/// <summary>
		/// Cached body object; it stays null until MessageBody is first read, and from then on it
		/// is the single object every property reads and writes and that GetMessageBodyAsBytes
		/// serializes.
		/// </summary>
		private TestMonitorRuleEngineCreateRuleRequestBody _body;

		/// <summary>
		/// Wraps a received message; the body is not parsed here but on the first property access
		/// through MessageBody.
		/// </summary>
		public TestMonitorRuleEngineCreateRuleRequest(NationalInstruments.Skyline.MessageBus.GenericMessage message) : base(message) {}

		/// <summary>
		/// Builds an outgoing JSON request; the rule is stored through the Rule property, which
		/// creates the body object via MessageBody before the value lands in it.
		/// </summary>
		public TestMonitorRuleEngineCreateRuleRequest(
			Rule rule
		) : base(Name, "application/json", RoutingParam)
		{
			Rule = rule;
		}

		/// <summary>
		/// JsonIgnore keeps this pass-through property out of serialization of the message object
		/// itself; only the body object carries the rule into the JSON.
		/// </summary>
		[JsonIgnore]
		public Rule Rule
		{
			get { return MessageBody.Rule; }
			set { MessageBody.Rule = value; }
		}

		[JsonIgnore]
		private TestMonitorRuleEngineCreateRuleRequestBody MessageBody
		{
			get
			{
				// Parsing happens once; after the body is cached, later changes to BodyString are
				// not seen by the properties.
				if (_body == null)
				{
					var json = BodyString;
					// Missing or empty body text yields a fresh body with every field at its
					// default, so a newly built request starts empty rather than failing to parse.
					_body = string.IsNullOrEmpty(json)
						? new TestMonitorRuleEngineCreateRuleRequestBody()
						: JsonConvert.DeserializeObject<TestMonitorRuleEngineCreateRuleRequestBody>(json, _converters);
				}

				return _body;
			}
		}

		/// <summary>
		/// Serializes the cached body, so the values set through the properties since construction
		/// or parsing are what the outgoing bytes contain.
		/// </summary>
		protected override byte[] GetMessageBodyAsBytes()
		{
			return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
		}

		/// <summary>
		/// Shared by all instances; the same converter set is used for parsing in MessageBody and
		/// for serializing here, so a body is read and written in one format.
		/// </summary>
		private static readonly JsonConverter[] _converters =
			MessageBase.DefaultConverters;

		/// <summary>
		/// Converts a message body in place from the default JSON form to the LabVIEW form: decode
		/// UTF-8, deserialize with the default converters, reserialize with LabviewJsonConverter,
		/// and encode back to UTF-8.
		/// </summary>
		public static void ToLv(GenericMessage generic)
		{
			var body = JsonConvert.DeserializeObject<TestMonitorRuleEngineCreateRuleRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
			generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
		}

		/// <summary>
		/// Inverse of ToLv: parses the LabVIEW form with LabviewJsonConverter and writes the body
		/// back using the default converters.
		/// </summary>
		public static void FromLv(GenericMessage generic)
		{
			var body = JsonConvert.DeserializeObject<TestMonitorRuleEngineCreateRuleRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
			generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
		}

		/// <summary>
		/// Builds a one-line summary of the form "Rule=&lt;value&gt; | ", where the value comes
		/// from Rule's ToString and a null rule prints as nothing, giving "Rule= | ".
		/// </summary>
		public string GetBodyLogString()
		{
			var builder = string.Empty;
			builder += string.Format(CultureInfo.InvariantCulture, "Rule={0} | ", Rule);
			return builder;
		}
	}

	/// <summary>
	/// Payload for the create response; the error constructor never touches it, so Id stays unset
	/// in that case.
	/// </summary>
	public class TestMonitorRuleEngineCreateRuleResponseBody
	{
		[JsonProperty("id")]
		public string Id { get; set; }

	}

	[NationalInstruments.Skyline.MessageBus.Message(Name = Name)]
	public class TestMonitorRuleEngineCreateRuleResponse : NationalInstruments.Skyline.MessageBus.ResponseMessage
	{
		public const string Name = "TestMonitorRuleEngineCreateRuleResponse";

		private TestMonitorRuleEngineCreateRuleResponseBody _body;

		/// <summary>
		/// Wraps a received response; its body is parsed lazily on first property access, as in the
		/// request.
		/// </summary>
		public TestMonitorRuleEngineCreateRuleResponse(NationalInstruments.Skyline.MessageBus.GenericMessage message) : base(message) {}

		/// <summary>
		/// Success reply: addressed to the requester's ReplyTo and tagged with its CorrelationId so
		/// the reply can be matched to the request, then carrying the new id in the body.
		/// </summary>
		public TestMonitorRuleEngineCreateRuleResponse(
			IRoutingSource routingSource,
			string id
		) : base(Name, "application/json", routingSource.ReplyTo)
		{
			CorrelationId = routingSource.CorrelationId;
			Id = id;
		}

		/// <summary>
		/// Failure reply: same addressing and correlation as the success constructor, but it sets
		/// the base Error instead of Id and leaves the body untouched.
		/// </summary>
		public TestMonitorRuleEngineCreateRuleResponse(
			IRoutingSource routingSource,
			Error error
		) : base(Name, "application/json", routingSource.ReplyTo)
		{
			CorrelationId = routingSource.CorrelationId;
			Error = error;
		}

		[JsonIgnore]
		public string Id
		{
			get { return MessageBody.Id; }
			set { MessageBody.Id = value; }
		}

		/// <summary>
		/// Same lazy parse-or-create rule as in the request classes, with its own cache field and
		/// body type.
		/// </summary>
		[JsonIgnore]
		private TestMonitorRuleEngineCreateRuleResponseBody MessageBody
		{
			get
			{
				if (_body == null)
				{
					var json = BodyString;
					_body = string.IsNullOrEmpty(json)
						? new TestMonitorRuleEngineCreateRuleResponseBody()
						: JsonConvert.DeserializeObject<TestMonitorRuleEngineCreateRuleResponseBody>(json, _converters);
				}

				return _body;
			}
		}

		/// <summary>
		/// Serializes the cached response body with the same converters used to parse it.
		/// </summary>
		protected override byte[] GetMessageBodyAsBytes()
		{
			return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
		}

		private static readonly JsonConverter[] _converters =
			MessageBase.DefaultConverters;

		/// <summary>
		/// Same in-place conversion to the LabVIEW form as the request's ToLv, applied to the
		/// response body type.
		/// </summary>
		public static void ToLv(GenericMessage generic)
		{
			var body = JsonConvert.DeserializeObject<TestMonitorRuleEngineCreateRuleResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
			generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
		}

		/// <summary>
		/// Same in-place conversion back from the LabVIEW form as the request's FromLv, applied to
		/// the response body type.
		/// </summary>
		public static void FromLv(GenericMessage generic)
		{
			var body = JsonConvert.DeserializeObject<TestMonitorRuleEngineCreateRuleResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
			generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
		}

		/// <summary>
		/// Logs only the id, so a null id gives "Id= | "; Error is not part of this summary.
		/// </summary>
		public string GetBodyLogString()
		{
			var builder = string.Empty;
			builder += string.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id);
			return builder;
		}
	}

	/// <summary>
	/// Body of an update request: the rule id and updates plus filter lists, condition,
	/// notification strategies, display and template text, properties and keywords, each mapped to
	/// a camelCase JSON name.
	/// </summary>
	public class TestMonitorRuleEngineUpdateRuleRequestBody
	{
		[JsonProperty("id")]
		public string Id { get; set; }

		[JsonProperty("updates")]
		public Updates Updates { get; set; }

		[JsonProperty("startedAtQuery")]
		public List<TimeQuery> StartedAtQuery { get; set; }

		[JsonProperty("updatedAtQuery")]
		public List<TimeQuery> UpdatedAtQuery { get; set; }

		[JsonProperty("programNames")]
		public List<string> ProgramNames { get; set; }

		[JsonProperty("ids")]
		public List<string> Ids { get; set; }

		[JsonProperty("systemIds")]
		public List<string> SystemIds { get; set; }

		[JsonProperty("operators")]
		public List<string> Operators { get; set; }

		[JsonProperty("serialNumbers")]
		public List<string> SerialNumbers { get; set; }

		[JsonProperty("fileIds")]
		public List<string> FileIds { get; set; }

		[JsonProperty("condition")]
		public Condition Condition { get; set; }

		[JsonProperty("notificationStrategyIds")]
		public List<string> NotificationStrategyIds { get; set; }

		/// <summary>
		/// Non-nullable, so an update always carries a Disabled value, and an absent one in
		/// incoming JSON leaves it at false.
		/// </summary>
		[JsonProperty("disabled")]
		public bool Disabled { get; set; }

		[JsonProperty("displayName")]
		public string DisplayName { get; set; }

		[JsonProperty("description")]
		public string Description { get; set; }

		[JsonProperty("alarmInstanceDisplayNameTemplate")]
		public string AlarmInstanceDisplayNameTemplate { get; set; }

		[JsonProperty("alarmInstanceDescriptionTemplate")]
		public string AlarmInstanceDescriptionTemplate { get; set; }

		/// <summary>
		/// Serialized as a JSON object of string keys to string values; GetBodyLogString logs only
		/// its count.
		/// </summary>
		[JsonProperty("properties")]
		public Dictionary<string, string> Properties { get; set; }

		[JsonProperty("keywords")]
		public List<string> Keywords { get; set; }

	}

	[NationalInstruments.Skyline.MessageBus.Message(Name = Name)]
	public class TestMonitorRuleEngineUpdateRuleRequest : NationalInstruments.Skyline.MessageBus.RequestMessage
	{
		public const string Name = "TestMonitorRuleEngineUpdateRuleRequest";

		private const string RoutingParam = "TestMonitorRuleEngine";

		private TestMonitorRuleEngineUpdateRuleRequestBody _body;

		public TestMonitorRuleEngineUpdateRuleRequest(NationalInstruments.Skyline.MessageBus.GenericMessage message) : base(message) {}

		/// <summary>
		/// Every field must be passed, in this order. Each argument is stored through its property,
		/// so the first assignment creates the body and all later ones fill the same cached object.
		/// </summary>
		public TestMonitorRuleEngineUpdateRuleRequest(
			string id,
			Updates updates,
			List<TimeQuery> startedAtQuery,
			List<TimeQuery> updatedAtQuery,
			List<string> programNames,
			List<string> ids,
			List<string> systemIds,
			List<string> operators,
			List<string> serialNumbers,
			List<string> fileIds,
			Condition condition,
			List<string> notificationStrategyIds,
			bool disabled,
			string displayName,
			string description,
			string alarmInstanceDisplayNameTemplate,
			string alarmInstanceDescriptionTemplate,
			Dictionary<string, string> properties,
			List<string> keywords
		) : base(Name, "application/json", RoutingParam)
		{
			Id = id;
			Updates = updates;
			StartedAtQuery = startedAtQuery;
			UpdatedAtQuery = updatedAtQuery;
			ProgramNames = programNames;
			Ids = ids;
			SystemIds = systemIds;
			Operators = operators;
			SerialNumbers = serialNumbers;
			FileIds = fileIds;
			Condition = condition;
			NotificationStrategyIds = notificationStrategyIds;
			Disabled = disabled;
			DisplayName = displayName;
			Description = description;
			AlarmInstanceDisplayNameTemplate = alarmInstanceDisplayNameTemplate;
			AlarmInstanceDescriptionTemplate = alarmInstanceDescriptionTemplate;
			Properties = properties;
			Keywords = keywords;
		}

		[JsonIgnore]
		public string Id
		{
			get { return MessageBody.Id; }
			set { MessageBody.Id = value; }
		}

		[JsonIgnore]
		public Updates Updates
		{
			get { return MessageBody.Updates; }
			set { MessageBody.Updates = value; }
		}

		[JsonIgnore]
		public List<TimeQuery> StartedAtQuery
		{
			get { return MessageBody.StartedAtQuery; }
			set { MessageBody.StartedAtQuery = value; }
		}

		[JsonIgnore]
		public List<TimeQuery> UpdatedAtQuery
		{
			get { return MessageBody.UpdatedAtQuery; }
			set { MessageBody.UpdatedAtQuery = value; }
		}

		[JsonIgnore]
		public List<string> ProgramNames
		{
			get { return MessageBody.ProgramNames; }
			set { MessageBody.ProgramNames = value; }
		}

		[JsonIgnore]
		public List<string> Ids
		{
			get { return MessageBody.Ids; }
			set { MessageBody.Ids = value; }
		}

		[JsonIgnore]
		public List<string> SystemIds
		{
			get { return MessageBody.SystemIds; }
			set { MessageBody.SystemIds = value; }
		}

		[JsonIgnore]
		public List<string> Operators
		{
			get { return MessageBody.Operators; }
			set { MessageBody.Operators = value; }
		}

		[JsonIgnore]
		public List<string> SerialNumbers
		{
			get { return MessageBody.SerialNumbers; }
			set { MessageBody.SerialNumbers = value; }
		}

		[JsonIgnore]
		public List<string> FileIds
		{
			get { return MessageBody.FileIds; }
			set { MessageBody.FileIds = value; }
		}

		[JsonIgnore]
		public Condition Condition
		{
			get { return MessageBody.Condition; }
			set { MessageBody.Condition = value; }
		}

		[JsonIgnore]
		public List<string> NotificationStrategyIds
		{
			get { return MessageBody.NotificationStrategyIds; }
			set { MessageBody.NotificationStrategyIds = value; }
		}

		[JsonIgnore]
		public bool Disabled
		{
			get { return MessageBody.Disabled; }
			set { MessageBody.Disabled = value; }
		}

		[JsonIgnore]
		public string DisplayName
		{
			get { return MessageBody.DisplayName; }
			set { MessageBody.DisplayName = value; }
		}

		[JsonIgnore]
		public string Description
		{
			get { return MessageBody.Description; }
			set { MessageBody.Description = value; }
		}

		[JsonIgnore]
		public string AlarmInstanceDisplayNameTemplate
		{
			get { return MessageBody.AlarmInstanceDisplayNameTemplate; }
			set { MessageBody.AlarmInstanceDisplayNameTemplate = value; }
		}

		[JsonIgnore]
		public string AlarmInstanceDescriptionTemplate
		{
			get { return MessageBody.AlarmInstanceDescriptionTemplate; }
			set { MessageBody.AlarmInstanceDescriptionTemplate = value; }
		}

		[JsonIgnore]
		public Dictionary<string, string> Properties
		{
			get { return MessageBody.Properties; }
			set { MessageBody.Properties = value; }
		}

		[JsonIgnore]
		public List<string> Keywords
		{
			get { return MessageBody.Keywords; }
			set { MessageBody.Keywords = value; }
		}

		/// <summary>
		/// Same lazy parse-or-create pattern; reading any single property of a received update
		/// request triggers the full body parse.
		/// </summary>
		[JsonIgnore]
		private TestMonitorRuleEngineUpdateRuleRequestBody MessageBody
		{
			get
			{
				if (_body == null)
				{
					var json = BodyString;
					_body = string.IsNullOrEmpty(json)
						? new TestMonitorRuleEngineUpdateRuleRequestBody()
						: JsonConvert.DeserializeObject<TestMonitorRuleEngineUpdateRuleRequestBody>(json, _converters);
				}

				return _body;
			}
		}

		protected override byte[] GetMessageBodyAsBytes()
		{
			return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
		}

		private static readonly JsonConverter[] _converters =
			MessageBase.DefaultConverters;

		/// <summary>
		/// Same in-place conversion as the create request, using the update body type so every
		/// declared update field passes through the round trip.
		/// </summary>
		public static void ToLv(GenericMessage generic)
		{
			var body = JsonConvert.DeserializeObject<TestMonitorRuleEngineUpdateRuleRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
			generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
		}

		/// <summary>
		/// Parses the LabVIEW form of the update body and rewrites it with the default converters,
		/// mirroring ToLv.
		/// </summary>
		public static void FromLv(GenericMessage generic)
		{
			var body = JsonConvert.DeserializeObject<TestMonitorRuleEngineUpdateRuleRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
			generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
		}

		/// <summary>
		/// Builds one "Name=value | " segment per field in declaration order, with values formatted
		/// under the invariant culture and nulls printed as empty.
		/// </summary>
		public string GetBodyLogString()
		{
			var builder = string.Empty;
			builder += string.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id);
			builder += string.Format(CultureInfo.InvariantCulture, "Updates={0} | ", Updates);
			builder += string.Format(CultureInfo.InvariantCulture, "StartedAtQuery={0} | ", StartedAtQuery);
			builder += string.Format(CultureInfo.InvariantCulture, "UpdatedAtQuery={0} | ", UpdatedAtQuery);
			builder += string.Format(CultureInfo.InvariantCulture, "ProgramNames={0} | ", ProgramNames);
			builder += string.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids);
			builder += string.Format(CultureInfo.InvariantCulture, "SystemIds={0} | ", SystemIds);
			builder += string.Format(CultureInfo.InvariantCulture, "Operators={0} | ", Operators);
			builder += string.Format(CultureInfo.InvariantCulture, "SerialNumbers={0} | ", SerialNumbers);
			builder += string.Format(CultureInfo.InvariantCulture, "FileIds={0} | ", FileIds);
			builder += string.Format(CultureInfo.InvariantCulture, "Condition={0} | ", Condition);
			builder += string.Format(CultureInfo.InvariantCulture, "NotificationStrategyIds={0} | ", NotificationStrategyIds);
			// Disabled prints as True or False, giving for example "Disabled=False | ".
			builder += string.Format(CultureInfo.InvariantCulture, "Disabled={0} | ", Disabled);
			builder += string.Format(CultureInfo.InvariantCulture, "DisplayName={0} | ", DisplayName);
			builder += string.Format(CultureInfo.InvariantCulture, "Description={0} | ", Description);
			builder += string.Format(CultureInfo.InvariantCulture, "AlarmInstanceDisplayNameTemplate={0} | ", AlarmInstanceDisplayNameTemplate);
			builder += string.Format(CultureInfo.InvariantCulture, "AlarmInstanceDescriptionTemplate={0} | ", AlarmInstanceDescriptionTemplate);
			// Only the entry count is logged, not keys or values. The null-conditional makes a
			// null dictionary print as "Properties.Count= | ", while two entries give
			// "Properties.Count=2 | ".
			builder += string.Format(CultureInfo.InvariantCulture, "Properties.Count={0} | ", Properties?.Count);
			builder += string.Format(CultureInfo.InvariantCulture, "Keywords={0} | ", Keywords);
			return builder;
		}
	}

	/// <summary>
	/// Empty body type; the update response carries no fields of its own.
	/// </summary>
	public class TestMonitorRuleEngineUpdateRuleResponseBody
	{
	}

	/// <summary>
	/// Declares no body wrapper, so this class sets only the reply address, the correlation and, in
	/// the failure case, Error.
	/// </summary>
	[NationalInstruments.Skyline.MessageBus.Message(Name = Name)]
	public class TestMonitorRuleEngineUpdateRuleResponse : NationalInstruments.Skyline.MessageBus.ResponseMessage
	{
		public const string Name = "TestMonitorRuleEngineUpdateRuleResponse";

		public TestMonitorRuleEngineUpdateRuleResponse(NationalInstruments.Skyline.MessageBus.GenericMessage message) : base(message) {}

		/// <summary>
		/// Success reply with no payload: only the reply address and CorrelationId are set.
		/// </summary>
		public TestMonitorRuleEngineUpdateRuleResponse(
			IRoutingSource routingSource
		) : base(Name, "application/json", routingSource.ReplyTo)
		{
			CorrelationId = routingSource.CorrelationId;
		}

		/// <summary>
		/// Failure reply: same addressing and correlation as the success constructor, plus the base
		/// Error.
		/// </summary>
		public TestMonitorRuleEngineUpdateRuleResponse(
			IRoutingSource routingSource,
			Error error
		) : base(Name, "application/json", routingSource.ReplyTo)
		{
			CorrelationId = routingSource.CorrelationId;
			Error = error;
		}
	}

	/// <summary>
	/// Toggle request body: the list of rule ids and one Disabled flag shared by the whole list.
	/// </summary>
	public class TestMonitorRuleEngineToggleRulesRequestBody
	{
		[JsonProperty("ids")]
		public List<string> Ids { get; set; }

		[JsonProperty("disabled")]
		public bool Disabled { get; set; }

	}

	[NationalInstruments.Skyline.MessageBus.Message(Name = Name)]
	public class TestMonitorRuleEngineToggleRulesRequest : NationalInstruments.Skyline.MessageBus.RequestMessage
	{
		public const string Name = "TestMonitorRuleEngineToggleRulesRequest";

		private const string RoutingParam = "TestMonitorRuleEngine";

		private TestMonitorRuleEngineToggleRulesRequestBody _body;

		public TestMonitorRuleEngineToggleRulesRequest(NationalInstruments.Skyline.MessageBus.GenericMessage message) : base(message) {}

		/// <summary>
		/// Stores both values through their properties, creating the cached body on the first
		/// assignment; a null ids list is stored as given.
		/// </summary>
		public TestMonitorRuleEngineToggleRulesRequest(
			List<string> ids,
			bool disabled
		) : base(Name, "application/json", RoutingParam)
		{
			Ids = ids;
			Disabled = disabled;
		}

		[JsonIgnore]
		public List<string> Ids
		{
			get { return MessageBody.Ids; }
			set { MessageBody.Ids = value; }
		}

		[JsonIgnore]
		public bool Disabled
		{
			get { return MessageBody.Disabled; }
			set { MessageBody.Disabled = value; }
		}

		/// <summary>
		/// Same lazy parse-or-create rule as the other request classes, using the toggle body type.
		/// </summary>
		[JsonIgnore]
		private TestMonitorRuleEngineToggleRulesRequestBody MessageBody
		{
			get
			{
				if (_body == null)
				{
					var json = BodyString;
					_body = string.IsNullOrEmpty(json)
						? new TestMonitorRuleEngineToggleRulesRequestBody()
						: JsonConvert.DeserializeObject<TestMonitorRuleEngineToggleRulesRequestBody>(json, _converters);
				}

				return _body;
			}
		}

		protected override byte[] GetMessageBodyAsBytes()
		{
			return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
		}

		private static readonly JsonConverter[] _converters =
			MessageBase.DefaultConverters;

		/// <summary>
		/// Converts the toggle request body to the LabVIEW form, with the same decode, deserialize,
		/// reserialize and encode steps as the other ToLv methods.
		/// </summary>
		public static void ToLv(GenericMessage generic)
		{
			var body = JsonConvert.DeserializeObject<TestMonitorRuleEngineToggleRulesRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
			generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
		}

		/// <summary>
		/// Converts the toggle request body back from the LabVIEW form to the default converters.
		/// </summary>
		public static void FromLv(GenericMessage generic)
		{
			var body = JsonConvert.DeserializeObject<TestMonitorRuleEngineToggleRulesRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
			generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
		}

		/// <summary>
		/// Logs Ids and then Disabled, each followed by " | ", with Disabled printed as True or
		/// False.
		/// </summary>
		public string GetBodyLogString()
		{
			var builder = string.Empty;
			builder += string.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids);
			builder += string.Format(CultureInfo.InvariantCulture, "Disabled={0} | ", Disabled);
			return builder;
		}
	}

	/// <summary>
	/// Body of the toggle response, which splits the ids into two lists under the JSON names
	/// "toggled" and "notFound".
	/// </summary>
	public class TestMonitorRuleEngineToggleRulesResponseBody
	{
		[JsonProperty("toggled")]
		public List<string> Toggled { get; set; }

		[JsonProperty("notFound")]
		public List<string> NotFound { get; set; }

	}
}
