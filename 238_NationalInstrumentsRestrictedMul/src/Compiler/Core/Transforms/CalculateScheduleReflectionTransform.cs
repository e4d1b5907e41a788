/*
 * Hands the schedule result stored in the diagram's compile info to the active reflector.
 * ImplementsMyReflectionInterface limits that reflector to IReflectScheduleResult implementers.
 * The value comes from the same ScheduleResult property that CalculateScheduleTransform assigns.
 * Because the locking strategy is WriteLock, this transform reports itself as not safe for a
 * background thread.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Compiler;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    public class CalculateScheduleReflectionTransform : IDfirReflectionTransform
    {
        public bool ImplementsMyReflectionInterface(MocReflector reflector)
        {
            return reflector is IReflectScheduleResult;
        }

        public bool NeedsTransaction
        {
            get { return true; }
        }

        public bool IsBackgroundThreadSafe
        {
            get
            {
                // The strategy below is WriteLock, so this always returns false, and changing the
                // strategy changes this result as well.
                return ThreadAndHierarchyLockingStrategy == ThreadAndHierarchyLockingStrategy.NoHierarchyLock;
            }
        }

        public ThreadAndHierarchyLockingStrategy ThreadAndHierarchyLockingStrategy
        {
            get { return ThreadAndHierarchyLockingStrategy.WriteLock; }
        }

        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // An abandoned compile still notifies the reflector, passing null in place of a
            // schedule result, whereas the buffer-depth transform skips the call.
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                ((IReflectScheduleResult)DfirReflectionUtilities.GetActiveReflector(dfirRoot)).ReflectScheduleResult(dfirRoot, null);
                return;
            }

            // Grab the schedule result
            var compileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);

            // Grab the active reflector
            var activeReflector = (IReflectScheduleResult)DfirReflectionUtilities.GetActiveReflector(dfirRoot);
            activeReflector.ReflectScheduleResult(dfirRoot, compileInfo.ScheduleResult);
        }
    }
}
