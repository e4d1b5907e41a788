/*
 * JSON shape of a reply about one minion key: id, action and key strings plus an integer status
 * code.
 */
using Newtonsoft.Json;

namespace NationalInstruments.SystemsManagement.MessageObjects
{
	public class GetMinionKeysResponseData
    {
		[JsonConstructor]
		public GetMinionKeysResponseData()
		{}
		[JsonProperty("id")]
		public string Id { get; set; }
		[JsonProperty("action")]
		public string Action { get; set; }
		[JsonProperty("key")]
		public string Key { get; set; }
		[JsonProperty("status_code")]
		public int StatusCode { get; set; }
	}
}
