using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// A <see cref="PriorityCriticalSection"/> that supports progress reporting bypass
    /// </summary>
    internal sealed class ProgressReportingPriorityCriticalSection
    {
        /// <summary>
        /// Null whenever no progress-tracked caller holds the lock;
        /// WaitForTurnWithoutProgressNotificationsAsync never sets it.
        /// </summary>
        private ProgressToken? _currentLockingToken = null;
        private readonly PriorityCriticalSection _criticalSection = new PriorityCriticalSection();
        
        /// <summary>
        /// A list of all the tokens waiting for the current lock. After acquiring lock, each of these tokens is linked with parent _currentLockingToken
        /// </summary>
        private readonly ThriftyHashSet<ProgressToken> _waitingTokens = new ThriftyHashSet<ProgressToken>();

        /// <summary>
        /// Indicates whether a the priority critical section is currently being accessed.
        /// </summary>>
        public bool IsBusy { get; private set; }

        /// <summary>
        /// Asynchronously acquires lock without any progress notifications.
        /// </summary>
        /// <param name="callerName"></param>
        /// <returns></returns>
        public async Task<IDisposable> WaitForTurnWithoutProgressNotificationsAsync([CallerMemberName] string callerName = "WaitForTurnWithoutProgressNotificationsAsync")
        {
            // This path skips the waiting-token bookkeeping, so waiters gain no progress link to a
            // holder that entered here.
            var acquiredLock = await _criticalSection.WaitForTurnAsync(callerName);
            IsBusy = true;
            return new DisposeAction(() =>
            {
                IsBusy = false;
                acquiredLock.Dispose();
            });
        }

        /// <summary>
        /// Asynchronously acquires lock using PriorityCriticalSection
        /// </summary>
        /// <param name="progressToken"></param>
        /// <param name="callerName"></param>
        /// <returns></returns>
        public async Task<IDisposable> WaitForTurnAsync(ProgressToken progressToken, [CallerMemberName] string callerName = "WaitForTurnAsync")
        {
            Verifier.VerifyArgumentIsNotNull(progressToken, nameof(progressToken));
            // Register as a waiter before awaiting so this token starts mirroring the current
            // holder's tasks while it is blocked.
            WaitForTurnPreamble(progressToken);
            var acquiredLock = await _criticalSection.WaitForTurnAsync(callerName);
            return WaitForTurnPostamble(progressToken, acquiredLock);
        }

        /// <summary>
        /// Asynchronously acquires lock using PriorityCriticalSection with given priority.
        /// </summary>
        /// <param name="progressToken"></param>
        /// <param name="priority"></param>
        /// <param name="callerName"></param>
        /// <returns></returns>
        public async Task<IDisposable> WaitForTurnAsync(ProgressToken progressToken, AsyncTaskPriorityToken priority, [CallerMemberName] string callerName = "WaitForTurnAsync")
        {
            Verifier.VerifyArgumentIsNotNull(progressToken, nameof(progressToken));
            WaitForTurnPreamble(progressToken);
            var acquiredLock = await _criticalSection.WaitForTurnAsync(priority, callerName);
            return WaitForTurnPostamble(progressToken, acquiredLock);
        }

        [SuppressMessage("Microsoft.Critical.ShouldDisposeVerifier", "OnlyDisposable", Justification = "Verifier not necessary")]
        private void WaitForTurnPreamble(ProgressToken progressToken)
        {

            //Add this token to the list of waiting tokens.
            lock (_waitingTokens)
            {
                // Done under the same lock as the postamble and release so a waiter cannot miss
                // being linked to, or unlinked from, a holder.
                _waitingTokens.Add(progressToken);
                //Reflect the progress of the current locking token onto this token
                if (_currentLockingToken != null)
                {
                    // The waiter subscribes to the holder: tasks the holder starts or finishes are
                    // also started or finished on the waiter.
                    progressToken.IncludeTaskProgress(_currentLockingToken);
                }
            }
        }


        [SuppressMessage("Microsoft.Critical.ShouldDisposeVerifier", "OnlyDisposable", Justification = "Verifier not necessary")]
        private IDisposable WaitForTurnPostamble(ProgressToken progressToken, IDisposable acquiredLock)
        {
            // Once the lock is acquired, this token stops waiting and becomes the holder; every
            // remaining waiter is linked to it so they see its progress.
            IsBusy = true;
            lock (_waitingTokens)
            {
                _waitingTokens.Remove(progressToken);
                _currentLockingToken = progressToken;
                foreach (var waitingToken in _waitingTokens)
                {
                    waitingToken.IncludeTaskProgress(progressToken);
                }
            }
            // Release must unlink waiters before clearing the holder, otherwise they would keep
            // receiving the old holder's task notifications.
            return new DisposeAction(() =>
            {
                lock (_waitingTokens)
                {
                    //remove the reflected dependencies of currently waiting set from the parent token
                    foreach (var waitingToken in _waitingTokens)
                    {
                        waitingToken.ExcludeTaskProgress(_currentLockingToken);
                    }
                    _currentLockingToken = null;
                }

                // Busy is cleared before the underlying lock is released so the next acquirer's
                // IsBusy = true is not overwritten.
                IsBusy = false;
                acquiredLock.Dispose();
            });
        }
        
        public int UniqueIdentifier => _criticalSection.UniqueIdentifier;
    }
}
