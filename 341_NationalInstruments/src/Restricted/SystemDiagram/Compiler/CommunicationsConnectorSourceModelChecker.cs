/*
 * Reports an error on a process whose subprocesses include communications connectors, none of
 * which has a channel on its connector port.
 */
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Compiler;

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
    /// <summary>
    /// Ensures that elements with at least one communications connector have
    /// at least one communications connector connected.
    /// </summary>
    public class CommunicationsConnectorSourceModelChecker : ErrorDetector
    {
        /// <inheritdoc/>
        protected override void CheckCore(IProcess process, IErrorReporter reporter)
        {
            var connectors = process.Subprocesses.OfKind<SystemModel.ConnectorKind>()
                .Where(p => p.CheckValueIsTrue(SystemModel.Symbols.ConnectorIsCommunicationsConnector));
            // A process with no communications connectors passes, and among three such connectors
            // a single connected one is enough to avoid the error.
            if (connectors.Any() && !connectors.Any(IsConnectorConnected))
            {
                reporter.SetErrorOnResource(
                    process,
                    SystemDiagramErrorMessage.NoConnectedCommunicationsConnectors);
            }
        }

        private bool IsConnectorConnected(IProcess connector)
        {
            // Only the first connector port is examined, and First requires every communications
            // connector to have at least one such port.
            return connector.Ports.OfKind<SystemModel.ConnectorPortKind>().First().Channel != null;
        }
    }
}
