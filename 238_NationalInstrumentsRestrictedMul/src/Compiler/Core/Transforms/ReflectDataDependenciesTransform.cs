/*
 * Asks the active reflector to reflect the data dependencies of the given root. It casts the
 * reflector to IReflectDataDependencies, which ImplementsMyReflectionInterface checks for.
 */
using NationalInstruments.Compiler;

using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Compiler;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    public class ReflectDataDependenciesTransform : IDfirReflectionTransform
    {
        public void Execute(NationalInstruments.Dfir.DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCanceled();

            ((IReflectDataDependencies)DfirReflectionUtilities.GetActiveReflector(dfirRoot)).ReflectDataDependencies(dfirRoot);
        }

        /// <summary>
        /// Selects this transform only for reflectors that implement the interface Execute casts
        /// to.
        /// </summary>
        public bool ImplementsMyReflectionInterface(MocReflector reflector)
        {
            return reflector is IReflectDataDependencies;
        }

        public bool NeedsTransaction
        {
            get { return true; }
        }

        public bool IsBackgroundThreadSafe
        {
            // Is false here, because the strategy below returns UIThreadWithHierarchyLock, not the
            // background-thread value it is compared with.
            get { return ThreadAndHierarchyLockingStrategy == ThreadAndHierarchyLockingStrategy.BackgroundThreadWithHierarchyLock; }
        }

        public ThreadAndHierarchyLockingStrategy ThreadAndHierarchyLockingStrategy
        {
            get { return ThreadAndHierarchyLockingStrategy.UIThreadWithHierarchyLock; }
        }
    }
}
