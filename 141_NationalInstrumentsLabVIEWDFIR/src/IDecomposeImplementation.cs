using NationalInstruments.SourceModel.Envoys;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Facilitates the implementation of C# decompose to DFIR.
    /// </summary>
    public interface IDecomposeImplementation
    {
        /// <summary>
        /// Indicates if code generation should synchronize non-DFIR runtime borders around PluginNodeBodySubDiagram
        /// when a computation function is generated for it's parent PluginNode
        /// </summary>
        bool SynchronizeAtNodeBoundaries{get;}

        /// <summary>
        /// Decomposes the node with the plugin into a DFIR form.
        /// </summary>
        /// <param name="diagram">DFIR diagram containing this plugin node.</param>
        /// <param name="terminalAssociator">Associator object that user should use to associate a DFIR node terminal with plugin node terminal.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Associator", Justification = "TODO")]
        void Decompose(Diagram diagram, PluginNodeTerminalAssociator terminalAssociator);
    }
}
