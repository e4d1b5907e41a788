/*
 * Tests PullSyncStrategyBase.TryPullSyncAsync through a subclass that acts as both the strategy
 * and its own conflict handler. The subclass logs each overridden step the base asks it to run.
 * Each theory row fixes whether a conflict is found and what the handler answers. The test then
 * compares the returned PullSyncState and the comma-joined step log.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using Xunit;

namespace NationalInstruments.RemoteNativeTarget.Tests
{
    /// <summary>
    /// The connection's conflict rules: a pull sync that finds the target in conflict asks the
    /// conflict handler, cleans the target up only when told to, and never pulls.
    /// </summary>
    public class PullSyncStrategyTests
    {
        /// <summary>
        /// With no conflict, the sync pulls and completes without asking. With CleanUpTarget, it
        /// asks, cleans up and returns canceled. With DisconnectFromTarget, it only asks and
        /// returns the unresolved-conflict state. The Unknown answer in the first row is never
        /// read, because no question is asked.
        /// </summary>
        [Theory]
        [InlineData(false, ConflictResolutionOption.Unknown, PullSyncState.PullSyncComplete, "pull")]
        [InlineData(true, ConflictResolutionOption.CleanUpTarget, PullSyncState.PullSyncCanceled, "ask,cleanup")]
        [InlineData(true, ConflictResolutionOption.DisconnectFromTarget, PullSyncState.PullSyncCanceledCantSyncBecauseConflictUnresolved, "ask")]
        public async Task AConflictIsResolvedAsTheHandlerAnswers_AndNeverPulled(
            bool hasConflict, ConflictResolutionOption answer, PullSyncState expected, string expectedSteps)
        {
            var strategy = new RecordingStrategy(hasConflict, answer);

            // The strategy is passed as its own conflict handler, so the handler's ask step lands
            // in the same log as the other steps.
            var state = await strategy.TryPullSyncAsync(strategy, CompileCancellationToken.NonCancellableToken);

            Assert.Equal(expected, state);
            Assert.Equal(expectedSteps, string.Join(",", strategy.Steps));
        }

        private sealed class RecordingStrategy : PullSyncStrategyBase, IConflictHandler
        {
            private readonly bool _hasConflict;
            private readonly ConflictResolutionOption _answer;

            public RecordingStrategy(bool hasConflict, ConflictResolutionOption answer)
            {
                _hasConflict = hasConflict;
                _answer = answer;
            }

            public List<string> Steps { get; } = new List<string>();

            /// <summary>
            /// Add and remove do nothing, so subscribers are never called; the resolution comes
            /// only through the awaited method below.
            /// </summary>
            public event EventHandler<ConflictDetectedEventArgs> ConflictDetected { add { } remove { } }

            protected override ConflictType ConflictType => ConflictType.StartupApplicationConflict;

            public Task<ConflictResolutionOption> NotifyConflictAndGetResolutionAsync(ConflictType conflictType, CompileCancellationToken cancellationToken)
            {
                // The handler is checked to receive the subclass's ConflictType; any other type
                // fails the test.
                Assert.Equal(ConflictType.StartupApplicationConflict, conflictType);
                Steps.Add("ask");
                return Task.FromResult(_answer);
            }

            /// <summary>
            /// The answer is fixed per row, so each run takes exactly one branch of the base.
            /// </summary>
            protected override Task<bool> HasConflictAsync(CompileCancellationToken cancellationToken) => Task.FromResult(_hasConflict);

            protected override Task CleanupItemsOnTargetAsync(CompileCancellationToken cancellationToken) => Record("cleanup");

            protected override Task PullSyncItemsAsync(CompileCancellationToken cancellationToken) => Record("pull");

            /// <summary>
            /// Logs the step and completes synchronously, so each await in the base finishes at
            /// once and the log order equals the call order.
            /// </summary>
            private Task Record(string step)
            {
                Steps.Add(step);
                return Task.CompletedTask;
            }
        }
    }
}
