using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// Transform to set UseDefaultIfUnwired to true on all unwired Case structure tunnels.
    /// </summary>
    public class SetUseDefaultIfUnwiredOnCaseOutputTunnels : IDfirTransform
    {
        /// <inheritdoc/>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // if we don't have a valid dfir root, return
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                // Nothing is changed on the diagram when the compile is abandoned.
                return;
            }
            
            // Set all case structure tunnels which have at least 1 unwired input terminal to use the default
            // value if unwired (so the compiler doesn't ever see an unwired input)
            foreach (var tunnel in new List<Tunnel>(dfirRoot
                    .BlockDiagram.GetAllNodes().OfType<Tunnel>()
                    .Where(tunnel => tunnel.ParentStructure is CaseStructure && tunnel.Direction == Direction.Output)).Where(
                    caseOutputTunnel => caseOutputTunnel.InputTerminals.Any(terminal => !terminal.IsConnected)))
            {
                // One unwired input terminal is enough to set the flag. Tunnels whose inputs are
                // all wired are not touched and are never set back to false here.
                tunnel.UseDefaultIfUnwired = true;
            }
        }
    }
}
