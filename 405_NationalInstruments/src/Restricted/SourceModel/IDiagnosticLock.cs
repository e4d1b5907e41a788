using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Interface a diagnostics operates against.
    /// </summary>
    /// <remarks>Diagnostics configured to run on any of these interface patterns will be passed in this diagnostic lock data.</remarks>
    internal interface IDiagnosticLock
    {
        /// <summary>
        /// Gets the name of the Lock as presented to the user.
        /// </summary>
        string LockName { get; }

        /// <summary>
        /// Called passing against any acquired lock whose type matches the interfaces configured for the diagnostic.
        /// </summary>
        /// <param name="acquiredLock">The acquired lock.</param>
        /// <param name="heldLocksOnThisThread">The list of held locks on this thread.</param>
        void ValidateStateOnLockAcquire(IDiagnosticLock acquiredLock, IReadOnlyCollection<IDiagnosticLock> heldLocksOnThisThread);

        /// <summary>
        /// Called passing against any released lock whose type matches the interfaces configured for the diagnostic.
        /// </summary>
        /// <param name="releasedLock">The released lock.</param>
        /// <param name="heldLocksOnThisThread">The list of held locks on this thread.</param>
        void ValidateStateOnLockRelease(IDiagnosticLock releasedLock, IReadOnlyCollection<IDiagnosticLock> heldLocksOnThisThread);
    }
}
