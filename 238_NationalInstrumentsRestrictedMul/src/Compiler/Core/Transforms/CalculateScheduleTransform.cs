/*
 * Computes the multirate schedule for a DFIR graph and stores it as ScheduleResult in the
 * diagram's compile info, doing no work when the compile is to be abandoned. DoScheduleComputation
 * converts the graph into an analysis tuple, using fixed-credit implementation options at the
 * diagram's optimization level. It then checks model consistency and runs the schedule
 * computation, both with AutoSequentialSync. The result maps each dictionary of ContentId to int
 * onto a schedule result.
 */
using System.Collections.Generic;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    public class CalculateScheduleTransform : IDfirTransform
    {
        #region Fields

        /// <summary>
        /// Passed unchanged to ScheduleComputation.Run as its iteration count.
        /// </summary>
        private const int IterationsToAnalyze = -1;
        #endregion Fields

        #region IDfirTransform Members

        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                return;
            }

            var compileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);

            // Writes a dot-format snapshot of the graph, labelled with this transform's name,
            // before any analysis runs.
            DfirDebugHelpers.DSPDWriteDotFile(dfirRoot, "Before CalculateScheduleTransform");
            
            compileInfo.ScheduleResult = DoScheduleComputation(dfirRoot);
        }

        private IDictionary<IDictionary<ContentId, int>, IScheduleResult<Node>> DoScheduleComputation(DfirRoot dfirRoot)
        {
            IAnalysisTupleMutable<Node, Wire> tuple = DfirToAnalysisTuple.CreateAnalysisTupleUsing(
                dfirRoot,
                ImplementationOptions.FixedCredit(DspDiagramDfirUtilities.GetDiagramAttributes(dfirRoot).OptimizationLevel, true));
            
            // The consistency check runs before scheduling and uses the same AutoSequentialSync
            // option that Run receives.
            ModelConsistency.Check(tuple, AnalysisOptions.AutoSequentialSync);
            return ScheduleComputation.Run(tuple, IterationsToAnalyze, AnalysisOptions.AutoSequentialSync);
        }
        #endregion IDfirTransform Members
    }
}
