/*
 * Identifies a resource through a minion id and a resource URI, both plain strings.
 */
using Newtonsoft.Json;

namespace NationalInstruments.SystemsManagement.MessageObjects
{
	public class ResourceIdentificationData
    {
		[JsonConstructor]
		public ResourceIdentificationData()
		{}
		[JsonProperty("minion_id")]
		public string MinionId { get; set; }
		[JsonProperty("resource_uri")]
		public string ResourceUri { get; set; }
	}
}
