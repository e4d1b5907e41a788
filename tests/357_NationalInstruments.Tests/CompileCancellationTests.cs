/*
 * Checks that canceling a compile's source also cancels the sources created from its token, but
 * not the other way round, and that the shared non-cancellable token never reports cancellation.
 * The first test links a child and a sibling to a parent. It cancels the sibling, then cancels the
 * parent twice, and checks the child's flag, its Canceled handler count, the thrown exception, a
 * handler added late and the wait task.
 */
using System;
using NationalInstruments.Compiler;
using Xunit;

namespace NationalInstruments.Compiler.Tests
{
    /// <summary>
    /// The cancellation of compiles: a compile's token is linked to the token of the compile that started it.
    /// </summary>
    public class CompileCancellationTests
    {
        [Fact]
        public void CancelingAParentCancelsItsLinkedCompilesButNotTheOtherWayRound()
        {
            var parent = CompileCancellationToken.CreateNewSource();
            var child = CompileCancellationToken.CreateNewSource(parent.Token);
            var childCanceled = 0;
            child.Token.Canceled += (sender, args) => childCanceled++;

            var sibling = CompileCancellationToken.CreateNewSource(parent.Token);
            // Canceling one child leaves its parent and the other child uncanceled.
            sibling.Cancel();
            Assert.False(parent.Token.IsCancellationRequested);
            Assert.False(child.Token.IsCancellationRequested);

            parent.Cancel();
            // The second cancel must not raise the child's Canceled event again, as the count of 1
            // below checks.
            parent.Cancel();
            Assert.True(child.Token.IsCancellationRequested);
            Assert.Equal(1, childCanceled);
            Assert.Throws<CompileCanceledException>(() => child.Token.ThrowIfCanceled());

            // A handler added once the token is canceled runs at once.
            var late = false;
            child.Token.Canceled += (sender, args) => late = true;
            Assert.True(late);
            Assert.True(child.Token.WaitForCanceledAsync().IsCompleted);
        }

        [Fact]
        public void TheNonCancellableTokenIsNeverCanceled()
        {
            var token = CompileCancellationToken.NonCancellableToken;
            token.ThrowIfCanceled();
            Assert.False(token.IsCancellationRequested);
            // The wait task stays incomplete because nothing can cancel this token.
            Assert.False(token.WaitForCanceledAsync().IsCompleted);
        }
    }
}
