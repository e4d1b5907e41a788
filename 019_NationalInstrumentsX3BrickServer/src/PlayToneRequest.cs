namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// PlayTone request class.
    /// </summary>
    /// <example>
    /// Sample usage:
    /// <code>
    /// PlayToneRequest request = new PlayToneRequest();
    /// request.Tone = 400;
    /// request.Duration = 200;
    /// </code>
    /// </example>
    public class PlayToneRequest : BrickServerRequest
    {
        /// <summary>
        /// Gets or sets tone.
        /// A frequency between 0 and 10000 Hz.
        /// </summary>
        public int Tone { get; set; }

        /// <summary>
        /// Gets or sets duration.
        /// In units of milliseconds.
        /// </summary>
        public int Duration { get; set; }
    }
}
