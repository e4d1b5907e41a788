using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorRuleEngineMessages
{
	/// <summary>
	/// LabVIEW create class: Time Query
	/// </summary>
	public class TimeQuery
	{
		/// <summary>
		/// Constructor
		/// </summary>
		[JsonConstructor]
		public TimeQuery()
		{
		}

		/// <summary>
		/// LabVIEW create class property: Operation
		/// </summary>
		[JsonProperty("operation")]
		public QueryOperator Operation { get; set; }

		/// <summary>
		/// LabVIEW create class property: Comparison Value
		/// </summary>
		[JsonProperty("comparisonValue")]
		public DateTime ComparisonValue { get; set; }
	}

	/// <summary>
	/// LabVIEW create class: Status
	/// </summary>
	public class Status
	{
		/// <summary>
		/// Constructor
		/// </summary>
		[JsonConstructor]
		public Status()
		{
		}

		/// <summary>
		/// LabVIEW create class property: Status Type
		/// </summary>
		[JsonProperty("statusType")]
		public StatusType StatusType { get; set; }

		/// <summary>
		/// LabVIEW create class property: Status name
		/// </summary>
		[JsonProperty("statusName")]
		public string StatusName { get; set; }
	}

	/// <summary>
	/// LabVIEW create class: Condition
	/// </summary>
	public class Condition
	{
		/// <summary>
		/// Constructor
		/// </summary>
		[JsonConstructor]
		public Condition()
		{
		}

		/// <summary>
		/// LabVIEW create class property: Statuses
		/// </summary>
		[JsonProperty("statuses")]
		public List<Status> Statuses { get; set; }

		/// <summary>
		/// LabVIEW create class property: Keywords
		/// </summary>
		[JsonProperty("keywords")]
		public List<string> Keywords { get; set; }

		/// <summary>
		/// LabVIEW create class property: Properties
		/// </summary>
		[JsonProperty("properties")]
		public Dictionary<string, string> Properties { get; set; }
	}

	/// <summary>
	/// LabVIEW create class: Rule
	/// </summary>
	public class Rule
	{
		/// <summary>
		/// Constructor
		/// </summary>
		[JsonConstructor]
		public Rule()
		{
		}

		/// <summary>
		/// The rule's own identifier, serialized as "id"; it is separate from Ids, which is a list
		/// of values stored under "ids".
		/// </summary>
		[JsonProperty("id")]
		public string Id { get; set; }

		/// <summary>
		/// LabVIEW create class property: Started at Query
		/// </summary>
		[JsonProperty("startedAtQuery")]
		public List<TimeQuery> StartedAtQuery { get; set; }

		/// <summary>
		/// LabVIEW create class property: Updated at Query
		/// </summary>
		[JsonProperty("updatedAtQuery")]
		public List<TimeQuery> UpdatedAtQuery { get; set; }

		/// <summary>
		/// LabVIEW create class property: Program Names
		/// </summary>
		[JsonProperty("programNames")]
		public List<string> ProgramNames { get; set; }

		/// <summary>
		/// LabVIEW create class property: IDs
		/// </summary>
		[JsonProperty("ids")]
		public List<string> Ids { get; set; }

		/// <summary>
		/// LabVIEW create class property: System IDs
		/// </summary>
		[JsonProperty("systemIds")]
		public List<string> SystemIds { get; set; }

		/// <summary>
		/// LabVIEW create class property: Operators
		/// </summary>
		[JsonProperty("operators")]
		public List<string> Operators { get; set; }

		/// <summary>
		/// LabVIEW create class property: Serial Numbers
		/// </summary>
		[JsonProperty("serialNumbers")]
		public List<string> SerialNumbers { get; set; }

		/// <summary>
		/// LabVIEW create class property: File IDs
		/// </summary>
		[JsonProperty("fileIds")]
		public List<string> FileIds { get; set; }

		/// <summary>
		/// LabVIEW create class property: Condition
		/// </summary>
		[JsonProperty("condition")]
		public Condition Condition { get; set; }

		/// <summary>
		/// LabVIEW create class property: Notification Strategy IDs
		/// </summary>
		[JsonProperty("notificationStrategyIds")]
		public List<string> NotificationStrategyIds { get; set; }

		/// <summary>
		/// LabVIEW create class property: Disabled
		/// </summary>
		[JsonProperty("disabled")]
		public bool Disabled { get; set; } = false;

		/// <summary>
		/// UpdatedAt is a timestamp carried on the rule; it is a different field from
		/// UpdatedAtQuery, which holds the filter conditions on update time.
		/// </summary>
		[JsonProperty("updatedAt")]
		public DateTime UpdatedAt { get; set; }

		/// <summary>
		/// LabVIEW create class property: Display Name
		/// </summary>
		[JsonProperty("displayName")]
		public string DisplayName { get; set; }

		/// <summary>
		/// LabVIEW create class property: Description
		/// </summary>
		[JsonProperty("description")]
		public string Description { get; set; }

		/// <summary>
		/// LabVIEW create class property: Alarm Instance Display Name
		/// </summary>
		[JsonProperty("alarmInstanceDisplayNameTemplate")]
		public string AlarmInstanceDisplayNameTemplate { get; set; }

		/// <summary>
		/// LabVIEW create class property: Alarm Instance Description
		/// </summary>
		[JsonProperty("alarmInstanceDescriptionTemplate")]
		public string AlarmInstanceDescriptionTemplate { get; set; }

		/// <summary>
		/// LabVIEW create class property: Properties
		/// </summary>
		[JsonProperty("properties")]
		public Dictionary<string, string> Properties { get; set; }

		/// <summary>
		/// LabVIEW create class property: Keywords
		/// </summary>
		[JsonProperty("keywords")]
		public List<string> Keywords { get; set; }
	}

	/// <summary>
	/// LabVIEW create class: Filter Definition
	/// </summary>
	public class FilterDefinition
	{
		/// <summary>
		/// Constructor
		/// </summary>
		[JsonConstructor]
		public FilterDefinition()
		{
		}

		/// <summary>
		/// LabVIEW create class property: Filters
		/// </summary>
		[JsonProperty("filters")]
		public Filters Filters { get; set; }

		/// <summary>
		/// LabVIEW create class property: Display Name
		/// </summary>
		[JsonProperty("displayName")]
		public string DisplayName { get; set; }

		/// <summary>
		/// LabVIEW create class property: Description
		/// </summary>
		[JsonProperty("description")]
		public string Description { get; set; }

		/// <summary>
		/// LabVIEW create class property: Started at Query
		/// </summary>
		[JsonProperty("startedAtQuery")]
		public List<TimeQuery> StartedAtQuery { get; set; }

		/// <summary>
		/// LabVIEW create class property: Updated at Query
		/// </summary>
		[JsonProperty("updatedAtQuery")]
		public List<TimeQuery> UpdatedAtQuery { get; set; }

		/// <summary>
		/// LabVIEW create class property: Program Names
		/// </summary>
		[JsonProperty("programNames")]
		public List<string> ProgramNames { get; set; }

		/// <summary>
		/// LabVIEW create class property: IDs
		/// </summary>
		[JsonProperty("ids")]
		public List<string> Ids { get; set; }

		/// <summary>
		/// LabVIEW create class property: System IDs
		/// </summary>
		[JsonProperty("systemIds")]
		public List<string> SystemIds { get; set; }

		/// <summary>
		/// LabVIEW create class property: Operators
		/// </summary>
		[JsonProperty("operators")]
		public List<string> Operators { get; set; }

		/// <summary>
		/// LabVIEW create class property: Serial Numbers
		/// </summary>
		[JsonProperty("serialNumbers")]
		public List<string> SerialNumbers { get; set; }

		/// <summary>
		/// LabVIEW create class property: File IDs
		/// </summary>
		[JsonProperty("fileIds")]
		public List<string> FileIds { get; set; }

		/// <summary>
		/// LabVIEW create class property: Keywords
		/// </summary>
		[JsonProperty("keywords")]
		public List<string> Keywords { get; set; }

		/// <summary>
		/// LabVIEW create class property: Properties
		/// </summary>
		[JsonProperty("properties")]
		public Dictionary<string, string> Properties { get; set; }
	}

	/// <summary>
	/// LabVIEW create typedef: TestMonitorRuleEngineCreateRule RequestBody
	/// </summary>
	public class TestMonitorRuleEngineCreateRuleRequestBody
	{
		/// <summary>
		/// LabVIEW create class property: Rule
		/// </summary>
		[JsonProperty("rule")]
		public Rule Rule { get; set; }
	}
}
