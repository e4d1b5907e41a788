/*
 * Describes one package feed by name, URI, enabled flag and integer priority; the flag and
 * priority are false and 0 when absent.
 */
using Newtonsoft.Json;

namespace NationalInstruments.SystemsManagement.MessageObjects
{
	public class NIFeed
    {
		[JsonConstructor]
		public NIFeed()
		{}
		[JsonProperty("enabled")]
		public bool Enabled { get; set; }
		[JsonProperty("name")]
		public string Name { get; set; }
		[JsonProperty("priority")]
		public int Priority { get; set; }
		[JsonProperty("uri")]
		public string Uri { get; set; }
	}
}
