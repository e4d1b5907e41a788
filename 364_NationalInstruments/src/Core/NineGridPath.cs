using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Describes a single path of a nine grid path list.
    /// </summary>
    public sealed class NineGridPath
    {
        private string _data;
        /// <summary>
        /// Gets/Sets the data for the path.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Data")]
        public string Data
        {
            get
            {
                // A clone has no data of its own, so it falls back to its prototype's data.
                // Setting a non-null value on the clone overrides the prototype's data.
                if (_data != null)
                {
                    return _data;
                }

                return Prototype != null ? Prototype.Data : null;
            }

            set
            {
                _data = value;
            }
        }

        /// <summary>
        /// Gets or sets the NineGridColor for the Path.
        /// </summary>
        public NineGridColor NineGridColor { get; set; }
        /// <summary>
        /// The XmlSerializer calls this ShouldSerialize convention method. A solid colour is not
        /// written out, and a null NineGridColor is written, since null is not equal to "Solid".
        /// </summary>
        public bool ShouldSerializeNineGridColor()
        {
            return NineGridColor?.BrushType != "Solid";
        }

        /// <summary>
        /// Gets/Sets the color of the data path.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Color")]
        public string Color { get; set; }

        /// <summary>
        /// Gets/Sets the stroke color of the data path.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Stroke")]
        public string StrokeColor { get; set; }

        /// <summary>
        /// Gets/Sets the starting X coordinate of the data path.
        /// </summary>        
        [System.Xml.Serialization.XmlAttribute("X")]
        public float StartX { get; set; }

        /// <summary>
        /// Gets/Sets the starting Y coordinate of the data path.
        /// </summary>               
        [System.Xml.Serialization.XmlAttribute("Y")]
        public float StartY { get; set; }

        /// <summary>
        /// Gets/Sets the Width of the path, if the path bounds are not its designtime size
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Width")]
        public float Width { get; set; }

        /// <summary>
        /// Gets/Sets the Height of the paths, if the path bounds are not its designtime size
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Height")]
        public float Height { get; set; }

        /// <summary>
        /// Gets/Sets the margin of the path, if the path bounds are not its designtime size
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Margin")]
        public string MarginString { get; set; }

        /// <summary>
        /// Gets/Sets the margin as a SMThickness type of the path, if the path bounds are not its designtime size
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]  
        public SMThickness Margin { get; set; }

        /// <summary>
        /// Gets/Sets the width of the 'pen' if stroke type is pen.  'Ignored' if stroke type is brush.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("StrokeThickness")]
        public float StrokeThickness { get; set; }

        /// <summary>
        /// Gets/Sets the style of the 'pen' to use if stroke type is 'pen'. 'Ignored' if stroke type is brush.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("StrokeStyle")]
        public LineStyle StrokeStyle { get; set; }

        /// <summary>
        /// Gets/Sets the shape that is at line joins for the path.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("LineJoinStyle")]
        public PlatformLineJoinStyle LineJoinStyle { get; set; }

        /// <summary>
        /// Gets/Sets the shape of the end points of the path.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("LineCapStyle")]
        public PlatformLineCapStyle LineCapStyle { get; set; }

        /// <summary>
        /// Cached brush
        /// </summary>
        private PlatformBrush? _brush;

        /// <summary>
        /// Cached stroke brush
        /// </summary>
        private PlatformBrush? _strokeBrush;

        /// <summary>
        /// SMPathGeometry version of the path data
        /// </summary>
        private NationalInstruments.Controls.SMPathGeometry _parsedPath;

        /// <summary>
        /// Gets the brush that is used to color the path during rendering.
        /// </summary>
        /// <param name="sourceData">The source data of the representation.</param>
        /// <returns>PlatformBrush</returns>
        public PlatformBrush PathBrush(NineGridData sourceData)
        {
            // A NineGridColor is built into a brush once and cached, and later calls return the
            // cached brush through the path below. An unknown BrushType leaves _brush empty, so
            // the .Value below throws InvalidOperationException.
            if (!_brush.HasValue && NineGridColor != null)
            {
                switch (NineGridColor.BrushType)
                {
                    case "Linear":
                        _brush = (PlatformBrush)new LinearGradientBrush(
                            new GradientStopCollection(from x in NineGridColor.Stops select new GradientStop((System.Windows.Media.Color)PlatformBrush.ParseColor(x.Color), x.Offset)),
                            new System.Windows.Point(NineGridColor.StartX, NineGridColor.StartY),
                            new System.Windows.Point(NineGridColor.EndX, NineGridColor.EndY));
                        break;
                    case "Solid":
                        _brush = (PlatformBrush)new SolidColorBrush((System.Windows.Media.Color)PlatformBrush.ParseColor(NineGridColor.Color));
                        break;
                    case "Radial":
                        _brush = (PlatformBrush)new RadialGradientBrush(
                            new GradientStopCollection(from x in NineGridColor.Stops select new GradientStop((System.Windows.Media.Color)PlatformBrush.ParseColor(x.Color), x.Offset)))
                        {
                            Center = new System.Windows.Point(NineGridColor.CenterX, NineGridColor.CenterY),
                            GradientOrigin = new System.Windows.Point(NineGridColor.OriginX, NineGridColor.OriginY),
                            RadiusX = NineGridColor.RadiusX,
                            RadiusY = NineGridColor.RadiusY
                        };
                        break;
                }

                return _brush.Value;
            }

            // If we are dealing with color tokens, we might be using a new theme, and can't cache it.
            // In this case, we have to do a brush resolve.
            if (!_brush.HasValue || (NineGridColor == null && !Color.StartsWith("#", StringComparison.OrdinalIgnoreCase)))
            {
                _brush = sourceData.ResolveBrush(Color);
            }

            return _brush.Value;
        }

        /// <summary>
        /// Gets the stroke color to use when rendering data path.
        /// </summary>
        /// <param name="sourceData">The source data of the representation.</param>
        /// <returns>PlatformBrush</returns>
        public PlatformBrush? StrokeBrush(NineGridData sourceData)
        {
            if (StrokeColor == null)
            {
                return null;
            }

            // If we are dealing with color tokens, we might be using a new theme, and can't cache it.
            // In this case, we have to do a brush resolve.
            if (!_strokeBrush.HasValue || !StrokeColor.StartsWith("#", StringComparison.OrdinalIgnoreCase))
            {
                _strokeBrush = sourceData.ResolveBrush(StrokeColor);
            }

            return _strokeBrush.Value;
        }

        /// <summary>
        /// Create a copy for rendering purposes only.
        /// </summary>
        /// <returns>Copy of the object</returns>
        public NineGridPath Clone()
        {
            // The clone keeps its prototype so that Data, the parsed geometry and the cached paths
            // are shared rather than rebuilt. NineGridColor and the line join and cap styles are
            // not copied.
            return new NineGridPath
        {
            Prototype = this,
            Color = Color,
            StrokeColor = StrokeColor,
            StrokeThickness = StrokeThickness,
            StrokeStyle = StrokeStyle,
            StartX = StartX,
            StartY = StartY,
            Width = Width,
            Height = Height,
            MarginString = MarginString,
            Margin = Margin
        };
        }

        /// <summary>
        /// Optimize the data structures to speed up rendering performance. Only valid after this object
        /// is loaded.
        /// </summary>
        internal void PostParseFixup()
        {
            // Bind the margin properties from MarginString into the Margin property
            SMThickness margins;
            // This leaves Margin unchanged when MarginString is missing or invalid.
            if (SMThickness.TryParse(MarginString, out margins))
            {
                Margin = margins;
            }
        }

        /// <summary>
        /// Gets/Sets the prototype for this object, called prototype to match .NET naming conventions.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        internal NineGridPath Prototype { get; set; }

        /// <summary>
        /// Gets whether or not this instance and it's prototype or its parents can cache things like the extracted path.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        internal bool CanCache => true;

        /// <summary>
        /// Gets the size we cached the final geometry for.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        internal SMSize CacheSize
        {
            get { return _cacheSize; }
            set
            {
                // Any change of size discards the stretched geometry, because that geometry is
                // valid only for the size it was built at.
                if (_cacheSize != value)
                {
                    _cacheSize = value;
                    _cacheFinalGeometry = null;
                }
            }
        }

        /// <summary>
        /// Get the cached stretched geometry.
        /// </summary>
        /// <param name="idealSize">Whether size is null.</param>
        /// <returns>The cached geometry.</returns>
        internal Geometry GetCacheFinalGeometry(bool idealSize)
        {
            // The ideal-size geometry is the same for every clone, so it is stored on the
            // prototype and shared.
            if (idealSize && Prototype != null)
            {
                return Prototype.GetCacheFinalGeometry(idealSize);
            }

            return _cacheFinalGeometry;
        }

        /// <summary>
        /// Set the cached stretched geometry.
        /// </summary>
        /// <param name="idealSize">Whether size is null.</param>
        /// <param name="value">Value to set.</param>
        internal void SetCacheFinalGeometry(bool idealSize, Geometry value)
        {
            // When the size is ideal, the value is stored both on the prototype and locally.
            if (idealSize && Prototype != null)
            {
                Prototype.SetCacheFinalGeometry(idealSize, value);
            }

            if (CanCache)
            {
                _cacheFinalGeometry = value;
            }
        }

        /// <summary>
        /// Parsing the BCL PathDescription is very slow (requires dynamic allocation of strings and regex parsing), so
        /// we implemented our own parser and only do it once per ninegrid pathlist.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public NationalInstruments.Controls.SMPathGeometry ParsedPath
        {
            get
            {
                // Parsing happens once per prototype, and all clones reuse the result.
                if (Prototype != null)
                {
                    return Prototype.ParsedPath;
                }

                if (_parsedPath == null)
                {
                    var parser = new NationalInstruments.Controls.PathDescriptionParser();
                    _parsedPath = parser.ParsePathGeometry(Data);
                }
                return _parsedPath;
            }
        }

        /// <summary>
        /// Create a generated path geometry from this path, stretching as if using a nine grid stretch.
        /// </summary>
        /// <param name="slicing">How to slice the path geometry.</param>
        /// <param name="renderSize">The size we should be stretched to.</param>
        /// <param name="imageSize">If this path was derived from an image, this is the size of the original image. Otherwise we may 
        /// have no context todetermine the size of the path, so use 0,0, and Margin becomes useless.</param>
        /// <returns>A geometry that can be used to draw this path as a high fidelity nine grid.</returns>
        public Geometry CreateNineGridStretchedPath(System.Windows.Thickness slicing, SMSize renderSize, SMSize imageSize)
        {
            // All stretching is done from the prototype's own StartX, StartY and parsed path, so a
            // clone's copied values are not used here.
            if (Prototype != null)
            {
                return Prototype.CreateNineGridStretchedPath(slicing, renderSize, imageSize);
            }

            var parsedPath = ParsedPath;
            var final = new StreamGeometry();
            final.FillRule = parsedPath.FillRule == NationalInstruments.Controls.SMFillRule.EvenOdd ? System.Windows.Media.FillRule.EvenOdd : System.Windows.Media.FillRule.Nonzero;
            var context = final.Open();
            foreach (var figure in parsedPath.Figures)
            {
                // The path bounds start at the origin with the size of the image. When imageSize
                // is 0,0, every point lies past the right and bottom slices.
                RenderFigure(context, figure, slicing, new SMRect(0, 0, imageSize.Width, imageSize.Height), renderSize);
            }

            context.Close();
            final.Freeze();
            return final;
        }

        /// <summary>
        /// Helper for CreateNineGridStretchedPath. Renders a single figure from the path to a stream geometry context.
        /// </summary>
        /// <param name="context">The context to render to.</param>
        /// <param name="figure">The figure that we are rendering.</param>
        /// <param name="slicing">The slicing that we should use when rendering.</param>
        /// <param name="pathBounds">The size of our path so we know where to apply the slicing from.</param>
        /// <param name="renderSize">The size of the path that we need to stretch. That means margins are maintained in their original size.</param>
        private void RenderFigure(StreamGeometryContext context, NationalInstruments.Controls.SMPathFigure figure, System.Windows.Thickness slicing, SMRect pathBounds, SMSize renderSize)
        {
            // A figure with no segments adds nothing, not even its start point.
            if (figure.Segments == null || !figure.Segments.Any())
            {
                return;
            }

            // The extra space that the stretched middle must absorb. For example, bounds of 20 by
            // 20 rendered at 50 by 30 give an inner size of 30 by 10.
            var innerSize = new SMSize(renderSize.Width - pathBounds.Right, renderSize.Height - pathBounds.Bottom);
            float lastFigureOffsetX, currentFigureOffsetX, lastFigureOffsetY, currentFigureOffsetY;
            SMPoint? lastBezierPoint = null;
            SMPoint? lastQuadraticControlPoint = null;

            var lastPoint = Offset(figure.StartPoint);
            ShouldSliceOffsetFigure(lastPoint, slicing, pathBounds, innerSize, out currentFigureOffsetX, out currentFigureOffsetY);
            lastPoint = SliceOffset(lastPoint, currentFigureOffsetX, currentFigureOffsetY);
            // The figure is filled, and it is closed only if the source figure was closed.
            context.BeginFigure(lastPoint, true, figure.IsClosed);
            lastFigureOffsetX = currentFigureOffsetX;
            lastFigureOffsetY = currentFigureOffsetY;

            foreach (var segment in figure.Segments)
            {
                if (segment is NationalInstruments.Controls.SMLineSegment)
                {
                    var lineSegment = segment as NationalInstruments.Controls.SMLineSegment;
                    var endPoint = Offset(lineSegment.EndPoint);
                    ShouldSliceOffsetFigure(endPoint, slicing, pathBounds, innerSize, out currentFigureOffsetX, out currentFigureOffsetY);
                    endPoint = SliceOffset(endPoint, currentFigureOffsetX, currentFigureOffsetY);
                    context.LineTo(endPoint, false, true);
                    lastPoint = endPoint;
                }
                else if (segment is NationalInstruments.Controls.SMHorizontalLineSegment)
                {
                    var horizontalLineSegment = segment as NationalInstruments.Controls.SMHorizontalLineSegment;
                    var endPoint = Offset(new SMPoint(horizontalLineSegment.EndX, 0));
                    ShouldSliceOffsetFigure(endPoint, slicing, pathBounds, innerSize, out currentFigureOffsetX, out currentFigureOffsetY);
                    // A horizontal line changes only X, so it keeps the previous Y, which has
                    // already been sliced. The Y offset is then reset to the last one so the next
                    // segment does not see a spurious jump.
                    lastPoint.X = SliceOffset(endPoint, currentFigureOffsetX, currentFigureOffsetY).X;
                    context.LineTo(lastPoint, false, true);
                    currentFigureOffsetY = lastFigureOffsetY;
                }
                else if (segment is NationalInstruments.Controls.SMVerticalLineSegment)
                {
                    var verticalLineSegment = segment as NationalInstruments.Controls.SMVerticalLineSegment;
                    var endPoint = Offset(new SMPoint(0, verticalLineSegment.EndY));
                    ShouldSliceOffsetFigure(endPoint, slicing, pathBounds, innerSize, out currentFigureOffsetX, out currentFigureOffsetY);
                    // A vertical line is the mirror of the horizontal case: only Y moves, and the
                    // X offset is restored afterwards.
                    lastPoint.Y = SliceOffset(endPoint, currentFigureOffsetX, currentFigureOffsetY).Y;
                    context.LineTo(lastPoint, false, true);
                    currentFigureOffsetX = lastFigureOffsetX;
                }
                else if (segment is NationalInstruments.Controls.SMEllipticalArcSegment)
                {
                    var arcSegment = segment as NationalInstruments.Controls.SMEllipticalArcSegment;
                    var endPoint = Offset(arcSegment.EndPoint);
                    ShouldSliceOffsetFigure(endPoint, slicing, pathBounds, innerSize, out currentFigureOffsetX, out currentFigureOffsetY);
                    // For curves, when the end point falls in a different slice, a straight
                    // connector is drawn first so the curve keeps its shape within a single slice.
                    // The previous point then moves along with it.
                    lastPoint = Stretch(context, lastPoint, lastFigureOffsetX, lastFigureOffsetY, currentFigureOffsetX, currentFigureOffsetY);
                    // The arc radii are not scaled; only the end point is moved.
                    endPoint = SliceOffset(endPoint, currentFigureOffsetX, currentFigureOffsetY);
                    System.Windows.Size size = new System.Windows.Size(arcSegment.Size.X, arcSegment.Size.Y);
                    SweepDirection sweepDirection = arcSegment.IsClockwise ? SweepDirection.Clockwise : SweepDirection.Counterclockwise;
                    context.ArcTo(endPoint, size, arcSegment.RotationAngle, arcSegment.IsLarge, sweepDirection, false, true);
                    lastPoint = endPoint;
                }
                else if (segment is NationalInstruments.Controls.SMCubicBezierSegment)
                {
                    var cubicBezierSegment = segment as NationalInstruments.Controls.SMCubicBezierSegment;
                    var endPoint = Offset(cubicBezierSegment.EndPoint);
                    ShouldSliceOffsetFigure(endPoint, slicing, pathBounds, innerSize, out currentFigureOffsetX, out currentFigureOffsetY);
                    lastPoint = Stretch(context, lastPoint, lastFigureOffsetX, lastFigureOffsetY, currentFigureOffsetX, currentFigureOffsetY);
                    var controlPoint1 = SliceOffset(Offset(cubicBezierSegment.ControlPoint1), currentFigureOffsetX, currentFigureOffsetY);
                    if (cubicBezierSegment.IsSmooth)
                    {
                        // A smooth cubic with no preceding cubic uses the current point as its
                        // first control point. Otherwise it reflects the previous second control
                        // point through the current point.
                        controlPoint1 = lastPoint;
                        if (lastBezierPoint.HasValue)
                        {
                            controlPoint1 = SliceOffset(lastBezierPoint.Value, currentFigureOffsetX, currentFigureOffsetY);
                            controlPoint1 = ComputeReflection(controlPoint1, lastPoint);
                        }
                    }

                    var controlPoint2 = SliceOffset(Offset(cubicBezierSegment.ControlPoint2), currentFigureOffsetX, currentFigureOffsetY);
                    endPoint = SliceOffset(endPoint, currentFigureOffsetX, currentFigureOffsetY);
                    context.BezierTo(controlPoint1, controlPoint2, endPoint, false, cubicBezierSegment.IsSmooth);
                    lastPoint = endPoint;
                    // The unsliced control point is stored here, because it is sliced again with
                    // the next segment's offsets.
                    lastBezierPoint = Offset(cubicBezierSegment.ControlPoint2);
                }
                else if (segment is NationalInstruments.Controls.SMQuadraticBezierSegment)
                {
                    var quadraticBezierSegment = segment as NationalInstruments.Controls.SMQuadraticBezierSegment;
                    var endPoint = Offset(quadraticBezierSegment.EndPoint);
                    ShouldSliceOffsetFigure(endPoint, slicing, pathBounds, innerSize, out currentFigureOffsetX, out currentFigureOffsetY);
                    lastPoint = Stretch(context, lastPoint, lastFigureOffsetX, lastFigureOffsetY, currentFigureOffsetX, currentFigureOffsetY);
                    var controlPoint = Offset(quadraticBezierSegment.ControlPoint);
                    var controlPointSliced = SliceOffset(controlPoint, currentFigureOffsetX, currentFigureOffsetY);
                    if (quadraticBezierSegment.IsSmooth)
                    {
                        // The first control point of a smooth quadratic follows the same
                        // reflection rule. The unsliced control point is kept for the next smooth
                        // segment.
                        controlPointSliced = lastPoint;

                        // Compute reflection
                        if (lastQuadraticControlPoint != null)
                        {
                            controlPointSliced = SliceOffset(lastQuadraticControlPoint.Value, currentFigureOffsetX, currentFigureOffsetY);
                            controlPointSliced = ComputeReflection(controlPointSliced, lastPoint);
                            controlPoint = SliceOffset(controlPointSliced, -currentFigureOffsetX, -currentFigureOffsetY);
                        }
                        else
                        {
                            // This undoes the slice offset on the current point, so the stored
                            // control point is unsliced like the others.
                            controlPoint = SliceOffset(controlPointSliced, -currentFigureOffsetX, -currentFigureOffsetY);
                        }
                    }

                    endPoint = SliceOffset(endPoint, currentFigureOffsetX, currentFigureOffsetY);
                    context.QuadraticBezierTo(controlPointSliced, endPoint, false, quadraticBezierSegment.IsSmooth);
                    lastPoint = endPoint;
                    lastQuadraticControlPoint = controlPoint;
                }

                // These offsets are what the next curve compares against to decide whether a
                // connector must be drawn.
                lastFigureOffsetX = currentFigureOffsetX;
                lastFigureOffsetY = currentFigureOffsetY;
            }
        }

        /// <summary>
        /// Offsets a point by this object's starting coordinates.
        /// </summary>
        /// <param name="pos">Incoming point to offset.</param>
        /// <returns>The point offset by this object's starting coordinates.</returns>
        private SMPoint Offset(SMPoint pos)
        {
            pos.X += StartX;
            pos.Y += StartY;
            return pos;
        }

        /// <summary>
        /// Compute reflection. ControlPoint1 could be the reflection of the consecutive Bezier curve ControlPoint2
        /// </summary>
        /// <param name="offsetPoint">Point offset.</param>
        /// <param name="relativeTo">Point relativeTo.</param>
        /// <returns>New point.</returns>
        private static SMPoint ComputeReflection(SMPoint offsetPoint, SMPoint relativeTo)
        {
            // This mirrors offsetPoint through relativeTo. For example, the point (3,4) mirrored
            // through (5,5) gives (7,6).
            return new SMPoint(2 * relativeTo.X - offsetPoint.X, 2 * relativeTo.Y - offsetPoint.Y);
        }

        /// <summary>
        /// Slices a point into offsets that are whole stretch units.
        /// </summary>
        /// <param name="reference">SMPoint.</param>
        /// <param name="slicing">Thickness.</param>
        /// <param name="pathBounds">The size of our path so we know where to apply the slicing from.</param>
        /// <param name="stretch">The size of the path that we need to stretch. That means margins are maintained in their original size.</param>
        /// <param name="offsetX">Offset x.</param>
        /// <param name="offsetY">Offset y.</param>
        private void ShouldSliceOffsetFigure(SMPoint reference, System.Windows.Thickness slicing, SMRect pathBounds, SMSize stretch, out float offsetX, out float offsetY)
        {
            // Points on or left of the left slice edge keep their place, and points in the right
            // slice move by the full extra width. Middle points move in proportion: with Left 5,
            // Right 5, a width of 20 and 30 extra, X = 10 moves by (10-5)/10*30 = 15.
            if (reference.X <= slicing.Left)
            {
                offsetX = 0;
            }
            else if (reference.X > pathBounds.Right - slicing.Right)
            {
                offsetX = stretch.Width;
            }
            else
            {
                // Normalize the position against the new size then add in the offset for the new size
                double newSize = pathBounds.Right - (slicing.Right + slicing.Left);
                // If the left and right slices together equal the width, newSize is zero and the
                // result is infinite or NaN.
                offsetX = (float)((reference.X - slicing.Left) / newSize) * stretch.Width;
            }

            if (reference.Y <= slicing.Top)
            {
                offsetY = 0;
                return;
            }

            if (reference.Y > pathBounds.Bottom - slicing.Bottom)
            {
                offsetY = stretch.Height;
                return;
            }

            // Normalize the position against the new size then add in the offset for the new size
            double newHeight = pathBounds.Bottom - (slicing.Bottom + slicing.Top);
            // This works the same way as the horizontal case, and a zero middle height also
            // divides by zero.
            offsetY = (float)((reference.Y - slicing.Top) / newHeight) * stretch.Height;
        }

        /// <summary>
        /// Slices a point value according to the calculated offsets.
        /// </summary>
        /// <param name="point">Initial point.</param>
        /// <param name="offsetX">Offset x.</param>
        /// <param name="offsetY">Offset y.</param>
        /// <returns>SMPoint, the result of slicing the point.</returns>
        private static SMPoint SliceOffset(SMPoint point, float offsetX, float offsetY)
        {
            point.X += offsetX;
            point.Y += offsetY;
            return point;
        }

        /// <summary>
        /// Helper function for rendering out the path, since filled paths are no longer closed, we have to ensure we started and ended on the same point, and connect them ourselves.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="lastPoint">Last point in the figure. This is where we want to go to close the figure.</param>
        /// <param name="lastFigureOffsetX">Last figure offset x.</param>
        /// <param name="lastFigureOffsetY">Last figure offset y.</param>
        /// <param name="currentFigureOffsetX">Current figure offset x.</param>
        /// <param name="currentFigureOffsetY">Current figure offset y.</param>
        /// <returns>Returns updated last point.</returns>
        private static SMPoint Stretch(StreamGeometryContext context, SMPoint lastPoint, float lastFigureOffsetX, float lastFigureOffsetY, float currentFigureOffsetX, float currentFigureOffsetY)
        {
            // SMPoint is copied by value here, so changing size leaves lastPoint untouched.
            var size = lastPoint; // Make a copy
            size.X += currentFigureOffsetX - lastFigureOffsetX;
            size.Y += currentFigureOffsetY - lastFigureOffsetY;
            if (size != lastPoint)
            {
                // Keep the geometry well formed, and draw to the closing point, if we didn't hit it with the last route.
                context.LineTo(size, true, true);
            }

            return size;
        }

        /// <summary>
        /// A cached version of the Path if it was requested from outside of this source.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Geometry Path
        {
            get
            {
                if (Prototype != null)
                {
                    return Prototype.Path;
                }

                if (_path == null)
                {
                    // Data is placed inside a XAML Path element so that WPF parses the path
                    // mini-language. It is encoded as ASCII, so any character outside ASCII
                    // becomes '?'.
                    var data = _prefix + Data + _postfix;
                    using (var arrayStream = new MemoryStream(Encoding.ASCII.GetBytes(data)))
                    {
                        var path = XamlReader.Load(arrayStream) as System.Windows.Shapes.Path;
                        // The geometry is frozen so that one shared instance can be used across
                        // threads and cannot change.
                        path.Data.Freeze();
                        _path = path.Data;
                    }
                }

                return _path;
            }
        }

        /// <summary>
        /// Gets the mutable path that has a center origin.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Geometry MutablePath => MutablePathAA;

        /// <summary>
        /// A mutable path that has a center origin (typically used in rotation).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Geometry MutablePathAA
        {
            get
            {
                if (Prototype != null)
                {
                    return Prototype.MutablePathAA;
                }

                if (_mutablePathAA == null)
                {
                    // Each orientation needs its own unfrozen copy so its transform can be changed
                    // separately. It is cloned from _path, so the Path property must have been
                    // read first.
                    _mutablePathAA = _path.Clone();
                }

                return _mutablePathAA;
            }
        }

        /// <summary>
        /// A mutable path that has a left center origin (typically used in rotation).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Geometry MutablePathAB
        {
            get
            {
                if (Prototype != null)
                {
                    return Prototype.MutablePathAB;
                }

                if (_mutablePathAB == null)
                {
                    _mutablePathAB = _path.Clone();
                }

                return _mutablePathAB;
            }
        }

        /// <summary>
        /// A mutable path that has a right center origin (typically used in rotation).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Geometry MutablePathAC
        {
            get
            {
                if (Prototype != null)
                {
                    return Prototype.MutablePathAC;
                }

                if (_mutablePathAC == null)
                {
                    _mutablePathAC = _path.Clone();
                }

                return _mutablePathAC;
            }
        }

        /// <summary>
        /// A mutable path that has a top center origin (typically used in rotation).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Geometry MutablePathBA
        {
            get
            {
                if (Prototype != null)
                {
                    return Prototype.MutablePathBA;
                }

                if (_mutablePathBA == null)
                {
                    _mutablePathBA = _path.Clone();
                }

                return _mutablePathBA;
            }
        }

        /// <summary>
        /// A mutable path that has a center center origin (typically used in rotation).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Geometry MutablePathBB
        {
            get
            {
                if (Prototype != null)
                {
                    return Prototype.MutablePathBB;
                }

                if (_mutablePathBB == null)
                {
                    _mutablePathBB = _path.Clone();
                }

                return _mutablePathBB;
            }
        }

        /// <summary>
        /// A mutable path that has a bottom center origin (typically used in rotation).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Geometry MutablePathBC
        {
            get
            {
                if (Prototype != null)
                {
                    return Prototype.MutablePathBC;
                }

                if (_mutablePathBC == null)
                {
                    _mutablePathBC = _path.Clone();
                }

                return _mutablePathBC;
            }
        }

        /// <summary>
        /// A mutable path that has a bottom left origin (typically used in rotation).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Geometry MutablePathCA
        {
            get
            {
                if (Prototype != null)
                {
                    return Prototype.MutablePathCA;
                }

                if (_mutablePathCA == null)
                {
                    _mutablePathCA = _path.Clone();
                }

                return _mutablePathCA;
            }
        }

        /// <summary>
        /// A mutable path that has a bottom bottom origin (typically used in rotation).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Geometry MutablePathCB
        {
            get
            {
                if (Prototype != null)
                {
                    return Prototype.MutablePathCB;
                }

                if (_mutablePathCB == null)
                {
                    _mutablePathCB = _path.Clone();
                }

                return _mutablePathCB;
            }
        }

        /// <summary>
        /// A mutable path that has a bottom right origin (typically used in rotation).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Geometry MutablePathCC
        {
            get
            {
                if (Prototype != null)
                {
                    return Prototype.MutablePathCC;
                }

                if (_mutablePathCC == null)
                {
                    _mutablePathCC = _path.Clone();
                }

                return _mutablePathCC;
            }
        }

        private Geometry _path;
        private Geometry _mutablePathAA;
        private Geometry _mutablePathAB;
        private Geometry _mutablePathAC;
        private Geometry _mutablePathBA;
        private Geometry _mutablePathBB;
        private Geometry _mutablePathBC;
        private Geometry _mutablePathCA;
        private Geometry _mutablePathCB;
        private Geometry _mutablePathCC;
        private SMSize _cacheSize;
        private Geometry _cacheFinalGeometry;

        private static readonly string _prefix = LocalizationHelpers.NotLocalized(@"<?xml version=""1.0"" encoding=""utf-8""?>" +
                                            @"<Path xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"" xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml"" Data =""");
        private static readonly string _postfix = @""" />";
    }
}
