using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Core
{
   /// <summary>
   /// Helper class for finding the correct buffer to place a label on.
   /// </summary>
   public class WireBufferLocator
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="WireBufferLocator"/> class the specified <paramref name="wire"/>.
      /// </summary>
      /// <param name="wire">The <see cref="Wire"/> that the label will be placed on.</param>
      public WireBufferLocator(Wire wire)
      {
         // The segment is chosen once, here; later changes to the wire's segments do not update
         // CorrectSegment.
         CorrectSegment = DetermineCorrectSegment(wire);
      }

      #region Properties 

      /// <summary>
      /// Gets the earliest large, appropriately oriented segment of the original wire.
      /// </summary>
      public WireSegment CorrectSegment { get; private set; }

      #endregion Properties

      #region Helper Methods

      /// <summary>
      /// Gets the earliest large, appropriately oriented segment of the original wire.
      /// </summary>
      /// <param name="wire">The <see cref="Wire"/> that the label will be placed on.</param>
      private static WireSegment DetermineCorrectSegment(Wire wire)
      {
         if (wire == null)
            return null;
         IList<WireSegment> segments = wire.Segments.ToList();
         int count = segments.Count;
         switch (count)
         {
            case 0:
               return null;
            case 1:
               return segments.First();
            default:
               // A segment at the start joint wins if it is at least 50 long along its
               // orientation, even when a later segment is longer.
               WireSegment startCorrectSegment = wire.StartJoint.GetSegments().FirstOrDefault(segment => IsWireSegmentLengthValid(segment, 50));
               if (startCorrectSegment != null)
                  return startCorrectSegment;
               // Ranking is by length along the orientation: height for vertical segments, width
               // otherwise. The query is deferred and re-sorted on each FirstOrDefault below.
               IOrderedEnumerable<WireSegment> rankedSegments = segments.OrderByDescending(segment => segment.Orientation == SpatialOrientation.Vertical ? segment.Height : segment.Width);
               // Vertical segments need only 30 and are tried before horizontal ones, so a
               // vertical 35 beats a horizontal 200.
               WireSegment correctSegment = rankedSegments.FirstOrDefault(segment => segment.Orientation == SpatialOrientation.Vertical && IsWireSegmentLengthValid(segment, 30));
               // If no segment meets its threshold, the longest segment is used regardless of
               // length.
               correctSegment = correctSegment ?? rankedSegments.FirstOrDefault(segment => segment.Orientation == SpatialOrientation.Horizontal && IsWireSegmentLengthValid(segment, 50)) ?? rankedSegments.FirstOrDefault();
               return correctSegment;
         }
      }

      /// <summary>
      /// Validates the length of wire segment.
      /// </summary>
      /// <param name="segment">The wire segment to validate.</param>
      /// <param name="minimumLength">The minimum length the segment needs to be to be validated.</param>
      private static bool IsWireSegmentLengthValid(WireSegment segment, int minimumLength)
      {
         if (segment != null)
         {
            switch (segment.Orientation)
            {
               case SpatialOrientation.Horizontal:
                  return segment.Width >= minimumLength;
               case SpatialOrientation.Vertical:
                  return segment.Height >= minimumLength;
            }
         }
         // Null segments and orientations other than horizontal or vertical never pass.
         return false;
      }
      #endregion
   }
}
