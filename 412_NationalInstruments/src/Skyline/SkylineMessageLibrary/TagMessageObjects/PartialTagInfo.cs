/*
 * Pairs a tag with the fields that changed on it, read from the JSON keys "tag" and "changes".
 */
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects
{
	public class PartialTagInfo
	{
		[JsonConstructor]
		public PartialTagInfo()
		{
		}

		[JsonProperty("tag")]
		public Tag Tag { get; set; }

		[JsonProperty("changes")]
		public TagFields Changes { get; set; }
	}
}
