using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Interfae for node to maintain a master sequence terminal
    /// </summary>
    public interface IHaveSequenceTerminalMaster
    {
        /// <summary>
        /// Gets the master sequences teminal fro the node
        /// </summary>
        NodeTerminal MasterSequenceTerminal { get; }

    }

    /// <summary>
    /// Provides a mechanism for one Node type to understand which terminals connected to nodes that 
    /// support sequence terminals are its master. An implementer of this interface must be able to
    /// identify its master sequence terminals.
    /// </summary>
    /// <remarks>
    /// This is closely related to master/slave <i>Node</i> requirements, but it is about the
    /// terminals, rather than the Nodes.
    /// </remarks>
    public interface ISlaveSequenceTerminals
    {
        /// <summary>
        /// Given a <see cref="Node"/> <i>n</i> that supports sequence terminals, extract its master sequence terminal.
        /// </summary>
        /// <param name="n">The master node</param>
        /// <returns>The master sequence <see cref="NodeTerminal"/></returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "n", Justification="TODO")]
        NodeTerminal GetMasterSequenceTerminal(Node n);
    }
}
