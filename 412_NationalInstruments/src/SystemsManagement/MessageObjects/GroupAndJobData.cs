using Newtonsoft.Json;
using System.Collections.Generic;

namespace NationalInstruments.SystemsManagement.MessageObjects
{
	// Written new: the entries of the cancel-job, group and activation messages (SystemsManagement.cs,
	// SystemsManagementCreateGroups*, *MinionsToGroups*, *MinionsFromGroups*, SystemsManagementActivateMinionsResponse),
	// in the snake_case form of the other entries here and with the fields of their salt counterparts.

	/// <summary>
	/// A job to cancel on one minion.
	/// </summary>
	public class CancelJobRequestData
	{
		[JsonProperty("jid")]
		public string Jid { get; set; }
		[JsonProperty("minion_id")]
		public string MinionId { get; set; }
	}

	/// <summary>
	/// The outcome of cancelling one job.
	/// </summary>
	public class CancelJobResponseData : CancelJobRequestData
	{
		[JsonProperty("status_code")]
		public int StatusCode { get; set; }
	}

	/// <summary>
	/// A group to create, with the minions it holds.
	/// </summary>
	public class CreateGroupsRequestData
	{
		[JsonProperty("name")]
		public string Name { get; set; }
		[JsonProperty("minion_ids")]
		public List<string> MinionIds { get; set; }
	}

	/// <summary>
	/// The outcome of creating one group.
	/// </summary>
	public class CreateGroupsResponseData
	{
		[JsonProperty("gid")]
		public string Gid { get; set; }
		[JsonProperty("name")]
		public string Name { get; set; }
		[JsonProperty("status_code")]
		public int StatusCode { get; set; }
	}

	/// <summary>
	/// A minion and the group it joins.
	/// </summary>
	public class AddMinionsToGroupsRequestData
	{
		[JsonProperty("gid")]
		public string Gid { get; set; }
		[JsonProperty("minion_id")]
		public string MinionId { get; set; }
	}

	/// <summary>
	/// The outcome of adding one minion to a group.
	/// </summary>
	public class AddMinionsToGroupsResponseData : AddMinionsToGroupsRequestData
	{
		[JsonProperty("status_code")]
		public int StatusCode { get; set; }
	}

	/// <summary>
	/// A minion and the group it leaves.
	/// </summary>
	public class RemoveMinionsFromGroupsRequestData : AddMinionsToGroupsRequestData
	{
	}

	/// <summary>
	/// The outcome of removing one minion from a group.
	/// </summary>
	public class RemoveMinionsFromGroupsResponseData : AddMinionsToGroupsResponseData
	{
	}

	/// <summary>
	/// The outcome of activating one minion.
	/// </summary>
	public class MinionActivationResult
	{
		[JsonProperty("minion_id")]
		public string MinionId { get; set; }
		[JsonProperty("status_code")]
		public int StatusCode { get; set; }
	}
}
