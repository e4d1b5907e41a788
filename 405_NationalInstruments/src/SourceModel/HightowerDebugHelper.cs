/*
 * Writes debugging snapshots of the router's obstacle faces, diagrams, seed points and routed
 * lines as SVG files that a web browser can display. Each public DumpGraph overload first checks
 * the dump switch, builds a file name (timestamped when several dumps are kept), and stores the
 * translation offset in the static _startX/_startY fields. It then opens a writer at the path
 * GetPrefixString prepares, writes the SVG header, and calls the Write* helpers in a fixed
 * back-to-front layer order before the footer. Every helper reduces its shapes to DrawRectangle or
 * DrawLine, which subtract the stored offset and emit one SVG element per text line with
 * invariant-culture numbers.
 */
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A helper class to assist with al the Hightower debug dumping features.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class HightowerDebugHelper
    {
        /// <summary>
        /// Offset subtracted from every x and y coordinate drawn, so the dumped area starts near
        /// the SVG origin; e.g. _startX of 100 and a face at x 150 gives x="50". Each DumpGraph
        /// overload sets it before any drawing because DrawRectangle and DrawLine read it.
        /// </summary>
        private static double _startX;
        private static double _startY;

        /// <summary>
        /// Opens the svg element that SvgFooter closes, so the two are written as a pair around all
        /// drawn elements.
        /// </summary>
        private const String SvgHeader = @"<?xml version=""1.0"" standalone=""no""?>
<!DOCTYPE svg PUBLIC ""-//W3C//DTD SVG 1.1//EN""
""http://www.w3.org/Graphics/SVG/1.1/DTD/svg11.dtd"">
<svg version=""1.1"" xmlns=""http://www.w3.org/2000/svg"">
";
        private const String SvgFooter = "\n</svg>";

        /// <summary>
        /// When true, each dump gets a unique name from the current tick count so successive dumps
        /// sit side by side; when false, a dump with the same base name replaces the previous file.
        /// </summary>
        private static bool _dumpMultipleSVG = true;
        /// <summary>
        /// When true, every DumpGraph overload returns before creating a folder or file.
        /// </summary>
        private static bool _doNotDump = false;

        /// <summary>
        /// Fill colour for the small seed point squares drawn by DrawRectangles.
        /// </summary>
        private const String DefaultFill = "rgb(250, 250, 153)";

        /// <summary>
        /// Debug tool to show complex two-dimensional obstacle graph including cut lines
        /// </summary>
        /// <param name="outputFilePath">Output file path to view with a web browser</param>
        /// <param name="obstacles">Obstacles to be drawn with their routable representations</param>
        /// <param name="startX">Translates the X position to this many pixels before drawing</param>
        /// <param name="startY">Translates the Y position to this many pixels before drawing</param>
        public static void DumpGraph(string outputFilePath, Obstacles obstacles, double startX, double startY, bool tunnelables)
        {
            if (_doNotDump)
            {
                return;
            }

            // Stored before the writer opens so every element in this dump is translated by the
            // same offset.
            _startX = startX;
            _startY = startY;
            if (_dumpMultipleSVG)
            {
                long ticks = DateTime.Now.Ticks;
                // Example: a base name of "route" becomes "route_<tick count>.svg"; the invariant
                // culture keeps the tick count as plain digits.
                outputFilePath += "_" + ticks.ToString(System.Globalization.CultureInfo.InvariantCulture) + ".svg";
            }
            else
            {
                outputFilePath += ".svg";
            }

            // outputFilePath is appended directly to the prefix, so it is treated as a name
            // relative to the debug folder. The using block closes the file even when a drawing
            // helper throws.
            using (var outputStream = new StreamWriter(GetPrefixString() + outputFilePath))
            {
                outputStream.Write(SvgHeader);
                // Tunnel mode draws three layers: every face in faint black, then only
                // tunnel-entry faces in full colour on top, then the 28-unit grid; later SVG
                // elements paint over earlier ones.
                if (tunnelables)
                {
                    WriteObstacles(outputStream, obstacles, 0.3, true); // dark lines for everything.
                    WriteObstaclesForTunneling(outputStream, obstacles, 1.0);  // solid lines for tunnel entries.
                    WriteGridLines(outputStream, 1.0, obstacles);
                }
                else
                {
                    // Without tunnel mode, all four face lists are drawn colour-coded by side at
                    // full opacity.
                    WriteObstacles(outputStream, obstacles, 1.0);
                }
                outputStream.Write(SvgFooter);
            }
        }

        internal static string GetPrefixString()
        {
            // Builds the directory prefix for dump files: a fixed "HT" folder at the drive root,
            // plus an optional subfolder. A path separator is appended only after a folder is
            // created, so when creation raises SecurityException the folder name stays as a file
            // name prefix instead (e.g. "HTroute_123.svg" at the root). Only SecurityException is
            // caught; any other exception from directory creation reaches the DumpGraph caller.
            string displayPath = @"c:\";
            displayPath += "HT";
            try
            {
                LongPathDirectory.CreateDirectory(displayPath);
                displayPath += @"\";
            }
            catch (SecurityException)
            {
                // For .NET 3.5 SP1+, Ignore Directory Exceptions that we get if we're not elevated
                // Access denied
            }
            try
            {
                // Append HightowerDebugFileSubDir if defined
                var subDir = Environment.GetEnvironmentVariable("HightowerDebugFileSubDir");
                // An unset or empty variable leaves the prefix unchanged.
                if (!String.IsNullOrEmpty(subDir))
                {
                    // If creating this subfolder raises SecurityException, the name remains
                    // without a separator and becomes part of the file name.
                    displayPath += subDir;
                    LongPathDirectory.CreateDirectory(displayPath);
                    displayPath += @"\";
                }

            }
            catch (SecurityException)
            {
                // For .NET 3.5 SP1+, Ignore Directory Exceptions that we get if we're not elevated
                // Access denied
            }
            return displayPath;
        }

        /// <summary>
        /// Debug tool to show complex two-dimensional obstacle graph including the RoutePoints and IncomingRoutePoints
        /// </summary>
        /// <param name="outputFilePath">Output file path to view with a web browser</param>
        /// <param name="obstacles">Obstacles to be drawn with their routable representations</param>
        /// <param name="startX">Translates the X position to this many pixels before drawing</param>
        /// <param name="startY">Translates the Y position to this many pixels before drawing</param>
        public static void DumpGraph(string outputFilePath, Obstacles obstacles, int startX, int startY, SeedPointInfo routeFromPoints, SeedPointInfo routeToPoints)
        {
            if (_doNotDump)
            {
                return;
            }

            // This overload draws the obstacle faces and marks the seed points that a route starts
            // from and goes to.
            if (_dumpMultipleSVG)
            {
                long ticks = DateTime.Now.Ticks;
                outputFilePath += "_" + ticks.ToString(System.Globalization.CultureInfo.InvariantCulture) + ".svg";
            }
            else
            {
                outputFilePath += ".svg";
            }
            // The integer offsets widen to double for the shared fields.
            _startX = startX;
            _startY = startY;

            StreamWriter outputStream = null;
            outputStream = new StreamWriter(GetPrefixString() + outputFilePath);
            outputStream.Write(SvgHeader);
            // Faces are drawn in half-opaque black so the seed markers drawn afterwards stand out;
            // source points get an olive stroke, destination points a green one.
            WriteObstacles(outputStream, obstacles, 0.5, true);
            DrawRectangles(routeFromPoints, outputStream, "rgb(128, 128, 65)", 1.0);
            DrawRectangles(routeToPoints, outputStream, "rgb(65, 128, 0)", 1.0);
            outputStream.Write(SvgFooter);
            outputStream.Flush();
            outputStream.Close();
        }

        /// <summary>
        /// Debug tool to show complex two-dimensional diagrams, other line segments and the routed line
        /// </summary>
        /// <param name="outputFilePath">Output file path to view with a web browser</param>
        /// <param name="routingAlgorithm">Hightower routing algorithm object</param>
        /// <param name="startX">Translates the X position to this many pixels before drawing</param>
        /// <param name="startY">Translates the Y position to this many pixels before drawing</param>
        [ExcludeFromCodeCoverage]
        public static void DumpGraph(string outputFilePath, int startX, int startY, HightowerRoutingAlgorithm routingAlgorithm)
        {
            if (_doNotDump)
            {
                return;
            }

            if (_dumpMultipleSVG)
            {
                long ticks = DateTime.Now.Ticks;
                outputFilePath += "_" + ticks.ToString(System.Globalization.CultureInfo.InvariantCulture) + ".svg";
            }
            else
            {
                outputFilePath += ".svg";
            }

            var backgroundJobSync = routingAlgorithm.AutoRouter.Options.UseBackgroundWorker;
            _startX = startX;
            _startY = startY;
            // Layers, back to front: every routing line segment faintly, then the diagram nodes
            // and wires on the path between the start and end diagrams, then the routed line in
            // thick magenta, then the grid.
            using (StreamWriter outputStream = new StreamWriter(GetPrefixString() + outputFilePath))
            {
                outputStream.Write(SvgHeader);
                WriteLineList(outputStream, routingAlgorithm.RoutingLineSegments, 0.3);
                WriteDiagram(outputStream, routingAlgorithm.AutoRouter.StartDiagramInfo.Diagram, routingAlgorithm.AutoRouter.EndDiagramInfo.Diagram, 0.6);
                WriteLines(outputStream, routingAlgorithm.AutoRouter.StartPoint, routingAlgorithm.AutoRouter.EndPoint, routingAlgorithm.AutoRouter.RoutedBendPoints, 1.0);
                WriteGridLines(outputStream, 1.0, routingAlgorithm.Obstacles);
                outputStream.Write(SvgFooter);
            }
        }

        private static void WriteDiagram(StreamWriter outputStream, Diagram startDiagram, Diagram endDiagram, double opacity)
        {
            // GetPathToDiagram yields the diagrams passed through between the start and end
            // diagrams; each is drawn in the root diagram's coordinate space so nested contents
            // line up with their parents.
            var diagrams = startDiagram.GetPathToDiagram(endDiagram);

            var rootDiagram = startDiagram.FindRootDiagram();
            Structure oldStructure = null;
            for (int i = 0; i < diagrams.Count; i++)
            {
                var diagram = diagrams[i];
                NestedDiagram nested = diagram as NestedDiagram;
                Structure newStructure = null;
                // When the next diagram on the path is not an ancestor, the path descends into it,
                // so it is cast to NestedDiagram and its owning Structure is kept as newStructure;
                // the cast throws InvalidCastException if that diagram is not nested. The last
                // diagram has no successor and leaves newStructure null.
                if (i < diagrams.Count - 1 && !diagrams[i + 1].IsAncestorOf(diagram))
                {
                    newStructure = ((NestedDiagram)diagrams[i + 1]).Structure;
                }
                // Position of this diagram's origin in root coordinates; node and border node
                // bounds are local and get this offset added.
                var offset = IViewElementHelper.TransformPoint(diagram, new SMPoint(), rootDiagram);
                // currentStructure is the structure that owned the previous diagram on the path;
                // oldStructure is then replaced by this diagram's own structure for the next
                // iteration.
                Structure currentStructure = oldStructure;
                oldStructure = nested != null ? nested.Structure : null;
                // Border nodes of the structure owning this nested diagram are drawn in blue; a
                // diagram that is not nested has no owning structure and skips this.
                if (oldStructure != null)
                {
                    foreach (var borderNode in oldStructure.BorderNodes)
                    {
                        var bounds = borderNode.Bounds;
                        bounds.X += offset.X;
                        bounds.Y += offset.Y;
                        DrawRectangle(outputStream, (Rect)bounds, "rgb(0, 0, 200)", "rgb(0, 0, 70)", 1, 1.0);
                    }
                }
                foreach (var node in diagram.Nodes)
                {
                    bool isStructure = node is Structure;
                    var bounds = node.Bounds;
                    bounds.X += offset.X;
                    bounds.Y += offset.Y;
                    // Plain nodes are yellow. Structures off the path are filled grey, while the
                    // structure the path enters or leaves is drawn hollow so the inner diagram
                    // drawn in an earlier iteration is not covered.
                    if (!isStructure)
                    {
                        DrawRectangle(outputStream, (Rect)bounds, "rgb(250, 240, 0)", "rgb(0, 0, 0)", 1, 1.0);
                    }
                    else if (node != newStructure && node != currentStructure)
                    {
                        DrawRectangle(outputStream, (Rect)bounds, "rgb(185, 185, 185)", "rgb(100, 100, 100)", 4, 1.0);
                    }
                    else
                    {
                        DrawRectangle(outputStream, (Rect)bounds, "none", "rgb(100, 100, 100)", 4, 1.0);
                    }
                }
                foreach (var wire in diagram.Wires)
                {
                    foreach (var segment in wire.Segments)
                    {
                        // Wire joints are converted with TransformTo rather than the offset above,
                        // so each endpoint is placed in root coordinates individually.
                        DiagramPoint secondPoint = segment.SecondJoint.DiagramPoint;
                        secondPoint = secondPoint.TransformTo(rootDiagram);
                        var secondDiagramPoint = secondPoint.Point;

                        DiagramPoint firstPoint = segment.FirstJoint.DiagramPoint;
                        firstPoint = firstPoint.TransformTo(rootDiagram);
                        var firstDiagramPoint = firstPoint.Point;
                        DrawLine(outputStream, secondDiagramPoint.X, secondDiagramPoint.Y, firstDiagramPoint.X, firstDiagramPoint.Y, 2, "rgb(0, 0, 240)", 0.8);
                    }
                }
            }
        }

        /// <summary>
        /// Debug tool to show complex two-dimensional obstacle graph including LineLists
        /// </summary>
        /// <param name="outputFilePath">Output file path to view with a web browser</param>
        /// <param name="obstacles">Obstacles to be drawn with their routable representations</param>
        /// <param name="startX">Translates the X position to this many pixels before drawing</param>
        /// <param name="startY">Translates the Y position to this many pixels before drawing</param>
        public static void DumpGraph(string outputFilePath, Obstacles obstacles, int startX, int startY, List<RoutingLineSegment>[] lineList)
        {
            // This overload draws colour-coded obstacle faces with the given routing line lists
            // over them.
            if (_doNotDump)
            {
                return;
            }

            if (_dumpMultipleSVG)
            {
                long ticks = DateTime.Now.Ticks;
                outputFilePath += "_" + ticks.ToString(System.Globalization.CultureInfo.InvariantCulture) + ".svg";
            }
            else
            {
                outputFilePath += ".svg";
            }

            var backgroundJobSync = obstacles.AutoRouter.Options.UseBackgroundWorker;
            _startX = startX;
            _startY = startY;
            using (StreamWriter outputStream = new StreamWriter(GetPrefixString() + outputFilePath))
                {
                    outputStream.Write(SvgHeader);
                    WriteObstacles(outputStream, obstacles, 1.0);
                    WriteLineList(outputStream, lineList, 1.0);
                    outputStream.Write(SvgFooter);
                }
        }

        private static void WriteGridLines(StreamWriter outputStream, double opacity, Obstacles obstacles)
        {
            // The grid covers the box spanned by the extreme faces. Enumerable.Min and Max throw
            // on an empty sequence, so each of the four face lists needs at least one face.
            var xMin = obstacles.LeftFaces.Min(f => f.X);
            var yMin = obstacles.TopFaces.Min(f => f.Y);
            var xMax = obstacles.RightFaces.Max(f => f.X);
            var yMax = obstacles.BottomFaces.Max(f => f.Y);

            var bounds = new Rect(xMin, yMin, xMax - xMin, yMax - yMin);

            const double gridSize = 28;
            // Rounds up to the first grid multiple inside the bounds; e.g. a left edge of 30 gives
            // ceil(30/28)*28 = 56, then lines at 84, 112 and so on while below the right edge.
            var leftmostPoint = Math.Ceiling(bounds.Left / gridSize) * gridSize;
            for (double xCounter = leftmostPoint; xCounter < bounds.Right; xCounter += gridSize)
            {
                // Vertical grid lines span the full height of the bounds in light grey.
                DrawLine(outputStream, xCounter, bounds.Top, xCounter, bounds.Bottom, 1, "rgb(200, 200, 200)", 0.4);
            }
            var topmostPoint = Math.Ceiling(bounds.Top / gridSize) * gridSize;
            for (double yCounter = topmostPoint; yCounter < bounds.Bottom; yCounter += gridSize)
            {
                // Horizontal grid lines start from the first multiple of 28 at or below the top
                // edge and span the full width.
                DrawLine(outputStream, bounds.Left, yCounter, bounds.Right, yCounter, 1, "rgb(200, 200, 200)", 0.4);
            }
        }

        private static void WriteLineList(StreamWriter outputStream, List<RoutingLineSegment>[] lineList, double opacity)
        {
            var vertRgb = "rgb(200, 100, 200)";
            var horzRgb = "rgb(100, 200, 100)";

            // Each array entry is one line list; every segment in every list is drawn as a
            // single-pixel line.
            foreach (var list in lineList)
            {
                foreach (var line in list)
                {
                    // Segments belonging to the SourceHorizontal or SourceVertical lists get the
                    // purple colour; segments from any other list get green.
                    var isVert = (line.SelfList == LineListType.SourceHorizontal ||
                        line.SelfList == LineListType.SourceVertical);
                    DrawLine(outputStream, line.StartPoint.X, line.StartPoint.Y,
                        line.EndPoint.X, line.EndPoint.Y, 1, isVert ? vertRgb : horzRgb, opacity);
                }
            }
        }
        

        private static void WriteObstacles(StreamWriter outputStream, Obstacles obstacles, double opacity, bool monochrome = false)
        {
            // Monochrome draws all four sides in black; otherwise top faces are blue, bottom
            // green, left grey-blue and right red, which tells the sides apart.
            String topRGB = monochrome ? "rgb(0, 0, 0)" : "blue";
            String btmRGB = monochrome ? "rgb(0, 0, 0)" : "green";
            String leftRGB = monochrome ? "rgb(0, 0, 0)" : "RGB(100, 120, 130)";
            String rightRGB = monochrome ? "rgb(0, 0, 0)" : "red";

            // Every face is drawn here, with no tunnel filter.
            WriteFaces(obstacles.TopFaces, outputStream, topRGB, opacity, false);
            WriteFaces(obstacles.BottomFaces, outputStream, btmRGB, opacity, false);
            WriteFaces(obstacles.LeftFaces, outputStream, leftRGB, opacity, false);
            WriteFaces(obstacles.RightFaces, outputStream, rightRGB, opacity, false);
        }

        private static void WriteObstaclesForTunneling(StreamWriter outputStream, Obstacles obstacles, double opacity)
        {
            // Uses the same side colours as WriteObstacles but passes the filter flag so only
            // tunnel-entry faces are drawn.
            String topRGB = "blue";
            String btmRGB = "green";
            String leftRGB = "RGB(100, 120, 130)";
            String rightRGB = "red";

            WriteFaces(obstacles.TopFaces, outputStream, topRGB, opacity, true);
            WriteFaces(obstacles.BottomFaces, outputStream, btmRGB, opacity, true);
            WriteFaces(obstacles.LeftFaces, outputStream, leftRGB, opacity, true);
            WriteFaces(obstacles.RightFaces, outputStream, rightRGB, opacity, true);
        }

        private static void WriteFaces(List<VerticalFace> list, StreamWriter outputStream, String strokeColors, double opacity, bool onlyTunnelables)
        {
            // With the flag set, only faces whose Tunnelable is TunnelEntryOnly are kept; other
            // weights are skipped.
            IEnumerable<VerticalFace> tunnelList = onlyTunnelables ? list.Where(l => l.Tunnelable == TunnelableWeight.TunnelEntryOnly) : list;

            foreach (var obstacle in tunnelList)
            {
                // A vertical face becomes a rectangle at (X, YTop) whose height is the face length
                // and whose width is its FrontCushion; DrawRectangle takes height before width.
                DrawRectangle(outputStream, obstacle.X, obstacle.YTop, obstacle.YBottom - obstacle.YTop,
                    obstacle.FrontCushion, strokeColors, strokeColors, 1, opacity);
            }
        }

        private static void WriteLines(StreamWriter outputStream, SMPoint startPoint, SMPoint endPoint,
            List<SMPoint> bendPoints, double opacity)
        {
            var startDrawPoint = startPoint;
            var endDrawPoint = endPoint;
            // Draws the route as a polyline through each bend in order; e.g. start A, bends [B, C]
            // and end D give segments A-B, B-C, then C-D below.
            for (int i = 0; i < bendPoints.Count; i++)
            {
                endDrawPoint = bendPoints[i];
                DrawLine(outputStream, startDrawPoint.X, startDrawPoint.Y, endDrawPoint.X, endDrawPoint.Y,
                    3, "rgb(255, 0, 255)", opacity);
                startDrawPoint = endDrawPoint;
            }
            // The closing segment joins the last bend to the end point; with no bends it is a
            // single segment from start to end.
            endDrawPoint = endPoint;
            DrawLine(outputStream, startDrawPoint.X, startDrawPoint.Y, endDrawPoint.X, endDrawPoint.Y,
                3, "rgb(255, 0, 255)", opacity);
        }

        private static void WriteFaces(List<HorizontalFace> list, StreamWriter outputStream, String strokeRgb, double opacity, bool onlyTunnelables)
        {
            // Same tunnel-entry filter as the vertical-face overload.
            IEnumerable<HorizontalFace> tunnelList = onlyTunnelables ? list.Where(l => l.Tunnelable == TunnelableWeight.TunnelEntryOnly) : list;

            foreach (var obstacle in tunnelList)
            {
                // A horizontal face becomes a rectangle at (XLeft, Y) whose height is its
                // FrontCushion and whose width is the face length.
                DrawRectangle(outputStream, obstacle.XLeft, obstacle.Y, obstacle.FrontCushion,
                    obstacle.XRight - obstacle.XLeft, strokeRgb, strokeRgb, 1, opacity);
            }
        }

        private static void DrawRectangles(SeedPointInfo routePoints, StreamWriter outputStream, string strokeRGB, double opacity)
        {
            foreach (var routePoint in routePoints.SeedPoints)
            {
                var leftPoint = routePoint.Point;
                // Each seed point becomes a 2-by-2 square centred on it; e.g. a point at (10, 20)
                // gives a square at x 9, y 19.
                DrawRectangle(outputStream, leftPoint.X - 1, leftPoint.Y - 1, 2.0, 2.0, DefaultFill, strokeRGB, 1, opacity);
            }
        }

        private static StringBuilder AppendAttribute(StringBuilder builder, string attribute, double value)
        {
            builder.Append(attribute);
            builder.Append("=\"");
            // Invariant culture keeps a dot as the decimal separator on any machine locale, so the
            // SVG parses; e.g. x and 12.5 append x="12.5" with a trailing space that separates it
            // from the next attribute.
            builder.Append(value.ToString(CultureInfo.InvariantCulture));
            builder.Append("\" ");
            return builder;
        }

        private static void DrawRectangle(StreamWriter outputStream,
            double x, double y, double height, double width, string fillRbg, string strokeRgb, int strokeWidth, double opacity)
        {
            // Only x and y are translated by the offset; width and height are sizes and are
            // written as given. Opacity goes in an attribute on the element, so it fades both fill
            // and stroke.
            var builder = new StringBuilder();
            builder.Append("<rect ");
            builder = AppendAttribute(builder, "x", x - _startX);
            builder = AppendAttribute(builder, "y", y - _startY);
            builder = AppendAttribute(builder, "width", width);
            builder = AppendAttribute(builder, "height", height);
            builder = AppendAttribute(builder, "opacity", opacity);
            builder.Append("style=\"fill:");
            builder.Append(fillRbg);
            builder.Append(";stroke:");
            builder.Append(strokeRgb);
            builder.Append(";stroke-width:");
            builder.Append(strokeWidth);
            builder.Append("\" />");
            // With a null writer the element is built but nothing is written.
            if (outputStream != null)
            {
                outputStream.WriteLine(builder.ToString());
            }
        }

        private static void DrawRectangle(StreamWriter outputStream,
            Rect b, string fillRBG, string strokeRGB, int strokeWidth, double opacity)
        {
            // Passes the Rect's Height before its Width to match the height-then-width parameter
            // order.
            DrawRectangle(outputStream, b.X, b.Y, b.Height, b.Width, fillRBG, strokeRGB, strokeWidth, opacity);
        }

        private static void DrawLine(StreamWriter outputStream, double x1, double y1, double x2, double y2, int width, string rgb, double opacity)
        {
            var builder = new StringBuilder();
            builder.Append("<line ");
            // All four endpoints are translated by the shared offset so lines line up with
            // rectangles drawn in the same dump.
            builder = AppendAttribute(builder, "x1", x1 - _startX);
            builder = AppendAttribute(builder, "y1", y1 - _startY);
            builder = AppendAttribute(builder, "x2", x2 - _startX);
            builder = AppendAttribute(builder, "y2", y2 - _startY);
            builder.Append("style=\"stroke:");
            builder.Append(rgb);
            builder.Append(";stroke-width:");
            builder.Append(width);
            builder.Append(";stroke-opacity:");
            // Lines have no fill, so opacity is applied through stroke-opacity in the style rather
            // than an element attribute.
            builder.Append(opacity.ToString(CultureInfo.InvariantCulture));
            builder.Append("\" />");
            if (outputStream != null)
            {
                outputStream.WriteLine(builder.ToString());
            }
        }
    }
}
