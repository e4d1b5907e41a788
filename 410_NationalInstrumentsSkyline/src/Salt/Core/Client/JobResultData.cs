namespace NationalInstruments.Skyline.Salt.Core.Client
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Represents the information salt provided about job result.
    /// </summary>
    public class JobResultData
    {
        /// <summary>
        /// Gets or sets Job Id.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets JId.
        /// </summary>
        [JsonProperty("jid")]
        public string Jid { get; set; }

        /// <summary>
        /// Gets or sets metadata of the job result.
        /// </summary>
        [JsonProperty("metadata")]
        public Dictionary<string, object> Metadata { get; set; }

        /// <summary>
        /// Gets or sets execution result got 'return'.
        /// </summary>
        [JsonProperty("return")]
        public List<object> Return { get; set; }

        /// <summary>
        /// Gets or sets return code.
        /// </summary>
        [JsonProperty("retcode")]
        public List<int> RetCode { get; set; }

        /// <summary>
        /// Gets or sets success.
        /// </summary>
        [JsonProperty("success")]
        public List<bool> Success { get; set; }
    }
}
