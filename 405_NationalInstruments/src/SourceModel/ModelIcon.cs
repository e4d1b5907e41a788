using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The icon of an item (a palette item, a method call target): its drawing and size.
    /// </summary>
    public class ModelIcon
    {
        /// <summary>Initializes a new instance of the <see cref="ModelIcon"/> class.</summary>
        /// <param name="drawing">The drawing.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public ModelIcon(Drawing drawing, float width, float height)
        {
            Drawing = drawing;
            Width = width;
            Height = height;
        }

        /// <summary>Gets the drawing.</summary>
        public Drawing Drawing { get; }

        /// <summary>Gets the width.</summary>
        public float Width { get; }

        /// <summary>Gets the height.</summary>
        public float Height { get; }
    }

    /// <summary>
    /// The icon of a method call target, holding its model.
    /// </summary>
    public class Icon
    {
        /// <summary>Initializes a new instance of the <see cref="Icon"/> class.</summary>
        /// <param name="model">The icon's model.</param>
        public Icon(ModelIcon model)
        {
            Model = model;
        }

        /// <summary>Gets the icon's model.</summary>
        public ModelIcon Model { get; }

        /// <summary>Gets the icon's rectangle in model coordinates: at the origin, the size of its model.</summary>
        public SMRect GetModelRect()
        {
            return new SMRect(0, 0, Model?.Width ?? 0, Model?.Height ?? 0);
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
    }

    /// <summary>
    /// Draws icons.
    /// </summary>
    public static class IconDrawingHelpers
    {
        /// <summary>Gets the drawing of an icon, clipped to its size.</summary>
        /// <param name="icon">The icon.</param>
        /// <returns>The drawing.</returns>
        public static DrawingGroup ToDrawingGroup(ModelIcon icon)
        {
            var group = new DrawingGroup { ClipGeometry = new RectangleGeometry(new Rect(0, 0, icon.Width, icon.Height)) };
            if (icon.Drawing != null)
            {
                group.Children.Add(icon.Drawing);
            }
            return group;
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
        public static RenderDataCollection ToNineGrid(ModelIcon icon, SMRect bounds, bool stretch)
        {
            var drawing = IconDrawingHelpers.ToDrawingGroup(icon);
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
