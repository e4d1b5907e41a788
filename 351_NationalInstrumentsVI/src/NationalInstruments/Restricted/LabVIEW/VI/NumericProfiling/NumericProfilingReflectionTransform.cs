/*
 * A compile transform for numeric profiling. It accepts any non-null reflector and asks for a
 * transaction. It declares that it needs the UI thread and a read lock on the hierarchy. Its
 * Execute makes no change to the DFIR graph it is given.
 */
using NationalInstruments.Compiler;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    public class NumericProfilingReflectionTransform : IDfirReflectionTransform
    {
        public bool ImplementsMyReflectionInterface(MocReflector reflector)
        {
            // Only a null reflector is refused, so every real reflector qualifies.
            return reflector != null;
        }

        public bool NeedsTransaction => true;

        /// <summary>
        /// Derived from the strategy below, which is bound to the UI thread, so this is always
        /// false.
        /// </summary>
        public bool IsBackgroundThreadSafe => ThreadAndHierarchyLockingStrategy == ThreadAndHierarchyLockingStrategy.CanRunOnBackgroundThread;

        public ThreadAndHierarchyLockingStrategy ThreadAndHierarchyLockingStrategy => ThreadAndHierarchyLockingStrategy.RequiresUIThreadAndReadLockOnHierarchy;


        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
        }
    }
}
