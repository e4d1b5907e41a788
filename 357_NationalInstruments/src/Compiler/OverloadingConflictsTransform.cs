/*
 * Implements a DFIR reflection transform that hands overload-conflict checking of a DfirRoot to
 * whichever reflector is active for it, running under the UI thread with a read lock on the
 * hierarchy and inside a transaction.
 */
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Examines generic instantiations for any overloading conflicts.
    /// </summary>
    public class OverloadingConflictsTransform : IDfirReflectionTransform
    {
        public static readonly AttributeDescriptor TokenName = new AttributeDescriptor("OverloadingConflictsTransform", false);

        /// <inheritdoc />
        public bool ImplementsMyReflectionInterface(MocReflector reflector)
        {
            return reflector is IReflectOverloadConflicts;
        }

        public bool NeedsTransaction => true;

        public ThreadAndHierarchyLockingStrategy ThreadAndHierarchyLockingStrategy => ThreadAndHierarchyLockingStrategy.RequiresUIThreadAndReadLockOnHierarchy;

        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Cancellation is checked once, before any work, and surfaces as the exception thrown
            // by CompileCanceledException.ThrowIt.
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            // The cast matches the test in ImplementsMyReflectionInterface; an active reflector
            // not implementing IReflectOverloadConflicts would throw InvalidCastException here.
            var activeReflector = DfirReflectionUtilities.GetActiveReflector(dfirRoot);
            ((IReflectOverloadConflicts)activeReflector).ReflectOverloadConflicts(dfirRoot);
        }
    }
}
