/*
 * Declares the grid's drawing state and helper types: the lane constants, the lane position that
 * DrawConnections resets and each lane route advances, the colour and dash lookups used to style
 * paths, and the segment and adjacency types used while building paths.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Shapes;

namespace NationalInstruments.Config.cDAQSync
{
    public partial class DiagramGrid : Grid
    {
        #region Const
        /// <summary>
        /// The first lane in each pass sits at Y = 105 in grid coordinates, and each further lane
        /// route lies 6 units below the previous one.
        /// </summary>
        private const double NonAdjacentLaneWidth = 6;
        private const double NonAdjacentLaneDefault = 105;
        #endregion

        #region Fields
        private double _nonAdjacentLaneLocation = NonAdjacentLaneDefault;
        #endregion

        #region Constructors
        #endregion

        #region Properties
        #endregion

        #region Objects
        DiagramColors diagramColors = new DiagramColors();
        DiagramStrokeDashArrays diagramStrokeDashArrays = new DiagramStrokeDashArrays();
        #endregion

        #region Nested Classes
        /// <summary>
        /// One piece of a path: a Line keeps its end point in Points[0], and a Curve keeps its
        /// three Bezier points in order.
        /// </summary>
        private class DiagramPathSegment
        {
            public SegmentType Type { get; set; }
            public Point[] Points { get; set; }
        }
        #endregion

        #region Enums
        private enum ModuleAdjacency
        {
            Adjacent,
            NonAdjacent
        }

        private enum SegmentType
        {
            Line,
            Curve
        }
        #endregion
    }
}
