namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// SpeechRecognizedResponse message class.
    /// </summary>
    public class SpeechRecognizedResponse : BrickServerResponse
    { 
        /// <summary>
        /// Gets or sets utterahce.
        /// </summary>      
        public string Utterance { get; set; }
    }
}
