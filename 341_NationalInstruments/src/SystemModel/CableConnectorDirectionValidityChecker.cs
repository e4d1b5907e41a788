using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Compiler;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// An <see cref="ErrorDetector"/> that checks the validity of a cable that communicates with two upstream connectors.
    /// </summary>
    public class CableConnectorDirectionValidityChecker : ErrorDetector
    {
        /// <inheritdoc/>
        protected override void CheckCore(IProcess process, IErrorReporter reporter)
        {
            // Only upstream connectors are checked, because DoesUpstreamPortLoopExist throws for
            // any other process.
            if (!ConnectorHelpers.IsConnectorUpstream(process))
            {
                return;
            }

            if (CableTraversalUtilities.DoesUpstreamPortLoopExist(process))
            {
                // The error is placed on the cable attached to the first port. That channel may be
                // null if the port is unconnected.
                IPort cableEndpoint = process.Ports.First();
                reporter.SetErrorOnResource(cableEndpoint.Channel, SystemDiagramErrorMessage.InvalidCableUpstreamDownstreamConfiguration);
            }
        }
    }
}
