/*
 * Sends a DFIR root's types back through the active reflector, but only when that reflector says
 * the source model should change. Execute checks for cancellation first, then logs a start event,
 * reflects, and logs a stop event.
 */
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    public class StandardTypeReflectionTransform : IDfirReflectionTransform
    {
        #region IDfirReflectionTransform Members

        /// <summary>
        /// Execute casts the reflector to IReflectTypes; a reflector failing this test would throw
        /// InvalidCastException there when it asks to modify the source model.
        /// </summary>
        public bool ImplementsMyReflectionInterface(MocReflector reflector) =>
            reflector is IReflectTypes;

        public bool NeedsTransaction => true;

        #endregion

        #region IDfirTransform Members

        public ThreadAndHierarchyLockingStrategy ThreadAndHierarchyLockingStrategy =>
            ThreadAndHierarchyLockingStrategy.RequiresUIThreadAndReadLockOnHierarchy;

        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Cancellation is checked only once, before any reflection or logging begins.
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            var reflector = DfirReflectionUtilities.GetActiveReflector(dfirRoot);
            LogTypeReflectionStarting(dfirRoot, reflector);
            if (reflector.ShouldModifySourceModel(dfirRoot))
            {
                ((IReflectTypes)reflector).ReflectTypes(dfirRoot);
            }

            LogTypeReflectionCompleted(dfirRoot);
        }
        #endregion

        #region Logging
        private static void LogTypeReflectionStarting(DfirRoot dfirRoot, MocReflector reflector)
        {
            // ShouldModifySourceModel is called again here, separately from the call in Execute.
            CompilerEventSource.Log.TypeReflectionStart(dfirRoot.CompileSpecification, reflector.ShouldModifySourceModel(dfirRoot));
        }

        private static void LogTypeReflectionCompleted(DfirRoot dfirRoot)
        {
            CompilerEventSource.Log.TypeReflectionStop(dfirRoot.CompileSpecification);
        }
        #endregion
    }
}
