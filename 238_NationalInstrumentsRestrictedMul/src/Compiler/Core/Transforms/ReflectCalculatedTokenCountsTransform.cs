/*
 * Passes the token counts calculated during compilation, held in the root's DSP diagram compile
 * info, to the active reflector through IReflectCalculatedTokenCounts.
 */
using NationalInstruments.Compiler;

using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Compiler;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    public class ReflectCalculatedTokenCountsTransform : IDfirReflectionTransform
    {
        public void Execute(NationalInstruments.Dfir.DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCanceled();

            // The compile info stored on this root supplies the CalculatedTokenCounts handed to
            // the reflector.
            DspDiagramCompileInfo compileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);
            ((IReflectCalculatedTokenCounts)DfirReflectionUtilities.GetActiveReflector(dfirRoot)).ReflectTokenCounts(dfirRoot, 
                compileInfo.CalculatedTokenCounts);
        }

        /// <summary>
        /// Selects this transform only for reflectors that implement the interface Execute casts
        /// to.
        /// </summary>
        public bool ImplementsMyReflectionInterface(MocReflector reflector)
        {
            return reflector is IReflectCalculatedTokenCounts;
        }

        public bool NeedsTransaction
        {
            get { return true; }
        }

        public bool IsBackgroundThreadSafe
        {
            // Is true here, since the strategy property below returns the background-thread value
            // it is compared with.
            get { return ThreadAndHierarchyLockingStrategy == ThreadAndHierarchyLockingStrategy.BackgroundThreadWithHierarchyLock; }
        }

        public ThreadAndHierarchyLockingStrategy ThreadAndHierarchyLockingStrategy
        {
            get { return ThreadAndHierarchyLockingStrategy.BackgroundThreadWithHierarchyLock; }
        }
    }
}
