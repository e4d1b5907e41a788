/*
 * Holds the JSON body of a create-job request: a single CreateJobRequestData object that
 * Newtonsoft.Json reads and writes under the key "requestData".
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    public class SaltCreateJobRequestBody
    {
        /// <summary>
        /// Name: requestData
        /// Longname: Request Data
        /// </summary>
        [JsonProperty("requestData")]
        public CreateJobRequestData RequestData { get; set; }

    }
}
