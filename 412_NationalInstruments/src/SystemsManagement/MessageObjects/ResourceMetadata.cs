/*
 * Metadata for a resource: an alias, a keyword list, string-to-string properties and a workspace.
 * The dictionary serializes as a JSON object.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace NationalInstruments.SystemsManagement.MessageObjects
{
	public class ResourceMetadata
    {
		[JsonConstructor]
		public ResourceMetadata()
		{}
		[JsonProperty("alias")]
		public string Alias { get; set; }
		[JsonProperty("keywords")]
		public List<string> Keywords { get; set; }
		[JsonProperty("properties")]
		public Dictionary<string, string> Properties { get; set; }
		[JsonProperty("workspace")]
		public string Workspace { get; set; }
	}
}
