namespace NationalInstruments.Skyline.TDMReader.TDMReaderMessages
{
    /// <summary>
    /// Data of one channel group
    /// </summary>
    public class OneChannelData
    {
        /// <summary>
        /// Public parameterless constructor that the serializer uses when reading.
        /// </summary>
        [Newtonsoft.Json.JsonConstructorAttribute()]
        public OneChannelData()
        {
        }
        /// <summary>
        /// Type of data provided
        /// </summary>
        [Newtonsoft.Json.JsonProperty("dataType")]
        public string DataType { get; set; }
        /// <summary>
        /// Data if the type isn't string, list of doubles
        /// </summary>
        [Newtonsoft.Json.JsonProperty("numericData")]
        public System.Collections.Generic.List<double> NumericData { get; set; }
        /// <summary>
        /// Data if the type is a string, list of strings
        /// </summary>
        [Newtonsoft.Json.JsonProperty("stringData")]
        public System.Collections.Generic.List<string> StringData { get; set; }
        /// <summary>
        /// Whether it is decimated timestamp
        /// </summary>
        [Newtonsoft.Json.JsonProperty("decimated")]
        public bool Decimated { get; set; }
        /// <summary>
        /// What was the original length of the underlying data before it's decimated
        /// </summary>
        [Newtonsoft.Json.JsonProperty("undecimatedLength")]
        public int UndecimatedLength { get; set; }
        /// <summary>
        /// Whether decimation is lossy
        /// </summary>
        [Newtonsoft.Json.JsonProperty("lossyDecimation")]
        public bool LossyDecimation { get; set; }
    }
}
