/*
 * Holds a ChannelSpecifications object under "channelSpecifications" and a DataWindow under
 * "dataWindow"; Newtonsoft.Json builds it through its empty constructor.
 */
using Newtonsoft.Json;


namespace NationalInstruments.Skyline.TDMReader.TDMReaderMessages
{
    public class ChannelSpecificationsAndWindow
    {
        [JsonConstructor]
        public ChannelSpecificationsAndWindow()
        { }

        [JsonProperty("channelSpecifications")]
        public ChannelSpecifications ChannelSpecifications { get; set; }

        /// <summary>
        /// Gets or sets the data window.        ///         ///</summary>
        [JsonProperty("dataWindow")]
        public DataWindow DataWindow { get; set; } 
    }
}
