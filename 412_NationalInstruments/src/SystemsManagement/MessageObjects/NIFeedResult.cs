/*
 * Wraps one NIFeed together with the integer status code reported for it.
 */
using Newtonsoft.Json;

namespace NationalInstruments.SystemsManagement.MessageObjects
{
	public class NIFeedResult
    {
		[JsonConstructor]
		public NIFeedResult()
		{}
		[JsonProperty("feed")]
		public NIFeed Feed { get; set; }
		[JsonProperty("status_code")]
		public int StatusCode { get; set; }
	}
}
