using MongoDB.Bson;
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
	///<summary>Updates that a ModifyNotificationChannel, NotificationChannelModified, ModifyNotificationConfiguration or NotificationConfigurationModified message can make.</summary>
	[Flags]
	public enum Updates
	{
		///<summary>Indicates that there are not updates.</summary>
		[EnumMember(Value = "NONE")]
		None = 0,

		/// <summary>
		/// Each member is its own power of two so updates combine into one value, for example
		/// DisplayName | Description = 3.
		/// </summary>
		[EnumMember(Value = "DISPLAY_NAME")]
		DisplayName = 1,

		[EnumMember(Value = "DESCRIPTION")]
		Description = 2,

		[EnumMember(Value = "PROPERTIES")]
		Properties = 4,
		[EnumMember(Value = "FIELDS")]
		Fields = 8,
		/// <summary>
		/// A new member needs the next unused power of two, 32, or it would share a bit with an
		/// existing update.
		/// </summary>
		[EnumMember(Value = "NOTIFICATION_CONFIGURATIONS")]
		NotificationConfigurations = 16
	}
}
