using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Compiler;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// Reflect the minimum clock to the System Design API.
    /// </summary>
    public class MinimumClockEstimationReflectionTransform : IDfirReflectionTransform
    {
        /// <summary>
        /// Checks if this transform can work with the current active reflector given.
        /// </summary>
        /// <param name="reflector">Reflector.</param>
        /// <returns>True if the reflector is supported.</returns>
        public bool ImplementsMyReflectionInterface(MocReflector reflector)
        {
            // Execute casts the active reflector to IReflectMinimumClock, and that cast fails for
            // any reflector this returns false for.
            return reflector is IReflectMinimumClock;
        }

        /// <summary>
        /// This reflector only reports the gathered information: no need for a transaction.
        /// </summary>
        public bool NeedsTransaction => false;

        /// <summary>
        /// Background thread safety follows the locking strategy.
        /// </summary>
        public bool IsBackgroundThreadSafe => (ThreadAndHierarchyLockingStrategy == ThreadAndHierarchyLockingStrategy.LockSubgraphsForStrictHierarchy);

        /// <summary>
        /// Locks subgraphs for strict hierarchy.
        /// </summary>
        public ThreadAndHierarchyLockingStrategy ThreadAndHierarchyLockingStrategy => ThreadAndHierarchyLockingStrategy.LockSubgraphsForStrictHierarchy;

        /// <summary>
        /// Reflects the minimum clock.
        /// </summary>
        /// <param name="dfirRoot">Root.</param>
        /// <param name="cancellationToken">Cancellation mechanism.</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // An abandoned compile reports nothing, so the design tools receive no minimum clock
            // from this run.
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken)) return;

            var diagramAttributes = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);

            // Reflect the minimum clock.
            var topActiveReflector = (IReflectMinimumClock)DfirReflectionUtilities.GetActiveReflector(dfirRoot);
            // This reports whatever the compile info holds. MinimumClockEstimationTransform must
            // have run earlier in the same compile for the value to be current.
            topActiveReflector.ReflectMinimumClock(dfirRoot, diagramAttributes.MinimumClockFrequencyHertz);
        }
    }
}
