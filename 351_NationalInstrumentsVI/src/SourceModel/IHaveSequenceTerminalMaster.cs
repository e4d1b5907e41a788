using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// An iterface that allows a node to expose what the master sequence
    /// terminal for that node is called.
    /// </summary>
    public interface IHaveSequenceTerminalMaster
    {
        /// <summary>
        /// Gets the master sequence terminal for this node.
        /// </summary>
        NodeTerminal MasterSequenceTerminal { get; }
    }
}
