namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// What type of orientation does a pin ref have.
    /// </summary>
    public enum PinRefDirection
    {
        /// <summary>
        /// Both marks a pin that acts as both input and output.
        /// </summary>
        Input,
        Output,
        Both
    }
}
