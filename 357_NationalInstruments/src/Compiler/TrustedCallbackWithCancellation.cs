/*
 * Pairs a new prioritized task completion source with the given compile cancellation token.
 * Equality isn't overridden, so the sets in TrustedCallbackMap compare these by reference.
 */
using System;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
    internal sealed class TrustedCallbackWithCancellation
    {
        public PrioritizedTaskCompletionSource TaskCompletionSource { get; }

        public CompileCancellationToken CancellationToken { get; }

        public TrustedCallbackWithCancellation(CompileCancellationToken cancellationToken, String callerName)
        {
            TaskCompletionSource = new PrioritizedTaskCompletionSource();
            CancellationToken = cancellationToken;
        }
    }
}
