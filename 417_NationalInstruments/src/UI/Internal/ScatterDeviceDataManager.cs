using System;
using System.Collections.Generic;
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// The ScatterDeviceDataManager class is an XYDeviceDataManager that builds the lines
	/// of a scatter plot, breaking them wherever the clipped data indices are not contiguous.
	/// </summary>
    internal class ScatterDeviceDataManager : XYDeviceDataManager
    {
		/// <summary>
		/// The constructor for this device data manager just invokes the base class constructor
		/// with the identical signaure
		/// </summary>
		/// <param name="xyDataProvider"></param>
        public ScatterDeviceDataManager(IXYDataProvider xyDataProvider) : base(xyDataProvider)
        {
        }

		/// <summary>
		/// The constructor for this device data manager just invokes the base class constructor
		/// with the identical signaure
		/// </summary>
		/// <param name="xyDataProvider"></param>
		/// <param name="processSpecialValues"></param>
		/// <param name="lineStep"></param>
        public ScatterDeviceDataManager(IXYDataProvider xyDataProvider,
									    bool processSpecialValues,
									    LineStepInternal lineStep) : base(xyDataProvider,processSpecialValues,lineStep)
        {
        }

		/// <summary>
		/// This method overrides the base class.  It should be called with those clippedDataIndices
		/// that are entirely within the bounding X and Y ranges.
		/// </summary>
		/// <param name="points">The locations of the points to be drawn</param>
		/// <param name="clippedDataIndices">The indices (in the XY data array) of the point locations</param>
		/// <returns>A PointFArrayCollection containing all of the lines to draw</returns>
		public override PointFArrayCollection GetLines(PointF[] points, int[] clippedDataIndices)
		{
			PointFArrayCollection lines;
			// With zero or one visible point there is nothing to break, so the base class handles
			// it. This relies on points[k] belonging to clippedDataIndices[k].
			if( clippedDataIndices.Length > 1 )
			{
                lines = new PointFArrayCollection();
                int start = 0;
                bool notContiguous = false;
                int count = 0;
                for( int i = start; i < clippedDataIndices.Length - 1; i++ )
                {
                    // A line is broken between i and i+1 whenever their data indices are not
                    // consecutive, including when they decrease. For example, indices 3,4,5,9,10
                    // break at i=2. That gives count 3 for points 0..2, and start becomes 3.
                    if( clippedDataIndices[i]+1 != clippedDataIndices[i+1] )
                    {
                        count = (i - start) + 1;
                        PointF[] pointsSegment = new PointF[count];
                        Array.Copy(points, start, pointsSegment, 0, pointsSegment.Length);
                        lines.AddRange(GetLinesInternal(pointsSegment));
                        start = i + 1;
                        notContiguous = true;
                    }
                }
                // With no break, the whole array goes to the base class unchanged.
                if( !notContiguous )
                {
                    return base.GetLines(points, clippedDataIndices);                    
                }
                else
                {
                    // The last segment runs from start to the end and always has at least one
                    // point. In the example, count = (5-1)-3+1 = 2, covering points 3..4.
                    count = (clippedDataIndices.Length - 1 ) - start + 1;
                    PointF[] pointsSegment = new PointF[count];
                    Array.Copy(points, start, pointsSegment, 0, pointsSegment.Length);
                    lines.AddRange(GetLinesInternal(pointsSegment));
                }
                return lines;
			}
			else
			{
				return base.GetLines(points, clippedDataIndices);
			}
		}
    }
}
