/*
 * Unregister reply that holds a jid string and a list of removed ids.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace NationalInstruments.SystemsManagement.MessageObjects
{
	public class UnregisterMinionData
    {
		[JsonConstructor]
		public UnregisterMinionData()
		{}
		[JsonProperty("jid")]
		public string Jid { get; set; }
		[JsonProperty("removed_ids")]
		public List<string> RemovedIds { get; set; }
	}
}
