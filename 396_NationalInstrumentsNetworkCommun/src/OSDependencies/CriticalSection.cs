namespace NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;

    /// <summary>
    /// A critical section based on the monitor of this object.
    /// </summary>
    public class CriticalSection
    {
        /// <summary>
        /// Initializes a new instance of the CriticalSection class.
        /// </summary>
        public CriticalSection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the CriticalSection class.
        /// </summary>
        /// <param name="validator">Hook for debug stuff, not used.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "validator", Justification = "Used in debug")]
        public CriticalSection(ValidateCriticalSectionOrdering validator)
        {
        }

        /// <summary>
        /// Hook for debug stuff, doesn't do anything else
        /// </summary>
        /// <param name="expectedValue">Hook for debug stuff, not used.</param>
        /// <returns>true always.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Not static in debug build")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "expectedValue", Justification = "Used in debug build")]
        public bool TestOwnership(bool expectedValue)
        {
            // Always true, whatever expectedValue is, so a check on ownership through this method
            // never fails.
            return true;
        }

        /// <summary>
        /// Enter the critical section
        /// </summary>
        public void Enter()
        {
            // Locks on this instance, so any other code that locks the same CriticalSection object
            // shares the same monitor. Re-entry by the owning thread nests, and each Enter needs a
            // matching Leave.
            Monitor.Enter(this);
        }

        /// <summary>
        /// Leave the critical section
        /// </summary>
        public void Leave()
        {
            // Monitor.Exit throws SynchronizationLockException when the calling thread does not
            // hold the lock, so Leave must follow an Enter on the same thread.
            Monitor.Exit(this);
        }

        /// <summary>
        /// Guard for critical section
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "keeping C++ naming scheme")]
        [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "equality of guard is meaningless")]
        public struct Guard : IDisposable
        {
            /// <summary>
            /// Guard is a struct, so copying it copies this reference. Disposing two copies would
            /// call Leave twice.
            /// </summary>
            private CriticalSection _cs;

            /// <summary>
            /// Initializes a new instance of the Guard struct.
            /// </summary>
            /// <param name="cs">The critical section to guard.</param>
            public Guard(CriticalSection cs)
            {
                DSCArgumentValidation.DSCVerifyArgumentIsNotNull(cs, "cs");
                _cs = cs;
                // The lock is taken in the constructor, so the intended pattern is a using block
                // around new Guard(cs). A default-constructed Guard never enters, and disposing it
                // throws on the null field.
                _cs.Enter();
            }

            /// <summary>
            /// Disposes the guard and exits the critical section.
            /// </summary>
            public void Dispose()
            {
                _cs.Leave();
                // Cleared after leaving, so a second Dispose on the same copy throws
                // NullReferenceException instead of releasing the lock a second time.
                _cs = null;
            }
        }

        /// <summary>
        /// Unguard the critical section
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "keeping C++ naming scheme")]
        [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "equality of guard is meaningless")]
        public struct Unguard : IDisposable
        {
            private CriticalSection _cs;

            /// <summary>
            /// Initializes a new instance of the Unguard struct.
            /// </summary>
            /// <param name="cs">The critical section to unguard.</param>
            public Unguard(CriticalSection cs)
            {
                DSCArgumentValidation.DSCVerifyArgumentIsNotNull(cs, "cs");
                _cs = cs;
                // Temporarily gives up a lock the caller already holds, so it must only be used
                // inside a Guard or Enter on the same thread. Otherwise Monitor.Exit throws here.
                _cs.Leave();
            }

            /// <summary>
            /// Disposes the unguard, returning exclusive ownership to the critical section.
            /// </summary>
            public void Dispose()
            {
                // Takes the lock back, which can block until another thread leaves. This restores
                // the caller's hold before the surrounding Guard disposes.
                _cs.Enter();
                _cs = null;
            }
        }
    }
}
