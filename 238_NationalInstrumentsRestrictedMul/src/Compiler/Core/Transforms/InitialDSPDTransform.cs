using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Fpga.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// This transform sets up some one-time prerequisite items for the backend. Currently it writes out this
    /// debug information and marks nodes as clock-driven loops.
    /// </summary>
    public class InitialDSPDTransform : IDfirTransform
    {
        /// <summary>
        /// Does initial setup for the backend.
        /// </summary>
        /// <param name="dfirRoot">DFIR root to work on.</param>
        /// <param name="cancellationToken">Cancellation mechanism.</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Returning here skips the debug dump, so an abandoned compile writes no dot file.
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken)) return;

            // The dump comes first, so the file shows the diagram before this pass marks or
            // patches anything.
            dfirRoot.DSPDWriteDotFile("Before InitialDSPDTransform");

            ClockDrivenLoop.MarkDfirRootOnClockDrivenLoopTarget(dfirRoot);

            // Patch up source model IDs that don't exist because of the way the 
            // multirate diagram restructures the graph.
            dfirRoot.PatchAllSourceModelIdsToNearestParent();
        }
    }
}
