using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A model drawn as an icon (a palette item's icon, the panel of a method call target's icon): a canvas whose
    /// children are drawn at their positions, clipped to its size.
    /// </summary>
    public abstract class ModelIcon : CanvasModel
    {
        /// <summary>Removes the view child at an index.</summary>
        /// <param name="index">The index among the view children.</param>
        public void RemoveChildAt(int index)
        {
            RemoveChild(Children.ElementAt(index));
        }
    }

    /// <summary>
    /// The view templates an item is shown in.
    /// </summary>
    public enum ViewElementTemplate
    {
        /// <summary>The item's default view.</summary>
        Default,

        /// <summary>An entry of a list (e.g. of a palette).</summary>
        List,

        /// <summary>A node drawn as the list of its terminals, one row each, under its icon.</summary>
        ListView,

        /// <summary>A node drawn as a diagram of its own (a property node's diagram view).</summary>
        Diagram,

        /// <summary>The name the nodes use for their icon view, the default view: <see cref="Default"/>.</summary>
        Icon = Default,

        /// <summary>The same as <see cref="Icon"/>.</summary>
        IconView = Default,

        /// <summary>No template set: a node is drawn in its icon view, <see cref="Default"/>.</summary>
        None = Default,

        /// <summary>The names 341's palettes and terminals and 259/390's palette items use for the item's icon image:
        /// <see cref="Default"/>.</summary>
        ToolIcon = Default,
        NotATemplate = Default,
        ImageLarge16 = Default,
        Shape = Default,

        // Values 351's nodes name (plain values; nothing here gives them behaviour of their own).
        DefaultPrimitive = 4,
        Static = 5,
        Classic = 6,
        VIPrimitive = 7,
        Normal = 8,
        Free = 9,
        Standard = 10,
        ArrayList = 11,

        // A plain value 295's external library entry point names for its palette image.
        TighterClipped = 12,

        // Plain values 351's property node terminals name.
        Operate = 13,
        Growable = 14,

        // A plain value 295's .NET entry point names for its stacked terminal layout (a node's template is not saved).
        FlatView = 15,
    }

    /// <summary>
    /// Draws icons.
    /// </summary>
    public static class IconDrawingHelpers
    {
        /// <summary>Gets the drawing of a model (an icon's panel, a layer, a shape, a text), clipped to its size: the ellipses,
        /// other shapes and texts of it and of its layout children, at their positions, with their fill and stroke (a text in
        /// its font and foreground, wrapped to its width).</summary>
        /// <param name="icon">The model.</param>
        /// <returns>The drawing.</returns>
        public static DrawingGroup ToDrawingGroup(this VisualModel icon)
        {
            var group = new DrawingGroup { ClipGeometry = new RectangleGeometry(new Rect(0, 0, icon.Width, icon.Height)) };
            AddDrawings(group, icon, 0, 0, true);
            return group;
        }

        private static void AddDrawings(DrawingGroup group, VisualModel model, double left, double top, bool isRoot)
        {
            if (!isRoot)
            {
                left += model.Left;
                top += model.Top;
            }
            if (model is ShapeModel shape)
            {
                var bounds = new Rect(left, top, Math.Max(0, model.Width), Math.Max(0, model.Height));
                Geometry geometry = shape is EllipseModel ? new EllipseGeometry(bounds) : (Geometry)new RectangleGeometry(bounds);
                var stroke = shape.Stroke?.ToBrush();
                group.Children.Add(new GeometryDrawing(shape.Fill?.ToBrush(), stroke == null ? null : new Pen(stroke, 1), geometry));
            }
            else if (model is TextModel text && !string.IsNullOrEmpty(text.Text))
            {
                var font = text.Font;
                var foreground = new SolidColorBrush(text.Foreground);
                var formatted = new FormattedText(text.Text, System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                    new Typeface(font.AsWpfFontFamily, font.AsWpfFontStyle, font.AsWpfFontWeight, FontStretches.Normal), font.AsWpfFontSize,
                    foreground) { MaxTextWidth = Math.Max(1, model.Width) };
                group.Children.Add(new GeometryDrawing(foreground, null, formatted.BuildGeometry(new Point(left, top))));
            }
            foreach (var child in model.Components.OfType<VisualModel>())
            {
                AddDrawings(group, child, left, top, false);
            }
        }
    }

    /// <summary>
    /// Turns icons into nine-grid render data (the form palettes keep images in).
    /// </summary>
    public static class NineGridConversionHelper
    {
        /// <summary>Makes the render data of an icon: one nine-grid holding its drawing, within bounds.</summary>
        /// <param name="icon">The icon.</param>
        /// <param name="bounds">The bounds the icon's drawing is fitted to.</param>
        /// <param name="stretch">Whether the image stretches to fill the bounds (else it keeps its aspect).</param>
        /// <returns>The render data.</returns>
        public static RenderDataCollection ToNineGrid(VisualModel icon, SMRect bounds, bool stretch)
        {
            var drawing = icon.ToDrawingGroup();
            return new RenderDataCollection
            {
                new NineGridData
                {
                    ImageSource = new DrawingImage(drawing),
                    Stretch = stretch ? Stretch.Fill : Stretch.Uniform,
                    Width = bounds.Width,
                    Height = bounds.Height,
                },
            };
        }
    }
}
