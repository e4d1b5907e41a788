/*
 * Reply to a registration that carries only the request_id string.
 */
using Newtonsoft.Json;

namespace NationalInstruments.SystemsManagement.MessageObjects
{
	public class RegistrationResult
    {
		[JsonConstructor]
		public RegistrationResult()
		{}
		[JsonProperty("request_id")]
		public string RequestId { get; set; }
	}
}
