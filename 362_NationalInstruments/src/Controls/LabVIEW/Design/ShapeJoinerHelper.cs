/*
 * Joins an open Path or LVArc shape in a designer panel to another open shape when one of its ends
 * lies within 6 units of one of the other shape's ends, and closes the joined shape when its own
 * ends meet. PossiblyJoinShapes drives the work. CanBeJoined screens the shape, FindOtherShape
 * scans the panel for a neighbor by comparing endpoints mapped into the panel's coordinates,
 * ReverseDirection orients the shapes end-to-start, and ReorganizeShapes runs ExtendShape, removes
 * the old models, reparents a converted shape and calls PossiblyCloseShape. Geometry is edited on
 * a copy of the Data property and written back with SetValueProperty inside designer transactions.
 * An LVArc that receives another shape's segments is first rebuilt as a Path. CompareShapes is a
 * separate structural equality check on two shapes' geometries.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Core.Platform.Restricted;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Every method works on shapes whose Data is a PathGeometry: either a Path or an LVArc,
    /// optionally wrapped alone in a Grid. Endpoint positions used for joining are compared in the
    /// coordinate space of the panel that holds the shapes.
    /// </summary>
    public sealed class ShapeJoinerHelper
    {
        private const double IconProximity = 0.5;
        private const double PanelProximity = 6d;

        /// <summary>
        /// Model property identifiers read and written on shape elements; Data carries the
        /// PathGeometry that the join, reverse and close operations rewrite.
        /// </summary>
        private static readonly PropertyIdentifier _strokeIdentifier = new PropertyIdentifier("Stroke");
        private static readonly PropertyIdentifier _strokeThicknessIdentifier = new PropertyIdentifier("StrokeThickness");
        private static readonly PropertyIdentifier _fillIdentifier = new PropertyIdentifier("Fill");
        private static readonly PropertyIdentifier _dataIdentifier = new PropertyIdentifier("Data");

        /// <summary>
        /// All members are static, so the private constructor keeps the helper from being
        /// instantiated.
        /// </summary>
        private ShapeJoinerHelper() {
        }

        /// <summary>
        /// Plain Euclidean distance, for example (0,0) to (3,4) gives 5.
        /// </summary>
        private static double Distance (Point p1, Point p2) {
            return Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));
        }

        // We're going to expect a path to be inside a grid
        // This helper method will skip grids that have a path in them
        private static FrameworkElement SkipGrid (FrameworkElement element) {
            FrameworkElement returnElement = element;
            if (element is Grid) {
                Grid temp = element as Grid;
                // Only a grid with exactly one child is unwrapped, and only one level deep; a grid
                // with zero or several children, or any other element, comes back unchanged. The
                // cast requires that single child to be a FrameworkElement.
                if (temp.Children.Count == 1) {
                    returnElement = (FrameworkElement) temp.Children[0];
                }
            }
            return returnElement;
        }

        /// <summary>
        /// Returns where the shape ends, in parent's coordinates. For a Path it reads the end point
        /// of the final segment of the final figure, then maps it through the path's
        /// GeometryTransform and up to parent. Any other element is treated as an LVArc, and its
        /// EndPoint property is mapped up to parent. A Path's Data must be a PathGeometry.
        /// </summary>
        private static Point GetShapeEndPoint (FrameworkElement f, Panel parent) {
            if (f is Path) {
                Path path = f as Path;
                PathGeometry geometry = path.Data as PathGeometry;
                Point point = new Point (0, 0);

                // calculate the last point
                PathSegment lastSegment = null;
                PathFigureCollection figures = geometry.Figures;
                if (figures.Count > 0) {
                    PathFigure lastFigure = figures[figures.Count - 1];
                    if (lastFigure.Segments.Count > 0) {
                        lastSegment = lastFigure.Segments[lastFigure.Segments.Count - 1];
                    }
                }

                // With no figures or no segments the point stays (0,0) and is returned without
                // either transform. A segment kind not listed below, such as a PolyLineSegment,
                // leaves the point at the origin but still transforms it.
                if (lastSegment != null) {
                    if (lastSegment is LineSegment) {
                        point = ((LineSegment) lastSegment).Point;
                    }
                    else if (lastSegment is BezierSegment) {
                        point = ((BezierSegment) lastSegment).Point3;
                    }
                    else if (lastSegment is QuadraticBezierSegment) {
                        point = ((QuadraticBezierSegment) lastSegment).Point2;
                    }
                    else if (lastSegment is ArcSegment) {
                        point = ((ArcSegment) lastSegment).Point;
                    }

                    // take into account top and left abouts of the shape
                    point = path.GeometryTransform.Transform(point);
                    point = PlatformSupport.TransformToAncestor(f, parent).Transform(point);
                }

                return point;
            }
            else {
                // its one of our arcs
                LVArc arcPath = f as LVArc;
                Point startPoint = PlatformSupport.TransformToAncestor(arcPath, parent).Transform(arcPath.EndPoint);
                return startPoint;
            }
        }

        /// <summary>
        /// Mirror of GetShapeEndPoint for the beginning of the shape: a Path's first figure
        /// StartPoint, or an LVArc's StartPoint, mapped into parent's space in the same two steps.
        /// It indexes figures[0] directly, so the geometry must have at least one figure;
        /// FindOtherShape only calls it after checking that.
        /// </summary>
        private static Point GetShapeStartPoint (FrameworkElement f, Panel parent) {
            if (f is Path) {
                Path traceDragPath = f as Path;
                PathGeometry tracePreviewGeometry = traceDragPath.Data as PathGeometry;

                // We should use the first figure instead of the last
                PathFigureCollection figures = tracePreviewGeometry.Figures;
                // Only figures[0] is read, so for a multi-figure path this is the first figure's
                // start even though the end point comes from the last figure.
                Point startPoint = figures[0].StartPoint;

                // take into account top and left abouts of the shape
                startPoint = traceDragPath.GeometryTransform.Transform(startPoint);
                startPoint = PlatformSupport.TransformToAncestor(f, parent).Transform(startPoint);

                return startPoint;
            }
            else {
                // its one of our arcs
                LVArc arcPath = f as LVArc;
                Point startPoint = PlatformSupport.TransformToAncestor(arcPath, parent).Transform(arcPath.StartPoint);
                return startPoint;
            }
        }

        /// <summary>
        /// Scans the panel's children in order and reports the first joinable shape, other than
        /// exclude, that has an end within GetProximity of p. Each candidate's start is tested
        /// before its end, so a shape with both ends near p is reported with foundAtEnd false.
        /// found is the model behind the matching visual. With no match the method returns false,
        /// with found null and foundAtEnd false.
        /// </summary>
        private static bool FindOtherShape (Panel parent, Point p, FrameworkElement exclude, out UIElementModel found, out bool foundAtEnd) {
            found = null;
            foundAtEnd = false;
            foreach (FrameworkElement fe in parent.Children) {
                FrameworkElement f = fe;
                // exclude is compared with the child as it sits in the panel, before a wrapping
                // Grid is removed.
                if (!f.Equals(exclude)) {
                    f = SkipGrid(fe);
                    if (CanBeJoined (f)) {
                        Path path = null;
                        PathGeometry geometry = null;

                        if (f is Path) {
                            path = (Path) f;
                            geometry = (PathGeometry) path.Data;
                        }
                        else {
                            LVArc arc = (LVArc) f;
                            geometry = (PathGeometry) arc.Data;
                        }
                        if (geometry != null) {
                            PathFigureCollection figures = geometry.Figures;

                            // Both the closed-figure test and the start test need at least one
                            // figure; when there are none, only the end test below runs.
                            if (figures.Count > 0) {
                                PathFigure lastFigure = figures[figures.Count - 1];
                                // Ignore closed paths
                                if (lastFigure.IsClosed) {
                                    // Skipping here also bypasses the end-point test below, so a
                                    // shape whose last figure is closed never matches at either
                                    // end.
                                    continue;
                                }

                                Point p0 = GetShapeStartPoint(f, parent);

                                // Example: p at (10,10) and a start at (14,13) are 5 apart, under
                                // the 6 from GetProximity, so the shape matches at its start. The
                                // test is strict, so a distance of exactly 6 does not match.
                                if (Distance(p, p0) < GetProximity(parent)) {
                                    found = (UIElementModel) DesignerNodeHelpers.GetModelForVisual(f);
                                    foundAtEnd = false;
                                    return true;
                                }
                            }

                            Point p1 = GetShapeEndPoint(f, parent);

                            if (Distance(p, p1) < GetProximity(parent)) {
                                found = (UIElementModel) DesignerNodeHelpers.GetModelForVisual(f);
                                foundAtEnd = true;
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reverses a shape model's drawing direction inside its own transaction, so its end
        /// becomes its start. Path models go to the segment-by-segment reversal. Every other model
        /// goes to the arc reversal, which expects the LVArc geometry layout.
        /// </summary>
        private static void ReverseDirection (XamlElement dp) {
            using (IActiveTransaction activeTransaction1 = dp.TransactionManager.BeginTransaction("Extend shape", TransactionPurpose.Other)) {
                if (dp.ReflectedType == typeof(Path)) {
                    ReversePathDirection(dp);
                }
                else {
                    ReverseArcDirection(dp);
                }
                activeTransaction1.Commit();
            }
        }

        /// <summary>
        /// Expects the LVArc layout: the first figure's first segment is an ArcSegment, and any
        /// third segment is a LineSegment. Swapping the figure start with the arc's end point and
        /// flipping the sweep traces the same arc backwards. For example, an arc from A clockwise
        /// to B becomes an arc from B counterclockwise to A. The edits go to a copy that is written
        /// back through Data.
        /// </summary>
        private static void ReverseArcDirection (XamlElement dp) {
            // Get the geometry of the path so that we can modify it
            PathGeometry arc1Geometry = (PathGeometry) dp.GetValueProperty(_dataIdentifier);
            PathGeometry geometry = ShapeBuilderBase.CopyPathGeometry(arc1Geometry);
            PathFigureCollection figures = geometry.Figures;

            // The casts require the first segment to be an ArcSegment; any other layout throws an
            // InvalidCastException here.
            ArcSegment segment = (ArcSegment) figures[0].Segments[0];
            Point tempPoint = figures[0].StartPoint;
            figures[0].StartPoint = segment.Point;
            segment.Point = tempPoint;
            if (segment.SweepDirection == SweepDirection.Counterclockwise) {
                segment.SweepDirection = SweepDirection.Clockwise;
            }
            else {
                segment.SweepDirection = SweepDirection.Counterclockwise;
            }
            // Reverse direction of any lines at the end of a path
            if (figures[0].Segments.Count > 2) {
                LineSegment lastSegment = (LineSegment) figures[0].Segments[2];
                lastSegment.Point = figures[0].StartPoint;
            }
            dp.SetValueProperty(_dataIdentifier, geometry);
        }

        /// <summary>
        /// Reverses a Path's geometry on a copy, in three passes. Each segment's end point is
        /// replaced by the point where that segment began, each figure's segments are put in
        /// reverse order, and the figures themselves are put in reverse order. Example with one
        /// figure A→B→C made of two lines: the first pass gives start C with segments [to A, to B],
        /// and reversing the segment order gives C→B→A.
        /// </summary>
        private static void ReversePathDirection (XamlElement dp) {
            // Get the geometry of the path so that we can modify it
            PathGeometry traceGeometry = (PathGeometry) dp.GetValueProperty(_dataIdentifier);
            PathGeometry geometry = ShapeBuilderBase.CopyPathGeometry(traceGeometry);

            PathFigureCollection figures = geometry.Figures;
            foreach (PathFigure figure in figures) {
                // lastPoint carries the end of the previous segment, which is where the current
                // segment begins.
                Point lastPoint = figure.StartPoint;
                foreach (PathSegment segment in figure.Segments) {
                    Point currentPoint = lastPoint;

                    // A segment kind not handled below, such as a PolyLineSegment, is left
                    // unchanged and does not advance lastPoint.
                    if (segment is LineSegment) {
                        lastPoint = ((LineSegment) segment).Point;
                        ((LineSegment) segment).Point = currentPoint;
                    }
                    else if (segment is BezierSegment) {
                        // A cubic curve traced backwards keeps its shape only if its two control
                        // points trade places, so they are swapped before Point3 takes the
                        // segment's start.
                        BezierSegment bezierSegment = (BezierSegment) segment;
                        lastPoint = bezierSegment.Point3;
                        // switch control points
                        Point temp = bezierSegment.Point1;
                        bezierSegment.Point1 = bezierSegment.Point2;
                        bezierSegment.Point2 = temp;
                        ((BezierSegment) segment).Point3 = currentPoint;
                    }
                    else if (segment is QuadraticBezierSegment) {
                        // A quadratic curve's single control point stays in place when the curve
                        // is reversed; only the end point moves.
                        lastPoint = ((QuadraticBezierSegment) segment).Point2;
                        ((QuadraticBezierSegment) segment).Point2 = currentPoint;
                    }
                    else if (segment is ArcSegment) {
                        // Flipping the sweep keeps the same arc on screen once its endpoints trade
                        // roles; size, IsLargeArc and rotation stay as they are.
                        lastPoint = ((ArcSegment) segment).Point;
                        ArcSegment arcSegment = (ArcSegment) segment;
                        arcSegment.Point = currentPoint;
                       if (arcSegment.SweepDirection == SweepDirection.Counterclockwise) {
                            arcSegment.SweepDirection = SweepDirection.Clockwise;
                        }
                        else {
                            arcSegment.SweepDirection = SweepDirection.Counterclockwise;
                        }
                    }
                }
                // After the loop, lastPoint is the old end of the figure, which becomes its new
                // start.
                figure.StartPoint = lastPoint;
            }

            int figureCount = figures.Count;
            for (int k = 0; k < figureCount; k++) {
                int segmentCount = figures[k].Segments.Count;
                // Segments are detached into the list in their original order (RemoveAt from the
                // back, Insert at the front), reversed by swapping pairs from both ends, then
                // added back. Example with s0, s1, s2: the list is [s0,s1,s2], and the single swap
                // gives [s2,s1,s0] with the middle segment left in place.
                List<PathSegment> list = new List<PathSegment>();
                for (int l = segmentCount-1; l >= 0; l--) {
                    list.Insert(0, figures[k].Segments[l]);
                    figures[k].Segments.RemoveAt(l);
                }
                for (int k2 = 0; k2 < segmentCount / 2; k2++) {
                    PathSegment temp = list[k2];
                    list[k2] = list[segmentCount - k2 - 1];
                    list[segmentCount - k2 - 1] = temp;
                }
                for (int k3 = 0; k3 < segmentCount; k3++) {
                    figures[k].Segments.Add(list[k3]);
                }
            }
            // Reversing the figure order makes the old last figure come first, so the reversed
            // geometry starts at the old end of the last figure.
            for (int j = 0; j < figureCount/2; j++) {
                PathFigure pf = figures[j];
                figures[j] = figures[figureCount-j-1];
                figures[figureCount-j-1] = pf;
            }
            dp.SetValueProperty(_dataIdentifier, geometry);
        }

        /// <summary>
        /// Threshold for every join and close test in this class, each compared with strict
        /// less-than. It returns 6 for any panel, the same value as PanelProximity.
        /// </summary>
        public static double GetProximity(Panel parent) {
            return 6;
        }

        /// <summary>
        /// Builds a new Path model that draws the same figures as an LVArc model, so that arbitrary
        /// segments can later be appended to it. Figures and Line, QuadraticBezier, Bezier and Arc
        /// segments are copied into fresh objects; other segment kinds are not carried over.
        /// Stroke, StrokeThickness, Fill and DataContext are copied, and the path is placed at the
        /// arc's position in the arc's parent. The new model is not added to any parent here;
        /// ReorganizeShapes does that after the old models are removed.
        /// </summary>
        private static UIElementModel ConvertArcToPath (UIElementModel shape1) {
            XamlElementFactory factory = shape1.Host.CompositionContainer.GetExportedValue<XamlElementFactory>();
            PathGeometry arc1Geometry = (PathGeometry) shape1.GetValueProperty(_dataIdentifier);
            PathModelElement path = (PathModelElement) factory.FromType(typeof(Path));

            // Setup the new geometry for this path
            PathGeometry geometry = new PathGeometry();
            PathFigureCollection routes = new PathFigureCollection();
            foreach (PathFigure figure1 in arc1Geometry.Figures) {
                PathFigure figure = new PathFigure();
                figure.StartPoint = figure1.StartPoint;
                figure.IsClosed = figure1.IsClosed;
                // Just appending all the segments from arc1 to this figure
                foreach (PathSegment segment1 in figure1.Segments) {
                    if (segment1 is LineSegment) {
                        LineSegment segment = new LineSegment();
                        segment.Point = ((LineSegment) segment1).Point;
                        figure.Segments.Add(segment);
                    }
                    else if (segment1 is QuadraticBezierSegment) {
                        QuadraticBezierSegment segment = new QuadraticBezierSegment();
                        segment.Point1 = ((QuadraticBezierSegment) segment1).Point1;
                        segment.Point2 = ((QuadraticBezierSegment) segment1).Point2;
                        figure.Segments.Add(segment);
                    }
                    else if (segment1 is BezierSegment) {
                        BezierSegment segment = new BezierSegment();
                        segment.Point1 = ((BezierSegment) segment1).Point1;
                        segment.Point2 = ((BezierSegment) segment1).Point2;
                        segment.Point3 = ((BezierSegment) segment1).Point3;
                        figure.Segments.Add(segment);
                    }
                    else if (segment1 is ArcSegment) {
                        ArcSegment segment = new ArcSegment();
                        segment.Point = ((ArcSegment) segment1).Point;
                        segment.SweepDirection = ((ArcSegment) segment1).SweepDirection;
                        segment.Size = ((ArcSegment) segment1).Size;
                        segment.IsLargeArc = ((ArcSegment) segment1).IsLargeArc;
                        segment.RotationAngle = ((ArcSegment) segment1).RotationAngle;
                        figure.Segments.Add(segment);
                    }
                }
                routes.Add(figure);
            }
            geometry.Figures = routes;

            path.SetValueProperty(_dataIdentifier, geometry);
            path.SetValueProperty(_strokeIdentifier, shape1.GetValueProperty(_strokeIdentifier));
            path.SetValueProperty(_strokeThicknessIdentifier, shape1.GetValueProperty(_strokeThicknessIdentifier));
            path.SetValueProperty(_fillIdentifier, shape1.GetValueProperty(_fillIdentifier));
            path.SetValueProperty(PropertyIdentifier.DataContext, shape1.GetValueProperty(PropertyIdentifier.DataContext), false);

            XamlElement parent = (XamlElement) shape1.Parent;
            // The arc's parent must implement IChildPositioner. The one position read here
            // supplies both the left and the top of the new path.
            Point p = ((parent as IChildPositioner).GetChildPosition(shape1));

            (parent as IChildPositioner).SetChildLeftPosition(path, p.X);
            (parent as IChildPositioner).SetChildTopPosition(path, p.Y);

            // adjust the tracing height so the displayed shape is about right
            PathGeometry union2 = PathEditingUtilities.CopyPathGeometry(geometry);
            // The copied geometry's bounds give the size, while the origin is set to the arc's
            // Left and Top, so UpdatePathBounds keeps the new path where the arc was.
            Rect unionBounds = union2.Bounds;
            unionBounds.X = shape1.Left;
            unionBounds.Y = shape1.Top;
            PathEditingUtilities.UpdatePathBounds(path, unionBounds);

            return path;
        }

        /// <summary>
        /// Rewrites geometry in place, moving it from srcShape's geometry space into destShape's
        /// geometry space by way of parent. The transforms are applied in order: the source
        /// geometry transform, source element to parent, then, for a Path destination, parent to
        /// destination element and the inverse of the destination's geometry transform. For an
        /// LVArc, whether source or destination, the geometry transform comes from the inner Path,
        /// which must be its Content. ExtendShape puts a freshly converted path into parent's
        /// children before calling this, so that parent can reach it.
        /// </summary>
        private static void TransformForExtending (FrameworkElement srcShape, PathGeometry geometry, 
            FrameworkElement destShape, Panel parent) {

            GeneralTransform t1;
            GeneralTransform t2;

            if (srcShape.GetType() == typeof(LVArc)) {
                LVArc temp = (LVArc) srcShape;
                Path tempArc = (Path) temp.Content;
                t1 = tempArc.GeometryTransform;
                t2 = PlatformSupport.TransformToAncestor(temp, parent);
            }
            else {
                Path oldPath = (Path) srcShape;
                t2 = PlatformSupport.TransformToAncestor(oldPath, parent);
                t1 = oldPath.GeometryTransform;
            }

            GeneralTransform t3;
            GeneralTransform t4;
            // For an LVArc destination, the arc's transform to parent and its inner path's
            // geometry transform are used as they are, rather than the parent-to-descendant
            // transform and the inverse used for a Path.
            if (destShape.GetType() == typeof(LVArc)) {
                LVArc temp = (LVArc) destShape;
                Path tempArc = (Path) temp.Content;
                t4 = tempArc.GeometryTransform;
                t3 = PlatformSupport.TransformToAncestor(temp, parent);
            }
            else {
                Path newPath = (Path) destShape;
                t3 = PlatformSupport.TransformToDescendant(parent, newPath);
                t4 = newPath.GeometryTransform.Inverse;
            }
            PathEditingUtilities.TransformGeometry(geometry, t1);
            PathEditingUtilities.TransformGeometry(geometry, t2);
            PathEditingUtilities.TransformGeometry(geometry, t3);
            PathEditingUtilities.TransformGeometry(geometry, t4);
        }

        /// <summary>
        /// Appends shape2's segments to the end of shape1's last figure, writes the result into
        /// shape1's Data, and returns the model that now holds the joined geometry. That model is
        /// shape1 itself for a Path, or a new Path built by ConvertArcToPath for an LVArc. Callers
        /// must already have oriented the shapes so that shape2 starts where shape1 ends, because
        /// shape2's figure start points are not copied. Both geometries are worked on as copies, so
        /// shape2's Data is not changed.
        /// </summary>
        private static UIElementModel ExtendShape (UIElementModel shape1, UIElementModel shape2, Panel parent) {
            UIElementModel tempShape1 = shape1;

            // Get the geometry of the first path so that we can modify it
            PathGeometry traceGeometry = (PathGeometry) shape1.GetValueProperty(_dataIdentifier);
            PathGeometry geometry = ShapeBuilderBase.CopyPathGeometry(traceGeometry);
            // Get the geometry of the second path so that we can add it
            PathGeometry traceGeometry2 = (PathGeometry) shape2.GetValueProperty(_dataIdentifier);
            traceGeometry2 = ShapeBuilderBase.CopyPathGeometry(traceGeometry2);      

            PathFigureCollection figures = geometry.Figures;
            // With no figures there is nothing to extend, so shape1 is returned unchanged.
            if (figures.Count == 0) {
                return tempShape1;
            }
            // The last figure is the one that receives shape2's segments.
            PathFigure paintedFigure = figures[figures.Count - 1];

            // Need to remove the last two segments of the first path to make it fit nicely
            if (shape1.ReflectedType == typeof(LVArc) && paintedFigure.Segments.Count > 2) {
                paintedFigure.Segments.RemoveAt(2);
                paintedFigure.Segments.RemoveAt(1);
            }

            // To move from the first path to this new path, we have to convert this path into a PATH
            bool converted = false;
            if (shape1.ReflectedType == typeof(LVArc)) {
                shape1 = ConvertArcToPath (shape1);

                // Grab shape 1's geometry again
                traceGeometry = (PathGeometry) shape1.GetValueProperty(_dataIdentifier);
                geometry = ShapeBuilderBase.CopyPathGeometry(traceGeometry);

                figures = geometry.Figures;
                paintedFigure = figures[figures.Count - 1];
                // The trimming is repeated because geometry now refers to a copy of the converted
                // path's Data, not to the copy trimmed above.
                if (paintedFigure.Segments.Count > 2) {
                    paintedFigure.Segments.RemoveAt(2);
                    paintedFigure.Segments.RemoveAt(1);
                }
                
                // Handle the visuals
                parent.Children.Add((FrameworkElement) shape1.ProxiedObject);
                converted = true;
                tempShape1 = shape1;
            }

            // Adjust the second path to basically represent the first path.
            TransformForExtending ((FrameworkElement) shape2.ProxiedObject, traceGeometry2, (FrameworkElement) shape1.ProxiedObject, parent);

            // Handle the visuals
            if (converted) {
                // Removing the visual again keeps the panel's children in step with the model
                // tree; ReorganizeShapes places the new model later.
                parent.Children.Remove((FrameworkElement) shape1.ProxiedObject);
            }

            // We're going to loop through each figure in the figures collection
            PathFigureCollection newFigures = traceGeometry2.Figures;
            // All figures of shape2 are flattened into shape1's last figure, and each segment is
            // rebuilt as a new object of the same kind. Start points of shape2's figures are
            // dropped, and segment kinds other than these four are skipped because newSegment
            // stays null.
            foreach (PathFigure tempFigure in newFigures) {
                foreach (PathSegment segment in tempFigure.Segments) {
                    PathSegment newSegment = null;
                    if (segment is LineSegment) {
                        Point tempPoint = ((LineSegment) segment).Point;
                        newSegment = new LineSegment(){ Point = tempPoint };
                    }
                    else if (segment is BezierSegment) {
                        Point tempPoint = ((BezierSegment) segment).Point3;
                        BezierSegment tempSegment = new BezierSegment();
                        tempSegment.Point3 = tempPoint;
                        tempPoint = ((BezierSegment) segment).Point2;
                        tempSegment.Point2 = tempPoint;
                        tempPoint = ((BezierSegment) segment).Point1;
                        tempSegment.Point1 = tempPoint;
                        newSegment = tempSegment;
                    }
                    else if (segment is QuadraticBezierSegment) {
                        Point tempPoint = ((QuadraticBezierSegment) segment).Point2;
                        QuadraticBezierSegment tempSegment = new QuadraticBezierSegment();
                        tempSegment.Point2 = tempPoint;
                        tempPoint = ((QuadraticBezierSegment) segment).Point1;
                        tempSegment.Point1 = tempPoint;
                        newSegment = tempSegment;
                    }
                    else if (segment is ArcSegment) {
                        Point tempPoint = ((ArcSegment) segment).Point;
                        newSegment = new ArcSegment(){ Point = tempPoint,
                            SweepDirection = ((ArcSegment) segment).SweepDirection,
                            Size = ((ArcSegment) segment).Size,
                            IsLargeArc = ((ArcSegment) segment).IsLargeArc,
                            RotationAngle = ((ArcSegment) segment).RotationAngle };
                    }

                    if (newSegment != null) {
                        paintedFigure.Segments.Add(newSegment);
                    }
                }
            }

            // Handle the geometry
            shape1.SetValueProperty(_dataIdentifier, geometry);

            // tempShape1 equals shape1 here; after a conversion both refer to the new path.
            return tempShape1;
        }

        /// <summary>
        /// Closes the shape's last figure when the start of its first figure lies within
        /// GetProximity of the end of its last segment, writing a modified copy of Data back in its
        /// own transaction. Example: a start at (0,0) and an end at (3,4) are 5 apart, under 6, so
        /// the figure is closed. The points are compared in geometry coordinates, not the panel's.
        /// Empty geometry or an empty last figure returns without change, and a last segment of an
        /// unlisted kind leaves the end at (0,0).
        /// </summary>
        public static void PossiblyCloseShape (Panel parent, XamlElement shape) {
            // Check to see if we can close the shape
            PathGeometry traceGeometry = (PathGeometry) shape.GetValueProperty(_dataIdentifier);
            // Copy the geometry so that we can modify it
            traceGeometry = ShapeBuilderBase.CopyPathGeometry(traceGeometry);

            PathFigureCollection routes = traceGeometry.Figures;
            Point traceEndPoint = new Point();

            if (routes.Count == 0) {
                return;
            }
            Point traceStartPoint = routes[0].StartPoint;
            PathFigure paintedFigure = routes[routes.Count - 1];
            if (paintedFigure.Segments.Count == 0) {
                return;
            }
            PathSegment lastSegment = paintedFigure.Segments[paintedFigure.Segments.Count-1];

            if (lastSegment is LineSegment) {
                traceEndPoint = ((LineSegment) lastSegment).Point;
            }
            else if (lastSegment is BezierSegment) {
                traceEndPoint = ((BezierSegment) lastSegment).Point3;
            }
            else if (lastSegment is QuadraticBezierSegment) {
                traceEndPoint = ((QuadraticBezierSegment) lastSegment).Point2;
            }
            else if (lastSegment is ArcSegment) {
                traceEndPoint = ((ArcSegment) lastSegment).Point;
            }

            if (Distance(traceStartPoint, traceEndPoint) < GetProximity(parent)) {
                using (IActiveTransaction activeTransaction3 = shape.TransactionManager.BeginTransaction("Extend shape", TransactionPurpose.Other)) {
                    // Close the figure
                    paintedFigure.IsClosed = true;

                    shape.SetValueProperty(_dataIdentifier, traceGeometry);
                    activeTransaction3.Commit();
                }
            }
        }

        /// <summary>
        /// Merges second into first and replaces both in the model tree with the merged shape, each
        /// phase in its own transaction: extend, remove the old shapes, reparent, then check for
        /// closing. second is always removed. first is removed only when ExtendShape returned a
        /// different model, which happens when first was an LVArc converted to a Path; the new path
        /// is then added to first's former parent. Returns the merged shape.
        /// </summary>
        private static UIElementModel ReorganizeShapes (UIElementModel first, UIElementModel second, Panel parent) {
            UIElementModel finalShape;
            {
                using (IActiveTransaction t1 = first.TransactionManager.BeginTransaction("Extend shape", TransactionPurpose.Other)) {
                    finalShape = ExtendShape (first, second, parent);
                    t1.Commit();
                }

                // we remove the last one to avoid the designer getting into an inconsistent/weird state
                Element parent2 = null;
                using (IActiveTransaction t2 = first.TransactionManager.BeginTransaction("Remove old shape", TransactionPurpose.Other)) {
                    RemoveShape (second, parent);
                    if (!finalShape.Equals (first)) {
                        // The parent is read before first is removed, because removal takes first
                        // out of that parent's children.
                        parent2 = first.Parent;
                        RemoveShape (first, parent);
                    }
                    t2.Commit();
                }
                if (parent2 != null) {
                    using (IActiveTransaction t3 = parent2.TransactionManager.BeginTransaction("Reparent shape", TransactionPurpose.Other)) {
                        parent2.Children.Add (finalShape);
                        t3.Commit();
                    }
                }
                // When first was replaced, the transaction manager comes from its former parent,
                // since first has been removed from the tree.
                using (IActiveTransaction t4 = ((parent2 != null ? parent2 : first).TransactionManager.BeginTransaction("Close shape", TransactionPurpose.Other))) {
                    PossiblyCloseShape (parent, finalShape);
                    t4.Commit ();
                }
            }
            return finalShape;
        }

        /// <summary>
        /// Takes a shape out of both the model and the panel. The model is removed from its
        /// parent's children and its name is unregistered against the panel. Its visual, when the
        /// designer still maps one and it is a direct child of parent, is removed too. shape.Parent
        /// must be set when this is called.
        /// </summary>
        private static void RemoveShape (XamlElement shape, Panel parent) {
            shape.Parent.Children.Remove(shape);
            shape.UnregisterName(parent);
            UIElement shape2 = DesignerEditControl.GetDesigner(parent).TryGetVisualForModel(shape);
            if (parent.Children.Contains(shape2)) {
               parent.Children.Remove(shape2);
            }
        }

        /// <summary>
        /// Decides whether an element can take part in a join. After a single-child Grid is
        /// unwrapped, it must be a Path or LVArc whose geometry has at most one figure, and that
        /// figure must be open and must not end at its own start point. A shape with null Data or
        /// no figures counts as joinable, and Data that isn't a PathGeometry makes the cast throw.
        /// Example: a figure starting at (0,0) whose last segment ends at (0,0) is refused even
        /// though IsClosed is false.
        /// </summary>
        private static bool CanBeJoined (FrameworkElement f) {
            f = SkipGrid (f);
            if (f is Path || f is LVArc) {
                Path path = null;
                PathGeometry geometry;

                if (f is Path) {
                    path = (Path) f;
                    geometry = (PathGeometry) path.Data;
                }
                else {
                    LVArc arc = (LVArc) f;
                    geometry = (PathGeometry) arc.Data;
                }
                if (geometry != null) {
                    if (geometry.Figures.Count > 1) {
                        return false;
                    }
                    PathFigure figure = null;
                    if (geometry.Figures.Count > 0) {
                        figure = geometry.Figures[0];
                    }
                    if (figure != null) {
                        if (figure.IsClosed || ((figure.Segments.Count > 0) && figure.StartPoint.Equals(PathHelpers.GetEndOfSegment(figure.Segments[figure.Segments.Count -1])))) {
                            return false;
                        }
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Public entry point, called with a shape model and the panel holding it. startPoint and
        /// endPoint must be the shape's ends in the panel's coordinates, because they are compared
        /// with endpoints that FindOtherShape maps into that space. It tries one join at each end
        /// and returns the model that now represents the shape, which may differ from
        /// currentShapeElement. All of the work runs in one outer transaction, with nested
        /// transactions for each join.
        /// </summary>
        public static XamlElement PossiblyJoinShapes (UIElementModel currentShapeElement, Panel parent, Point startPoint, Point endPoint) {
            FrameworkElement currentShape = DesignerEditControl.GetDesigner(parent).TryGetVisualForModel(currentShapeElement);
            if (!CanBeJoined(currentShape)) {
                // A shape that can't be joined, such as a closed one, is returned as it is.
                return currentShapeElement;
            }

            // Layout is brought up to date so that the transforms used to map endpoints into the
            // panel reflect current positions and sizes.
            parent.UpdateLayout();

            using (IActiveTransaction t = currentShapeElement.TransactionManager.BeginTransaction("Extend shape", TransactionPurpose.Other)) {
                UIElementModel other;
                bool endPoint2;
                FrameworkElement currentShape2 = DesignerEditControl.GetDesigner(parent).TryGetVisualForModel(currentShapeElement);
                bool result = false;
                // First join, at the shape's start; the Equals check keeps a shape from joining
                // itself. If the other shape ends there, it already runs into this one, so the
                // other is extended by this shape with no reversal. If the other starts there,
                // this shape is reversed first so that it ends at the other's start, and then it
                // is extended by the other.
                if (FindOtherShape(parent, startPoint, currentShape2, out other, out endPoint2) && !other.Equals(currentShapeElement)) {
                    result = true;
                    currentShape2 = SkipGrid(currentShape2);
                    if (currentShape2 is Path) {
                        // Each Path involved is converted to no stretch before the geometries are
                        // combined, and the merged path is set back to Stretch.Fill at the end.
                        PathEditingUtilities.ConvertPathToNoStretch((Path) currentShape2);
                    }
                    if (endPoint2) {
                        FrameworkElement current = DesignerEditControl.GetDesigner(parent).TryGetVisualForModel(other);
                        current = SkipGrid (current);
                        if (current is Path) {
                            PathEditingUtilities.ConvertPathToNoStretch((Path) current);
                        }
                        using (IActiveTransaction t1 = currentShapeElement.TransactionManager.BeginTransaction("reversing", TransactionPurpose.Other)) {
                            currentShapeElement = ReorganizeShapes (other, currentShapeElement, parent);
                            t1.Commit ();
                        }
                    } else {
                        using (IActiveTransaction t2 = currentShapeElement.TransactionManager.BeginTransaction("reversing", TransactionPurpose.Other)) {
                            ReverseDirection(currentShapeElement);
                            currentShapeElement = ReorganizeShapes (currentShapeElement, other, parent);
                            t2.Commit();
                        }
                    }
                }

                // Second join, at the shape's end. The lookup uses the visual of the possibly new
                // model, so the merged shape is the one excluded. If the other shape also ends
                // there, this shape is reversed and appended to the other; if the other starts
                // there, the other is appended to this shape.
                currentShape2 = DesignerEditControl.GetDesigner(parent).TryGetVisualForModel(currentShapeElement);
                if (FindOtherShape(parent, endPoint, currentShape2, out other, out endPoint2) && !other.Equals(currentShapeElement)) {
                    result = true;
                    currentShape2 = SkipGrid(currentShape2);
                    if (currentShape2 is Path) {
                        PathEditingUtilities.ConvertPathToNoStretch((Path) currentShape2);
                    }
                    if (endPoint2) {
                        FrameworkElement current = DesignerEditControl.GetDesigner(parent).TryGetVisualForModel(other);
                        current = SkipGrid (current);
                        if (current is Path) {
                            PathEditingUtilities.ConvertPathToNoStretch((Path) current);
                        }
                        using (IActiveTransaction t3 = currentShapeElement.TransactionManager.BeginTransaction("reversing", TransactionPurpose.Other)) {
                            ReverseDirection(currentShapeElement);
                            currentShapeElement = ReorganizeShapes (other, currentShapeElement, parent);
                            t3.Commit();
                        }
                    } else {
                        using (IActiveTransaction t4 = currentShapeElement.TransactionManager.BeginTransaction("reversing", TransactionPurpose.Other)) {
                            currentShapeElement = ReorganizeShapes (currentShapeElement, other, parent);
                            t4.Commit();
                        }
                    }
                }
                // After any join, the result's Path is set back to Stretch.Fill. The cast requires
                // the final model to proxy a Path.
                if (result) {
                    currentShape2 = DesignerEditControl.GetDesigner(parent).TryGetVisualForModel(currentShapeElement);
                    currentShape2 = SkipGrid (currentShape2);
                    PathEditingUtilities.ConvertPathToStretch((Path) ((Path) currentShapeElement.ProxiedObject), Stretch.Fill);
                }


                t.Commit();
            }
            return currentShapeElement;
        }

        /// <summary>
        /// Reports whether two shapes hold structurally identical geometries. They must have the
        /// same number of figures, and each pair of figures must have the same start point, segment
        /// count, segment types in order, and equal coordinates and arc parameters. Values are
        /// compared exactly, with no tolerance, so (1,2) and (1,2.0000001) differ. A null Data on
        /// either side gives false, and segment kinds without a branch below match on type alone.
        /// </summary>
        public static bool CompareShapes (XamlElement shape1, XamlElement shape2) {
            PathGeometry t1Geometry = (PathGeometry) shape1.GetValueProperty(_dataIdentifier);
            PathGeometry t2Geometry = (PathGeometry) shape2.GetValueProperty(_dataIdentifier);

            if (t1Geometry == null || t2Geometry == null) {
                return false;
            }

            // Make sure that the shapes have the same number of geometry paths.
            if (t1Geometry.Figures.Count != t2Geometry.Figures.Count) {
                return false;
            }

            // Now look at the geometry paths
            for (int i=0; i < t1Geometry.Figures.Count; i++) {
                PathFigure figure1 = t1Geometry.Figures[i];
                PathFigure figure2 = t2Geometry.Figures[i];
                if (figure1.StartPoint.X != figure2.StartPoint.X ||
                    figure1.StartPoint.Y != figure2.StartPoint.Y ||
                    figure1.Segments.Count != figure2.Segments.Count) {
                    return false;
                }

                for (int j=0; j < figure1.Segments.Count; j++) {
                    // Types are checked before the casts below, so each branch can cast both
                    // segments to the same kind.
                    if (figure1.Segments[j].GetType() != figure2.Segments[j].GetType()) {
                        return false;
                    }
                    PathSegment segment1 = figure1.Segments[j];
                    PathSegment segment2 = figure2.Segments[j];

                    if (segment1 is LineSegment) {
                        LineSegment tSegment1 = (LineSegment) segment1;
                        LineSegment tSegment2 = (LineSegment) segment2;

                        if (tSegment1.Point.X != tSegment2.Point.X ||
                            tSegment1.Point.Y != tSegment2.Point.Y) {
                            return false;
                        }
                    }
                    else if (segment1 is PolyLineSegment) {
                        PolyLineSegment tSegment1 = (PolyLineSegment) segment1;
                        PolyLineSegment tSegment2 = (PolyLineSegment) segment2;

                        // Make sure they have the same number of points
                        if (tSegment1.Points.Count != tSegment2.Points.Count) {
                            return false;
                        }
                        // Verify that all the points are the same
                        for (int k=0; k < tSegment1.Points.Count; k++) {
                            if (tSegment1.Points[k].X != tSegment2.Points[k].X ||
                                tSegment1.Points[k].Y != tSegment2.Points[k].Y) {
                                return false;
                            }
                        }
                    }
                    else if (segment1 is BezierSegment) {
                        BezierSegment tSegment1 = (BezierSegment) segment1;
                        BezierSegment tSegment2 = (BezierSegment) segment2;

                        if (tSegment1.Point1.X != tSegment2.Point1.X ||
                            tSegment1.Point1.Y != tSegment2.Point1.Y) {
                            return false;
                        }
                        else if (tSegment1.Point2.X != tSegment2.Point2.X ||
                            tSegment1.Point2.Y != tSegment2.Point2.Y) {
                            return false;
                        }  
                        else if (tSegment1.Point3.X != tSegment2.Point3.X ||
                            tSegment1.Point3.Y != tSegment2.Point3.Y) {
                            return false;
                        }
                    }
                    else if (segment1 is QuadraticBezierSegment) {
                        QuadraticBezierSegment tSegment1 = (QuadraticBezierSegment) segment1;
                        QuadraticBezierSegment tSegment2 = (QuadraticBezierSegment) segment2;

                        if (tSegment1.Point1.X != tSegment2.Point1.X ||
                            tSegment1.Point1.Y != tSegment2.Point1.Y) {
                            return false;
                        }
                        else if (tSegment1.Point2.X != tSegment2.Point2.X ||
                            tSegment1.Point2.Y != tSegment2.Point2.Y) {
                            return false;
                        }
                    }
                    else if (segment1 is ArcSegment) {
                        ArcSegment tSegment1 = (ArcSegment) segment1;
                        ArcSegment tSegment2 = (ArcSegment) segment2;

                        if (tSegment1.Point.X != tSegment2.Point.X ||
                            tSegment1.Point.Y != tSegment2.Point.Y) {
                            return false;
                        }
                        else if (tSegment1.SweepDirection != tSegment2.SweepDirection) {
                            return false;
                        }
                        else if (tSegment1.Size.Width != tSegment2.Size.Width ||
                            tSegment1.Size.Height != tSegment2.Size.Height) {
                            return false;
                        }
                        else if (tSegment1.IsLargeArc != tSegment2.IsLargeArc) {
                            return false;
                        }
                        else if (tSegment1.RotationAngle != tSegment2.RotationAngle) {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
    }
}
