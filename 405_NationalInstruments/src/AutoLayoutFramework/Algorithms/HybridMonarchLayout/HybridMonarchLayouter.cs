/*
 * Exports an auto-layouter that runs HybridMonarchLayouterAlgorithm with
 * HybridMonarchLayouterOptions, and lets that algorithm swap in a different graph and staging
 * context for a while. BackupAndUpdateContext pushes the current graph and context onto two
 * parallel stacks before installing the replacements, and RevertContext pops both back, so the two
 * calls pair up in last-in-first-out order. NonShared creation gives each import its own instance
 * and its own stacks.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.AutoLayout;

namespace NationalInstruments.AutoLayoutFramework.Algorithms.HybridMonarchLayout
{
    /// <summary>
    /// Hybrid layouter of the monarch layouter.
    /// </summary>
    [Export(typeof(IAutoLayouter))]
    [AutoLayouterMetadata("HybridMonarchLayouter", 0, LayouterDescriptions.Incremental
        | LayouterDescriptions.CompleteCleanup)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class HybridMonarchLayouter : AutoLayouterBase
    {
        /// <summary>
        /// Pushed and popped together with _backedUpGraphs, so entry n of each stack belongs to the
        /// same saved state.
        /// </summary>
        private readonly Stack<StagingAutoLayoutContext> _backedUpContexts = new Stack<StagingAutoLayoutContext>();
        private readonly Stack<IGraph> _backedUpGraphs = new Stack<IGraph>();

        /// <summary>
        /// Gets the Algorithmic Strategies used by this layouter.
        /// </summary>
        public HybridMonarchLayouterOptions AlgorithmOptions
        {
            get { return Options as HybridMonarchLayouterOptions; }
        }

        /// <inheritdoc />
        public override IAutoLayouterOptions DefaultOptions
        {
            get { return new HybridMonarchLayouterOptions(); }
        }

        /// <inheritdoc />
        protected override IAutoLayoutAlgorithm CreateAlgorithm()
        {
            return new HybridMonarchLayouterAlgorithm();
        }

        /// <inheritdoc />
        protected override IAutoLayouterOptions InitializeLayouter()
        {
            // If Options is null or of another type, the fallback is a fresh default options
            // object, since DefaultOptions builds a new one on every read.
            return Options as HybridMonarchLayouterOptions ?? DefaultOptions as HybridMonarchLayouterOptions;
        }

        /// <summary>
        /// Saves the current Graph and AutoLayoutContext before replacing them, and returns the
        /// context that was active before the call.
        /// </summary>
        internal StagingAutoLayoutContext BackupAndUpdateContext(IGraph newGraph, StagingAutoLayoutContext newContext)
        {
            _backedUpGraphs.Push(Graph);
            Graph = newGraph;
            var prevContext = AutoLayoutContext;
            AutoLayoutContext = newContext;
            _backedUpContexts.Push(prevContext);
            return prevContext;
        }

        /// <summary>
        /// Returns the context being replaced, not the restored one; with nothing saved, nothing
        /// changes and the current context is returned.
        /// </summary>
        internal StagingAutoLayoutContext RevertContext()
        {
            var prevContext = AutoLayoutContext;
            if (_backedUpContexts.Count > 0)
            {
                AutoLayoutContext = _backedUpContexts.Pop();
                Graph = _backedUpGraphs.Pop();
            }
            return prevContext;
        }
    }
}
