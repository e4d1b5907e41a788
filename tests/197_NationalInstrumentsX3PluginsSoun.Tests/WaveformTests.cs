/*
 * Builds a 16-bit mono buffer of seeded random samples and checks the range finder's lowest and
 * highest sample over fixed and random inclusive ranges. Each result is compared against a direct
 * scan of the same samples. A range that runs past the end or is reversed must throw.
 */
using System;
using System.Linq;
using Xunit;

namespace NationalInstruments.X3.Plugins.SoundEditor.Tests
{
    /// <summary>
    /// The waveform is painted from the lowest and highest sample of each column's range, which the range finder
    /// answers from a tree of cached ranges that grows as later samples are asked for.
    /// </summary>
    public class WaveformTests
    {
        /// <summary>
        /// Each unsigned value is stored as a signed sample with its top bit flipped, which loading
        /// undoes. The buffer's stream therefore holds exactly the values returned in samples.
        /// </summary>
        private static AudioBuffer Noise(int count, out ushort[] samples)
        {
            var random = new Random(7);
            samples = Enumerable.Range(0, count).Select(i => (ushort)random.Next(65536)).ToArray();
            var data = samples.SelectMany(s => BitConverter.GetBytes((short)(s ^ 0x8000))).ToArray();
            return Sounds.Load(Sounds.Wave(16, 1, 8000, data), WaveFileReader.only);
        }

        [Fact]
        public void EachRangeGivesItsLowestAndHighestSampleWhereverItStartsAndEnds()
        {
            ushort[] samples;
            var ranger = new RangeFinder(Noise(5000, out samples).Stream);
            var random = new Random(11);
            // Ranges are inclusive at both ends. The fixed ones cover a single sample, the whole
            // buffer and edges such as 15/16, 255/256 and 4095/4096. Each random one starts
            // anywhere and ends at or after its start.
            var ranges = new[] { Tuple.Create(4999, 4999), Tuple.Create(0, 15), Tuple.Create(15, 16), Tuple.Create(255, 256), Tuple.Create(4095, 4096), Tuple.Create(0, 4999) }
                .Concat(Enumerable.Range(0, 300).Select(i => random.Next(5000)).Select(a => Tuple.Create(a, a + random.Next(5000 - a))));

            foreach (var range in ranges)
            {
                var found = ranger.GetMinMax(range.Item1, range.Item2);
                // The end is inclusive, hence the +1.
                var part = samples.Skip(range.Item1).Take(range.Item2 - range.Item1 + 1).ToArray();
                Assert.Equal(Tuple.Create((uint)part.Min(), (uint)part.Max()), Tuple.Create(found.Min, found.Max));
            }
        }

        [Fact]
        public void ARangePastTheLastSampleOrEndingBeforeItStartsIsRefused()
        {
            ushort[] samples;
            var ranger = new RangeFinder(Noise(100, out samples).Stream);

            // End 100 is one past the last of 100 samples, and 50 to 49 ends before it starts.
            Assert.Throws<ArgumentException>(() => ranger.GetMinMax(0, 100));
            Assert.Throws<ArgumentException>(() => ranger.GetMinMax(50, 49));
        }
    }
}
