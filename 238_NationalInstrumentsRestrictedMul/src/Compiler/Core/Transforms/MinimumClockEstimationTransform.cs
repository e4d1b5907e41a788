using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// This transform attempts to compute a minimum estimated clock that the target clock can run at to the solver.
    /// </summary>
    public class MinimumClockEstimationTransform : IDfirTransform
    {
        /// <summary>
        /// Computes the minimum clock to hand over to the solver in the next clock derivation.
        /// </summary>
        /// <param name="dfirRoot">Dfir root to work on.</param>
        /// <param name="cancellationToken">Cancellation mechanism.</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Returning early leaves MinimumClockFrequencyHertz unchanged on the compile info.
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken)) return;

            var diagramAttributes = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);

            int minimumClockEstimation = DoMinimumClockEstimation(dfirRoot);

            // Stored on the compile info, where MinimumClockEstimationReflectionTransform reads it
            // to report it.
            diagramAttributes.MinimumClockFrequencyHertz = minimumClockEstimation;
        }

        /// <summary>
        /// Does the minimum clock estimation.
        /// </summary>
        /// <param name="dfirRoot">Root.</param>
        /// <returns>Clock frequency in Hertz.</returns>
        private static int DoMinimumClockEstimation(DfirRoot dfirRoot)
        {
            var analysisTuple = NationalInstruments.Restricted.MultirateDiagram.Analysis.Dfir.DfirToAnalysisTuple.CreateAnalysisTupleUsing(dfirRoot, NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis.ImplementationOptions.FixedCredit(dfirRoot.GetDiagramAttributes().OptimizationLevel, true));
            ModelConsistency.Check(analysisTuple, NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis.AnalysisOptions.AutoSequentialSync);

            ThroughputConstraint target;
            // The out value is always a new constraint set. It stays empty when no data accessor
            // declares a throughput.
            HarvestThroughputConstraints(dfirRoot, out target);

            // The result is a whole number of hertz, solved from the consistency-checked analysis
            // and the harvested wire throughputs.
            var minimumClockFrequency = MinimumClockFrequency.Run(analysisTuple, target);
            return minimumClockFrequency;
        }

        /// <summary>
        /// Visits all connectors on a diagram harvesting the throughput constraints.
        /// </summary>
        /// <param name="dfirRoot">Root.</param>
        /// <param name="throughputConstraints">Throughput Constraints.</param>
        private static void HarvestThroughputConstraints(DfirRoot dfirRoot, out ThroughputConstraint throughputConstraints)
        {
            throughputConstraints = new ThroughputConstraint();

            foreach (var node in dfirRoot.BlockDiagram.GetAllNodes().OfType<DataAccessor>())
            {
                var dataAccessorAttributes = dfirRoot.GetDataAccessorAttributes(node);
                // Accessors with zero throughput or an unconnected terminal add no constraint.
                if (node != null && dataAccessorAttributes.ThroughputInSamplesPerSecond != 0 && node.Terminal != null && node.Terminal.ConnectedTerminal != null)
                {
                    // The key is the wire on the accessor's terminal and the value is in samples
                    // per second, e.g. an accessor at 1,000,000 samples/s constrains its wire to
                    // that rate.
                    throughputConstraints.Constraints[node.Terminal.ConnectedTerminal.ParentNode as Wire] = dataAccessorAttributes.ThroughputInSamplesPerSecond;
                }
            }
        }
    }
}
