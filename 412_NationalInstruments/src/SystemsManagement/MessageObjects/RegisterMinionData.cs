/*
 * Registration payload that gives a host by name and IP address, along with username and password
 * strings, under snake_case JSON keys.
 */
using Newtonsoft.Json;

namespace NationalInstruments.SystemsManagement.MessageObjects
{
	public class RegisterMinionData
    {
		[JsonConstructor]
		public RegisterMinionData()
		{}
		[JsonProperty("hostname")]
		public string Hostname { get; set; }
		[JsonProperty("ip_address")]
		public string IpAddress { get; set; }
		[JsonProperty("password")]
		public string Password { get; set; }
		[JsonProperty("username")]
		public string Username { get; set; }
	}
}
