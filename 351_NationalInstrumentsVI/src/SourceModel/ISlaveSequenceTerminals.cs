using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// An interface that allows a node to expose what the slave
    /// sequence terminals for that node are called.
    /// </summary>
    public interface ISlaveSequenceTerminals
    {
        /// <summary>
        /// Gets the master sequence terminal of this node's slave choice.
        /// </summary>
        /// <param name="n">This node.</param>
        NodeTerminal GetMasterSequenceTerminal(Node n);
    }
}
