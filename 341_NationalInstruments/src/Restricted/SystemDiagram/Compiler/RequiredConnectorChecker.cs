/*
 * Reports an error on a process marked as a required connector when its first connector port has
 * no channel.
 */
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Compiler;

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
    /// <summary>
    /// Ensures that required connectors are connected to a channel.
    /// </summary>
    internal class RequiredConnectorChecker : ErrorDetector
    {
        /// <inheritdoc/>
        protected override void CheckCore(IProcess process, IErrorReporter reporter)
        {
            // The && short-circuits, so First runs only for required connectors, and each of them
            // must have a connector port.
            if (process.CheckValueIsTrue(SystemModel.Symbols.ConnectorIsRequired)
                    && process.Ports.OfKind<SystemModel.ConnectorPortKind>().First().Channel == null)
            {
                reporter.SetErrorOnResource(process, SystemDiagramErrorMessage.RequiredConnectorNotConnected);
            }
        }
    }
}
