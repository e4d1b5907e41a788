/*
 * Pairs a RegisterMinionData request with the SystemData result and an integer status code.
 */
using Newtonsoft.Json;

namespace NationalInstruments.SystemsManagement.MessageObjects
{
	public class SystemInfoResponseData
    {
		[JsonConstructor]
		public SystemInfoResponseData()
		{}
		[JsonProperty("request")]
		public RegisterMinionData Request { get; set; }
		[JsonProperty("result")]
		public SystemData Result { get; set; }
		[JsonProperty("status_code")]
		public int StatusCode { get; set; }
	}
}
