namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Response class for GetCurrentProgramNameRequest.
    /// </summary>
    public class GetCurrentProgramNameResponse : BrickServerResponse
    {
        /// <summary>
        /// Gets or sets the file name of the currently loaded program.
        /// </summary>
        public string FileName { get; set; }
    }
}
