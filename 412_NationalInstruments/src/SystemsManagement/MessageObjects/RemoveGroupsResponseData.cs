/*
 * Reply that carries a gid with an integer status code, which is 0 if absent.
 */
using Newtonsoft.Json;

namespace NationalInstruments.SystemsManagement.MessageObjects
{
	public class RemoveGroupsResponseData
    {
		[JsonConstructor]
		public RemoveGroupsResponseData()
		{}
		[JsonProperty("gid")]
		public string Gid { get; set; }
		[JsonProperty("status_code")]
		public int StatusCode { get; set; }
	}
}
