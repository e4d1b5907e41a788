/*
 * Turns a wire into highlight rectangles in absolute diagram coordinates: one thin strip per
 * straight wire segment, then one rectangle per follower. Joint positions are wire-relative, and
 * Bounds takes its origin from the smallest joint X and Y, so each coordinate is moved into
 * absolute space by subtracting that origin and adding the AbsoluteBounds corner. Because the
 * method is an iterator, rectangles are computed lazily as the caller enumerates them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// Extends WireWrapper for various bounds calculations.
    /// </summary>
    public static class WireWrapperExtensions
    {
        /// <summary>
        /// A set of rectangles and lines and segments intersecting the wire.
        /// </summary>
        /// <param name="wire">The wire wrapper where to grab the absolute bounds.</param>
        /// <returns>A list of rectangle to specify where to highlight in the diagram view.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Need to be cleaned up as noted in CompareEngine CR 225051."),]
        public static IEnumerable<SMRect> GetAbsoluteBoundingRects(this WireWrapper wire)
        {
            foreach (WireSegment segment in wire.SpecificWire.Segments)
            {
                // Example: joint X 30, Bounds.X 10 and AbsoluteBounds.Left 100 give an absolute X
                // of 120; the Y values are converted the same way against Top.
                float firstSegmentOffsetFromWireLocation = segment.FirstJoint.X - wire.Bounds.X + wire.AbsoluteBounds.Left;
                float secondSegmentOffsetFromWireLocation = segment.FirstJoint.Y - wire.Bounds.Y + wire.AbsoluteBounds.Top;
                float thirdSegmentOffsetFromWireLocation = segment.SecondJoint.X - wire.Bounds.X + wire.AbsoluteBounds.Left;
                float fourthSegmentOffsetFromWireLocation = segment.SecondJoint.Y - wire.Bounds.Y + wire.AbsoluteBounds.Top;
                // If a segment is neither vertical nor horizontal, these zeros are kept and it
                // yields an empty rectangle at (0,0).
                float revisedTopGap = 0; float revisedLeftGap = 0; float revisedWidth = 0; float revisedHeight = 0; 
                // Equal X means a vertical segment: a 5-wide strip centred on the line that
                // extends 2 past each end, e.g. X 120 with Y 50 and 80 gives (118, 48, 5, 35).
                if (firstSegmentOffsetFromWireLocation == thirdSegmentOffsetFromWireLocation)
                {
                    revisedLeftGap = firstSegmentOffsetFromWireLocation - 2;
                    revisedTopGap = Math.Min(secondSegmentOffsetFromWireLocation, fourthSegmentOffsetFromWireLocation) - 2;
                    revisedWidth = 5; 
                    revisedHeight = Math.Abs(fourthSegmentOffsetFromWireLocation - secondSegmentOffsetFromWireLocation) + 5;
                }
                else if (secondSegmentOffsetFromWireLocation == fourthSegmentOffsetFromWireLocation)
                {
                    // Equal Y means a horizontal segment: the same padding with the axes swapped,
                    // so the strip is 5 high and reaches 2 past each end.
                    revisedTopGap = secondSegmentOffsetFromWireLocation - 2;
                    revisedLeftGap = Math.Min(firstSegmentOffsetFromWireLocation, thirdSegmentOffsetFromWireLocation) - 2;
                    revisedWidth = Math.Abs(firstSegmentOffsetFromWireLocation - thirdSegmentOffsetFromWireLocation) + 5;
                    revisedHeight = 5;
                }
                yield return new SMRect(revisedLeftGap, revisedTopGap, revisedWidth, revisedHeight);
            }

            // Finally, include the followers of the wire.
            foreach (ElementWrapper follower in wire.Followers)
            {
                // Each follower contributes the single rectangle that
                // CompareEngineUtilityFunctions computes for it.
                yield return CompareEngineUtilityFunctions.GetAbsoluteBoundsWithFollowers(follower);
            }
        }
    }
}
