/*
 * Sends the calculated actor models of computation back through the active reflector. Execute
 * casts that reflector to IReflectActorMocs, so a reflector without that interface makes the cast
 * throw.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Compiler;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    public class ReflectCalculatedActorMocsTransform : IDfirReflectionTransform
    {
        #region IDfirTransform Members

        public void Execute(NationalInstruments.Dfir.DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCanceled();

            var compileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);

            ((IReflectActorMocs)DfirReflectionUtilities.GetActiveReflector(dfirRoot)).ReflectActorMocs(dfirRoot);
        }

        /// <summary>
        /// Selects this transform only for reflectors that implement the interface Execute casts
        /// to.
        /// </summary>
        public bool ImplementsMyReflectionInterface(MocReflector reflector)
        {
            return reflector is IReflectActorMocs;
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

        #endregion
    }
}
