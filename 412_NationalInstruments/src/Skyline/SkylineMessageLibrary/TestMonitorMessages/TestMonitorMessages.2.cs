using MongoDB.Bson;
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
	/// <summary>
	/// The field of a path that allows sorting on.
	/// </summary>
	public enum PathField
	{
		/// <summary>
		/// The Path id field.
		/// </summary>
		[EnumMember(Value = "ID")]
		Id = 0,

		/// <summary>
		/// The Path program name field.
		/// </summary>
		[EnumMember(Value = "PROGRAM_NAME")]
		ProgramName = 1,

		/// <summary>
		/// The Path part number field.
		/// </summary>
		[EnumMember(Value = "PART_NUMBER")]
		PartNumber = 2,

		/// <summary>
		/// The Path path field
		/// </summary>
		[EnumMember(Value = "PATH")]
		Path = 3,

		/// <summary>
		/// The Path path names field
		/// </summary>
		[EnumMember(Value = "PATH_NAMES")]
		PathNames = 4,

		/// <summary>
		/// The Path inputs field
		/// </summary>
		[EnumMember(Value = "INPUTS")]
		Inputs = 5,

		/// <summary>
		/// The Path outputs field
		/// </summary>
		[EnumMember(Value = "OUTPUTS")]
		Outputs = 6,
		
		/// <summary>
		/// The Path measurements field
		/// </summary>
		[EnumMember(Value = "MEASUREMENTS")]
		Measurements = 7
	}

	/// <summary>
	/// The field of a product that allows sorting on.
	/// </summary>
	public enum ProductField
	{
		/// <summary>
		/// The product id.
		/// </summary>
		[EnumMember(Value = "ID")]
		Id = 0,

		/// <summary>
		/// The product part number.
		/// </summary>
		[EnumMember(Value = "PART_NUMBER")]
		PartNumber = 1,

		/// <summary>
		/// The product name.
		/// </summary>
		[EnumMember(Value = "NAME")]
		Name = 2,

		/// <summary>
		/// The product family.
		/// </summary>
		[EnumMember(Value = "FAMILY")]
		Family = 3,

		/// <summary>
		/// The time the product was last updated.
		/// </summary>
		[EnumMember(Value = "UPDATED_AT")]
		UpdatedAt = 4,

		/// <summary>
		/// The product keywords.
		/// </summary>
		[EnumMember(Value = "KEYWORDS")]
		Keywords = 5,

		/// <summary>
		/// The product properties.
		/// </summary>
		[EnumMember(Value = "PROPERTIES")]
		Properties = 6,

		/// <summary>
		/// The product file ids.
		/// </summary>
		[EnumMember(Value = "FILE_IDS")]
		FileIds = 7
	}

	/// <summary>
	/// The comparison operator to apply with the value in a query.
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

	/// <summary>
	/// The field of a result that allows sorting on.
	/// </summary>
	public enum ResultField
	{
		/// <summary>
		/// The result id.
		/// </summary>
		[EnumMember(Value = "ID")]
		Id = 0,

		/// <summary>
		/// The result status.
		/// </summary>
		[EnumMember(Value = "STATUS")]
		Status = 1,

		/// <summary>
		/// The time the result started.
		/// </summary>
		[EnumMember(Value = "STARTED_AT")]
		StartedAt = 2,

		/// <summary>
		/// The time the result was last updated.
		/// </summary>
		[EnumMember(Value = "UPDATED_AT")]
		UpdatedAt = 3,

		/// <summary>
		/// The program name of the result.
		/// </summary>
		[EnumMember(Value = "PROGRAM_NAME")]
		ProgramName = 4,

		/// <summary>
		/// The system id of the result.
		/// </summary>
		[EnumMember(Value = "SYSTEM_ID")]
		SystemId = 5,

		/// <summary>
		/// The host name of the result.
		/// </summary>
		[EnumMember(Value = "HOST_NAME")]
		HostName = 6,

		/// <summary>
		/// The operator list of the result.
		/// </summary>
		[EnumMember(Value = "OPERATOR")]
		Operator = 7,

		/// <summary>
		/// The serial number of the result.
		/// </summary>
		[EnumMember(Value = "SERIAL_NUMBER")]
		SerialNumber = 8,

		/// <summary>
		/// The product of the result.
		/// </summary>
		[EnumMember(Value = "PRODUCT")]
		Product = 9,

		/// <summary>
		/// The part number of the result.
		/// </summary>
		[EnumMember(Value = "PART_NUMBER")]
		PartNumber = 10,

		/// <summary>
		/// The total execution time of the result.
		/// </summary>
		[EnumMember(Value = "TOTAL_TIME_IN_SECONDS")]
		TotalTimeInSeconds = 11,

		/// <summary>
		/// The keywords of the result.
		/// </summary>
		[EnumMember(Value = "KEYWORDS")]
		Keywords = 12,

		/// <summary>
		/// The properties of the result.
		/// </summary>
		[EnumMember(Value = "PROPERTIES")]
		Properties = 13,

		/// <summary>
		/// The associated file ids of the result.
		/// </summary>
		[EnumMember(Value = "FILE_IDS")]
		FileIds = 14,

		/// <summary>
		/// The per status type summary of the result.
		/// </summary>
		[EnumMember(Value = "STATUS_TYPE_SUMMARY")]
		StatusTypeSummary = 15,

		/// <summary>
		/// The workspace of the result.
		/// </summary>
		[EnumMember(Value = "WORKSPACE")]
		Workspace = 16
	}

	///<summary>Represents the status of a step or result.</summary>
	public enum StatusType
	{
		///<summary>Indicates that this step is a looping step.</summary>
		[EnumMember(Value = "LOOPING")]
		Looping = 0,

		///<summary>Indicates that this step was skipped.</summary>
		[EnumMember(Value = "SKIPPED")]
		Skipped = 1,

		///<summary>Indicates that the step has a custom status.</summary>
		[EnumMember(Value = "CUSTOM")]
		Custom = 2,

		///<summary>Indicates that the step is done, but does not have a pass, fail, skip, or looping status.</summary>
		[EnumMember(Value = "DONE")]
		Done = 3,

		///<summary>Indicates that the step was done and passed.</summary>
		[EnumMember(Value = "PASSED")]
		Passed = 4,

		///<summary>Indicates that the step was done and failed.</summary>
		[EnumMember(Value = "FAILED")]
		Failed = 5,

		///<summary>Indicates that the step is still running.</summary>
		[EnumMember(Value = "RUNNING")]
		Running = 6,

		///<summary>Indicates that the event is waiting or polling for an event.</summary>
		[EnumMember(Value = "WAITING")]
		Waiting = 7,

		///<summary>Indicates that the step was terminated.</summary>
		[EnumMember(Value = "TERMINATED")]
		Terminated = 8,

		///<summary>Indicates that a step sequence entered a non-main step's error handler.</summary>
		[EnumMember(Value = "ERRORED")]
		Errored = 9,

		///<summary>Indicates that a step was terminated because it exceeded its allowed execution time.</summary>
		[EnumMember(Value = "TIMED_OUT")]
		TimedOut = 10
	}

	/// <summary>
	/// The field of a step that allows sorting on.
	/// </summary>
	public enum StepField
	{
		/// <summary>
		/// The step name.
		/// </summary>
		[EnumMember(Value = "NAME")]
		Name = 0,

		/// <summary>
		/// The step type.
		/// </summary>
		[EnumMember(Value = "STEP_TYPE")]
		StepType = 1,

		/// <summary>
		/// The step id.
		/// </summary>
		[EnumMember(Value = "STEP_ID")]
		StepId = 2,

		/// <summary>
		/// The step id of the parent step.
		/// </summary>
		[EnumMember(Value = "PARENT_ID")]
		ParentId = 3,

		/// <summary>
		/// The id of the result associated with this step.
		/// </summary>
		[EnumMember(Value = "RESULT_ID")]
		ResultId = 4,

		/// <summary>
		/// The path to a TestStand step.
		/// </summary>
		[EnumMember(Value = "PATH")]
		Path = 5,

		/// <summary>
		/// The path ids where this step was inserted.
		/// </summary>
		[EnumMember(Value = "PATH_IDS")]
		PathIds = 6,
		
		/// <summary>
		/// The status of the step.
		/// </summary>
		[EnumMember(Value = "STATUS")]
		Status = 7,

		/// <summary>
		/// The total execution time of the step.
		/// </summary>
		[EnumMember(Value = "TOTAL_TIME_IN_SECONDS")]
		TotalTimeInSeconds = 8,

		/// <summary>
		/// The time when the step execution started.
		/// </summary>
		[EnumMember(Value = "STARTED_AT")]
		StartedAt = 9,

		/// <summary>
		/// The time when the step execution finished.
		/// </summary>
		[EnumMember(Value = "UPDATED_AT")]
		UpdatedAt = 10,

		/// <summary>
		/// The inputs of the step.
		/// </summary>
		[EnumMember(Value = "INPUTS")]
		Inputs = 11,

		/// <summary>
		/// The outputs of the step.
		/// </summary>
		[EnumMember(Value = "OUTPUTS")]
		Outputs = 12,

		/// <summary>
		/// The Test Stand run-time type of the step.
		/// </summary>
		[EnumMember(Value = "DATA_MODEL")]
		DataModel = 13,

		/// <summary>
		/// Data returned from the step execution as defined by the specific step type.
		/// </summary>
		[EnumMember(Value = "DATA")]
		Data = 14,

		/// <summary>
		/// Indicates if step has child steps
		/// </summary>
		[EnumMember(Value = "HAS_CHILDREN")]
		HasChildren = 15,

		/// <summary>
		/// The workspace of the step.
		/// </summary>
		[EnumMember(Value = "WORKSPACE")]
		Workspace = 16
	}

	///<summary>The time unit for the RootCauseAnalysis message.</summary>
	public enum TimeUnit
	{
		///<summary>Indicates that the duration is of type Day.</summary>
		[EnumMember(Value = "DAYS")]
		Days = 0,

		///<summary>Indicates that the duration is of type Hour.</summary>
		[EnumMember(Value = "HOURS")]
		Hours = 1,

		///<summary>Indicates that the duration is of type Minute.</summary>
		[EnumMember(Value = "MINUTES")]
		Minutes = 2,

		///<summary>Indicates that the duration is of type Second.</summary>
		[EnumMember(Value = "SECONDS")]
		Seconds = 3
	}

	///<summary>Indicates the JSON type of the value field</summary>
	public enum ValueType
	{
		///<summary>The value does not have an identifiable JSON type.</summary>
		[EnumMember(Value = "MIXED")]
		Mixed = 0,

		///<summary>The value is of type JSON null.</summary>
		[EnumMember(Value = "NULL")]
		Null = 1,

		///<summary>The value is a JSON boolean.</summary>
		[EnumMember(Value = "BOOLEAN")]
		Boolean = 2,

		///<summary>The value is a JSON number.</summary>
		[EnumMember(Value = "NUMBER")]
		Number = 3,

		///<summary>The value is a JSON string.</summary>
		[EnumMember(Value = "STRING")]
		String = 4,

		///<summary>The value is a JSON array.</summary>
		[EnumMember(Value = "ARRAY")]
		Array = 5,

		///<summary>The value is a JSON object.</summary>
		[EnumMember(Value = "OBJECT")]
		Object = 6
	}
}
