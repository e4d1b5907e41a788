using System;
using NationalInstruments.Comparison;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ComparisonResult
{
    /// <summary>
    /// Some utilities for comparing visual objects
    /// </summary>
    public static class CompareUtilities
    {
        /// <summary>
        /// Absolute tolerance used by Equals; values up to one millionth apart count as equal, e.g.
        /// 10.0000005 and 10.0.
        /// </summary>
        private const double Precision = 0.000001;

        /// <summary>
        /// Determines whether two given rectangles have the same position
        /// </summary>
        /// <param name="sourceRect">The source rect.</param>
        /// <param name="targetRect">The target rect.</param>
        /// <returns>True if positions are the same; otherwise, false.</returns>
        public static bool IsSamePosition(SMRect sourceRect, SMRect targetRect)
        {
            // Two doubles here bind to this class's Equals(double, double), not object.Equals, so
            // the tolerance applies.
            return Equals(sourceRect.X, targetRect.X) && Equals(sourceRect.Y, targetRect.Y);
        }

        /// <summary>
        /// Determines whether the given points are same
        /// </summary>
        /// <param name="sourcePoint">The source point.</param>
        /// <param name="targetPoint">The target point.</param>
        /// <returns>True if points are same; otherwise, false.</returns>
        public static bool IsSamePosition(SMPoint sourcePoint, SMPoint targetPoint)
        {
            return Equals(sourcePoint.X, targetPoint.X) && Equals(sourcePoint.Y, targetPoint.Y);
        }

        /// <summary>
        /// Determines whether two given rectangles have the same size
        /// </summary>
        /// <param name="sourceRect">The source rect.</param>
        /// <param name="targetRect">The target rect.</param>
        /// <returns>True if sizes are same; otherwise, false.</returns>
        public static bool IsSameSize(SMRect sourceRect, SMRect targetRect)
        {
            // Width and height use the same tolerance as position, so sub-millionth resizes are
            // not reported.
            return Equals(sourceRect.Width, targetRect.Width) && Equals(sourceRect.Height, targetRect.Height);
        }

        /// <summary>
        /// It compares bounds if they are different it compare them to add them to the compareResults or ignores them otherwise
        /// </summary>
        /// <param name="sourceRect">The source rect.</param>
        /// <param name="targetRect">The target rect.</param>
        /// <param name="compareResult">result of comparison</param>
        /// <param name="positionPropertySymbol">position property symbol</param>
        /// <param name="sizePropertySymbol">size property symbol</param>
        public static void CompareBounds(SMRect sourceRect, SMRect targetRect, CompareResultModified compareResult, ArtificialPropertySymbol positionPropertySymbol, ArtificialPropertySymbol sizePropertySymbol)
        {
            // Size and position are checked independently, so a rect that is both moved and
            // resized adds a size difference and then a position difference.
            if (!CompareUtilities.IsSameSize(sourceRect, targetRect))
            {
                compareResult.Add(sizePropertySymbol.CreateDifference(
                    compareResult, 
                    sourceRect.Size(), 
                    targetRect.Size(),
                    DifferenceTypes.SizeChanged | DifferenceTypes.VisualChanged));
            }

            ComparePosition(sourceRect, targetRect, compareResult, positionPropertySymbol);
        }

        /// <summary>
        /// Compares the two positions.
        /// </summary>
        /// <param name="sourceRect">The source rect.</param>
        /// <param name="targetRect">The target rect.</param>
        /// <param name="compareResult">The compare result.</param>
        /// <param name="positionPropertySymbol">The position property symbol.</param>
        private static void ComparePosition(SMRect sourceRect, SMRect targetRect, CompareResultModified compareResult, ArtificialPropertySymbol positionPropertySymbol)
        {
            // Position means the top-left corner, so growing a rect only to the right or down
            // reports a size change and no position change.
            var sourcePoint = sourceRect.TopLeft();
            var targetPoint = targetRect.TopLeft();
            if (!CompareUtilities.IsSamePosition(sourcePoint, targetPoint))
            {
                compareResult.Add(positionPropertySymbol.CreateDifference(compareResult, sourcePoint, targetPoint, DifferenceTypes.PositionChanged | DifferenceTypes.VisualChanged));
            }
        }

        /// <summary>
        /// Determines whether the two double values are same.
        /// </summary>
        /// <param name="value1">The value1.</param>
        /// <param name="value2">The value2.</param>
        /// <returns>
        ///   <c>true</c> if [is same value] [the specified value1]; otherwise, <c>false</c>.
        /// </returns>
        public static bool Equals(double value1, double value2)
        {
            // The tolerance test alone fails for NaN, because NaN minus NaN is NaN. It also fails
            // for equal infinities, because infinity minus infinity is NaN. The exact == check
            // covers matching infinities, and the last check treats two NaNs as equal.
            return Math.Abs(value1 - value2) <= Precision || (value1 == value2) || (double.NaN.Equals(value1) && double.NaN.Equals(value2));
        }
    }
}
