using MongoDB.Bson;
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;


namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorRuleEngineMessages
{
	/// <summary>
	/// The field to use for the deletion Filters
	/// </summary>
	public enum DeletionOption
	{
		/// <summary>
		/// There was no deletion option specified.
		/// </summary>
		[EnumMember(Value = "NONE")]
		None = 0,

		/// <summary>
		/// Delete all instances of the alarm at the same level as the Start Alarm message
		/// </summary>
		[EnumMember(Value = "DELETE_ALL_INSTANCES")]
		DeleteAllInstances = 1,

		/// <summary>
		/// Preserve all instances of the alarm at the same level as the Start Alarm message
		/// </summary>
		[EnumMember(Value = "PRESERVE_ALL_INSTANCES")]
		PreserveAllInstances = 2,

		/// <summary>
		/// Preserve active instances of the alarm at the same level as the Start Alarm message
		/// </summary>
		[EnumMember(Value = "PRESERVE_ACTIVE_INSTANCES")]
		PreserveActiveInstances = 3
	}

	///<summary>Indicates that the DeleteAlarm messages should filter according to the value of a field.</summary>
	[Flags]
	public enum Filters
	{
		///<summary>Indicates that there are no filters.</summary>
		[EnumMember(Value = "NONE")]
		None = 0,

		///<summary>Filter by display name.</summary>
		[EnumMember(Value = "DISPLAY_NAME")]
		DisplayName = 1,

		///<summary>Filter by description.</summary>
		[EnumMember(Value = "DESCRIPTION")]
		Description = 2,

		///<summary>Filter by started at time.</summary>
		[EnumMember(Value = "STARTED_AT_QUERY")]
		StartedAtQuery = 4,

		/// <summary>
		/// Filter by updated at time.
		/// </summary>
		[EnumMember(Value = "UPDATED_AT_QUERY")]
		UpdatedAtQuery = 8,

		/// <summary>
		/// Filter by program names.
		/// </summary>
		[EnumMember(Value = "PROGRAM_NAMES")]
		ProgramNames = 16,

		/// <summary>
		/// Filter by ids.
		/// </summary>
		[EnumMember(Value = "IDS")]
		Ids = 32,

		/// <summary>
		/// Filter by system ids.
		/// </summary>
		[EnumMember(Value = "SYSTEM_IDS")]
		SystemIds = 64,

		/// <summary>
		/// Filter by operators.
		/// </summary>
		[EnumMember(Value = "OPERATORS")]
		Operators = 128,

		/// <summary>
		/// Filter by serial numbers.
		/// </summary>
		[EnumMember(Value = "SERIAL_NUMBERS")]
		SerialNumbers = 256,

		/// <summary>
		/// Filter by file ids.
		/// </summary>
		[EnumMember(Value = "FILE_IDS")]
		FileIds = 512,

		/// <summary>
		/// Filter by keyword match.
		/// </summary>
		[EnumMember(Value = "KEYWORDS_MATCH")]
		KeywordsMatch = 1024,

		/// <summary>
		/// Filter by property match.
		/// </summary>
		[EnumMember(Value = "PROPERTIES_MATCH")]
		PropertiesMatch = 2048
	}

	/// <summary>
	/// Query operator to use for the query to filter messages and return a subset
	/// </summary>
	public enum QueryOperator
	{
		///<summary>Indicates that the field should equal the value in the query</summary>
		[EnumMember(Value = "EQUAL")]
		Equal = 0,
		///<summary>Indicates that the field should not equal the value in the query</summary>
		[EnumMember(Value = "NOT_EQUAL")]
		NotEqual = 1,
		///<summary>Indicates that the field should be less than the value in the query</summary>
		[EnumMember(Value = "LESS_THAN")]
		LessThan = 2,
		///<summary>Indicates that the field should be greater than the value in the query</summary>
		[EnumMember(Value = "GREATER_THAN")]
		GreaterThan = 3,
		///<summary>Indicates that the field should be less than or equal to the value in the query</summary>
		[EnumMember(Value = "LESS_THAN_OR_EQUAL")]
		LessThanOrEqual = 4,
		///<summary>Indicates that the field should be greater than or equal to the value in the query</summary>
		[EnumMember(Value = "GREATER_THAN_OR_EQUAL")]
		GreaterThanOrEqual = 5
	}

	///<summary>Represents the status of a step or result.</summary>
	public enum StatusType
	{
		///<summary>Indicates that this result is a looping step.</summary>
		[EnumMember(Value = "LOOPING")]
		Looping = 0,

		///<summary>Indicates that this step was skipped.</summary>
		[EnumMember(Value = "SKIPPED")]
		Skipped = 1,

		///<summary>Indicates that the step has a custom status.</summary>
		[EnumMember(Value = "CUSTOM")]
		Custom = 2,

		///<summary>Indicates that the result is done, but does not have a pass, fail, skip, or looping status.</summary>
		[EnumMember(Value = "DONE")]
		Done = 3,

		///<summary>Indicates that the result was done and passed.</summary>
		[EnumMember(Value = "PASSED")]
		Passed = 4,

		///<summary>Indicates that the result was done and failed.</summary>
		[EnumMember(Value = "FAILED")]
		Failed = 5,

		///<summary>Indicates that the result is still running.</summary>
		[EnumMember(Value = "RUNNING")]
		Running = 6,

		///<summary>Indicates that the event is waiting or polling for an event.</summary>
		[EnumMember(Value = "WAITING")]
		Waiting = 7,

		///<summary>Indicates that the result was terminated.</summary>
		[EnumMember(Value = "TERMINATED")]
		Terminated = 8,

		///<summary>Indicates that a result sequence entered a non-main result's error handler.</summary>
		[EnumMember(Value = "ERRORED")]
		Errored = 9,

		///<summary>Indicates that a result was terminated because it exceeded its allowed execution time.</summary>
		[EnumMember(Value = "TIMED_OUT")]
		TimedOut = 10
	}

	///<summary>Updates that a ModifyAlarm, AlarmModified, ModifyAlarmConfiguration or AlarmConfigurationModified message can make.</summary>
	[Flags]
	public enum Updates
	{
		///<summary>Indicates that there are not updates.</summary>
		[EnumMember(Value = "NONE")]
		None = 0,

		/// <summary>
		/// Update started at query
		/// </summary>
		[EnumMember(Value = "STARTED_AT_QUERY")]
		StartedAtQuery = 1,

		/// <summary>
		/// Update updated at query
		/// </summary>
		[EnumMember(Value = "UPDATED_AT_QUERY")]
		UpdatedAtQuery = 2,

		/// <summary>
		/// Update program names
		/// </summary>
		[EnumMember(Value = "PROGRAM_NAMES")]
		ProgramNames = 4,

		/// <summary>
		/// Update result ids
		/// </summary>
		[EnumMember(Value = "IDS")]
		Ids = 8,

		/// <summary>
		/// Update system ids
		/// </summary>
		[EnumMember(Value = "SYSTEM_IDS")]
		SystemIds = 16,

		/// <summary>
		/// Update operators
		/// </summary>
		[EnumMember(Value = "OPERATORS")]
		Operators = 32,

		/// <summary>
		/// Update serial numbers
		/// </summary>
		[EnumMember(Value = "SERIAL_NUMBERS")]
		SerialNumbers = 64,

		/// <summary>
		/// Update file ids
		/// </summary>
		[EnumMember(Value = "FILE_IDS")]
		FileIds = 128,

		/// <summary>
		/// Update condition
		/// </summary>
		[EnumMember(Value = "CONDITION")]
		Condition = 256,

		///<summary>Indicates that the Alarm's Notification Configurations should be updated</summary>
		[EnumMember(Value = "NOTIFICATION_STRATEGY_IDS")]
		NotificationStrategyIds = 512,

		/// <summary>
		/// Update disabled
		/// </summary>
		[EnumMember(Value = "DISABLED")]
		Disabled = 1024,

		/// <summary>
		/// Update display name
		/// </summary>
		[EnumMember(Value = "DISPLAY_NAME")]
		DisplayName = 2048,

		/// <summary>
		/// Update description
		/// </summary>
		[EnumMember(Value = "DESCRIPTION")]
		Description = 4096,

		/// <summary>
		/// Update alarm instance display name
		/// </summary>
		[EnumMember(Value = "ALARM_INSTANCE_DISPLAY_NAME_TEMPLATE")]
		AlarmInstanceDisplayNameTemplate = 8192,

		/// <summary>
		/// Update alarm instance description
		/// </summary>
		[EnumMember(Value = "ALARM_INSTANCE_DESCRIPTION_TEMPLATE")]
		AlarmInstanceDescriptionTemplate = 16384,

		/// <summary>
		/// Update properties
		/// </summary>
		[EnumMember(Value = "PROPERTIES")]
		Properties = 32768,

		/// <summary>
		/// Update keywords.
		/// </summary>
		[EnumMember(Value = "KEYWORDS")]
		Keywords = 65536
	}
}
