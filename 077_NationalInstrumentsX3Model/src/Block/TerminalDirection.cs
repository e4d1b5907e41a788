namespace NationalInstruments.X3.Model.Block
{
    /// <summary>
    /// Describes whether the direction of the terminal is input or output.
    /// </summary>
    public enum TerminalDirection
    {
        /// <summary>
        /// The direction is not specified.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Input terminal.
        /// </summary>
        Input = 1,

        /// <summary>
        /// Output terminal.
        /// </summary>
        Output = 2
    }
}
