/*
 * Two tests on the fixed-point statistics types: BoxGenerator turns added boxes into an indexed
 * sequence, and DualChannelAnalysis compares a converted channel with a longer reference.
 */
using System.Collections.Generic;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.VI.FloatToFixed;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// The fixed-point conversion's statistics: the box sequence over bit positions and the comparison of a converted
    /// channel with its reference.
    /// </summary>
    public class FloatToFixedTests
    {
        [Fact]
        public void ABoxOutsideTheSupportedRangeIsIgnoredWhenTheSequenceIsBuilt()
        {
            var boxes = new BoxGenerator();
            boxes.AddBox(0, 2, 5);
            boxes.AddBox(1240, 1300, 1);

            var sequence = boxes.GetBoundedSequence;

            // Index 1 reads 5 from the first box, while index 1245, inside the second box's 1240
            // to 1300, reads 0.
            Assert.Equal(5, sequence[1]);
            Assert.Equal(0, sequence[1245]);
        }

        [Fact]
        public void AConvertedChannelShorterThanItsReferenceIsComparedOnlyOverItsOwnValues()
        {
            var converted = new List<Datum> { Datum.Create(1.0, 0) };
            var reference = new List<Datum> { Datum.Create(1.0, 0), Datum.Create(2.0, 0) };

            var analysis = new DualChannelAnalysis(converted, reference);

            // The count is 1, the converted channel's length and not the reference's 2.
            Assert.Equal(1, analysis.NumberOfValues);
            Assert.Equal(0.0, analysis.UnderflowPercentage);
        }
    }
}
