using System;
using System.Collections.Concurrent;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
    internal sealed class CancellationManager
    {
        private readonly ConcurrentDictionary<CompileCancellationToken, CancellationTokenSource<CompileCancellationToken>> _registeredCancellationTokens =
                    new ConcurrentDictionary<CompileCancellationToken, CancellationTokenSource<CompileCancellationToken>>();
        // Don't use an event because to do so would require a lock,
        // which is very likely to cause a deadlock when combined with other behaviors.
        private volatile bool _cancelingAll;

        public bool CancelingAll
        {
            get { return _cancelingAll; }
        }

        public void CancelAll()
        {
            // The flag is set before taking the snapshot, so a source registered during this call
            // is canceled by Register instead of being missed.
            _cancelingAll = true;

            // Make a copy to avoid issues where underlying collection changes while iterating over it and to
            // avoid double disposal of cancellation token sources.
            // The risk here is CompileCancellationTokenRegistration.CancellationTokenSource being null will not get cancelled,
            // however since the tokens were never registered themselves, they will reject new requests and cancel
            // immediately.
            var tokenSources = _registeredCancellationTokens.ToArray().Select(kvp => kvp.Value);
            foreach (var tokenSource in tokenSources)
            {
                tokenSource.Cancel();
            }
        }

        public IDisposable CreateRegisteredToken(ref CompileCancellationToken cancellationToken)
        {
            IDisposable registration;
            // A token that is already registered is left unchanged and gets a registration that
            // does nothing, so only the first caller unregisters it.
            if (!_registeredCancellationTokens.ContainsKey(cancellationToken))
            {
                // if we were passed a token by reference, we will reassign it to the new token
                var cancellationTokenSource = CompileCancellationToken.CreateNewSource(cancellationToken);
                cancellationToken = cancellationTokenSource.Token;
                registration = Register(cancellationTokenSource);
            }
            else
            {
                registration = DisposeAction.DisabledInstance;
            }
            
            return registration;
        }

        public IDisposable Register(CancellationTokenSource<CompileCancellationToken> source)
        {
            _registeredCancellationTokens.TryAdd(source.Token, source);
            if (_cancelingAll)
            {
                source.Cancel();
            }

            return new DisposeAction(() => Unregister(source.Token));
        }

        private void Unregister(CompileCancellationToken cancellationToken)
        {
            CancellationTokenSource<CompileCancellationToken> token;
            _registeredCancellationTokens.TryRemove(cancellationToken, out token);
        }
    }
}
