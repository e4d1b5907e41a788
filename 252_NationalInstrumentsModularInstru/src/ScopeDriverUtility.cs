/*
 * Owns a LockManager built from the session, lock type and access key, and routes the session's
 * utility operations to the session implementation. These operations are disabling, the three
 * kinds of reset, revision and error queries, self-test, and importing or exporting attribute
 * configuration. Every public operation takes its lock through the public Lock(), which checks
 * disposal first, so after Dispose each one throws instead of reaching the driver. The explicit
 * IIviDriverUtility members hand out the manager's lock directly and convert the Scope result
 * types into the IVI result types.
 */
using System;
using Ivi.Driver;
using NationalInstruments.ModularInstruments.TelveRex.Internal;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// The session lock and the driver's utility operations. Each operation holds the session lock around its
    /// driver call.
    /// </summary>
    public sealed class ScopeDriverUtility : ScopeSubObject, IIviDriverUtility, IDisposable
    {
        /// <summary>
        /// Created in the constructor and released by Dispose, which makes this object the
        /// manager's owner.
        /// </summary>
        private readonly LockManager _iviLockManager;
        /// <summary>
        /// Set only after the lock manager has been disposed, and checked by ThrowIfDisposed before
        /// every lock request.
        /// </summary>
        private bool _isDisposed;

        internal ScopeDriverUtility(TelveRex session, LockType lockType, string accessKey)
            : base(session)
        {
            _iviLockManager = new LockManager(session, lockType, accessKey);
        }

        /// <summary>Waits as long as it takes for the session lock; dispose the lock or call Unlock to release it.</summary>
        public ScopeDriverLock Lock()
        {
            ThrowIfDisposed();
            // The manager's lock is wrapped in ScopeDriverLock, the type the public API returns.
            return new ScopeDriverLock(_iviLockManager.Lock());
        }

        /// <summary>Waits at most <paramref name="maximumTime"/> for the session lock.</summary>
        public ScopeDriverLock Lock(Ivi.Driver.PrecisionTimeSpan maximumTime)
        {
            ThrowIfDisposed();
            return new ScopeDriverLock(_iviLockManager.Lock(maximumTime));
        }

        /// <summary>
        /// This and the operations below use Lock() with no time limit, so they wait for the lock
        /// as long as needed and share its disposal check.
        /// </summary>
        public void Disable()
        {
            using (Lock())
            {
                Session.Impl.Disable();
            }
        }

        public ScopeErrorQueryResult ErrorQuery()
        {
            using (Lock())
            {
                return Session.Impl.GetErrorQueryResult();
            }
        }

        public void Reset()
        {
            using (Lock())
            {
                Session.Impl.Reset();
            }
        }

        public void ResetDevice()
        {
            using (Lock())
            {
                Session.Impl.ResetDevice();
            }
        }

        public void ResetWithDefaults()
        {
            using (Lock())
            {
                Session.Impl.ResetWithDefaults();
            }
        }

        public ScopeRevisionQueryResult RevisionQuery()
        {
            using (Lock())
            {
                return Session.Impl.RevisionQuery();
            }
        }

        public ScopeSelfTestResult SelfTest()
        {
            using (Lock())
            {
                return Session.Impl.SelfTest();
            }
        }

        public void ExportAttributeConfigurationFile(string filePath)
        {
            using (Lock())
            {
                Session.Impl.ExportAttributeConfigurationFile(filePath);
            }
        }

        public void ImportAttributeConfigurationFile(string filePath)
        {
            using (Lock())
            {
                Session.Impl.ImportAttributeConfigurationFile(filePath);
            }
        }

        public byte[] ExportAttributeConfigurationBuffer()
        {
            using (Lock())
            {
                return Session.Impl.ExportAttributeConfigurationBuffer();
            }
        }

        public void ImportAttributeConfigurationBuffer(byte[] configuration)
        {
            using (Lock())
            {
                Session.Impl.ImportAttributeConfigurationBuffer(configuration);
            }
        }

        /// <summary>Releases the lock manager; a second call does nothing.</summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                _iviLockManager.Dispose();
                // The flag is set only after the manager's Dispose returns, so if that call
                // throws, a later Dispose tries again.
                _isDisposed = true;
            }
        }

        /// <summary>IVI callers get the lock itself, not the driver's wrapper.</summary>
        IIviDriverLock IIviDriverUtility.Lock()
        {
            ThrowIfDisposed();
            // No ScopeDriverLock wrapper here, but the disposal check is the same as in the public
            // overloads.
            return _iviLockManager.Lock();
        }

        IIviDriverLock IIviDriverUtility.Lock(Ivi.Driver.PrecisionTimeSpan maxTime)
        {
            ThrowIfDisposed();
            return _iviLockManager.Lock(maxTime);
        }

        ErrorQueryResult IIviDriverUtility.ErrorQuery()
        {
            // The public ErrorQuery takes the lock, and only Code and Message are carried into the
            // IVI result.
            ScopeErrorQueryResult result = ErrorQuery();
            return new ErrorQueryResult(result.Code, result.Message);
        }

        SelfTestResult IIviDriverUtility.SelfTest()
        {
            // The lock is taken inside the public SelfTest, and its Code and Message are copied
            // into the IVI type.
            ScopeSelfTestResult result = SelfTest();
            return new SelfTestResult(result.Code, result.Message);
        }

        private void ThrowIfDisposed()
        {
            if (_isDisposed)
            {
                // Stops a disposed lock manager from being asked for another lock.
                throw ScopeExceptionBuilder.ObjectDisposed(nameof(ScopeDriverUtility));
            }
        }
    }
}
