/*
 * Captures a chart's history from a VI data item as a control data element, then restores it into
 * a history buffer of a smaller size. The data item is made inside a transaction on the VI's
 * source file from a double history buffer holding four values. The element then gives its data
 * type and value as a one-dimensional double array in oldest-first order. A buffer restored with
 * capacity three keeps only the newest three values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>A buffered data item (a chart's history) captured as a data element and restored into a history buffer.</summary>
    public class BufferedDataElementTests
    {
        /// <summary>The host's activity manager, which the data item's editor only holds (the host's own needs dispatcher hooks that Mono lacks).</summary>
        [Export(typeof(IScheduledActivityManager))]
        public sealed class UnusedActivityManager : IScheduledActivityManager
        {
            /// <summary>
            /// Each member throws NotSupportedException and the event ignores its handlers, so any
            /// real use of this manager fails at once instead of passing quietly.
            /// </summary>
            public IEnumerable<ScheduledActivity> Activities => throw new NotSupportedException();
            public bool Deferring => throw new NotSupportedException();
            public bool IsShuttingDown => throw new NotSupportedException();
            public bool IsUIThread => throw new NotSupportedException();
            public event EventHandler<DeferringChangedEventArgs> DeferringChanged { add { } remove { } }
            public bool Enqueue(ScheduledActivity activity) => throw new NotSupportedException();
            public Task RunActivityAsync(ScheduledActivity activity) => throw new NotSupportedException();
            public Task<TResult> RunActivityAsync<TResult>(ScheduledActivity<TResult> activity) => throw new NotSupportedException();
            public Task ForkActivityAsync(ScheduledActivity activity) => throw new NotSupportedException();
            public Task YieldWithPriorityAsync(AsyncTaskPriority priority, bool alwaysYield) => throw new NotSupportedException();
            public Task YieldToUserInputAsync(AsyncTaskPriority priority) => throw new NotSupportedException();
            public bool IncreaseActivityPriority(ScheduledActivity activity, AsyncTaskPriority priority) => throw new NotSupportedException();
            public void FlushActivities() => throw new NotSupportedException();
            public void FlushActivities(CancellationToken token) => throw new NotSupportedException();
            public void Shutdown() => throw new NotSupportedException();
        }

        [Fact]
        public void ABufferedItemsHistoryIsCapturedOldestFirstAndRestoredIntoABufferOfTheItemsSize()
        {
            // The host is created with this export in place of the host's own activity manager.
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(UnusedActivityManager));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            // Four values are given, and the data item later reports a buffer size of 4.
            var history = new HistoryBuffer<double>(4, 5, new[] { 2.0, 3.0, 4.0, 5.0 });
            DataItem item = null;
            // The item is created inside a transaction, which the source file's model needs for
            // adding it to the VI.
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => item = DataItem.CreateDataItemForType(vi, SolvaNia.Double, "History", null, history));
            Assert.Equal(4, item.BufferSize);

            var element = new ControlDataElement(item, null, "Chart", PrecisionDateTime.Now);
            // The element's type is a one-dimensional array of the item's element type.
            Assert.Equal(SolvaNia.Double.MakeArray(1), element.DataType);
            // The history comes out oldest first, in the order it was added.
            Assert.Equal(new[] { 2.0, 3.0, 4.0, 5.0 }, Assert.IsType<double[]>(element.Value));

            // The restore is asked for capacity 3, one less than the item's own buffer size.
            var restored = Assert.IsType<HistoryBuffer<double>>(element.DataElementToHistoryBuffer(item.DataType, 3));
            Assert.Equal(3, restored.Capacity);
            // Only the newest three values fit, so the oldest value 2.0 is dropped.
            Assert.Equal(new[] { 3.0, 4.0, 5.0 }, restored.ToArray());
        }
    }
}
