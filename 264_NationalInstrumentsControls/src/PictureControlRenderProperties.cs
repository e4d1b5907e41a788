using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    using System.Diagnostics.CodeAnalysis;
    using System.Security;
    using System.Windows;

    using NationalInstruments.Restricted;

    /// <summary>
    /// Holds an attached property that carries render data for a transparent centre image.
    /// </summary>
    public static class PictureControlRenderProperties
    {
        public static readonly DependencyProperty TransparentCenterImageProperty;

        /// <summary>
        /// Retrieves the value of the TransparentCenterImage attached property.
        /// </summary>
        /// <param name="element">The UIElement to get the attached property from.</param>
        public static RenderDataCollection GetTransparentCenterImage(DependencyObject element)
        {
            // A null element is rejected before GetValue is called on it.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            return (RenderDataCollection)element.GetValue(TransparentCenterImageProperty);
        }

        /// <summary>
        /// Sets the value of the TransparentCenterImage attached property.
        /// </summary>
        /// <param name="element">The UIElement to set the attached property on.</param>
        /// <param name="value">The property value to set.</param>
        public static void SetTransparentCenterImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            element.SetValue(TransparentCenterImageProperty, value);
        }

        static PictureControlRenderProperties()
        {
            // Changes mark the element for re-rendering and are handled by the shared render-image
            // callback.
            TransparentCenterImageProperty = DependencyProperty.RegisterAttached(
                    "TransparentCenterImage", typeof(RenderDataCollection), typeof(PictureControlRenderProperties),
                    new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(CommonRenderProperties.HandleRenderImageChanged)));
        }
    }
}
