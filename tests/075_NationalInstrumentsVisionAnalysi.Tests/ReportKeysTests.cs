/*
 * Reports and options whose name or collections are null can still be hashed and compared without
 * throwing. Reports with the same content are equal and hash alike, while a difference in a single
 * field such as Roundness makes them unequal.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.Vision;
using NationalInstruments.Vision.Analysis;
using Xunit;

namespace NationalInstruments.Vision.Analysis.Tests
{
    /// <summary>Reports and options compared as values and used as keys of hashed collections.</summary>
    public class ReportKeysTests
    {
        [Fact]
        public void ReportsAndOptionsWithoutANameOrCollectionCanBeHashedAndCompared()
        {
            // A null overlay group name must not break hashing when the options go into the set.
            var options = new FindEdgeOptions { OverlayGroupName = null };
            var keys = new HashSet<object> { new ClassifierReport(), options };

            Assert.Contains(options, keys);
            // Both collections are null, and the two reports still compare equal.
            Assert.True(new ComputeCurvatureReport(null, null).Equals(new ComputeCurvatureReport(null, null)));
        }

        [Fact]
        public void ReportsAreEqualByContent()
        {
            var spline = new ContourFitSplineReport(new Collection<PointContour> { new PointContour(1, 2) });
            var sameSpline = new ContourFitSplineReport(new Collection<PointContour> { new PointContour(1, 2) });

            Assert.Equal(spline, sameSpline);
            Assert.Equal(spline.GetHashCode(), sameSpline.GetHashCode());
            // Reports that differ only in Roundness must not be equal.
            Assert.NotEqual(new FindCircularEdgeReport { Roundness = 1 }, new FindCircularEdgeReport { Roundness = 2 });
        }
    }
}
