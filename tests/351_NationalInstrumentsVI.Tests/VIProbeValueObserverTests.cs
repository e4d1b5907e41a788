/*
 * Tests the periodic VI probe value observer through a subclass whose value fetch either returns a
 * held probe data or throws a chosen exception, with no running VI behind it. Each test sets Held
 * or Failure and then calls Update with the immediate condition, which makes the base class call
 * GetProbeValue and store what it gets. The assertions then read Value, DataType, LastUpdateTime,
 * TextValue and HasValue. The second test depends on call order: a value has to be stored first,
 * so that a later failure can be seen to keep it or clear it.
 */
using System;
using System.Windows.Threading;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.Restricted.VI.Compiler;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>The VI probe's value observer (the data its probe view model shows) fed the value the running VI's probe holds.</summary>
    public class VIProbeValueObserverTests
    {
        /// <summary>
        /// The hook that would make a document listen to debug events is overridden with an empty
        /// body, so the observer can be built here with no document.
        /// </summary>
        private sealed class NoDocumentExecutionService : FunctionExecutionService
        {
            protected override void AssureDocumentListeningToDebugEvents(IDebuggableFunction debuggable)
            {
            }
        }

        /// <summary>The observer of a VI probe whose running VI holds <see cref="Held"/> (the debuggable is the absent runtime).</summary>
        private sealed class HeldValueObserver : PeriodicVIProbeValueObserver
        {
            public HeldValueObserver()
                : base(Dispatcher.CurrentDispatcher, "probe1", new NoDocumentExecutionService(), ClonePath.Master)
            {
            }

            public ProbeData Held { get; set; }

            public Exception Failure { get; set; }

            /// <summary>
            /// Failure is checked before Held, so a set exception is thrown even when a value is
            /// held; otherwise Held is reported, and the return value says whether it is non-null.
            /// </summary>
            protected override bool GetProbeValue(out ProbeData probeData)
            {
                if (Failure != null)
                {
                    throw Failure;
                }
                probeData = Held;
                return Held != null;
            }
        }

        [Fact]
        public void ProviderMakesPeriodicObserver_AndAFedValueIsShownWithItsType()
        {
            var made = new VIProbeValueObserverProvider().CreateProbeValueObserver(
                Dispatcher.CurrentDispatcher, "probe1", new NoDocumentExecutionService(), ClonePath.Master, null);
            Assert.IsType<PeriodicVIProbeValueObserver>(made);

            // Held is set to the value 42, typed Int32, with a timestamp. One immediate update
            // copies all three onto the observer, and TextValue renders 42 as "42".
            var observer = new HeldValueObserver { Held = new ProbeData(42, PFTypes.Int32, new DateTime(2020, 1, 2)) };
            observer.Update(PeriodicUpdateCondition.Immediate);

            Assert.Equal(42, observer.Value);
            Assert.Equal(PFTypes.Int32, observer.DataType);
            Assert.Equal(new DateTime(2020, 1, 2), observer.LastUpdateTime);
            Assert.Equal("42", observer.TextValue);
        }

        [Fact]
        public void CancelledReservationKeepsTheValue_RunningOutOfMemoryClearsIt()
        {
            var observer = new HeldValueObserver { Held = new ProbeData(42, PFTypes.Int32, new DateTime(2020, 1, 2)) };
            observer.Update(PeriodicUpdateCondition.Immediate);

            // A disposed-object failure leaves the earlier 42 in place, while the out-of-memory
            // failure below clears the value and HasValue.
            observer.Failure = new ObjectDisposedException("reservation");
            observer.Update(PeriodicUpdateCondition.Immediate);
            Assert.Equal(42, observer.Value);

            observer.Failure = new OutOfMemoryException();
            observer.Update(PeriodicUpdateCondition.Immediate);
            Assert.Null(observer.Value);
            Assert.False(observer.HasValue);
        }
    }
}
