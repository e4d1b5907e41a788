#pragma warning disable 1591
#pragma warning disable 419


namespace NationalInstruments.Design
{
    /// <summary>
    /// Distance and terminal structure.
    /// </summary>
    public struct TerminalInfo
    {
        /// <summary>
        /// Gets or sets the distance.
        /// </summary>
        /// <value>The distance.</value>
        public double Distance { get; set; }

        /// <summary>
        /// Gets or sets the terminal.
        /// </summary>
        /// <value>The terminal.</value>
        public NationalInstruments.SourceModel.WireableTerminal Terminal { get; set; }
    }
}
