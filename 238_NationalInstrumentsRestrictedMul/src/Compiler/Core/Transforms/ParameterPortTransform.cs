/*
 * Reports an error for each wire that takes a parameter port's value straight into a data input.
 * Each run first marks this transform's message category as changed on the root diagram. It then
 * walks every data accessor in the block diagram that is a parameter port, and puts an error on
 * the port's wire when any direct sink fails the check. The work is synchronous.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// Transform to report errors for direct parameter wiring.
    /// </summary>
    public class ParameterPortTransform : IAsyncDfirTransform
    {
        /// <inheritdoc />
        public Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Clear errors on diagram.
            DfirMessageHelper.MarkErrorCategoryChanged(dfirRoot, DspDiagramMessages.ParameterPortTransformCategory);

            // Add errors for parameter to data connections.
            foreach (var paramPort in dfirRoot.BlockDiagram.GetAllNodes().OfType<DataAccessor>().Where(accessor => accessor.IsParameterPort()))
            {
                // Unconnected parameter ports have no wire to flag, so they are skipped.
                if (paramPort.Terminal.IsConnected)
                {
                    var wire = paramPort.Terminal.GetWireIfConnected();
                    // A sink passes if it is a parameter terminal or sits on a Tunnel. One failing
                    // sink among several is enough to flag the wire.
                    if (paramPort.Terminal.GetImmediateSinkTerminals().Any(terminal => !terminal.GetTerminalAttributes().IsParameterTerminal && !(terminal.ParentNode is Tunnel)))
                    {
                        // The message goes on the wire, not the port, and uses the category marked
                        // at the start.
                        wire.SetDfirMessage(new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.PrestoError, DspDiagramMessages.ParameterPortTransformCategory, DspDiagramErrorMessage.InvalidParameterToDataConnection));
                    }
                }
            }

            // Nothing is awaited, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
    }
}
