using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Definition of a path figure.
    /// </summary>
    public class SMPathFigure
    {
        /// <summary>
        /// Ctor. Instantiate new value of <see cref="SMPathFigure"/>
        /// </summary>
        /// <param name="startPoint">Fixed start-point</param>
        /// <param name="segments">list of end-point to construct figure</param>
        public SMPathFigure(SMPoint startPoint, IEnumerable<SMPathSegment> segments)
        {
            StartPoint = startPoint;
            // The segment list is copied, but the segment objects are shared with the caller.
            Segments = segments.ToList();
        }

        /// <summary>
        /// Gets or sets if figure is closed.
        /// </summary>
        public bool IsClosed { get; set; }

        /// <summary>
        /// Gets or sets start-point of the figure.
        /// </summary>
        public SMPoint StartPoint { get; set; }

        /// <summary>
        /// Gets or sets collection of segments.
        /// </summary>
        public List<SMPathSegment> Segments { get; set; }
        
        /// <summary>
        /// Compare deeply with desired path figure.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool DeepEquals(object other)
        {
            // Throws if other is null; the exact type must match.
            if (other.GetType() != typeof(SMPathFigure))
                return false;

            var otherPathFigure = (SMPathFigure) other;

            if (IsClosed != otherPathFigure.IsClosed)
                return false;

            if (!StartPoint.Equals(otherPathFigure.StartPoint))
                return false;

            if(Segments.Count != otherPathFigure.Segments.Count)
                return false;

            var figureSegmentIterator = Segments.GetEnumerator();
            var otherFigureSegmentIterator = otherPathFigure.Segments.GetEnumerator();

            while (figureSegmentIterator.MoveNext() && otherFigureSegmentIterator.MoveNext())
            {
                var figureSegment = figureSegmentIterator.Current;
                var otherFigureSegment = otherFigureSegmentIterator.Current;

                // A pair of null segments counts as equal; the segments after it are still
                // checked.
                if(figureSegment == null && otherFigureSegment == null)
                    continue;
                if (figureSegment == null || otherFigureSegment == null)
                    return false;

                if (!figureSegment.DeepEquals(otherFigureSegment))
                    return false;
            }

            return true;
        }
    }
}
