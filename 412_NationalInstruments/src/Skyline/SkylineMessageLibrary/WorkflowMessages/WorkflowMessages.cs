using MongoDB.Bson;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WorkflowMessages
{
	///<summary>States in the lifecycle of a decision or work step job at the worker level.</summary>
	public enum JobStatus
	{
		///<summary>Indicates that the status of the job is unknown.</summary>
		[EnumMember(Value = "UNKNOWN")]
		Unknown = 0,

		///<summary>Indicates that a job has just been submitted and that the workflow orchestrator service has not decided what to do with it yet.</summary>
		[EnumMember(Value = "JUST_SUBMITTED")]
		JustSubmitted = 1,

		///<summary>Indicates that the decision needs to be made by a workflow user.</summary>
		[EnumMember(Value = "NEEDS_DECISION")]
		NeedsDecision = 2,

		///<summary>Indicates that the job is getting routed to a decision maker.</summary>
		[EnumMember(Value = "OUT_FOR_DECISION")]
		OutForDecision = 3,

		///<summary>Indicates that the in-progress job needs to get performed again.</summary>
		[EnumMember(Value = "NEEDS_WORK")]
		NeedsWork = 4,

		///<summary>Indicates that the job is getting routed to a worker.</summary>
		[EnumMember(Value = "OUT_FOR_WORK")]
		OutForWork = 5,

		///<summary>Indicates that the job timed out during step execution.</summary>
		[EnumMember(Value = "STEP_TIMED_OUT")]
		StepTimedOut = 6,

		///<summary>Indicates that a prompt has timed out and cancelled the request.</summary>
		[EnumMember(Value = "DECISION_TIMED_OUT")]
		DecisionTimedOut = 7,

		///<summary>Indicates that the work has timed out and was unable to complete the request.</summary>
		[EnumMember(Value = "WORK_TIMED_OUT")]
		WorkTimedOut = 8,

		///<summary>Indicates that the job has been canceled.</summary>
		[EnumMember(Value = "JOB_CANCELED")]
		JobCanceled = 9,

		///<summary>Indicates that the work is complete and was successful.</summary>
		[EnumMember(Value = "JOB_COMPLETED")]
		JobCompleted = 10,

		///<summary>Indicates that the job has timed out while in the queue and has been dequeued.</summary>
		[EnumMember(Value = "JOB_TIMED_OUT")]
		JobTimedOut = 11,

		///<summary>Indicates that the job has exhausted its allowable retries and has been determined to be unable to complete its request.</summary>
		[EnumMember(Value = "JOB_FAILED")]
		JobFailed = 12
	}

	///<summary>The type of workflow chunk.</summary>
	public enum StepType
	{
		///<summary>Indicates that the type of step is unknown.</summary>
		[EnumMember(Value = "UNKNOWN")]
		Unknown = 0,

		///<summary>Indicates that the step type is work.</summary>
		[EnumMember(Value = "WORK")]
		Work = 1,

		///<summary>Indicates that the step type is decide.</summary>
		[EnumMember(Value = "DECIDE")]
		Decide = 2
	}

	///<summary>The result of step execution by a worker.</summary>
	public enum WorkResult
	{
		///<summary>Indicates that the type of work result is unknown.</summary>
		[EnumMember(Value = "UNKNOWN")]
		Unknown = 0,

		///<summary>Indicates that work was completed successfully.</summary>
		[EnumMember(Value = "SUCCESS")]
		Success = 1,

		///<summary>Indicates that work failed to execute successfully.</summary>
		[EnumMember(Value = "FAILURE")]
		Failure = 2,

		///<summary>Indicates that work timed out and is unable to complete work.</summary>
		[EnumMember(Value = "TIMEOUT")]
		Timeout = 3
	}
}
