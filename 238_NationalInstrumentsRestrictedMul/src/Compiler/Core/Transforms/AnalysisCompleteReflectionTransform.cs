/*
 * Reflection transform that tells the active reflector that analysis is complete. It applies only
 * to reflectors that implement IReflectAnalysisComplete, and it reads DFIR without a transaction.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Compiler;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// DFIR transform to let DspDiagramMocReflector know that analysis transforms
    /// are complete.
    /// </summary>
    public class AnalysisCompleteReflectionTransform : IDfirReflectionTransform
    {
        public bool ImplementsMyReflectionInterface(NationalInstruments.Compiler.MocReflector reflector)
        {
            return reflector is IReflectAnalysisComplete;
        }

        public bool NeedsTransaction
        {
            get { return false; }
        }

        public bool IsBackgroundThreadSafe
        {
            // This is true only for the source-model read transaction strategy. Because the
            // strategy below is ReadDfir, this always returns false.
            get { return this.ThreadAndHierarchyLockingStrategy == ThreadAndHierarchyLockingStrategy.SourceModelReadTransaction; }
        }

        public ThreadAndHierarchyLockingStrategy ThreadAndHierarchyLockingStrategy
        {
            get { return ThreadAndHierarchyLockingStrategy.ReadDfir; }
        }

        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // The cast relies on the active reflector implementing IReflectAnalysisComplete, the
            // same type tested in ImplementsMyReflectionInterface.
            var dfirReflector = (IReflectAnalysisComplete)DfirReflectionUtilities.GetActiveReflector(dfirRoot);
            dfirReflector.ReflectAnalysisComplete();
        }
    }
}
