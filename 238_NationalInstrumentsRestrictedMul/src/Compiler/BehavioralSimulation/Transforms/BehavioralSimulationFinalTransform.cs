using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Transforms
{
    /// <summary>
    /// Ends the behavioral simulation's target transforms, as <see cref="Core.Transforms.FinalDSPDTransform"/> ends the
    /// cycle-accurate ones: the multirate-specific transforms are done, so the compile info says the target schedule is
    /// complete, and the simulated DFIR is dumped for debugging.
    /// </summary>
    public class BehavioralSimulationFinalTransform : IDfirTransform
    {
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                return;
            }

            DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot).DebugIsTargetTransformScheduleComplete = true;
            DfirDebugHelpers.DSPDWriteDotFile(dfirRoot, "After behavioral simulation final transform");
        }
    }
}
