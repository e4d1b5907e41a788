/*
 * Holds a version reply as the JSON fields status_code and version, mapped by Newtonsoft.Json
 * attributes.
 */
using Newtonsoft.Json;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
	public class SystemsManagementGetVersionResponseBody
	{
		[JsonProperty("status_code")]
		public int StatusCode { get; set; }
		[JsonProperty("version")]
		public string Version { get; set; }
	}
}
