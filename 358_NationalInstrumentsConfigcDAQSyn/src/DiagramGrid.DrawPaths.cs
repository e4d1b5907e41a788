/*
 * Draws connection lines between the module controls inside the grid. For each connection, the
 * code finds both modules by their Tag and orders them left to right by their position in the
 * visual tree. It then builds corner points: either a short step route with a vertical jog at the
 * midpoint, or a route out to a horizontal lane shared by all lane routes in the pass.
 * CreateCurves rounds each corner with a small Bezier, and CreatePathFromPoints turns the pieces
 * into a WPF Path. The Path is styled by connection status and added to the grid's children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Media;

namespace NationalInstruments.Config.cDAQSync
{
    public partial class DiagramGrid
    {
        /// <summary>
        /// Holds the adjacent-pair connections already drawn in the current pass, used to spot a
        /// repeat between the same neighbours. It is null until DrawConnections first runs.
        /// </summary>
        private List<Connection> _adjacentConnections;

        /// <summary>
        /// This method only adds paths; removing earlier ones is left to the caller. Resetting the
        /// lane here makes each redraw start at NonAdjacentLaneDefault instead of pushing lanes
        /// further out each time.
        /// </summary>
        public void DrawConnections(List<Connection> connections)
        {
            _adjacentConnections = new List<Connection>();
            _nonAdjacentLaneLocation = NonAdjacentLaneDefault;

            foreach (Connection connection in connections)
            {
                DrawConnection(connection);
            }
        }

        private void DrawConnection(Connection connection)
        {
            // When several grids receive the same list, each grid draws only the connections whose
            // two modules it contains; the rest find a null module and are skipped.
            DiagramModule moduleA = GetModuleFromName(connection.ModuleA);
            DiagramModule moduleB = GetModuleFromName(connection.ModuleB);

            if ((moduleA != null) && (moduleB != null))
            {
                DiagramModule rightModule;
                DiagramModule leftModule;
                uint rightPort;
                uint leftPort;

                ModuleAdjacency moduleAdjacency = SortModulesAndDetermineAdjacency(moduleA, moduleB, connection, out leftModule, out rightModule, out leftPort, out rightPort);

                Point[] pathPoints;

                if (moduleAdjacency == ModuleAdjacency.NonAdjacent)
                {
                    pathPoints = DrawNonAdjacentConnection(leftModule, rightModule, leftPort, rightPort);
                }
                else
                {
                    // Only connections that reached this branch are tracked. A repeat between the
                    // same neighbouring pair is sent to a lane so its line does not lie on top of
                    // the first one.
                    bool isDuplicateConnection = false;

                    foreach (Connection testConnection in _adjacentConnections)
                    {
                        if (Connection.AreConnectionsBetweenSameModules(testConnection, connection))
                        {
                            isDuplicateConnection = true;
                            break;
                        }
                    }

                    if (isDuplicateConnection)
                    {
                        pathPoints = DrawNonAdjacentConnection(leftModule, rightModule, leftPort, rightPort);
                    }
                    else
                    {
                        pathPoints = DrawAdjacentConnection(leftModule, rightModule, leftPort, rightPort);
                    }
                    // The connection is recorded even when it was drawn as a lane route, so a
                    // third connection between the same pair also goes to a lane.
                    _adjacentConnections.Add(connection);
                }

                Path path = CreatePathFromPoints(pathPoints);
                // Both colour and dash pattern come from the status; Connected gets a null dash
                // array, which draws a solid line.
                path.Stroke = diagramColors.GetBrush(connection.Status);
                path.StrokeDashArray = diagramStrokeDashArrays.GetStrokeDashArray(connection.Status);

                this.Children.Add(path);
            }
        }

        /// <summary>
        /// Walks the whole visual subtree on every call and returns the first module, in
        /// depth-first order, whose Tag text equals the name, or null if none matches.
        /// </summary>
        private DiagramModule GetModuleFromName(string moduleName)
        {
            List<DiagramModule> modules = this.Descendants().OfType<DiagramModule>().ToList();

            foreach (DiagramModule module in modules)
            {
                if (module.Tag.ToString() == moduleName)
                {
                    return module;
                }
            }
            return null;
        }

        /// <summary>
        /// Compares by reference and returns -1 when the module is not in the list.
        /// </summary>
        private int FindModuleIndex(List<DiagramModule> diagramModules, DiagramModule module)
        {
            int index = 0;

            foreach (DiagramModule diagramModule in diagramModules)
            {
                if (diagramModule == module) { return index; }
                index++;
            }

            return -1;
        }

        /// <summary>
        /// Left and right are decided by position in the depth-first list of DiagramModule
        /// descendants, not by screen coordinates, and each port swaps along with its module.
        /// Example: indices A=3 and B=2 give left=B, right=A and leftPort=PortB; since |3-2| = 1,
        /// the pair is Adjacent. Indices 1 and 4 give NonAdjacent.
        /// </summary>
        private ModuleAdjacency SortModulesAndDetermineAdjacency(DiagramModule moduleA, DiagramModule moduleB, Connection connection,
                                                                 out DiagramModule leftModule, out DiagramModule rightModule,
                                                                 out uint leftPort, out uint rightPort)
        {
            List<DiagramModule> diagramModules = this.Descendants().OfType<DiagramModule>().ToList();

            int moduleAIndex = FindModuleIndex(diagramModules, moduleA);
            int moduleBIndex = FindModuleIndex(diagramModules, moduleB);

            // If either module is missing from the list, the original A/B order is kept and the
            // lane route is forced.
            if ((moduleAIndex == -1) || (moduleBIndex == -1))
            {
                //moduleA = left, moduleB = right
                leftModule = moduleA;
                rightModule = moduleB;
                leftPort = connection.PortA;
                rightPort = connection.PortB;
                return ModuleAdjacency.NonAdjacent;
            }

            if (moduleAIndex > moduleBIndex)
            {
                leftModule = moduleB;                
                rightModule = moduleA;
                leftPort = connection.PortB;
                rightPort = connection.PortA;
            }
            else
            {
                leftModule = moduleA;
                rightModule = moduleB;
                leftPort = connection.PortA;
                rightPort = connection.PortB;
            }

            // A connection between two ports of the same module has a difference of 0, so it also
            // takes the lane route.
            if (Math.Abs(moduleAIndex - moduleBIndex) != 1)
            {
                return ModuleAdjacency.NonAdjacent;
            }

            return ModuleAdjacency.Adjacent;
        }

        /// <summary>
        /// Builds six points: on each port, just off each port, and two points on the current
        /// lane's Y at the off-port X positions. Each call then moves the lane by
        /// NonAdjacentLaneWidth, so three lane routes in one pass use Y = 105, 111 and 117.
        /// </summary>
        private Point[] DrawNonAdjacentConnection(DiagramModule leftModule, DiagramModule rightModule, uint leftPort, uint rightPort)
        {
            Point leftOnPort = leftModule.GetPortPoint(leftPort, PortSide.Exit, PortPathPoint.OnPort, this);
            Point leftOffPort = leftModule.GetPortPoint(leftPort, PortSide.Exit, PortPathPoint.OffPort, this);

            Point rightOnPort = rightModule.GetPortPoint(rightPort, PortSide.Entrance, PortPathPoint.OnPort, this);
            Point rightOffPort = rightModule.GetPortPoint(rightPort, PortSide.Entrance, PortPathPoint.OffPort, this);

            Point leftLanePoint = new Point(leftOffPort.X, _nonAdjacentLaneLocation);
            Point rightLanePoint = new Point(rightOffPort.X, _nonAdjacentLaneLocation);
            _nonAdjacentLaneLocation += NonAdjacentLaneWidth;

            return new List<Point>() { leftOnPort, leftOffPort, leftLanePoint, rightLanePoint, rightOffPort, rightOnPort }.ToArray();
        }

        /// <summary>
        /// Builds four points that form a horizontal, vertical, horizontal step, with the jog at
        /// the X midway between the ports. Example: ports at (100,40) and (140,60) give middle = 20
        /// + 100 = 120 and the points (100,40), (120,40), (120,60), (140,60).
        /// </summary>
        private Point[] DrawAdjacentConnection(DiagramModule leftModule, DiagramModule rightModule, uint leftPort, uint rightPort)
        {
            Point leftPoint = leftModule.GetPortPoint(leftPort, PortSide.Exit, PortPathPoint.OnPort, this);
            Point rightPoint = rightModule.GetPortPoint(rightPort, PortSide.Entrance, PortPathPoint.OnPort, this);

            double middle = ((rightPoint.X - leftPoint.X) / 2) + leftPoint.X;
            Point leftMiddlePoint = new Point(middle, leftPoint.Y);
            Point rightMiddlePoint = new Point(middle, rightPoint.Y);

            return new List<Point>() { leftPoint, leftMiddlePoint, rightMiddlePoint, rightPoint }.ToArray();
        }

        /// <summary>
        /// Relies on CreateCurves returning at least one segment. The first segment's point becomes
        /// StartPoint, so the loop skips it at count 0 instead of drawing it again as a line.
        /// </summary>
        private Path CreatePathFromPoints(Point[] points)
        {
            List<DiagramPathSegment> diagramPathSegments = CreateCurves(points);

            var diagramPath = new Path();
            var pathFigure = new PathFigure();
            var count = 0;
            // Every point is rounded to whole units before it goes into the figure.
            pathFigure.StartPoint = diagramPathSegments[0].Points[0].Round();

            foreach (DiagramPathSegment diagramPathSegment in diagramPathSegments)
            {
                if (count != 0)
                {
                    if (diagramPathSegment.Type == SegmentType.Curve)
                    {
                        BezierSegment bezierSegment = new BezierSegment();
                        bezierSegment.Point1 = diagramPathSegment.Points[0].Round();
                        bezierSegment.Point2 = diagramPathSegment.Points[1].Round();
                        bezierSegment.Point3 = diagramPathSegment.Points[2].Round();
                        pathFigure.Segments.Add(bezierSegment);
                    }
                    else
                    {
                        LineSegment lineSegment = new LineSegment();
                        lineSegment.Point = diagramPathSegment.Points[0].Round();
                        pathFigure.Segments.Add(lineSegment);
                    }
                }
                count++;
            }

            PathGeometry pathGeom = new PathGeometry();
            pathGeom.Figures = new PathFigureCollection();
            pathGeom.Figures.Add(pathFigure);
            diagramPath.Data = pathGeom;
            diagramPath.StrokeThickness = 2;

            return diagramPath;
        }

        /// <summary>
        /// Returns the point that lies radius units from firstPoint toward secondPoint. Equal X
        /// means a vertical step; any other pair is treated as horizontal. Example: first (120,40),
        /// second (100,40) and radius 2 give (118,40).
        /// </summary>
        private Point GetCurvePoint(Point firstPoint, Point secondPoint, double radius)
        {
            Point curvePoint;

            if (firstPoint.X == secondPoint.X)
            {
                if (firstPoint.Y > secondPoint.Y)
                {
                    curvePoint = new Point(firstPoint.X, firstPoint.Y - radius);
                }
                else
                {
                    curvePoint = new Point(firstPoint.X, firstPoint.Y + radius);
                }
            }
            else
            {
                if (firstPoint.X > secondPoint.X)
                {
                    curvePoint = new Point(firstPoint.X - radius, firstPoint.Y);
                }
                else
                {
                    curvePoint = new Point(firstPoint.X + radius, firstPoint.Y);
                }
            }
            return curvePoint;
        }

        /// <summary>
        /// Each interior corner becomes three pieces: a line to a point radius short of the corner,
        /// a Bezier that uses the corner as a control point, and a line to a point radius past it.
        /// The two end points stay single line segments. For n points this gives 3n - 4 segments,
        /// so 4 points give 8 and 6 points give 14.
        /// </summary>
        private List<DiagramPathSegment> CreateCurves(Point[] points)
        {
            // With a fixed radius of 2, each rounded corner takes 2 units off each leg that meets
            // it.
            int radius = 2;

            List<DiagramPathSegment> curves = new List<DiagramPathSegment>();

            for (int i = 0; i < points.Length; i++)
            {
                if ((i != 0) && (i != points.Length - 1))
                {
                    Point prev = points[i - 1];
                    Point current = points[i];
                    Point next = points[i + 1];

                    Point curvePointA = GetCurvePoint(current, prev, radius);
                    Point curvePointB = GetCurvePoint(current, next, radius);

                    List<Point> curveList = new List<Point>();
                    curveList.Add(curvePointA);
                    curveList.Add(current);
                    curveList.Add(curvePointB);
                    curves.Add(new DiagramPathSegment { Points = (new Point[] { curvePointA }), Type = SegmentType.Line });
                    curves.Add(new DiagramPathSegment { Points = curveList.ToArray(), Type = SegmentType.Curve });
                    curves.Add(new DiagramPathSegment { Points = (new Point[] { curvePointB }), Type = SegmentType.Line });
                }
                else
                {
                    // Each end point is copied into a one-point line segment; the first of these
                    // becomes the path's start point.
                    Point[] newPoint = new Point[1];
                    Array.Copy(points, i, newPoint, 0, 1);
                    curves.Add(new DiagramPathSegment { Points = newPoint, Type = SegmentType.Line });
                }
            }

            return curves;
        }
    }
}
