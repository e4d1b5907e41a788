using System;
using System.Threading;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// An object used to translate compiler cancellation tokens into tokens that can be used by native code.
    /// </summary>
    /// <remarks>The resulting System.Threading.CancellationToken only persists for as long as this object's lifetime.</remarks>
    public sealed class CancellationTokenTranslator : IDisposable
    {
        /// <summary>
        /// The system source is canceled from the compile token's Canceled event; the lock keeps
        /// cancel and token reads in order with each other.
        /// </summary>
        private readonly CancellationTokenBase _compileCancelToken;
        private readonly CancellationTokenSource _systemCancelSource;
        private readonly object _systemCancelSourceLock;

        internal CancellationTokenTranslator(CancellationTokenBase compileCancelToken)
        {
            _compileCancelToken = compileCancelToken;
            _systemCancelSourceLock = new object();
            _systemCancelSource = new CancellationTokenSource();
            // If the compile token is already canceled, subscribing cancels the system source
            // right here in the constructor.
            _compileCancelToken.Canceled += OnCompileCancelTokenCanceled;
        }

        private void OnCompileCancelTokenCanceled(object sender, EventArgs args)
        {
            lock (_systemCancelSourceLock)
            {
                try
                {
                    _systemCancelSource.Cancel();
                }
                catch (ObjectDisposedException)
                {
                    // It's ok if we cancel after the system token is disposed.
                }
            }
        }

        /// <summary>
        /// Ensures that the system token will no longer be cancelled.
        /// </summary>
        public void Dispose()
        {
            // Unsubscribing first keeps later compile cancellations from reaching the disposed
            // source.
            _compileCancelToken.Canceled -= OnCompileCancelTokenCanceled;
            lock (_systemCancelSourceLock)
            {
                _systemCancelSource.Dispose();
            }
        }

        /// <summary>
        /// Allocates a System.Threading.CancellationToken for the underlying compile cancelation token.
        /// </summary>
        /// <remarks>
        /// A typical use for mapping cancelation is for whenever a long-running action is initiated but does
        /// not support cancelation. It may be useful to map the cancelation of this long-running action to
        /// the cancelation of a DevelopmentHostToken to simulate cancelation. This could then be caught and
        /// potentially warned upon further within the compiler.
        /// This object must stay alive as long as the system token is in use, because the system token will no longer be
        /// cancelled when this translator gets destroyed/disposed.  However the CLI is free to still hold on to the token.
        /// </remarks>
        public CancellationToken SystemToken
        {
            get
            {
                lock (_systemCancelSourceLock)
                {
                    // After Dispose, reading Token throws ObjectDisposedException.
                    return _systemCancelSource.Token;
                }
            }
        }
    }
}
