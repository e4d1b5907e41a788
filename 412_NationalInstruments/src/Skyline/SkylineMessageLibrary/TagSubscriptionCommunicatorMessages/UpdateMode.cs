using System.Runtime.Serialization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagSubscriptionCommunicatorMessages
{
	///<summary>The types of value updates that can be configured at subscription time.</summary>
	public enum UpdateMode
	{
		///<summary>Value updates will be delivered in a bundle on demand (poll) by the consumer.</summary>
		[EnumMember(Value = "POLL")]
		Poll = 0,

		///<summary>Value updates will be published as soon as they are available. Use with caution as this requires CTS to open a message bus connection to the consumer.</summary>
		[EnumMember(Value = "IMMEDIATE_NOTIFICATION")]
		ImmediateNotification = 1,

		///<summary>Value updates will be delivered in a bundle as configured.</summary>
		[EnumMember(Value = "BATCH")]
		Batch = 2
	}
}
