using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Transforms;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// A custom DisableStructureDecomposition transformed that, similar to the DisableStructureDecomposition transform,
    /// decomposes DisableStructures into their subdiagra nodes, but also converts any edge connector pane terminals,
    /// like the default terminal in Default if Unwired tunnels, into non-edge connector pane terminals since Multirate 
    /// DSP Diagram does not have a notion of edge connector panes for structures.
    /// </summary>
    public class DisableStructureDecompositionForMrd : IAsyncDfirTransform
    {
        /// <summary>
        /// Executes the DisableStructureDecompositionForMrd transform
        /// </summary>
        /// <param name="dfirRoot">DFIR root</param>
        /// <param name="cancellationToken">cancellation token</param>
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                return;
            }
            // The base transform runs first and calls back for each constant it scripts; any
            // disable structures left afterwards are inlined here.
            await new DisableStructureDecomposition(OnConstantCreation, true).ExecuteAsync(dfirRoot, cancellationToken);
            // The list is copied first because Decompose removes each structure from the graph.
            dfirRoot.BlockDiagram.GetAllNodes().OfType<DisableStructure>().ToList().ForEach(Decompose);
        }

        private void OnConstantCreation(Constant constant)
        {
            // Scripted constants get the same actor attributes and output terminal setup as
            // diagram nodes, under one fixed label.
            constant.InitializeActorAttributes("ConstantScriptedForDefaultIfUnwiredTunnel");
            constant.GetActorAttributes().IsOnSourceModelDiagram = true;
            constant.OutputTerminal.SetupDfirTerminal(true, "ConstantScriptedForDefaultIfUnwiredTunnel");
        }

        /// <summary>
        /// Decomposes a <see cref="DisableStructure"/> into its subdiagram
        /// </summary>
        /// <param name="structure"><see cref="DisableStructure"/> to inline</param>
        private void Decompose(DisableStructure structure)
        {
            // A structure with more than one frame, or whose only frame is not the active one,
            // fails this guard.
            Guard<DisableStructure> structureGuard = DalneLix.GuardValue(structure, nameof(structure));
            // Only a single default frame "true" frame should be present in the disable structure.
            structureGuard.Satisfies(structure.Frames.Count == 1 && structure.ActiveFrame != null && structure.Frames[0] == structure.ActiveFrame,
                "Expected a single frame structure with valid ActiveFrame set.");

            // Use only the single, active frame for this inliner.
            FrameInliner.InlineSingleDiagramStructure(structure);

            // Clean up the structure node after we are done inlining it.
            structure.RemoveFromGraphWithUnwire();
        }
    }
}
