using System.Windows;

using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Exposes the attached properties that, when attached to the LabVIEW styled ColorBox,
    /// add graphics to a RenderGraph so the ColorBox can be rendered in the LabVIEW style.
    /// </summary>
    public static class LVColorBoxRenderProperties
    {
        /// <summary>
        /// Identifies the DropDownButtonBackgroundImage dependency property.
        /// </summary>
        public static readonly DependencyProperty DropDownButtonBackgroundImageProperty =
            DependencyProperty.RegisterAttached(
                "DropDownButtonBackgroundImage",
                typeof(RenderDataCollection),
                typeof(LVColorBoxRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the DropDownButtonBackgroundImage that is visualized for a given context.
        /// </summary>
        /// <param name="element">The element to which the attached property is attached.</param>
        public static RenderDataCollection GetDropDownButtonBackgroundImage(DependencyObject element)
        {
            // The element must not be null because GetValue is called on it directly; the value
            // may be null, since the property defaults to null until an image collection is
            // attached.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (RenderDataCollection)element.GetValue(DropDownButtonBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the DropDownButtonBackgroundImage that is visualized for a given context.
        /// </summary>
        /// <param name="element">The element to which the attached property is attached.</param>
        /// <param name="value">The value to set.</param>
        public static void SetDropDownButtonBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // Setting null clears the image; through HandleRenderImageChanged and AffectsRender
            // the element redraws without it.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            element.SetValue(DropDownButtonBackgroundImageProperty, value);
        }

        /// <summary>
        /// Identifies the DropDownButtonImage dependency property.
        /// </summary>
        public static readonly DependencyProperty DropDownButtonImageProperty =
            DependencyProperty.RegisterAttached(
                "DropDownButtonImage",
                typeof(RenderDataCollection),
                typeof(LVColorBoxRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the DropDownButtonImage that is visualized for a given context.
        /// </summary>
        /// <param name="element">The element to which the attached property is attached.</param>
        public static RenderDataCollection GetDropDownButtonImage(DependencyObject element)
        {
            // Returns null until a style or template attaches an image collection for the
            // drop-down button.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (RenderDataCollection)element.GetValue(DropDownButtonImageProperty);
        }

        /// <summary>
        /// Sets the DropDownButtonImage that is visualized for a given context.
        /// </summary>
        /// <param name="element">The element to which the attached property is attached.</param>
        /// <param name="value">The value to set.</param>
        public static void SetDropDownButtonImage(DependencyObject element, RenderDataCollection value)
        {
            // AffectsRender makes WPF invalidate the element's rendering whenever this value
            // changes, so the new image shows without an explicit refresh.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            element.SetValue(DropDownButtonImageProperty, value);
        }

        /// <summary>
        /// Identifies the DropDownButtonMouseOverImage dependency property.
        /// </summary>
        public static readonly DependencyProperty DropDownButtonMouseOverImageProperty =
            DependencyProperty.RegisterAttached(
                "DropDownButtonMouseOverImage",
                typeof(RenderDataCollection),
                typeof(LVColorBoxRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the DropDownButtonMouseOverImage that is visualized for a given context.
        /// </summary>
        /// <param name="element">The element to which the attached property is attached.</param>
        public static RenderDataCollection GetDropDownButtonMouseOverImage(DependencyObject element)
        {
            // The mouse-over image is stored apart from the normal and pressed images so each
            // state can be swapped without touching the others.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (RenderDataCollection)element.GetValue(DropDownButtonMouseOverImageProperty);
        }

        /// <summary>
        /// Sets the DropDownButtonMouseOverImage that is visualized for a given context.
        /// </summary>
        /// <param name="element">The element to which the attached property is attached.</param>
        /// <param name="value">The value to set.</param>
        public static void SetDropDownButtonMouseOverImage(DependencyObject element, RenderDataCollection value)
        {
            // Like the other button images, a change here goes through HandleRenderImageChanged
            // and redraws the element.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            element.SetValue(DropDownButtonMouseOverImageProperty, value);
        }

        /// <summary>
        /// Identifies the DropDownButtonPressedImage dependency property.
        /// </summary>
        public static readonly DependencyProperty DropDownButtonPressedImageProperty =
            DependencyProperty.RegisterAttached(
                "DropDownButtonPressedImage",
                typeof(RenderDataCollection),
                typeof(LVColorBoxRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the DropDownButtonPressedImage that is visualized for a given context.
        /// </summary>
        /// <param name="element">The element to which the attached property is attached.</param>
        public static RenderDataCollection GetDropDownButtonPressedImage(DependencyObject element)
        {
            // Returns null when no pressed image has been attached.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (RenderDataCollection)element.GetValue(DropDownButtonPressedImageProperty);
        }

        /// <summary>
        /// Sets the DropDownButtonPressedImage that is visualized for a given context.
        /// </summary>
        /// <param name="element">The element to which the attached property is attached.</param>
        /// <param name="value">The value to set.</param>
        public static void SetDropDownButtonPressedImage(DependencyObject element, RenderDataCollection value)
        {
            // Setting the pressed image changes only this state; the normal and mouse-over images
            // keep their values.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            element.SetValue(DropDownButtonPressedImageProperty, value);
        }

        /// <summary>
        /// Identifies the DropDownPopupBackgroundImage dependency property.
        /// </summary>
        public static readonly DependencyProperty DropDownPopupBackgroundImageProperty =
            DependencyProperty.RegisterAttached(
                "DropDownPopupBackgroundImage",
                typeof(RenderDataCollection),
                typeof(LVColorBoxRenderProperties),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets the DropDownPopupBackgroundImage that is visualized for a given context.
        /// </summary>
        /// <param name="element">The element to which the attached property is attached.</param>
        public static RenderDataCollection GetDropDownPopupBackgroundImage(DependencyObject element)
        {
            // Unlike the other properties here, the popup background uses plain PropertyMetadata
            // with no change callback and no AffectsRender, so changing it does not by itself make
            // the element redraw.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (RenderDataCollection)element.GetValue(DropDownPopupBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the DropDownPopupBackgroundImage that is visualized for a given context.
        /// </summary>
        /// <param name="element">The element to which the attached property is attached.</param>
        /// <param name="value">The value to set.</param>
        public static void SetDropDownPopupBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // Because this property has no render handling, a new value shows only when something
            // else causes a redraw.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            element.SetValue(DropDownPopupBackgroundImageProperty, value);
        }

        /// <summary>
        /// Identifies the DropDownItemMouseOverImage dependency property.
        /// </summary>
        public static readonly DependencyProperty DropDownItemMouseOverImageProperty =
            DependencyProperty.RegisterAttached(
                "DropDownItemMouseOverImage",
                typeof(RenderDataCollection),
                typeof(LVColorBoxRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the DropDownItemMouseOverImage that is visualized for a given context.
        /// </summary>
        /// <param name="element">The element to which the attached property is attached.</param>
        public static RenderDataCollection GetDropDownItemMouseOverImage(DependencyObject element)
        {
            // Returns null until a mouse-over image for drop-down items is attached.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (RenderDataCollection)element.GetValue(DropDownItemMouseOverImageProperty);
        }

        /// <summary>
        /// Sets the DropDownItemMouseOverImage that is visualized for a given context.
        /// </summary>
        /// <param name="element">The element to which the attached property is attached.</param>
        /// <param name="value">The value to set.</param>
        public static void SetDropDownItemMouseOverImage(DependencyObject element, RenderDataCollection value)
        {
            // A change triggers HandleRenderImageChanged and a redraw, like the button images.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            element.SetValue(DropDownItemMouseOverImageProperty, value);
        }

        /// <summary>
        /// Identifies the PressedDropDownGlyphImage dependency property.
        /// </summary>
        public static readonly DependencyProperty PressedDropDownGlyphImageProperty =
            DependencyProperty.RegisterAttached(
                "PressedDropDownGlyphImage",
                typeof(RenderDataCollection),
                typeof(LVColorBoxRenderProperties),
                new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender,
                CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the PressedDropDownGlyphImage that is visualized for a given context.
        /// </summary>
        /// <param name="element">The element to which the attached property is attached.</param>
        public static RenderDataCollection GetPressedDropDownGlyphImage(DependencyObject element)
        {
            // Returns null when no pressed glyph image has been attached.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (RenderDataCollection)element.GetValue(PressedDropDownGlyphImageProperty);
        }

        /// <summary>
        /// Sets the PressedDropDownGlyphImage that is visualized for a given context.
        /// </summary>
        /// <param name="element">The element to which the attached property is attached.</param>
        /// <param name="value">The value to set.</param>
        public static void SetPressedDropDownGlyphImage(DependencyObject element, RenderDataCollection value)
        {
            // A change here invalidates rendering just as the other render images do.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            element.SetValue(PressedDropDownGlyphImageProperty, value);
        }

        /// <summary>
        /// Identifies the NoneLine dependency property.
        /// </summary>
        public static readonly DependencyProperty NoneLineProperty =
            DependencyProperty.RegisterAttached(
                "NoneLine",
                typeof(RenderDataCollection),
                typeof(LVColorBoxRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the NoneLine that is visualized for a given context.
        /// </summary>
        /// <param name="element">The element to which the attached property is attached.</param>
        public static RenderDataCollection GetNoneLine(DependencyObject element)
        {
            // Returns null until a NoneLine image collection is attached.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            return (RenderDataCollection)element.GetValue(NoneLineProperty);
        }

        /// <summary>
        /// Sets the NoneLine that is visualized for a given context.
        /// </summary>
        /// <param name="element">The element to which the attached property is attached.</param>
        /// <param name="value">The value to set.</param>
        public static void SetNoneLine(DependencyObject element, RenderDataCollection value)
        {
            // Passing null removes the NoneLine graphics and, through AffectsRender, redraws the
            // element.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            element.SetValue(NoneLineProperty, value);
        }
    }
}
