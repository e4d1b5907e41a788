/*
 * Reports and options built apart with equal contents must form one key in a HashSet, so Equals
 * and GetHashCode have to agree on collections, byte arrays, two-dimensional arrays and values
 * left unset. Options are checked with Equals alone. CopyTo is checked to give the copy its own
 * range object, so a later change to the source does not reach the copy.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.Vision;
using NationalInstruments.Vision.Analysis;
using Xunit;

namespace NationalInstruments.Vision.Analysis.Tests
{
    /// <summary>Comparing, hashing and copying reports and options.</summary>
    public class ReportEqualityTests
    {
        /// <summary>
        /// A HashSet holds one entry for two objects only when their hashes match and Equals
        /// returns true, so Assert.Single checks both at once.
        /// </summary>
        private static void AssertSameKey(object first, object second)
        {
            Assert.Single(new HashSet<object> { first, second });
        }

        [Fact]
        public void ReportsBuiltApartWithEqualValuesAreOneKey()
        {
            var match = new PatternMatch();
            var matchCopy = new PatternMatch();
            // Each object gets its own Corners entry, so equality has to compare the collections'
            // contents and not their references.
            match.Corners.Add(new PointContour(1, 2));
            matchCopy.Corners.Add(new PointContour(1, 2));
            AssertSameKey(match, matchCopy);

            var report = new PatternMatchReport();
            var reportCopy = new PatternMatchReport();
            report.Corners.Add(new PointContour(1, 2));
            reportCopy.Corners.Add(new PointContour(1, 2));
            AssertSameKey(report, reportCopy);

            var segment = new SegmentReport();
            var segmentCopy = new SegmentReport();
            segment.Points.Add(new ContourPoint());
            segmentCopy.Points.Add(new ContourPoint());
            AssertSameKey(segment, segmentCopy);

            var pdf = new Pdf417Report();
            var pdfCopy = new Pdf417Report();
            // The two byte arrays are distinct instances with equal contents.
            pdf.SetBinaryData(new byte[] { 1, 2 });
            pdfCopy.SetBinaryData(new byte[] { 1, 2 });
            AssertSameKey(pdf, pdfCopy);

            var options = new TextureDefectClassifierOptions();
            var optionsCopy = new TextureDefectClassifierOptions();
            options.BandsUsed.Add(3);
            optionsCopy.BandsUsed.Add(3);
            // Options are only compared with Equals here; they are not put in a hashed set.
            Assert.True(options.Equals(optionsCopy));

            // A 0-by-0 array and a one-element collection, so empty arrays have to compare and
            // hash as well.
            AssertSameKey(new TextureFeaturesReport(new double[0, 0], new Collection<int> { 1 }),
                new TextureFeaturesReport(new double[0, 0], new Collection<int> { 1 }));
            // The same values in separate 1-by-2 arrays must give one key.
            AssertSameKey(new ParticleMeasurementsReport(new double[,] { { 1, 2 } }), new ParticleMeasurementsReport(new double[,] { { 1, 2 } }));
            AssertSameKey(new WaveletBandsReport(), new WaveletBandsReport());
        }

        [Fact]
        public void DistanceReportsWithEqualDisparitiesAreOneKey()
        {
            // Each report holds one disparity at (1, 2) in its first collection and nothing in its
            // second, so empty collections must also compare equal.
            AssertSameKey(
                new ComputeDistanceReport(new Collection<Disparity> { new Disparity(new PointContour(1, 2)) }, new Collection<Disparity>()),
                new ComputeDistanceReport(new Collection<Disparity> { new Disparity(new PointContour(1, 2)) }, new Collection<Disparity>()));
        }

        [Fact]
        public void ValuesLeftUnsetCompareAndHash()
        {
            // Reports built with defaults must compare and hash without any values set, and a
            // default ROILabel prints the exact text asserted.
            AssertSameKey(new ROILabel(), new ROILabel());
            Assert.Equal("ROILabel: ClassName : Label : 0", new ROILabel().ToString());
            AssertSameKey(new LineProfileReport(), new LineProfileReport());
            AssertSameKey(new NearestNeighborClassResult(), new NearestNeighborClassResult());
            AssertSameKey(new NearestNeighborTrainingReport(), new NearestNeighborTrainingReport());
            // An empty blob leaves Text and Numeric null, as the parsing tests show, and such
            // reports must still form one key.
            AssertSameKey(new VBCustomData(new byte[0]), new VBCustomData(new byte[0]));
        }

        [Fact]
        public void ACopyOfThresholdOptionsKeepsItsOwnRange()
        {
            var auto = new ParticleClassifierAutoThresholdOptions();
            var autoCopy = new ParticleClassifierAutoThresholdOptions();
            // After the copy, setting the source's maximum to 100 leaves the copy at the default
            // 255, so CopyTo gives the copy its own Limits.
            auto.CopyTo(autoCopy);
            auto.Limits.Maximum = 100;
            Assert.Equal(255.0, autoCopy.Limits.Maximum);

            var preprocessing = new ParticleClassifierPreprocessingOptions();
            var preprocessingCopy = new ParticleClassifierPreprocessingOptions();
            // Same rule for the manual threshold range of the preprocessing options.
            preprocessing.CopyTo(preprocessingCopy);
            preprocessing.ManualThresholdRange.Maximum = 100;
            Assert.Equal(255.0, preprocessingCopy.ManualThresholdRange.Maximum);
        }
    }
}
