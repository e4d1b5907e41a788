using Newtonsoft.Json;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    /// <summary>
    /// The body encapsulates the parameters of the response.
    /// </summary> 
    public class NotificationApplyNotificationStrategiesResponseBody
    {
        /// <summary>
        /// Gets or sets the applied ids.
        /// </summary> 
        [JsonProperty("applied")]
        public List<string> Applied { get; set; }

        /// <summary>
        /// Gets or sets the strategyIds.notFound.
        /// </summary> 
        [JsonProperty("notFound")]
        public List<string> NotFound { get; set; }
    }
}
