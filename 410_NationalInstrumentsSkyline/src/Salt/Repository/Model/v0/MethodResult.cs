namespace NationalInstruments.Skyline.Salt.Repository.Model.v0
{
    using Newtonsoft.Json;

    /// <summary>
    /// A class for capturing results from executing Salt methods
    /// </summary>
    public class MethodResult
    {
        /// <summary>
        /// Gets or sets the status code property from the retrieval request
        /// </summary>
        [JsonProperty(PropertyName = "status_code")]
        public int StatusCode { get; set; }

        /// <summary>
        /// Gets or sets the result property from the retrieval request
        /// </summary>
        [JsonProperty(PropertyName = "result")]
        public object Result { get; set; }
    }
}
