#pragma warning disable 1591 // Missing XML comment

using System;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Wraps a disposable object instance that can be provided to an API that requires disposables
    /// for some sort of deferred operation, while retaining ownership of the object.
    /// </summary>
    internal sealed class ScopedAccess<T> : IIndicateDisposed, IDisposable
    {
        private readonly Action<T> _onDisposed;

        public ScopedAccess(T value, Action<T> onDisposed)
        {
            Value = value;
            _onDisposed = onDisposed;
        }

        public bool IsDisposed { get; private set; }

        public T Value { get; private set; }

        public void Dispose()
        {
            if (!IsDisposed)
            {
                // Clear the object before triggering consumers to dispose their reference.
                var value = Value;
                Value = default(T);
                IsDisposed = true;

                // Now the object can be cleaned up.
                _onDisposed(value);
            }
        }
    }
}
