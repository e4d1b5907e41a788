using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a class of render properties to be used in systems where <see cref="RenderDataCollection"/> are used to influence rendering behavior.
    /// </summary>
    public static class DataViewerRenderProperties
    {
        /// <summary>
        /// Identifies the HeaderImageProperty attached property, which can be added to any UIElement to specify the HeaderImage RenderDataCollection to use with that element while rendering.
        /// </summary>
        public static readonly DependencyProperty HeaderImageProperty =
            DependencyProperty.RegisterAttached(
                "HeaderImage",
                typeof(RenderDataCollection),
                typeof(DataViewerRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Identifies the RowImageProperty attached property, which can be added to any UIElement to specify the RowImage RenderDataCollection to use with that element while rendering.
        /// </summary>
        public static readonly DependencyProperty RowImageProperty =
            DependencyProperty.RegisterAttached(
                "RowImage",
                typeof(RenderDataCollection),
                typeof(DataViewerRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Identifies the CornerImageProperty attached property, which can be added to any UIElement to specify the CornerImage RenderDataCollection to use with that element while rendering.
        /// </summary>
        public static readonly DependencyProperty CornerImageProperty =
            DependencyProperty.RegisterAttached(
                "CornerImage",
                typeof(RenderDataCollection),
                typeof(DataViewerRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Identifies the CellImageProperty attached property, which can be added to any UIElement to specify
        /// the CellImage RenderDataCollection to use with that element while rendering.
        /// </summary>
        public static readonly DependencyProperty CellImageProperty =
            DependencyProperty.RegisterAttached(
                "CellImage",
                typeof(RenderDataCollection),
                typeof(DataViewerRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Identifies the ArrowUpImageProperty attached property, which can be added to any UIElement to specify the ArrowUpImage RenderDataCollection to use with that element while rendering.
        /// </summary>
        public static readonly DependencyProperty ArrowUpImageProperty =
            DependencyProperty.RegisterAttached(
                "ArrowUpImage",
                typeof(RenderDataCollection),
                typeof(DataViewerRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Identifies the ArrowDownImageProperty attached property, which can be added to any UIElement to specify the ArrowDownImage RenderDataCollection to use with that element while rendering.
        /// </summary>
        public static readonly DependencyProperty ArrowDownImageProperty =
            DependencyProperty.RegisterAttached(
                "ArrowDownImage",
                typeof(RenderDataCollection),
                typeof(DataViewerRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the value for HeaderImageProperty, which can be added to any UIElement to specify the HeaderImage RenderDataCollection to use with that element while rendering.
        /// </summary>
        /// <param name="element">The element to get the header image from.</param>        
        public static RenderDataCollection GetHeaderImage(DependencyObject element)
        {
            // The element is checked for null before GetValue. Until a value is set, the
            // registered default of null is returned, so renderers must handle a missing header
            // image.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Registration limits the property type to RenderDataCollection, so the cast only ever
            // sees that type or null.
            return (RenderDataCollection)element.GetValue(HeaderImageProperty);
        }

        /// <summary>
        /// Sets the value for HeaderImageProperty, which can be added to any UIElement to specify the HeaderImage RenderDataCollection to use with that element while rendering.
        /// </summary>
        /// <param name="element">The element to set the header image on.</param>
        /// <param name="value">The image to set to the element.</param>
        public static void SetHeaderImage(DependencyObject element, RenderDataCollection value)
        {
            // The name pair GetHeaderImage and SetHeaderImage must match the registered name
            // "HeaderImage" for XAML attached-property syntax to find them.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Null is accepted and clears the image. A real change invalidates rendering
            // (AffectsRender) and runs CommonRenderProperties.HandleRenderImageChanged. Setting an
            // equal value raises no change.
            element.SetValue(HeaderImageProperty, value);
        }

        /// <summary>
        /// Gets the value for RowImageProperty, which can be added to any UIElement to specify the RowImage RenderDataCollection to use with that element while rendering.
        /// </summary>
        /// <param name="element">The element to get the row image from.</param>        
        public static RenderDataCollection GetRowImage(DependencyObject element)
        {
            // The element must be non-null. An element that never had RowImage set returns null
            // from the registered default.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (RenderDataCollection)element.GetValue(RowImageProperty);
        }

        /// <summary>
        /// Sets the value for RowImageProperty, which can be added to any UIElement to specify the RowImage RenderDataCollection to use with that element while rendering.
        /// </summary>
        /// <param name="element">The element to set the image on.</param>
        /// <param name="value">The image.</param>
        public static void SetRowImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Setting a value goes through the shared change handler used by all six image
            // properties, so any special behaviour for one part belongs in that shared handler.
            element.SetValue(RowImageProperty, value);
        }

        /// <summary>
        /// Gets the value for CornerImageProperty, which can be added to any UIElement to specify the CornerImage RenderDataCollection to use with that element while rendering.
        /// </summary>
        /// <param name="element">The element to get the corner image from.</param>
        public static RenderDataCollection GetCornerImage(DependencyObject element)
        {
            // The element must be non-null. The result is null unless CornerImage was set or
            // inherited through a style.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (RenderDataCollection)element.GetValue(CornerImageProperty);
        }

        /// <summary>
        ///  Sets the value for CornerImageProperty, which can be added to any UIElement to specify the CornerImage RenderDataCollection to use with that element while rendering.
        /// </summary>
        /// <param name="element">The element to set the corner image to.</param>
        /// <param name="value">The image to set to the element.</param>
        public static void SetCornerImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The method names must stay paired with the registered name "CornerImage", otherwise
            // XAML cannot set the attached property.
            element.SetValue(CornerImageProperty, value);
        }

        /// <summary>
        /// Gets the value for CellImageProperty, which can be added to any UIElement to specify the CellImage RenderDataCollection to use with that element while rendering.
        /// </summary>
        /// <param name="element">The element to get the cell image.</param>
        public static RenderDataCollection GetCellImage(DependencyObject element)
        {
            // The element must be non-null. Null is returned when CellImage has no value, matching
            // the registered default.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (RenderDataCollection)element.GetValue(CellImageProperty);
        }

        /// <summary>
        ///  Sets the value for CellImageProperty, which can be added to any UIElement to specify the CellImage RenderDataCollection to use with that element while rendering.
        /// </summary>
        /// <param name="element">The element to set the image on.</param>
        /// <param name="value">The image to set.</param>
        public static void SetCellImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // A change here marks the element for re-render through AffectsRender, and no explicit
            // invalidation call is needed.
            element.SetValue(CellImageProperty, value);
        }

        /// <summary>
        /// Gets the value for ArrowUpImageProperty, which can be added to any UIElement to specify the ArrowUpImage RenderDataCollection to use with that element while rendering.
        /// </summary>
        /// <param name="element">The element to get the up arrow image from.</param>
        public static RenderDataCollection GetArrowUpImage(DependencyObject element)
        {
            // The element must be non-null. The up and down arrow images are separate properties,
            // so each must be read on its own.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (RenderDataCollection)element.GetValue(ArrowUpImageProperty);
        }

        /// <summary>
        ///  Sets the value for ArrowUpImageProperty, which can be added to any UIElement to specify the ArrowUpImage RenderDataCollection to use with that element while rendering.
        /// </summary>
        /// <param name="element">The element to set the up arrow image to.</param>
        /// <param name="value">The image to set.</param>
        public static void SetArrowUpImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Setting only ArrowUpImage leaves ArrowDownImage at its null default, and renderers
            // must allow for one arrow being set without the other.
            element.SetValue(ArrowUpImageProperty, value);
        }

        /// <summary>
        /// Gets the value for ArrowDownImageProperty, which can be added to any UIElement to specify the ArrowDownImage RenderDataCollection to use with that element while rendering.
        /// </summary>
        /// <param name="element">The element to retrieve the arrow down image from.</param>
        public static RenderDataCollection GetArrowDownImage(DependencyObject element)
        {
            // The element must be non-null. A null result means no ArrowDownImage is set.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (RenderDataCollection)element.GetValue(ArrowDownImageProperty);
        }

        /// <summary>
        ///  Sets the value for ArrowDownImageProperty, which can be added to any UIElement to specify the ArrowDownImage RenderDataCollection to use with that element while rendering.
        /// </summary>
        /// <param name="element">The element to set the arrow down image on.</param>
        /// <param name="value">The image to set.</param>
        public static void SetArrowDownImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Null is accepted. The change callback is the same one used by the other five image
            // properties.
            element.SetValue(ArrowDownImageProperty, value);
        }
    }
}
