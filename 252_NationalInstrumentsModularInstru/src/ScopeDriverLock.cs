namespace NationalInstruments.ModularInstruments.TelveRex
{
    using System;
    using Ivi.Driver;

    /// <summary> 
    /// Controls acquiring and releasing a lock that an IVI driver uses to prevent simultaneous calls. 
    /// </summary>
    public sealed class ScopeDriverLock : IDisposable, IIviDriverLock
    {
        private IIviDriverLock _iviDriverLock;

        /// <summary>
        /// Wraps a lock that the session has already acquired. This object only releases it.
        /// </summary>
        internal ScopeDriverLock(IIviDriverLock iviDriverLock)
        {
            _iviDriverLock = iviDriverLock;
        }

        /// <summary>
        /// Releases a lock that you acquired previously with calls to Lock.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        public void Unlock()
        {
            // Every call goes straight through to the wrapped lock. Nothing here stops a second
            // release.
            _iviDriverLock.Unlock();
        }

        /// <summary>
        /// Releases a lock that you acquired previously with calls to Lock.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        public void Dispose()
        {
            // Dispose releases the lock, so a using block frees it even when an exception is
            // thrown. Calling Dispose after Unlock releases it twice.
            this.Unlock();
        }
    }
}
