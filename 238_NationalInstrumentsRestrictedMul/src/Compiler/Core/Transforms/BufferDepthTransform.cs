/*
 * Estimates how deep the buffer on each wire must be, records the depths and reports throughput
 * problems. Execute stops early if the compile is being abandoned, then calls
 * DoBufferDepthEstimation and stores its result on the root's compile info before
 * ApplyResultsToDfir writes it back into the graph. The estimation first runs a consistency check
 * whose fixed credit amounts are written to terminal attributes. It then sizes buffers for
 * throughput when the diagram carries throughput constraints, or to a minimum otherwise. Applying
 * the result sets each wire's buffer depth and warns where a port's designed throughput exceeds
 * the computed one.
 */
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Compiler;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using System.Globalization;
using Wire = NationalInstruments.Dfir.Wire;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// Determines the depths of the buffers on each iteration edge.
    /// </summary>
	public class BufferDepthTransform : IDfirTransform
    {
		#region IDfirTransform members.

        /// <summary>
        /// Executes this transform. Iteration edges are buffered following this transform.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root to operate on.</param>
        /// <param name="cancellationToken">A token to check for cancellation.</param>
		public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
		{
			if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
			{
				return;
			}

            var compileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);
            dfirRoot.MarkErrorCategoryChanged(DspDiagramMessages.BufferDepthTransformCategory);
            // The result is stored on the compile info before it is applied, so the raw result
            // stays available even though applying it only copies values out.
            var bufferDepthResult = DoBufferDepthEstimation(dfirRoot);
            compileInfo.BufferDepthResult = bufferDepthResult;
            ApplyResultsToDfir(bufferDepthResult, dfirRoot);
		}

        private static void ApplyResultsToDfir(IBufferDepthResult<Wire> bufferDepthResult, DfirRoot dfirRoot)
        {
            foreach (var kvp in bufferDepthResult.Result)
            {
                // Each wire in the result gets the computed depth written into its buffer
                // properties.
                kvp.Key.GetBufferProperties().Depth = kvp.Value;
            }

            foreach (var kvp in bufferDepthResult.ThroughputResult.Result)
            {
                var constrainedThroughput = kvp.Value;
                var wire = kvp.Key;

                // The as-cast gives null when the upstream node is not a DataAccessor, and the
                // report method then does nothing for that end.
                var source = wire.SourceTerminal.GetImmediateSourceTerminal().ParentNode as DataAccessor;
                // Only the first sink of the wire and its first immediate sink are checked; LINQ
                // First throws if either sequence is empty.
                var sink = wire.SinkTerminals.First().GetImmediateSinkTerminals().First().ParentNode as DataAccessor;
                ReportThroughputConstraintViolationWarning(source, constrainedThroughput);
                ReportThroughputConstraintViolationWarning(sink, constrainedThroughput);
            }

            // The conservative-estimate warning is raised on the root only when at least one wire
            // has a throughput result and the analysis flagged that result as conservative.
            if (!bufferDepthResult.ThroughputResult.Result.IsEmpty() && bufferDepthResult.ThroughputResult.IsConservative)
            {
                dfirRoot.SetDfirMessage(new DfirMessage(MessageSeverity.Warning, DspDiagramMessages.BufferDepthTransformCategory, DspDiagramErrorMessage.ConservativeThroughputEstimation));
            }
        }

        private static void ReportThroughputConstraintViolationWarning(DataAccessor dataPort, int calculatedThroughput)
        {
            if (dataPort != null)
            {
                var dataPortAttributes = dataPort.DfirRoot.GetDataAccessorAttributes(dataPort);

                // The warning fires only when the designed rate is strictly above the calculated
                // one, and both rates are shown in mega-samples per second. For example, a design
                // rate of 250,000,000 against a calculated 200,000,000 is shown as 250 and 200;
                // the division by 1000000.0 is done in floating point, so fractions are kept.
                if (dataPortAttributes.ThroughputInSamplesPerSecond > calculatedThroughput)
                {
                    dataPort.SetDfirMessage(new DfirMessage(MessageSeverity.ErrorIndependent, DspDiagramMessages.BufferDepthTransformCategory,
                        DspDiagramErrorMessage.ThroughputConstraintViolated, DspDiagramMessageAttributeKeys.Details, string.Format(CultureInfo.CurrentCulture, "{0}: {1} {2}, {3}: {4} {5}",
                        LocalizedStrings.ThroughputConstraintViolationWarning_DesignTag, dataPortAttributes.ThroughputInSamplesPerSecond / 1000000.0, LocalizedStrings.MegaSamplesPerSecondTag,
                        LocalizedStrings.ThroughputConstraintViolationWarning_EstimatedTag, calculatedThroughput / 1000000.0, LocalizedStrings.MegaSamplesPerSecondTag)));

                }
            }
        }

        private static IBufferDepthResult<Wire> DoBufferDepthEstimation(DfirRoot dfirRoot)
        {
            // The same tuple construction and FixedCredit options are used by the consistency
            // transform, so both analyses see the same model.
            var tuple = NationalInstruments.Restricted.MultirateDiagram.Analysis.Dfir.DfirToAnalysisTuple.CreateAnalysisTupleUsing(dfirRoot, ImplementationOptions.FixedCredit(dfirRoot.GetDiagramAttributes().OptimizationLevel, true));

            var consistencyResult = ModelConsistency.Check(tuple, AnalysisOptions.AutoSequentialSync);
            foreach (var kvp in consistencyResult.FixedCreditAmounts)
            {
                var wire = kvp.Key;
                int creditAmount = kvp.Value;
                // The credit amount goes onto the attributes of the terminal connected to the
                // wire's source end, not onto the wire itself.
                dfirRoot.GetTerminalAttributes(wire.SourceTerminal.ConnectedTerminal).RequiredSpacesOrElements = creditAmount;
            }

            var constraint = ThroughputConstraint.HarvestFrom(dfirRoot);
            // A non-empty set of harvested throughput constraints selects optimum sizing against
            // those constraints. With no constraints, minimum sizing runs instead, and its result
            // carries no constraint-driven throughput entries for the warnings above.
            return constraint.Constraints.Count > 0 ?
                OptimumBufferSizing.Run(tuple, constraint, AnalysisOptions.AutoSequentialSync) :
                MinimumBufferSizing.Run(tuple, AnalysisOptions.AutoSequentialSync);
        }
        #endregion
    }
}
