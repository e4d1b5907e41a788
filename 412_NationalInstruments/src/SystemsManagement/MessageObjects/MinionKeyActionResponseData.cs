/*
 * Reply shape that matches the key action request, with workspace replaced by an integer
 * status_code that is 0 when absent.
 */
using Newtonsoft.Json;

namespace NationalInstruments.SystemsManagement.MessageObjects
{
	public class MinionKeyActionResponseData
    {
		[JsonConstructor]
		public MinionKeyActionResponseData()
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
