// Stand-in for SharpVectors' FileSvgReader: reads the common SVG shapes into a WPF drawing.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using System.Xml.Linq;
using SharpVectors.Dom;
using SharpVectors.Renderers.Wpf;

namespace SharpVectors.Converters
{
    /// <summary>
    /// Reads an SVG document into a <see cref="DrawingGroup"/>.
    /// </summary>
    public sealed class FileSvgReader : IDisposable
    {
        private readonly CultureInfo _culture;

        public FileSvgReader(WpfDrawingSettings settings)
        {
            _culture = settings?.CultureInfo ?? CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Whether the drawing is also saved as XAML (not supported; kept for callers that turn it off).
        /// </summary>
        public bool SaveXaml { get; set; }

        /// <summary>
        /// Whether the drawing is also saved as compressed XAML (not supported; kept for callers that turn it off).
        /// </summary>
        public bool SaveZaml { get; set; }

        public DrawingGroup Read(TextReader reader)
        {
            XElement root;
            try
            {
                root = XElement.Load(reader);
            }
            catch (XmlException ex)
            {
                throw new DomException("The SVG document is not well formed.", ex);
            }
            if (root.Name.LocalName != "svg")
            {
                throw new DomException("The document is not an SVG document.");
            }
            var drawing = new DrawingGroup();
            ReadChildren(root, drawing, Brushes.Black, null, 1.0);
            return drawing;
        }

        public void Dispose()
        {
        }

        private void ReadChildren(XElement parent, DrawingGroup group, Brush fill, Brush stroke, double strokeWidth)
        {
            foreach (var element in parent.Elements())
            {
                // Presentation values are read only from attributes; a style attribute or a CSS
                // style sheet is not applied in this stub, unlike SharpVectors, which applies
                // both.
                var elementFill = ReadBrush(element, "fill", fill);
                var elementStroke = ReadBrush(element, "stroke", stroke);
                var elementStrokeWidth = ReadNumber(element, "stroke-width", strokeWidth);
                if (element.Name.LocalName == "g")
                {
                    var child = new DrawingGroup { Transform = ReadTransform(element) };
                    ReadChildren(element, child, elementFill, elementStroke, elementStrokeWidth);
                    group.Children.Add(child);
                    continue;
                }
                var geometry = ReadGeometry(element);
                if (geometry == null)
                {
                    continue;
                }
                var transform = ReadTransform(element);
                if (transform != null)
                {
                    geometry.Transform = transform;
                }
                var pen = elementStroke != null ? new Pen(elementStroke, elementStrokeWidth) : null;
                group.Children.Add(new GeometryDrawing(elementFill, pen, geometry));
            }
        }

        private Geometry ReadGeometry(XElement element)
        {
            switch (element.Name.LocalName)
            {
                case "path":
                    var data = (string)element.Attribute("d");
                    return string.IsNullOrWhiteSpace(data) ? null : Geometry.Parse(data);
                case "rect":
                    return new RectangleGeometry(
                        new Rect(ReadNumber(element, "x", 0), ReadNumber(element, "y", 0), ReadNumber(element, "width", 0), ReadNumber(element, "height", 0)),
                        ReadNumber(element, "rx", 0), ReadNumber(element, "ry", ReadNumber(element, "rx", 0)));
                case "circle":
                    var radius = ReadNumber(element, "r", 0);
                    return new EllipseGeometry(new Point(ReadNumber(element, "cx", 0), ReadNumber(element, "cy", 0)), radius, radius);
                case "ellipse":
                    return new EllipseGeometry(new Point(ReadNumber(element, "cx", 0), ReadNumber(element, "cy", 0)), ReadNumber(element, "rx", 0), ReadNumber(element, "ry", 0));
                case "line":
                    return new LineGeometry(new Point(ReadNumber(element, "x1", 0), ReadNumber(element, "y1", 0)), new Point(ReadNumber(element, "x2", 0), ReadNumber(element, "y2", 0)));
                case "polyline":
                case "polygon":
                    var points = ((string)element.Attribute("points") ?? string.Empty)
                        .Split(new[] { ' ', ',', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(value => double.Parse(value, _culture)).ToArray();
                    if (points.Length < 4)
                    {
                        return null;
                    }
                    var figure = new PathFigure { StartPoint = new Point(points[0], points[1]), IsClosed = element.Name.LocalName == "polygon" };
                    for (var i = 2; i + 1 < points.Length; i += 2)
                    {
                        figure.Segments.Add(new LineSegment(new Point(points[i], points[i + 1]), true));
                    }
                    return new PathGeometry(new[] { figure });
                default:
                    // Elements other than the seven shapes above (text, use, image and others)
                    // draw nothing in this stub, whereas SharpVectors renders text, referenced
                    // symbols and images.
                    return null;
            }
        }

        private static Brush ReadBrush(XElement element, string name, Brush inherited)
        {
            var value = (string)element.Attribute(name);
            if (value == null)
            {
                return inherited;
            }
            if (value == "none")
            {
                return null;
            }
            // Only values that WPF's BrushConverter can read, such as color names and hex colors,
            // are accepted here; a paint such as url(#gradient) is not resolved and makes the
            // conversion throw, whereas SharpVectors renders gradient and pattern paints.
            return (Brush)new BrushConverter().ConvertFromInvariantString(value);
        }

        private double ReadNumber(XElement element, string name, double defaultValue)
        {
            var value = (string)element.Attribute(name);
            if (value == null)
            {
                return defaultValue;
            }
            return double.Parse(value.Trim().TrimEnd('p', 'x'), _culture);
        }

        private Transform ReadTransform(XElement element)
        {
            var value = (string)element.Attribute("transform");
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }
            // SVG applies the last transform of the list first; WPF applies the first child of a group first.
            var group = new TransformGroup();
            foreach (var part in value.Split(new[] { ')' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var open = part.IndexOf('(');
                if (open < 0)
                {
                    continue;
                }
                var name = part.Substring(0, open).Trim().TrimStart(',').Trim();
                var args = part.Substring(open + 1).Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(arg => double.Parse(arg, _culture)).ToArray();
                switch (name)
                {
                    case "translate":
                        group.Children.Insert(0, new TranslateTransform(args[0], args.Length > 1 ? args[1] : 0));
                        break;
                    case "scale":
                        group.Children.Insert(0, new ScaleTransform(args[0], args.Length > 1 ? args[1] : args[0]));
                        break;
                    case "rotate":
                        group.Children.Insert(0, args.Length > 2 ? new RotateTransform(args[0], args[1], args[2]) : new RotateTransform(args[0]));
                        break;
                    case "matrix":
                        group.Children.Insert(0, new MatrixTransform(args[0], args[1], args[2], args[3], args[4], args[5]));
                        break;
                }
            }
            return group;
        }
    }
}
