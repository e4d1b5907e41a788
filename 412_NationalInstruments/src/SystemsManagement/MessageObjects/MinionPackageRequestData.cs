/*
 * Request payload carrying two string lists, feed URIs and OS architectures; either list stays
 * null if its key is missing.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace NationalInstruments.SystemsManagement.MessageObjects
{
	public class MinionPackageRequestData
    {
		[JsonConstructor]
		public MinionPackageRequestData()
		{}
		[JsonProperty("feed_uris")]
		public List<string> FeedUris { get; set; }
		[JsonProperty("os_architectures")]
		public List<string> OsArchitectures { get; set; }
	}
}
