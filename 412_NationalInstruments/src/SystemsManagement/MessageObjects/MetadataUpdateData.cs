/*
 * Pairs a resource's identification with its metadata; both serialize as nested JSON objects.
 */
using Newtonsoft.Json;

namespace NationalInstruments.SystemsManagement.MessageObjects
{
	public class MetadataUpdateData
    {
		[JsonConstructor]
		public MetadataUpdateData()
		{}
		[JsonProperty("resource_identification")]
		public ResourceIdentificationData ResourceIdentification { get; set; }

		[JsonProperty("metadata")]
		public ResourceMetadata Metadata { get; set; }
	}
}
