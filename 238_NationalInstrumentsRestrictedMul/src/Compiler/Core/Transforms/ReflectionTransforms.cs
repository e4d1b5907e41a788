using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Compiler;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using System.Threading.Tasks;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;
using Wire = NationalInstruments.Dfir.Wire;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
	/// <summary>
	/// Reflects elements which have a reflector assigned to implement <see cref="IReflectConsistency"/>
	/// </summary>
	public class ConsistencyReflectionTransform : IDfirReflectionTransform
	{ 
		#region IDfirReflectionTransform implementation
        /// <summary>
        /// Determines whether this DFIR reflection transform should be executed for a particular implementation. If this returns false, Execute will not be called.
        /// </summary>
        /// <param name="reflector">The target specific implementation of the reflector.</param>
        /// <returns>Whether to execute this transform.</returns>
		public bool ImplementsMyReflectionInterface(MocReflector reflector)
		{
			// Execute casts the active reflector to IReflectConsistency, and this check is what
			// makes that cast hold.
			return reflector is IReflectConsistency;
		}
		#endregion

        #region IDfirTransformBase Members
        /// <summary>
        /// Gets whether this transform needs a transaction.
        /// </summary>
		public bool NeedsTransaction
		{
			get
			{
				return true;
			}
		}
        #endregion

        #region IDfirTransform implementation
        /// <summary>
        /// Gets whether this transform may run on a background thread.
        /// </summary>
		public bool IsBackgroundThreadSafe
		{
			get
			{
				// The strategy is always UkieSafeBuildHierarchyLocked, so this is always false.
				return ThreadAndHierarchyLockingStrategy == ThreadAndHierarchyLockingStrategy.DoNotLockBuildHierarchy;
			}
		}

        /// <summary>
        /// Gets the threading and build hierarchy locking strategy of this transform.
        /// </summary>
        public ThreadAndHierarchyLockingStrategy ThreadAndHierarchyLockingStrategy
		{
			get
			{
				return ThreadAndHierarchyLockingStrategy.UkieSafeBuildHierarchyLocked;
			}
		}

        /// <summary>
        /// Executes the transform.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root on which to perform the transform.</param>
        /// <param name="cancellationToken">A token to check for cancellation.</param>
		public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
		{
			if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
			{
				return;
			}

            var compileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);

			//Reflector to implement IReflectConsistency is assumed to exist as we
			//only apply this transform to reflectors which implement IReflectConsistency
			((IReflectConsistency)dfirRoot.GetActiveReflector()).ReflectConsistency(dfirRoot, compileInfo.ConsistencyResult);
        }
		#endregion
	}

	/// <summary>
	/// Checks a diagram's consistency and attempts to determine buffer sizes to remain consistent.
	/// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling"), BackgroundThreadSafe]
	public class ConsistencyTransform : IAsyncDfirTransform
	{
		#region IDfirTransform members.

        /// <summary>
        /// Executes the transform.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root on which to perform the transform.</param>
        /// <param name="cancellationToken">A token to check at appropriate intervals for supported cancellation.</param>
        [SuppressMessage("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast")]
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
		{
			if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
			{
				return;
			}

            var compileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);
            dfirRoot.MarkErrorCategoryChanged(DspDiagramMessages.ConsistencyTransformCategory);
			// Do consistency analysis and sizing, cache information used for propagation in attributes on root diagram.
			var consistencyResult = DoConsistencyCheck(dfirRoot, compileInfo);

			// The result is stored before the branches below. Consistency reflection reads it from
			// the compile info even when the diagram is inconsistent.
			compileInfo.ConsistencyResult = consistencyResult;

			// Examine each repetitions vector to warn about any excessive sample transfers.
            ReportExcessiveSamplesPerIteration(dfirRoot, consistencyResult);

			if (consistencyResult.IsConsistent)
			{
				// Transfer R-vectors to DFIR to record.
                ApplyFiringCountsToDfir(dfirRoot, consistencyResult);
			}
			else
			{
				// An inconsistent result is expected to carry an example, which is reported as a
				// cyclic error on wires and nodes.
				Debug.Assert(consistencyResult.InconsistentExample != null);
                DSPDHelpers.ReportCyclicErrorOnWiresAndNodes(consistencyResult.InconsistentExample, DspDiagramMessages.ConsistencyTransformCategory, DspDiagramErrorMessage.InconsistentConnection);
			}
		}

        private void ReportExcessiveSamplesPerIteration(DfirRoot dfirRoot, IModelValidityResult<Node, Wire> consistencyResult)
        {
            foreach (var repVector in consistencyResult.RepetitionsVectors)
            {
                foreach (var node in repVector.Keys)
                {
                    // only check tokens for actors and fifo nodes
                    if ((!(node is BranchNode) && !(node is ClumpNode)))
                    {
                        foreach (var terminal in node.Terminals)
                        {
                            var attributes = dfirRoot.GetTerminalAttributes(terminal);
                            // Samples per iteration are firings times the terminal's maximum token
                            // count. For example, 2000 × 600 = 1,200,000 gives ErrorIndependent,
                            // and 2000 × 6000 = 12,000,000 gives Critical.
                            var samplesPerIteration = repVector[node] * attributes.TokenCount.MaximumValue;
                            // 10e6 is ten million. The lower threshold, 1e6, is one million.
                            if (samplesPerIteration > 10e6)
                            {
								SetExcessiveSamplesPerIterationMessage(terminal, MessageSeverity.Critical);
                            }
                            else if(samplesPerIteration > 1e6)
                            {
								SetExcessiveSamplesPerIterationMessage(terminal, MessageSeverity.ErrorIndependent);
                            }
                        }
                    }
                }
            }
        }

		private static void SetExcessiveSamplesPerIterationMessage(Terminal terminal, MessageSeverity messageSeverity)
		{
			terminal.SetDfirMessage(new DfirMessage(messageSeverity, DspDiagramMessages.ConsistencyTransformCategory, DspDiagramErrorMessage.ExcessiveSamplesPerIteration));
		}

        private static IModelValidityResult<Node, Wire> DoConsistencyCheck(DfirRoot dfirRoot, DspDiagramCompileInfo compileInfo)
        {
            // These are the same fixed-credit options that BufferDepthTransform uses for its own
            // consistency check.
            var tuple = NationalInstruments.Restricted.MultirateDiagram.Analysis.Dfir.DfirToAnalysisTuple.CreateAnalysisTupleUsing(dfirRoot, ImplementationOptions.FixedCredit(dfirRoot.GetDiagramAttributes().OptimizationLevel, true));
            return ModelConsistency.Check(tuple, AnalysisOptions.AutoSequentialSync);
        }

        private static void ApplyFiringCountsToDfir(DfirRoot dfirRoot, IModelValidityResult<Node, Wire> consistencyResult)
        {
            //the firings per iterations for the first mode will be the initial firings
            foreach (var nodePair in consistencyResult.RepetitionsVectors.First())
            {
                var node = nodePair.Key;
                var initialFiringsPerIteration = nodePair.Value;
                // determine whether the initial firings per iteration needs parameterization
                var isSingleValue = consistencyResult.RepetitionsVectors.Skip(1).All(repetitionsVector => (repetitionsVector[node] == initialFiringsPerIteration));
                // The default count reuses the shared Default instance. Any other count is
                // narrowed to uint.
                IFiringsPerIteration firingsPerIteration = (initialFiringsPerIteration ==
                                                                   (long)
                                                                   StaticFiringsPerIteration.DefaultValue)
                                ? StaticFiringsPerIteration.Default
                                : StaticFiringsPerIteration.Create((uint)initialFiringsPerIteration);
                var actorAttributes = dfirRoot.GetActorAttributes(node);
                // A node without actor attributes records nothing, but its computed firings can
                // still reach a feedback output below.
                if (actorAttributes != null)
                {
                    // Per-mode counts {3, 6} become a parameterized value [3, 6]. Counts {3, 3}
                    // stay a static 3.
                    if (!isSingleValue)
                    {
                        // parameterize the firings per iteration required to keep the diagram live
                        firingsPerIteration = new ParameterizedFiringsPerIteration(
                        consistencyResult.RepetitionsVectors.Select(
                            repetitionsVector => (uint)repetitionsVector[node]).ToArray());
                    }
                    actorAttributes.FiringsPerIteration = firingsPerIteration;
                    // firing counts are transferred to DFIR here.
                }

                // If the node is a feedback input node, the two nodes are consistent and the firings per iteration should match.
                // This is used by the simulation to determine whether to hold sinks on initiallization.
                var feedbackInputNode = node as FeedbackInputNode;
                if (feedbackInputNode != null)
                {
                    var feedbackOutputNode = feedbackInputNode.OutputNode as Node;
                    var outputNodeActorAttributes = dfirRoot.GetActorAttributes(feedbackOutputNode);
                    if (outputNodeActorAttributes != null)
                    {
                        // The feedback output receives the same firings as its input node, whether
                        // that is static or parameterized.
                        outputNodeActorAttributes.FiringsPerIteration = firingsPerIteration;
                    }
                }
            }
        }
		#endregion
	}
}
