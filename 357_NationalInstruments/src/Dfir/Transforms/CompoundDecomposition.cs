using NationalInstruments.Dfir.Plugin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// A transform that loops over a set of decomposition steps and applies every step to every node
    /// until a certain fixpoint is reached (i.e. until no decomposition step causes any further decompositions).
    /// </summary>
    public sealed class CompoundDecomposition : IAsyncDfirTransform, IDecompositionTransform
    {
        /// <summary>
        /// Constructor for the <see cref="CompoundDecomposition"/> class.
        /// </summary>
        /// <param name="currentStage">The current transform stage.</param>
        /// <param name="decompositionSteps">The decomposition steps that this transform will apply</param>
        public CompoundDecomposition(DecomposeStrategy currentStage, params IDecompositionStep[] decompositionSteps)
            : this(currentStage, Enumerable.Empty<Node>(), decompositionSteps)
        { }

        /// <summary>
        /// Constructor for the <see cref="CompoundDecomposition"/> class.
        /// </summary>
        /// <param name="currentStage">The current transform stage.</param>
        /// <param name="nodesToIgnore">A set of nodes to ignore decomposing.</param>
        /// <param name="decompositionSteps">The decomposition steps that this transform will apply</param>
        public CompoundDecomposition(DecomposeStrategy currentStage, IEnumerable<Node> nodesToIgnore, params IDecompositionStep[] decompositionSteps)
        {
            Verifier.VerifyArgumentIsNotNull(nodesToIgnore, nameof(nodesToIgnore));
            Verifier.VerifyArgumentIsNotNull(decompositionSteps, nameof(decompositionSteps));
            this.CurrentStage = currentStage;
            this.NodesToIgnore = nodesToIgnore;
            this.DecompositionSteps = decompositionSteps;
            this.HasDecomposedAtLeastOneNode = false;
        }

        /// <summary>
        /// The current transform stage for this transform
        /// </summary>
        public DecomposeStrategy CurrentStage
        {
            get;
            private set;
        }

        /// <summary>
        /// The nodes to ignore decomposing, if found during transform execution.
        /// </summary>
        public IEnumerable<Node> NodesToIgnore
        {
            get;
            private set;
        }

        /// <summary>
        /// The decomposition steps that this transform will apply.
        /// </summary>
        public IEnumerable<IDecompositionStep> DecompositionSteps
        {
            get;
            private set;
        }

        /// <summary>
        /// Boolean indicating if an individual node was decomposed during the transform.
        /// </summary>
        /// <remarks>This does not include nodes in a diagram that are "outlined" during a transform. See CreatePlaceholderDfirRoot</remarks>
        public bool HasDecomposedAtLeastOneNode
        {
            get;
            private set;
        }

        /// <inheritdoc/>
        public async System.Threading.Tasks.Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // short circuit out if not needed
            if (this.CurrentStage == DecomposeStrategy.Never ||
                cancellationToken.IsCancellationRequested)
                return;

            await this.ExecuteAsync(dfirRoot.BlockDiagram, cancellationToken);
        }

        /// <summary>
        /// Executes this transform on the given diagram.
        /// </summary>
        /// <param name="diagram">The starting diagram.</param>
        /// <param name="compileCancellationToken">A cancellation token to terminate the transform execution early.</param>
        public async Task ExecuteAsync(Diagram diagram, CompileCancellationToken compileCancellationToken)
        {
            // short circuit out if not needed
            if (this.CurrentStage == DecomposeStrategy.Never ||
                compileCancellationToken.IsCancellationRequested)
                return;

            bool decomposeThisDiagramAgain;
            do
            {
                decomposeThisDiagramAgain = false;
                // The snapshot is retaken on every pass, so nodes created in this diagram by an
                // earlier pass are visited as well, and ignored nodes are never handed to a step.
                var diagramNodes = diagram.Nodes.Except(this.NodesToIgnore).ToArray();
                foreach (var node in diagramNodes)
                {
                    if (compileCancellationToken.IsCancellationRequested)
                        return;
                    foreach (var step in this.DecompositionSteps)
                    {
                        // Steps are tried in the order given, and the first step that decomposes a
                        // node wins; later steps never see that node in this pass.
                        var decompositionResult = await step.DecomposeAsync(this, node, compileCancellationToken);
                        // Only a decomposition into this same diagram forces another pass; any
                        // other non-DidNotDecompose result still counts as a decomposition but
                        // does not rerun the loop.
                        decomposeThisDiagramAgain |= decompositionResult == DecompositionTransformResult.DecomposedIntoSameDiagram;
                        if (decompositionResult != DecompositionTransformResult.DidNotDecompose)
                        {
                            this.HasDecomposedAtLeastOneNode = true;
                            break; // short circuit once a decomposition step has decomposed a node
                        }
                    }
                }
            } while (decomposeThisDiagramAgain); //keep decomposing this diagram until it has reached a decomposition fixpoint

            // handle the nested diagrams recursively
            var diagramStructures = diagram.Nodes.OfType<Structure>().ToArray();
            foreach (var structure in diagramStructures)
            {
                if (compileCancellationToken.IsCancellationRequested)
                    return;

                // Diagrams are copied to an array before the async recursion so that changes to
                // the structure during decomposition do not disturb the enumeration.
                await structure.Diagrams.ToArray().ForEachAsync(async d =>
                { await this.ExecuteAsync(d, compileCancellationToken); });
            }
        }

        /// <summary>
        /// Creates a new DfirRoot whose BlockDiagram contains no nodes (but does contain a copy of certain
        /// structures in the original DfirRoot's VI, like ExceptionHandlingWrappers).
        /// </summary>
        /// <param name="originalRoot">DfirRoot that is the basis of the newly created one</param>
        /// <returns>Empty DfirRoot</returns>
        public static DfirRoot CreatePlaceholderDfirRoot(DfirRoot originalRoot)
        {
            // The placeholder root gets an empty definition name but keeps the original build
            // spec.
            return DfirRootOutliner.CreateEmptyDfirRootFrom(originalRoot, CompilableDefinitionName.Empty, originalRoot.BuildSpec);
        }
    }
}
