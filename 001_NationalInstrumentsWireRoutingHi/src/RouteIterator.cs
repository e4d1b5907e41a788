using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.WireRouting;

namespace NationalInstruments.WireRouting.HighTowerRouting
{
    /// <summary>
    /// Visits the routing line segments in the same route.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
    "LRT007:InternalTypesAreInInternalNamespace",
    Justification = "TODO")]
    internal class RouteIterator
    {
        private RoutingLineSegment _currentLineSource;
        private LineListType _currentLineType;
        private List<RoutingLineSegment>[] _lineLists;

        /// <summary>
        /// Constructs a RouteIterator.
        /// </summary>
        /// <param name="startLine">The starting routing line segment.</param>
        /// <param name="startLineType">The starting LineListType.</param>
        internal RouteIterator(RoutingLineSegment startLine, 
            ref LineListType startLineType,
            List<RoutingLineSegment>[] lineLists)
        {
            _lineLists = lineLists;
            _currentLineSource = startLine;
            _currentLineType = startLineType;
        }

        /// <summary>
        /// Moves towards the end point by iterating to the next
        /// generation line in the generation route.
        /// </summary>
        /// <returns>True if moving is possible, false otherwise.</returns>
        internal bool MoveTowardsEndPoint(
            ref RoutingLineSegment lineOut, 
            ref LineListType lineTypeOut)
        {
            // A negative GenerationLineIndex marks the root of the generation route, so there is
            // nothing further to move to.
            if (_currentLineSource.GenerationLineIndex < 0)
            {
                return false;
            }

            // Each generation step alternates orientation, so the next line is looked up in the
            // perpendicular list from the same end.
            _currentLineType = _currentLineType.GetOtherList();
            _currentLineSource = _lineLists[(int)_currentLineType][_currentLineSource.GenerationLineIndex];

            // lineOut is only replaced when the caller passes a non-null reference; lineTypeOut is
            // always updated.
            if (lineOut != null)
                lineOut = _currentLineSource;

            lineTypeOut = _currentLineType;
            return true;
        }
    }
}
