using System.Runtime.Serialization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
	///<summary>Status for various services that return more than just up/down status.</summary>
	public enum NodeStatus
	{
		///<summary>The node is up and operating normally..</summary>
		[EnumMember(Value = "UP_NORMAL")]
		UpNormal = 0,

		///<summary>The node missed its heartbeat.</summary>
		[EnumMember(Value = "MISSED_HEARTBEAT")]
		MissedHeartbeat = 1,

		///<summary>The node is dead.</summary>
		[EnumMember(Value = "DEAD")]
		Dead = 2
	}
}
