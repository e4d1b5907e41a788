/*
 * Tests the bindable data types that sit between a diagram side (DiagramValue, DiagramRead,
 * DiagramWrite) and a view side (PropertyValue). A write on either side marks the data as changed.
 * ShouldUpdateBinding then returns true once, publishing the diagram's value to the view, and
 * false until the next change. The types differ in how a change is detected (an equality
 * comparer), in whether arrays are copied or references shared, and in how buffered values are
 * handed to the view: each pass hands out a new history buffer.
 */
using System.Linq;
using Xunit;

namespace NationalInstruments.LabVIEW.ExecutionFramework.Tests
{
    public class BindableDataTests
    {
        [Fact]
        public void Atomic_DiagramChangeFoundByComparison_PublishedOnce()
        {
            // The comparer decides whether a diagram write counts as a change; without a change
            // there is no binding pass.
            var data = new AtomicBindableData<int>(new ComparableValueEqualityComparer<int>());

            data.DiagramValue = 5;
            // The view keeps its old value, the default 0, until a binding pass publishes 5.
            Assert.Equal(0, data.PropertyValue);
            Assert.True(data.ShouldUpdateBinding());
            Assert.Equal(5, data.PropertyValue);
            Assert.False(data.ShouldUpdateBinding());

            // Writing 5 again compares equal to the published 5, so nothing is marked changed.
            data.DiagramValue = 5;
            Assert.False(data.ShouldUpdateBinding());

            // A value set from the panel reaches the diagram and fires one binding pass.
            data.PropertyValue = 8;
            Assert.Equal(8, data.DiagramValue);
            Assert.True(data.ShouldUpdateBinding());
            Assert.False(data.ShouldUpdateBinding());
        }

        [Fact]
        public void Atomic_ClassComparer_NullsEqualAndCompareToDecides()
        {
            var data = new AtomicBindableData<string>(new ComparableClassEqualityComparer<string>());

            // Before any write both sides hold null and nothing needs publishing.
            Assert.False(data.ShouldUpdateBinding());
            data.DiagramValue = "a";
            Assert.True(data.ShouldUpdateBinding());
            // string.Copy gives a separate instance with the same contents; the comparer goes by
            // CompareTo, not by reference, so this is no change.
            data.DiagramValue = string.Copy("a");
            Assert.False(data.ShouldUpdateBinding());
            // Null against "a" counts as a change, and publishing it sets the view to null.
            data.DiagramValue = null;
            Assert.True(data.ShouldUpdateBinding());
            Assert.Null(data.PropertyValue);
        }

        [Fact]
        public void Latched_PressIsReadOnceThenResetsTheView()
        {
            var data = new LatchedBindableData(false);

            // The press comes from the view side.
            data.PropertyValue = true;
            Assert.True(data.ShouldUpdateBinding());
            Assert.False(data.ShouldUpdateBinding());

            // The first diagram read returns the press and consumes it, so the second read returns
            // false.
            Assert.True(data.DiagramRead());
            Assert.False(data.DiagramRead());

            // The consumed latch flows back to the view on the next binding pass.
            Assert.True(data.PropertyValue);
            Assert.True(data.ShouldUpdateBinding());
            Assert.False(data.PropertyValue);
        }

        [Fact]
        public void Array_DiagramWriteIsCopiedAndPublishedOnce()
        {
            var data = new ArrayBindableData<int>();
            var written = new[] { 1, 2, 3 };

            Assert.False(data.ShouldUpdateBinding());
            // Changing the caller's array after the write does not change what gets published, so
            // the write kept a copy.
            data.DiagramWrite(written);
            written[0] = 100;

            Assert.True(data.ShouldUpdateBinding());
            Assert.False(data.ShouldUpdateBinding());
            var shown = data.PropertyValue;
            Assert.Equal(new[] { 1, 2, 3 }, shown);
            // Each PropertyValue get hands out its own copy, so changing one leaves the stored
            // array unchanged.
            shown[1] = 200;
            Assert.Equal(new[] { 1, 2, 3 }, data.PropertyValue);
        }

        [Fact]
        public void Array_DiagramReadClearsOnlyItsOwnDirtyBit()
        {
            var data = new ArrayBindableData<int>();
            data.PropertyValue = new[] { 4, 5 };

            int[] read = null;
            // Fills the ref argument only when the value has changed since the last diagram read;
            // the second call leaves again null.
            data.DiagramRead(ref read, 2);
            Assert.Equal(new[] { 4, 5 }, read);

            int[] again = null;
            data.DiagramRead(ref again, 2);
            Assert.Null(again);
            // The diagram read cleared only the diagram's flag; the binding pass is still pending.
            Assert.True(data.ShouldUpdateBinding());
            // DiagramReadAlways returns the current value whether or not it has changed.
            Assert.Equal(new[] { 4, 5 }, data.DiagramReadAlways());

            // An empty write leaves no array behind.
            data.DiagramWrite(new int[0]);
            Assert.Null(data.DiagramReadAlways());
        }

        [Fact]
        public void Assignable_SharesTheWrittenReference()
        {
            var data = new AssignableBindableData<object>();
            var value = new object();

            // No copy is made: the view gets the very object that was written.
            data.DiagramWrite(value);

            Assert.True(data.ShouldUpdateBinding());
            Assert.Same(value, data.PropertyValue);
        }

        [Fact]
        public void Buffered_DiagramWritesPublishedToPropertyBuffer()
        {
            // With the argument 3, the published buffer keeps the last three of the four values
            // written, while TotalCount still counts all four.
            var data = new BufferedBindableData<double>(3);
            // Before any write the diagram reads the default 0.0.
            Assert.Equal(0.0, data.DiagramRead());

            data.DiagramWrite(1);
            data.DiagramArrayWrite(new double[] { 2, 3, 4 });
            // The diagram reads back the last value written, 4; the view's buffer stays empty
            // until a binding pass.
            Assert.Equal(4.0, data.DiagramRead());
            Assert.Empty(data.PropertyValue);

            Assert.True(data.ShouldUpdateBinding());
            Assert.False(data.ShouldUpdateBinding());
            Assert.Equal(new double[] { 2, 3, 4 }, data.PropertyValue.ToArray());
            Assert.Equal(4, data.PropertyValue.TotalCount);
        }

        [Fact]
        public void Buffered_ReadBufferIsNotChanged_NextPassHandsANewOneInTheSameCycle()
        {
            var data = new BufferedBindableData<int>(5);
            data.DiagramWrite(1);
            // The first pass publishes [1]; the buffer handed out then must stay as it is.
            data.ShouldUpdateBinding();
            var handedOut = data.PropertyValue;

            data.DiagramWrite(2);
            // The second pass hands out a new buffer holding [1, 2] and leaves the first one at
            // [1]; the Verifier value carries over unchanged between the two.
            Assert.True(data.ShouldUpdateBinding());
            var next = data.PropertyValue;

            Assert.NotSame(handedOut, next);
            Assert.Equal(new[] { 1 }, handedOut.ToArray());
            Assert.Equal(new[] { 1, 2 }, next.ToArray());
            Assert.Equal(handedOut.Verifier, next.Verifier);
        }

        [Fact]
        public void Buffered_PropertySetFeedsDiagramAndView()
        {
            var data = new BufferedBindableData<int>(5);
            var source = new HistoryBuffer<int>(5);
            source.Append(new[] { 7, 8 });

            // Setting the view's buffer feeds the diagram, which reads its last value 8, and also
            // marks a pass that republishes the values to the view.
            data.PropertyValue = source;

            Assert.Equal(8, data.DiagramRead());
            Assert.True(data.ShouldUpdateBinding());
            Assert.Equal(new[] { 7, 8 }, data.PropertyValue.ToArray());
        }

        [Fact]
        public void Buffered2D_DiagramRowsPublished_ReadBufferKept()
        {
            var data = new Buffered2DBindableData<int>(3);
            // Writes two rows into a buffer that holds three rows.
            data.Diagram2DWrite(new[,] { { 1, 2 }, { 3, 4 } });
            Assert.True(data.ShouldUpdateBinding());
            var handedOut = data.PropertyValue;

            // A 1D write appends one row, so the new buffer has three rows and row 2 is { 5, 6 },
            // while the buffer handed out earlier keeps its two.
            data.Diagram1DWrite(new[] { 5, 6 });
            Assert.True(data.ShouldUpdateBinding());
            Assert.False(data.ShouldUpdateBinding());
            var next = data.PropertyValue;

            Assert.NotSame(handedOut, next);
            Assert.Equal(2, handedOut.Count);
            Assert.Equal(3, next.Count);
            Assert.Equal(6, next[2, 1]);
            Assert.Equal(handedOut.Verifier, next.Verifier);
        }
    }
}
