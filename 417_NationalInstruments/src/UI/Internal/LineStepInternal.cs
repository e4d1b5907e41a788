/*
 * Turns a plot's user points into the vertices of a stepped line and into bin boundary points used
 * for fills, through five shared singletons that each correspond to one LineStep value.
 * ToLineStepInternal maps the public enum to its singleton, and ToLineStep or the LineStep
 * property maps back. GetLinePoints expands the points, PointToLines and LinesToPoints convert
 * counts between user points and line points, and Step and Offset describe the layout of the
 * expanded array. StepImpl and CenteredStepImpl hold the shared algorithms, and their nested
 * subclasses only choose which axis moves first or which axis drives the centering.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NationalInstruments;
using NationalInstruments.UI;

using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Derives from EnumObject so each instance acts as a named enum value; the subclasses add no
    /// fields beyond the stored LineStep, so one instance per value can be shared by every caller.
    /// </summary>
    internal abstract class LineStepInternal : EnumObject
    {
        //---------------------------------------------------------------------
        // member variables
        //---------------------------------------------------------------------
        private LineStep lineStep;

        //---------------------------------------------------------------------
        // static members
        //---------------------------------------------------------------------
        //
        // IMPORTANT: update the static instance initialization below if the
        // number of instances grows beyond 5.
        //
        private static readonly LineStepInternal none = new NoneImpl();
        /// <summary>
        /// The implementation classes are private and nested, so these five fields hold the only
        /// instances created, and the static properties and ToLineStepInternal always hand out
        /// these same objects.
        /// </summary>
        private static readonly LineStepInternal xyStep = new XYStepImpl();
        private static readonly LineStepInternal yxStep = new YXStepImpl();
        private static readonly LineStepInternal centeredXYStep = new CenteredXYStepImpl();
        private static readonly LineStepInternal centeredYXStep = new CenteredYXStepImpl();

        // Converts the user points into the points of the stepped line.
        public abstract PointF[] GetLinePoints(PointF[] points);

	    // Gets the number of data required for the internal array of points.
        public abstract int PointToLines(int pointCount);

	    // Gets the number of end user points that correspond to the number
	    // of points that will be returned from the GetLinePoints method.
	    public abstract int LinesToPoints(int linePointCount);

        // Gets the number of points required to complete a full step.  For
        // instance with the xYStep, the number of points required is two.
        public abstract int Step
        {
            get;
        }
        /// <summary>
        /// Index of the first user point inside the array from GetLinePoints: 0 for None and the
        /// XY/YX steps, 1 for the centered steps, whose slot 0 holds a mirrored edge vertex.
        /// </summary>
        public abstract int Offset
        {
            get;
        }

        /// <summary>
        /// Every implementation here returns the input collection itself when fillBase is Plot, and
        /// otherwise drops arrays with fewer than two points rather than copying them.
        /// </summary>
        public abstract PointFArrayCollection GetBinPoints(PointFArrayCollection pointsList, XYPlotFillBase fillBase);

        //---------------------------------------------------------------------
        // construction/initialization
        //---------------------------------------------------------------------
        protected LineStepInternal(LineStep lineStep)
        {
            // This value backs the LineStep property, Name and ToLineStep.
            this.lineStep = lineStep;
        }

        //---------------------------------------------------------------------
        // properties
        //---------------------------------------------------------------------
        public sealed override Type UnderlyingType
        {
            // Sealed so every nested subclass reports the abstract base type rather than its own
            // private type.
            get
            { return typeof(LineStepInternal); }
        }

        public LineStep LineStep
        {
            get
            { return lineStep; }
        }

        public override String Name
        {
            // Uses the enum member's name, so XYStepImpl reports "XYStep".
            get
            { return LineStep.ToString(); }
        }

        //---------------------------------------------------------------------
        // static properties
        //---------------------------------------------------------------------
        public static LineStepInternal None
        {
            get
            { return none; }
        }

        public static LineStepInternal XYStep
        {
            get
            { return xyStep; }
        }

        public static LineStepInternal YXStep
        {
            get
            { return yxStep; }
        }

        public static LineStepInternal CenteredXYStep
        {
            get
            { return centeredXYStep; }
        }

        public static LineStepInternal CenteredYXStep
        {
            get
            { return centeredYXStep; }
        }


        /// <summary>
        /// Reflects a point through center on one axis only. With Plot or XValue the X is kept and Y is
        /// mirrored: center (4,10) and reflection (6,7) give (4,13). With YValue the Y is kept and
        /// X is mirrored: the same inputs give (2,10). Any other fill base gives (0,0).
        /// </summary>
        protected static PointF GetEdgePoint(PointF center, PointF reflection, XYPlotFillBase fillBase)
        {
            PointF edgePoint = Point.Empty;
            switch (fillBase)
            {
                case XYPlotFillBase.XValue:
                case XYPlotFillBase.Plot:
                    edgePoint = new PointF(center.X, 2 * center.Y - reflection.Y);
                    break;
                case XYPlotFillBase.YValue:
                    edgePoint = new PointF(2 * center.X - reflection.X, center.Y);
                    break;
            }
            return edgePoint;
        }


        //round the value with MathInternal.Round instead of the banker's rounding of the default Math.Round
        protected static float Round(float val)
        {
            // Every midpoint and centering value below goes through this, so all computed
            // coordinates share the same rounding.
            return GraphicsInternal.ConvertToSingle(MathInternal.Round(val));
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are removed from builds where
        /// DEBUG is not defined.
        /// </summary>
        [Conditional("DEBUG")]
        internal static void ValidateArgs(PointF[] points)
        {
        }

        #region Static Members

        public static LineStep ToLineStep(LineStepInternal lineStepInternal)
        {
			// A null argument is not checked and raises a NullReferenceException.
			return lineStepInternal.LineStep;
        }

        public static LineStepInternal ToLineStepInternal(LineStep lineStep)
        {
            // Stays null for any LineStep value that none of the cases match, such as an undefined
            // integer cast to the enum.
            LineStepInternal internalLineStep = null;

            switch (lineStep)
            {
                case LineStep.CenteredXYStep:
                    internalLineStep = CenteredXYStep;
                    break;
                case LineStep.CenteredYXStep:
                    internalLineStep = CenteredYXStep;
                    break;
                case LineStep.None:
                    internalLineStep = None;
                    break;
                case LineStep.XYStep:
                    internalLineStep = XYStep;
                    break;
                case LineStep.YXStep:
                    internalLineStep = YXStep;
                    break;
            }
            return internalLineStep;
        }

        #endregion


        //=====================================================================
        /// <summary>
        /// Describes a step that draws just the points
        /// </summary>
        private sealed class NoneImpl : LineStepInternal
        {
            public NoneImpl() : base(LineStep.None)
            {
            }

            public override PointF[] GetLinePoints(PointF[] points)
            {
                // Returns the caller's own array, not a copy.
                return (points);
            }

            public override int LinesToPoints(int linePointCount)
            {
                return (linePointCount);
            }

            /// <summary>
            /// One line point per user point, so the counts map one to one in both directions.
            /// </summary>
            public override int PointToLines(int pointCount)
            {
                return (pointCount);
            }

            public override PointFArrayCollection GetBinPoints(PointFArrayCollection pointsList, XYPlotFillBase fillBase)
            {
                // Plot fills use the user points directly, so no boundary arrays are built.
                if (fillBase == XYPlotFillBase.Plot)
                {
                    return pointsList;
                }
                PointFArrayCollection center = new PointFArrayCollection();
                foreach (PointF[] points in pointsList)
                {
                    // Arrays with 0 or 1 points have no pair to bound and are left out of the
                    // result.
                    if (points.Length > 1)
                    {
                        // Slot 0 and the last slot are reserved for edge points; slots 1 through
                        // Length-1 receive the midpoints of consecutive user points.
                        PointF[] center1 = new PointF[points.Length + 1];
                        int i = 0;
                        // i stops at Length-2 so points[i + 1] stays in range; for
                        // (0,0),(2,4),(4,8) slot 1 gets (1,2) and slot 2 gets (3,6).
                        for (int centerIndex = 1; i < points.Length - 1; centerIndex++)
                        {
                            center1[centerIndex].X = Round((points[i].X + points[i + 1].X) / 2f);
                            center1[centerIndex].Y = Round((points[i].Y + points[i + 1].Y) / 2f);
                            i++;
                        }
                        // Each end mirrors its nearest midpoint through the first or last user
                        // point: with XValue the example gives (0,-2) in slot 0 and (4,10) in slot
                        // 3, so those points sit midway between their boundaries on the mirrored
                        // axis.
                        center1[0] = GetEdgePoint(points[0], center1[1], fillBase);
                        center1[center1.Length - 1] = GetEdgePoint(points[points.Length - 1], center1[center1.Length - 2], fillBase);
                        center.Add(center1);
                    }
                }
                return center;
            }

            public override int Step
            {
                get
                { return 1; }
            }

            public override int Offset
            {
                get
                { return 0; }
            }
        }

        //=====================================================================
        /// <summary>
        /// Describes a step that draws the line segments in order and only uses
        /// half of the intermediate points to draw the appropriate XY style step.
        /// </summary>
        private abstract class StepImpl : LineStepInternal
        {
            /// <summary>
            /// Offsets added to a pair's first index to pick which of the two consecutive points
            /// supplies the corner's X and Y; XYStepImpl uses (1,0) and YXStepImpl uses (0,1).
            /// </summary>
            public abstract int XIndex { get; }
            public abstract int YIndex { get; }
            public StepImpl(LineStep lineStep) : base(lineStep)
            {
            }

            public override PointF[] GetLinePoints(PointF[] points)
            {
                // Arrays of 0 or 1 points come back as the same array, which also keeps
                // PointToLines(0) = -1 from ever sizing an array.
                PointF[] linePoints = points;

                if (points.Length > 1)
                {
                    //xyStep requires 2 points to draw an xyStep thus we need the "* step"
                    int intermediatePointCount = PointToLines(points.Length);
                    // With Step 2 this is 2n-1: three user points give five line points, with one
                    // corner inserted between each pair.
                    linePoints = new PointF[intermediatePointCount];

                    // The original and unaligned x-values are used for
                    // every other point.
                    for (int pointIndex = 0, lineIndex = 0;
                            lineIndex < intermediatePointCount;
                            lineIndex += 2, ++pointIndex)
                    {
                        linePoints[lineIndex] = points[pointIndex];
                    }

                    // The secondary points have data from the previous point
                    // and the next point.  Accordingly, the index for the
                    // original data overlaps the other intermediate points.
                    // one index is for x and one for y, each is appropriate
                    // for a different step
                    int indexX = XIndex;
                    int indexY = YIndex;
                    // Odd slots hold the n-1 corners, so indexX and indexY never pass n-1. For
                    // XYStep and (0,0),(2,4),(4,8) the result is (0,0),(2,0),(2,4),(4,4),(4,8),
                    // moving along X first; YXStep gives (0,0),(0,4),(2,4),(2,8),(4,8).
                    for (int lineIndex = 1;
                            lineIndex < intermediatePointCount;
                            lineIndex += 2, ++indexX, ++indexY)
                    {
                        // Generate the secondary point.
                        linePoints[lineIndex] = new PointF(
                                points[indexX].X,//get the x from the point before yStep and after xStep
                                points[indexY].Y);// get the y from the point before xStep and then yStep
                    }
                }

                return linePoints;
            }

            public override int LinesToPoints(int linePointCount)
            {
                // Inverse of PointToLines: 5 line points give (5+1)/2 = 3, and an even count such
                // as 4 rounds down to 2.
                int pointCount = (linePointCount + 1) / Step;
                return (pointCount);
            }

            public override int PointToLines(int pointCount)
            {
                int linePointCount;
                // Yields -1 for zero points.
                linePointCount = pointCount * Step - 1;
                return (linePointCount);
            }

            public override PointFArrayCollection GetBinPoints(PointFArrayCollection pointsList, XYPlotFillBase fillBase)
            {
                if (fillBase == XYPlotFillBase.Plot)
                {
                    return pointsList;
                }
                PointFArrayCollection center = new PointFArrayCollection();
                foreach (PointF[] points in pointsList)
                {
                    if (points.Length > 1)
                    {
                        // Same layout as the NoneImpl version: two reserved edge slots around n-1
                        // interior boundaries.
                        PointF[] center1 = new PointF[points.Length + 1];
                        int i = 0;
                        for (int centerIndex = 1; i < points.Length - 1; centerIndex++)
                        {
                            // tempPoint is the same corner vertex that GetLinePoints inserts
                            // between points i and i+1.
                            PointF tempPoint = new PointF(points[i + XIndex].X, points[i + YIndex].Y);
                            // XValue takes the midpoint of the corner and points[i + XIndex], the
                            // segment of constant X; YValue uses points[i + YIndex], the segment
                            // of constant Y. For XYStep with (0,0),(2,4),(4,8), XValue yields
                            // (2,2),(4,6) and YValue yields (1,0),(3,4).
                            switch (fillBase)
                            {
                                case XYPlotFillBase.XValue:
                                case XYPlotFillBase.Plot:
                                    center1[centerIndex].X = Round((points[i + XIndex].X + tempPoint.X) / 2f);
                                    center1[centerIndex].Y = Round((points[i + XIndex].Y + tempPoint.Y) / 2f);
                                    break;
                                case XYPlotFillBase.YValue:
                                    center1[centerIndex].X = Round((points[i + YIndex].X + tempPoint.X) / 2f);
                                    center1[centerIndex].Y = Round((points[i + YIndex].Y + tempPoint.Y) / 2f);
                                    break;
                            }
                            i++;
                        }
                        // Ends reuse the shared three-argument GetEdgePoint; in the XValue example
                        // they become (0,-2) and (4,10).
                        center1[0] = GetEdgePoint(points[0], center1[1], fillBase);
                        center1[center1.Length - 1] = GetEdgePoint(points[points.Length - 1], center1[center1.Length - 2], fillBase);
                        center.Add(center1);
                    }
                }
                return center;
            }

            public override int Step
            {
                get
                { return 2; }
            }

            public override int Offset
            {
                get
                { return 0; }
            }
        }

        //=====================================================================
        /// <summary>
        /// Describes a step function that moves in an XY style.
        /// </summary>
        private sealed class XYStepImpl : StepImpl
        {
            public XYStepImpl() : base(LineStep.XYStep)
            {
            }

            public override int XIndex
            {
                get { return 1; }
            }

            public override int YIndex
            {
                get { return 0; }
            }
        }

        //=====================================================================
        /// <summary>
        /// Describes a step function that moves in a YX style.
        /// </summary>
        private sealed class YXStepImpl : StepImpl
        {
            public YXStepImpl() : base(LineStep.YXStep)
            {
            }

            public override int XIndex
            {
                get { return 0; }
            }

            public override int YIndex
            {
                get { return 1; }
            }
        }

        //=====================================================================
        /// <summary>
        /// Describes a Step that centers the midpoint between the x-points.
        /// </summary>
        private abstract class CenteredStepImpl : LineStepInternal
        {
            /// <summary>
            /// Produces the two vertices of the step between a pair of user points, both placed at
            /// the shared centered coordinate.
            /// </summary>
            protected abstract void GetCenteredPoints(PointF point1, PointF point2, out PointF centeredPoint1, out PointF centeredPoint2);
            /// <summary>
            /// Overloads the static three-argument GetEdgePoint, so two-argument calls in this
            /// class reach the subclass version.
            /// </summary>
            protected abstract PointF GetEdgePoint(PointF center, PointF reflection);
            /// <summary>
            /// Chooses whether GetBinPoints emits the offset vertices with mirrored ends, or one
            /// midpoint per riser with no ends.
            /// </summary>
            protected abstract bool UseOffsetPointsForBin(XYPlotFillBase fillBase);

            public CenteredStepImpl(LineStep lineStep) : base(lineStep)
            {
            }

            public override PointF[] GetLinePoints(PointF[] points)
            {
                PointF[] linePoints = points;

                if (points.Length > 1)
                {
                    // For 3 points this is 9: edge, p0, two centered vertices, p1, two centered
                    // vertices, p2, edge.
                    int intermediatePointCount = PointToLines(points.Length);
                    linePoints = new PointF[intermediatePointCount];

                    // The original points are used for every 3rd point.
                    for (int lineIndex = 1, pointIndex = 0;
                            lineIndex < intermediatePointCount;
                            lineIndex += 3, ++pointIndex)
                    {
                        // User points land in slots 1, 4, 7 and so on, matching Offset 1.
                        linePoints[lineIndex] = points[pointIndex];
                    }

                    // The secondary points is horizontally bounded by the two
                    // original points that it is between (on a i+3 interval).
                    // Similarly the two secondary points are horizontally
                    // bounded by each other (on a i+1 interval).
                    for (int lineIndex = 2, pointIndex = 0;
                            lineIndex < intermediatePointCount;
                            lineIndex += 3, ++pointIndex)
                    {
                        // Guards the last pass: for 3 points lineIndex 8 has no slot 9 and no
                        // points[3], so that slot is left for the end edge.
                        if (lineIndex + 1 < intermediatePointCount)
                        {
                            // For CenteredXY and (0,0),(2,4),(4,8) this fills slots 2 and 3 with
                            // (1,0),(1,4) and slots 5 and 6 with (3,4),(3,8).
                            GetCenteredPoints(points[pointIndex], points[pointIndex + 1], out linePoints[lineIndex], out linePoints[lineIndex + 1]);
                        }
                    }

                    //Compute the end points
                    linePoints[0] = GetEdgePoint(linePoints[1], linePoints[2]);
                    // Each end mirrors its neighbouring centered vertex through the first or last
                    // user point, adding half a step outside the data: the example gets (-1,0) in
                    // slot 0 and (5,8) in slot 8.
                    linePoints[intermediatePointCount - 1]
                        = GetEdgePoint(linePoints[intermediatePointCount - 2], linePoints[intermediatePointCount - 3]);
                }

                return linePoints;
            }

            public override int LinesToPoints(int linePointCount)
            {
                int pointCount;
                // One or two line points map back to a single user point, and zero also gives 1;
                // otherwise the count divides by 3, so 9 gives 3.
                if (linePointCount <= 2)
                {
                    pointCount = 1;
                }
                else
                {
                    pointCount = linePointCount / Step;
                }
                return (pointCount);
            }

            public override int PointToLines(int pointCount)
            {
                int linePointCount;
                // A single point stays one vertex, matching GetLinePoints returning it unchanged;
                // otherwise each point takes 3 slots, so 2 points need 6 and 0 points give 0.
                if (pointCount == 1)
                {
                    linePointCount = 1;
                }
                else
                {
                    linePointCount = pointCount * Step;
                }
                return linePointCount;
            }

            public override PointFArrayCollection GetBinPoints(PointFArrayCollection pointsList, XYPlotFillBase fillBase)
            {
                if (fillBase == XYPlotFillBase.Plot)
                {
                    return pointsList;
                }
                PointFArrayCollection center = new PointFArrayCollection();
                foreach (PointF[] points in pointsList)
                {
                    if (points.Length > 1)
                    {
                        PointF[] center1;
                        if (UseOffsetPointsForBin(fillBase))
                        {
                            // Holds n+1 boundaries: each pair's second centered vertex in slots 1
                            // to n-1, plus two mirrored ends. For CenteredXY with YValue and
                            // (0,0),(2,4),(4,8): (-1,0),(1,4),(3,8),(5,8).
                            center1 = new PointF[points.Length + 1];
                            int x = 1;
                            for (int centerIndex = 0; centerIndex < points.Length - 1; centerIndex++)
                            {
                                GetCenteredPoints(points[centerIndex], points[centerIndex + 1], out PointF left, out PointF firstPointBin);
                                center1[x] = firstPointBin;
                                x++;
                            }
                            // The first end mirrors pair 0's first vertex through points[0]; the
                            // last end mirrors the last pair's second vertex through the final
                            // point.
                            GetCenteredPoints(points[0], points[1], out PointF p1Left, out PointF p1FirstPointBin);
                            center1[0] = GetEdgePoint(points[0], p1Left);
                            GetCenteredPoints(points[points.Length - 2], points[points.Length - 1], out PointF pjLeft, out PointF pjFirstPointBin);
                            center1[center1.Length - 1] = GetEdgePoint(points[points.Length - 1], pjFirstPointBin);
                        }
                        else
                        {
                            // Holds n-1 points, the midpoint of each riser between its two
                            // centered vertices, with no edge points; the same CenteredXY data
                            // with XValue gives (1,2),(3,6).
                            center1 = new PointF[points.Length - 1];
                            int i = 0;
                            for (int centerIndex = 0; centerIndex < points.Length - 1; centerIndex++)
                            {
                                GetCenteredPoints(points[centerIndex], points[centerIndex + 1], out PointF left, out PointF right);
                                center1[i].X = Round((left.X + right.X) / 2f);
                                center1[i].Y = Round((left.Y + right.Y) / 2f);
                                i++;
                            }
                        }
                        center.Add(center1);
                    }
                }
                return center;
            }

            public override int Step
            {
                get
                { return 3; }
            }

            public override int Offset
            {
                get
                { return 1; }
            }
        }

        //=====================================================================
        /// <summary>
        /// Provides a centered step that actually uses the X values to control
        /// the centering.
        /// </summary>
        private sealed class CenteredXYStepImpl : CenteredStepImpl
        {
            public CenteredXYStepImpl() : base(LineStep.CenteredXYStep)
            {
            }

            protected override void GetCenteredPoints(PointF point1, PointF point2, out PointF centeredPoint1, out PointF centeredPoint2)
            {
                // Both vertices share the rounded middle X, so the line changes Y halfway between
                // the points: (0,0),(2,4) give (1,0) and (1,4).
                float centering = Round((point1.X + point2.X) / 2f);
                centeredPoint1 = new PointF(centering, point1.Y);
                centeredPoint2 = new PointF(centering, point2.Y);
            }

            protected override PointF GetEdgePoint(PointF center, PointF reflection)
            {
                // Mirrors X through center and keeps reflection's Y: center (0,0) and reflection
                // (1,0) give (-1,0).
                return new PointF(2 * center.X - reflection.X, reflection.Y);
            }

            protected override bool UseOffsetPointsForBin(XYPlotFillBase fillBase)
            {
                // Only YValue uses the offset vertices; XValue and any other non-Plot base take
                // riser midpoints.
                return fillBase == XYPlotFillBase.YValue;
            }
        }

        //=====================================================================
        /// <summary>
        /// Provides a centered step that actually uses the Y values to control
        /// the centering.
        /// </summary>
        private sealed class CenteredYXStepImpl : CenteredStepImpl
        {
            public CenteredYXStepImpl() : base(LineStep.CenteredYXStep)
            {
            }

            protected override void GetCenteredPoints(PointF point1, PointF point2, out PointF centeredPoint1, out PointF centeredPoint2)
            {
                // Both vertices share the rounded middle Y, so the line changes X halfway:
                // (0,0),(2,4) give (0,2) and (2,2).
                float centering = Round((point1.Y + point2.Y) / 2f);
                centeredPoint1 = new PointF(point1.X, centering);
                centeredPoint2 = new PointF(point2.X, centering);
            }

            protected override PointF GetEdgePoint(PointF center, PointF reflection)
            {
                // Mirrors Y through center and keeps reflection's X: center (0,0) and reflection
                // (0,2) give (0,-2).
                return new PointF(reflection.X, 2 * center.Y - reflection.Y);
            }

            protected override bool UseOffsetPointsForBin(XYPlotFillBase fillBase)
            {
                // The reverse of CenteredXYStepImpl: only XValue uses the offset vertices here.
                return fillBase == XYPlotFillBase.XValue;
            }
        }
    }
}
