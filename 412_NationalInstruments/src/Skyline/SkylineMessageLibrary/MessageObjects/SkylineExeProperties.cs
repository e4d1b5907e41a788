using MongoDB.Bson;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.MessageObjects
{
	///<summary>The different skyline executable messages parameters.</summary>
	public enum SkylineExeProperties
	{
		///<summary>The path of the executable.</summary>
		[EnumMember(Value = "PATH")]
		Path = 0,

		///<summary>The command line arguments for the executable.</summary>
		[EnumMember(Value = "ARGUMENTS")]
		Arguments = 1,

		///<summary>The username of the account to be used to run the skyline executable.</summary>
		[EnumMember(Value = "USER_ACCOUNT_NAME")]
		UserAccountName = 2,

		///<summary>The encrypted password of the account to be used to run the skyline executable.</summary>
		[EnumMember(Value = "USER_ACCOUNT_PASSWORD_ENCRYPTED")]
		UserAccountPasswordEncrypted = 3
	}
}
