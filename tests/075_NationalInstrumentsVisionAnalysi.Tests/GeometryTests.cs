/*
 * Argument checks are exercised in Algorithms and Kernel using only managed objects: the number
 * and kind of shapes in an Roi, a disposed Roi, kernel sizes and entry bounds, and CircleReport
 * equality. Most calls pass null images, so a VisionException shows that the shape check runs
 * before the image arguments are looked at. The one-point shift case shows the next check in line,
 * an ArgumentNullException for "source". Each test stands alone and disposes the Roi objects it
 * creates.
 */
using System;
using System.Collections.ObjectModel;
using NationalInstruments.Vision;
using NationalInstruments.Vision.Analysis;
using Xunit;

namespace NationalInstruments.Vision.Analysis.Tests
{
    /// <summary>The checks the geometry and ROI operations make on their shapes before the native library is asked.</summary>
    public class GeometryTests
    {
        [Fact]
        public void ACoordinateSystemNeedsAtLeastTwoPoints()
        {
            // A single point is one short of the two a coordinate system needs, which gives
            // ContoursCountNotVaild.
            var points = new Collection<PointContour> { new PointContour(3, 4) };

            var e = Assert.Throws<VisionException>(() => Algorithms.BuildCoordinateSystem(points));

            Assert.Equal(ErrorCode.ContoursCountNotVaild, e.VisionErrorCode);
        }

        [Fact]
        public void ACoordinateSystemFromAnRoiTakesOnlyPoints()
        {
            // Mixing a line with a point makes the Roi invalid for this overload, even though it
            // also holds a point.
            using (var roi = new Roi(new Shape[] { new PointContour(0, 0), new LineContour() }))
            {
                Assert.Throws<VisionException>(() => Algorithms.BuildCoordinateSystem(roi));
            }
        }

        [Fact]
        public void AShiftOffsetMustBeOnePoint()
        {
            using (var line = new Roi(new LineContour(new PointContour(0, 0), new PointContour(5, 5))))
            using (var twoPoints = new Roi(new Shape[] { new PointContour(1, 1), new PointContour(2, 2) }))
            {
                // A line and a two-point Roi are both refused while the images are still null, so
                // the offset shape is checked before the images.
                Assert.Throws<VisionException>(() => Algorithms.Shift(null, null, line, new PixelValue(0f)));
                Assert.Throws<VisionException>(() => Algorithms.Shift(null, null, twoPoints, new PixelValue(0f)));
            }
        }

        [Fact]
        public void AOnePointShiftOffsetPassesOnToTheImageChecks()
        {
            using (var point = new Roi(new PointContour(4, 2)))
            {
                // With a valid single-point offset, the call gets as far as the null source image
                // and names that parameter.
                var e = Assert.Throws<ArgumentNullException>(() => Algorithms.Shift(null, null, point, new PixelValue(0f)));
                Assert.Equal("source", e.ParamName);
            }
        }

        [Fact]
        public void AnUnwrapNeedsExactlyOneAnnulus()
        {
            using (var oval = new Roi(new OvalContour(0, 0, 10, 10)))
            {
                // An oval is not an annulus, so it is refused before the null images are looked
                // at.
                Assert.Throws<VisionException>(() => Algorithms.Unwrap(null, null, oval));
            }
        }

        [Fact]
        public void PointsOnALineNeedAnRoiHoldingOneLine()
        {
            using (var rectangle = new Roi(new RectangleContour(0, 0, 4, 4)))
            {
                // A rectangle is not a line, so the Roi fails the one-line rule.
                Assert.Throws<VisionException>(() => Algorithms.GetPointsOnLine(rectangle));
            }
        }

        [Fact]
        public void ADisposedRoiIsRefused()
        {
            var roi = new Roi(new PointContour(1, 1));
            roi.Dispose();

            // A disposed Roi raises ObjectDisposedException rather than a VisionException.
            Assert.Throws<ObjectDisposedException>(() => Algorithms.BuildCoordinateSystem(roi));
        }

        [Fact]
        public void AKernelMustHaveOneEntryPerCell()
        {
            // A 3-by-3 kernel needs 9 entries; an array of 8 gives InvalidSize.
            var e = Assert.Throws<VisionException>(() => new Kernel(3, 3, new double[8]));

            Assert.Equal(ErrorCode.InvalidSize, e.VisionErrorCode);
        }

        [Fact]
        public void AKernelOfNoRowsIsRefusedAndKeepsItsSize()
        {
            var kernel = new Kernel(3, 3, new double[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 });

            // A height of 0 is refused with KernelSizeIncorrect, and the kernel keeps its 3-by-3
            // size and entries, so entry (2, 2) still reads 1.
            var e = Assert.Throws<VisionException>(() => kernel.SetSize(3, 0));

            Assert.Equal(ErrorCode.KernelSizeIncorrect, e.VisionErrorCode);
            Assert.Equal(3, kernel.Height);
            Assert.Equal(1.0, kernel.GetEntry(2, 2));
        }

        [Fact]
        public void AKernelEntryOutsideTheKernelIsRefused()
        {
            var kernel = new Kernel(2, 3);

            // Reading or writing outside the kernel raises ArgumentOutOfRangeException, not a
            // VisionException.
            Assert.Throws<ArgumentOutOfRangeException>(() => kernel.GetEntry(3, 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => kernel.SetEntry(0, 2, 1));
        }

        [Fact]
        public void CircleReportsAreEqualByCenterRadiusAndArea()
        {
            var first = new CircleReport(new PointContour(1, 2)) { Radius = 3, Area = 28 };
            var same = new CircleReport(new PointContour(1, 2)) { Radius = 3, Area = 28 };
            // The center (2, 1) swaps the coordinates of (1, 2), so coordinates are compared in
            // order and not as an unordered pair.
            var otherCenter = new CircleReport(new PointContour(2, 1)) { Radius = 3, Area = 28 };

            Assert.Equal(first, same);
            // Equal reports must also hash alike, or they would not act as one key in hashed
            // collections.
            Assert.Equal(first.GetHashCode(), same.GetHashCode());
            Assert.NotEqual(first, otherCenter);
        }
    }
}
