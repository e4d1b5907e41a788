/*
 * Request payload that names one group by its gid string.
 */
using Newtonsoft.Json;

namespace NationalInstruments.SystemsManagement.MessageObjects
{
	public class RemoveGroupsRequestData
    {
		[JsonConstructor]
		public RemoveGroupsRequestData()
		{}
		[JsonProperty("gid")]
		public string Gid { get; set; }
	}
}
