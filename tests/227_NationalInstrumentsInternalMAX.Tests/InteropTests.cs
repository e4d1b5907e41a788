/*
 * Tests IgnoreAwait on failed, completed, cancelled and later-faulted tasks, and the attribute's
 * refusal of an empty dialog id.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Internal.MAX.Interop;
using Xunit;

namespace NationalInstruments.Internal.MAX.Tests
{
    public class InteropTests
    {
        [Fact]
        public void IgnoreAwaitRethrowsTheFaultOfAFailedTaskUnwrapped()
        {
            var failed = Task.FromException(new InvalidOperationException("device gone"));
            // Assert.Throws checks the exact type, so an AggregateException wrapper would fail
            // this test.
            var thrown = Assert.Throws<InvalidOperationException>(() => failed.IgnoreAwait());
            Assert.Equal("device gone", thrown.Message);
        }

        [Fact]
        public void IgnoreAwaitLetsCompletedAndCancelledTasksPass()
        {
            // A fault that is not a cancellation would end the process here.
            Task.CompletedTask.IgnoreAwait();
            var cancelled = new TaskCompletionSource<int>();
            cancelled.SetCanceled();
            cancelled.Task.IgnoreAwait();

            var pending = new TaskCompletionSource<int>();
            pending.Task.IgnoreAwait();
            // The fault arrives after IgnoreAwait was attached. Because it is an
            // OperationCanceledException, the test keeps running and the task still reports
            // IsFaulted.
            pending.SetException(new OperationCanceledException());
            Assert.True(pending.Task.IsFaulted);
        }

        [Fact]
        public void DialogFactoryExportNeedsADialogId()
        {
            // An empty string, not only null, draws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => new ExportDialogFactoryAttribute(""));
        }
    }
}
