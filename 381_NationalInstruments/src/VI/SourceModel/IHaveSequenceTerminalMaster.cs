using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Interface implemented by a class that has a master sequence terminal.
    /// </summary>
    public interface IHaveSequenceTerminalMaster
    {
        /// <summary>
        /// Return the master sequence terminal of this node, null if it is not in a sequence
        /// </summary>
        NodeTerminal MasterSequenceTerminal
        {
            // Null means the node is not inside a sequence, so callers must check before using the
            // terminal.
            get;
        }
    }
}
