using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.WireRouting.HighTowerRouting
{
    /// <summary> 
    ///  This comparer class is used for sorting line segment crossing coordinates 
    ///  in backwards increasing order.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class BackCrossingsComparer : IComparer<CrossingCoordinate>
    {
        public int Compare(CrossingCoordinate x, CrossingCoordinate y)
        {
            // Orders by EndCoordinate, the face's far edge including its FrontCushion, so
            // NumCrossings can count crossings lying past a coordinate.
            double difference = x.EndCoordinate - y.EndCoordinate;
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
