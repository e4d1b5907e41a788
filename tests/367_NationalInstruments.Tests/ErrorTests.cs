/*
 * Checks argument validation in ReaderUtilities, the messages built by ExceptionBuilder, the
 * status check of DaqException, and the Done event of a Task built on FakeDriverTask. Status 0
 * passes. Looking up the text of a failing status goes through the driver, so here it ends in
 * DllNotFoundException.
 */
using System;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Internal;
using ApiInternal = NationalInstruments.DAQmx.Api.Internal;
using Xunit;

namespace NationalInstruments.DAQmx.Tests
{
    /// <summary>Argument checks, the messages of the part's own errors, and the driver status checks.</summary>
    public class ErrorTests
    {
        [Fact]
        public void AnUndefinedReallocationPolicy_IsRejectedWithItsArgumentName()
        {
            ReaderUtilities.ValidateReallocationPolicy(ReallocationPolicy.ToGrow);
            ReaderUtilities.ValidateReallocationPolicy(ReallocationPolicy.DoNotReallocate);

            // 7 is not a defined policy, so it is rejected and the message names the parameter.
            var error = Assert.Throws<ArgumentException>(() => ReaderUtilities.ValidateReallocationPolicy((ReallocationPolicy)7));
            Assert.Contains("policy", error.Message);
        }

        [Fact]
        public void ThePartsOwnErrors_FormatTheirStringTables()
        {
            // The argument given is written into the message text.
            Assert.Contains("duration", ExceptionBuilder.InvalidNegativeTimeSpan("duration").Message);
            Assert.Contains("QueryList", ExceptionBuilder.EnumeratorInvalidException("QueryList").Message);
            Assert.IsType<ArgumentException>(ExceptionBuilder.InvalidWaveformCapacity());
        }

        [Fact]
        public void ADriverStatus_PassesOnSuccess_AndAnErrorNeedsTheDriversText()
        {
            ApiInternal.DaqException.ThrowOnError(0, ApiInternal.DaqException.NullLogger);
            // Without the driver the failure tells that the driver is missing.
            Assert.Throws<DllNotFoundException>(() => ApiInternal.DaqException.ThrowOnError(-200279, ApiInternal.DaqException.NullLogger));
            // The parameterless Task constructor goes to the driver at once.
            Assert.Throws<DllNotFoundException>(() => new Task());
        }

        [Fact]
        public void ATaskThatEndsWithoutError_RaisesDoneWithNoError()
        {
            var driverTask = new FakeDriverTask("MyTask", "Dev1/ai0", ChannelType.AI);
            using (var task = new Task(driverTask, ApiInternal.DaqException.NullLogger))
            {
                // Turning callback synchronization off lets the assertions below see the handler's
                // result as soon as DoneCallback returns.
                task.SynchronizeCallbacks = false;
                TaskDoneEventArgs done = null;
                task.Done += (sender, e) => done = e;
                // By the time a handler is attached, the task has given the driver task a done
                // callback to call.
                Assert.NotNull(driverTask.DoneCallback);

                // A status of 0 is passed, so Done reports no error.
                driverTask.DoneCallback(IntPtr.Zero, 0, IntPtr.Zero);

                Assert.NotNull(done);
                Assert.Null(done.Error);
            }
        }
    }
}
