using System;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// The write lock of the model that a transaction holds while it is open; disposing it releases the lock.
    /// </summary>
    public sealed class SourceModelLockToken : IDisposable
    {
        private Action _release;

        /// <summary>Creates the token.</summary>
        /// <param name="release">Releases the lock.</param>
        public SourceModelLockToken(Action release)
        {
            _release = release;
        }

        /// <summary>Gets a value indicating whether the lock is still held.</summary>
        public bool IsHeld => _release != null;

        /// <inheritdoc />
        public void Dispose()
        {
            var release = _release;
            _release = null;
            release?.Invoke();
        }
    }
}
