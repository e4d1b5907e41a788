/*
 * Tests SignalCollection in two ways. Through its untyped IList view, anything that is not an
 * ISignal is refused with NotSupportedException and leaves the contents as they were. Remove drops
 * only the first matching instance and ignores a signal it doesn't hold. A collection built from
 * another keeps its own elements after the source is cleared.
 */
using System;
using System.Collections;
using NationalInstruments.Analysis.SignalGeneration;
using Xunit;

namespace NationalInstruments.Analysis.Tests
{
    /// <summary>
    /// The collection of signals that a signal generator sums (it checks no license itself).
    /// </summary>
    public class SignalCollectionTests
    {
        /// <summary>
        /// A minimal ISignal; the tests need only distinct instances, not their output.
        /// </summary>
        private sealed class ConstantSignal : ISignal
        {
            public void Reset()
            {
            }

            public double[] Generate(double samplingRate, long numberOfSamples)
            {
                // A zero-filled buffer of the requested length.
                return new double[numberOfSamples];
            }
        }

        [Fact]
        public void OnlySignalsGetInThroughTheUntypedList()
        {
            var signals = new SignalCollection();
            IList list = signals;

            NotSupportedException e = Assert.Throws<NotSupportedException>(() => list.Add("sine"));
            Assert.Equal("This collection does not support objects of type String.", e.Message);
            Assert.Throws<NotSupportedException>(() => list.Insert(0, 1.0));
            // A null is refused too, even by a query that would change nothing.
            Assert.Throws<NotSupportedException>(() => list.Contains(null));
            Assert.Empty(signals);

            var signal = new ConstantSignal();
            // Add through IList returns the new element's index, 0 for the first.
            Assert.Equal(0, list.Add(signal));
            Assert.Same(signal, signals[0]);
            // Storing null through the indexer is refused, and the element already there stays.
            Assert.Throws<NotSupportedException>(() => list[0] = null);
            Assert.Same(signal, signals[0]);
        }

        [Fact]
        public void RemoveTakesOutTheFirstOccurrenceAndIgnoresAMissingSignal()
        {
            var a = new ConstantSignal();
            var b = new ConstantSignal();
            var signals = new SignalCollection(a, b, a);

            // From a, b, a, only the first a goes, which leaves b, a in that order.
            signals.Remove(a);
            Assert.Equal(2, signals.Count);
            Assert.Same(b, signals[0]);
            Assert.Same(a, signals[1]);

            signals.Remove(new ConstantSignal());
            Assert.Equal(2, signals.Count);

            // The copy holds its own elements, so clearing the source leaves it with b, a.
            var copy = new SignalCollection(signals);
            signals.Clear();
            var copied = new ISignal[copy.Count];
            copy.CopyTo(copied, 0);
            Assert.Equal(new ISignal[] { b, a }, copied);
        }
    }
}
