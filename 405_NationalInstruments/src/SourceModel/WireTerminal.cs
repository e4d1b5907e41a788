namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The end of a wire, connected to a wireable terminal.
    /// </summary>
    public class WireTerminal : Terminal
    {
        /// <summary>Gets the wire of the terminal.</summary>
        public Wire Wire => Owner as Wire;
    }
}
