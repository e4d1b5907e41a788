using System.Runtime.Serialization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages
{
	///<summary>The type of websocket message type.</summary>
	public enum MessageType
	{
		///<summary>This message is a binary websocket message that was BSON serialized.</summary>
		[EnumMember(Value = "BINARY")]
		Binary = 0,

		///<summary>This message is a text websocket message that was JSON serialized.</summary>
		[EnumMember(Value = "TEXT")]
		Text = 1
	}
}
