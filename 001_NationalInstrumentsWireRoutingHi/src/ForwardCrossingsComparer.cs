using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.WireRouting.HighTowerRouting
{
    /// <summary>
    /// This comparer class is used for sorting line segment crossing coordinates 
    /// in forwards increasing order.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class ForwardCrossingsComparer : IComparer<CrossingCoordinate>
    {
        public int Compare(CrossingCoordinate x, CrossingCoordinate y)
        {
            // Orders by StartCoordinate, the near edge of a face, so a binary search can count
            // crossings lying before a given coordinate.
            double difference = x.StartCoordinate - y.StartCoordinate;
            if (difference < 0)
            {
                return -1;
            }

            // Only reached for a positive difference; a NaN difference also lands here and returns
            // 1.
            if (difference != 0)
            {
                return 1;
            }

            return 0;
        }
    }
}
