/*
 * Holds the id, action, key and workspace strings of a minion key action request, under the
 * lowercase JSON keys shown.
 */
using Newtonsoft.Json;

namespace NationalInstruments.SystemsManagement.MessageObjects
{
	public class MinionKeyActionRequestData
    {
		[JsonConstructor]
		public MinionKeyActionRequestData()
		{}
		[JsonProperty("id")]
		public string Id { get; set; }
		[JsonProperty("action")]
		public string Action { get; set; }
		[JsonProperty("key")]
		public string Key { get; set; }
		[JsonProperty("workspace")]
		public string Workspace { get; set; }
	}
}
