using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;

namespace NationalInstruments.WireRouting.HighTowerRouting
{
    /// <summary>
    /// This is the implementation of the escape queue, we use this class to store the list of 
    /// escape points that are currently being evaluated by the Hightower Routing Algorithm
    /// </summary>
    /// <remarks>
    /// Internally, it holds a sorted list of escape points (from most preferable to least preferable)
    /// which are dynamically allocated as and when required. The escape point at the 
    /// tip of the queue is the one that has the most potential to lead to a successful routing of the 
    /// wire and is thus the next escape point that is evaluated.
    /// </remarks>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class PriorityEscapeQ
    {
        /// <summary>
        /// Kept sorted by EscapePoint's own ordering from most to least preferable, so index 0 is
        /// always the next point to evaluate.
        /// </summary>
        private List<EscapePoint> EscapePoints { get; set; }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        internal EscapePoint First()
        {
            // Throws on an empty queue, unlike Peek which returns null.
            return this.EscapePoints.First();
        }

        internal EscapePoint Pop()
        {
            // Throws when the queue is empty; callers check Count first. RemoveAt(0) shifts every
            // remaining element, so a pop costs time linear in the queue length.
            EscapePoint escapePoint = this.EscapePoints[0];
            this.EscapePoints.RemoveAt(0);    // Removes the first item
            return escapePoint;
        }

        internal int Count()
        {
            return this.EscapePoints.Count;
        }

        internal void EnQueue(EscapePoint point)
        {
            // BinarySearch returns a non-negative index for any equal-priority match, not
            // necessarily the last one, so the loop below walks past the whole run of equals.
            int result = this.EscapePoints.BinarySearch(point);
            if (result < 0)
            {
                // The complement of a negative result is the index of the first larger element,
                // which keeps the list sorted.
                result = ~result;
            }
            else
            {
                // If another point with the same priority already exists, then
                // we insert the new point directly behind it.
                while ((result < this.EscapePoints.Count) && (this.EscapePoints[result].Priority == point.Priority))
                {
                    // Advancing to the end of the equal run makes ties first-in, first-out.
                    result++;
                }
            }

            this.EscapePoints.Insert(result, point);    // Insert it in the desired position.
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        internal EscapePoint Peek()
        {
            // Returns null on empty rather than throwing, so callers can poll without checking
            // Count.
            if (this.EscapePoints.Count == 0)
            {
                return null;
            }

            return this.EscapePoints[0];
        }

        internal PriorityEscapeQ()
        {
            this.EscapePoints = new List<EscapePoint>();
        }

        internal void ReCalculatePriority(HightowerRouter autoRouter, Rect endBoundsRectangle)
        {
            // Points outside endBoundsRectangle are dropped entirely, not just left unscored, so
            // the queue can shrink to empty here.
            List<EscapePoint> updatedEscapePoints = new List<EscapePoint>();
            foreach (EscapePoint escapePoint in this.EscapePoints)
            {
                // This check ensures that we dont need to calculate the priority for points that are 
                // further away than the end point. These points, no matter what they are, will 
                // never lead to a successful routing of the wire.
                if (endBoundsRectangle.Contains(escapePoint.Location))
                {
                    escapePoint.ComputePriority(autoRouter);
                    updatedEscapePoints.Add(escapePoint);
                }
            }
            this.EscapePoints = updatedEscapePoints;
            // Priorities changed in place, so the list must be resorted before Pop or EnQueue rely
            // on its order.
            this.EscapePoints.Sort();
        }
    }
}
