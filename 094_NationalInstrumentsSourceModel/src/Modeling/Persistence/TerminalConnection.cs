namespace NationalInstruments.SourceModel.Modeling.Persistence
{
    /// <summary>
    /// Connection point identifying a wire's connection to a node's terminal
    /// </summary>
    public class TerminalConnection
    {
        /// <summary>
        /// Gets or sets a string identifying the terminal of a node to which the wire is connected
        /// </summary>
        public string TerminalId { get; set; }

        /// <summary>
        /// Gets or sets a string identifying the wire
        /// </summary>
        public string WireId { get; set; }
    }
}
