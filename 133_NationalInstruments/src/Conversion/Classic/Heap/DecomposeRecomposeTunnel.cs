/*
 * Converts a classic decompose/recompose tunnel into an InPlaceTunnel on the in-place element
 * structure that owns the current diagram. It relies on the owning structure having pushed that
 * nested diagram, and maps the classic outer terminal and first inner terminal onto the new
 * tunnel's.
 */
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents an tunnel for a DecomposeRecomposeNode.
    /// </summary>
    [ClassID(ClassID.DecomposeRecomposeTun)]
    public class DecomposeRecomposeTunnel : Tunnel
    {
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            var currentDiagram = context.VirtualInstrument.CurrentDiagram;

            // Throws unless the current diagram belongs to an in-place element structure, meaning
            // the owner's pre-traversal did not run first.
            if (!(currentDiagram.Owner is InPlaceElementStructure ownerNode))
            {
                throw new InvalidStateException("Failed to create in place element structure");
            }

            // A null result is reported as an invalid state below rather than skipped.
            var tunnel = ClassicConversionHelpers.CreateTunnel<InPlaceTunnel>(ownerNode, this.IndicatorOnly);

            if (tunnel == null)
            {
                throw new InvalidStateException("Failed to create border node tunnel");
            }

            context.TerminalMapping.CreateTerminalMapping(this.OuterTerminal, tunnel.OuterTerminal);
            context.TerminalMapping.CreateTerminalMapping(this.GetInnerTerminal(0), tunnel.InnerTerminals.First());
            return Core.AsyncHelpers.CompletedTask;
        }
    }
}
