using System.Windows.Controls;
using System.Windows;
using NationalInstruments.Restricted;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Defines the images used to display the different states of a control.
    /// </summary>
    public static class CommonRenderProperties
    {
        /// <summary>
        /// Every image property is registered with AffectsRender and the same change callback. WPF
        /// therefore invalidates the render of framework elements, and the callback also links the
        /// new collection to the control's colour table. A new image property should follow the
        /// same pattern, or its colours will not resolve against the control.
        /// </summary>
        static CommonRenderProperties()
        {
            // The registration name must match the Get and Set accessor names without their
            // prefix, which is "BackgroundImage" here. The XAML attached-property syntax resolves
            // the accessors by that name.
            BackgroundImageProperty = DependencyProperty.RegisterAttached(
                "BackgroundImage",
                typeof(RenderDataCollection),
                typeof(CommonRenderProperties),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(HandleRenderImageChanged)));

            ForegroundImageProperty = DependencyProperty.RegisterAttached(
                "ForegroundImage",
                typeof(RenderDataCollection),
                typeof(CommonRenderProperties),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(HandleRenderImageChanged)));

            MouseOverBackgroundImageProperty = DependencyProperty.RegisterAttached(
                "MouseOverBackgroundImage",
                typeof(RenderDataCollection),
                typeof(CommonRenderProperties),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(HandleRenderImageChanged)));

            MouseOverImageProperty = DependencyProperty.RegisterAttached(
                "MouseOverImage",
                typeof(RenderDataCollection),
                typeof(CommonRenderProperties),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(HandleRenderImageChanged)));

            PressedImageProperty = DependencyProperty.RegisterAttached(
                "PressedImage",
                typeof(RenderDataCollection),
                typeof(CommonRenderProperties),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(HandleRenderImageChanged)));

            FocusedImageProperty = DependencyProperty.RegisterAttached(
                "FocusedImage",
                typeof(RenderDataCollection),
                typeof(CommonRenderProperties),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(HandleRenderImageChanged)));

            DisabledImageProperty = DependencyProperty.RegisterAttached(
                "DisabledImage",
                typeof(RenderDataCollection),
                typeof(CommonRenderProperties),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(HandleRenderImageChanged)));

            ContentPlaceholderImageProperty = DependencyProperty.RegisterAttached(
                "ContentPlaceholderImage",
                typeof(RenderDataCollection),
                typeof(CommonRenderProperties),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(HandleRenderImageChanged)));

            // The horizontal and vertical placeholder images are separate properties from
            // ContentPlaceholderImage. Each one gets its own change callback and colour resolver.
            HorizontalOrientationContentPlaceholderImageProperty = DependencyProperty.RegisterAttached(
                "HorizontalOrientationContentPlaceholderImage",
                typeof(RenderDataCollection),
                typeof(CommonRenderProperties),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(HandleRenderImageChanged)));

            VerticalOrientationContentPlaceholderImageProperty = DependencyProperty.RegisterAttached(
                "VerticalOrientationContentPlaceholderImage",
                typeof(RenderDataCollection),
                typeof(CommonRenderProperties),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(HandleRenderImageChanged)));

            // The vertical and horizontal background images are separate properties from
            // BackgroundImage, and they are handled by the same shared callback.
            VerticalBackgroundImageProperty = DependencyProperty.RegisterAttached(
                "VerticalBackgroundImage",
                typeof(RenderDataCollection),
                typeof(CommonRenderProperties),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(HandleRenderImageChanged)));

            HorizontalBackgroundImageProperty = DependencyProperty.RegisterAttached(
                "HorizontalBackgroundImage",
                typeof(RenderDataCollection),
                typeof(CommonRenderProperties),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(HandleRenderImageChanged)));

            // The design properties have AffectsRender but no change callback. Setting them
            // triggers a render pass, but no colour resolver is assigned, because they do not hold
            // RenderDataCollection values.
            ControlDesignsProperty = DependencyProperty.RegisterAttached(
                "ControlDesigns",
                typeof(ControlDesign[]),
                typeof(CommonRenderProperties),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender));

            // This property holds one design, and the property above holds an array of designs.
            // The two are registered separately and are not kept in step with each other here.
            ControlDesignProperty = DependencyProperty.RegisterAttached(
                "ControlDesign",
                typeof(ControlDesign),
                typeof(CommonRenderProperties),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender));
        }

        /// <summary>
        /// Identifies the <see cref="BackgroundImageProperty" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty BackgroundImageProperty;

        /// <summary>
        /// Identifies the <see cref="ForegroundImageProperty" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty ForegroundImageProperty;

        /// <summary>
        /// Identifies the <see cref="MouseOverBackgroundImageProperty" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty MouseOverBackgroundImageProperty;

        /// <summary>
        /// Identifies the <see cref="MouseOverImageProperty" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty MouseOverImageProperty;

        /// <summary>
        /// Identifies the <see cref="PressedImageProperty" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty PressedImageProperty;

        /// <summary>
        /// Identifies the <see cref="FocusedImageProperty" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty FocusedImageProperty;

        /// <summary>
        /// Identifies the <see cref="DisabledImageProperty" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty DisabledImageProperty;

        /// <summary>
        /// Identifies the <see cref="ContentPlaceholderImageProperty" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty ContentPlaceholderImageProperty;

        /// <summary>
        /// Identifies the <see cref="HorizontalOrientationContentPlaceholderImageProperty" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalOrientationContentPlaceholderImageProperty;

        /// <summary>
        /// Identifies the <see cref="VerticalOrientationContentPlaceholderImageProperty" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalOrientationContentPlaceholderImageProperty;

        /// <summary>
        /// Identifies the <see cref="VerticalBackgroundImageProperty" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalBackgroundImageProperty;

        /// <summary>
        /// Identifies the <see cref="HorizontalBackgroundImageProperty" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalBackgroundImageProperty;

        /// <summary>
        /// Identifies the <see cref="ControlDesignsProperty" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty ControlDesignsProperty;

        /// <summary>
        /// Identifies the <see cref="ControlDesignProperty" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty ControlDesignProperty;

        /// <summary>
        /// Gets the value of the specified, attached <see cref="CommonRenderProperties.BackgroundImageProperty" /> dependency 
        /// property.
        /// </summary>
        /// <param name="element">The element from which the property value is read.</param>
        /// <returns>The value of the specified dependency property.</returns>
        public static RenderDataCollection GetBackgroundImage(DependencyObject element)
        {
            // A null element is rejected before GetValue is called, so the caller gets a parameter
            // validation error naming "element" rather than a null reference error.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // The cast assumes the stored value is a RenderDataCollection or null. The registered
            // property type makes WPF reject values of any other type when they are set.
            return (RenderDataCollection)element.GetValue(BackgroundImageProperty);
        }

        /// <summary>
        /// Sets the value of the specified <see cref="CommonRenderProperties.BackgroundImageProperty" /> dependency property.
        /// </summary>
        /// <param name="element">The element to which the property value is written.</param>
        /// <param name="value">The new value of the specified dependency property.</param>
        public static void SetBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Null is an accepted value and clears the image. The change callback still runs and
            // redraws the control.
            element.SetValue(BackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the specified, attached <see cref="CommonRenderProperties.ForegroundImageProperty" /> dependency 
        /// property.
        /// </summary>
        /// <param name="element">The element from which the property value is read.</param>
        /// <returns>The value of the specified dependency property.</returns>
        public static RenderDataCollection GetForegroundImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(ForegroundImageProperty);
        }

        /// <summary>
        /// Sets the value of the specified <see cref="CommonRenderProperties.ForegroundImageProperty" /> dependency property.
        /// </summary>
        /// <param name="element">The element to which the property value is written.</param>
        /// <param name="value">The new value of the specified dependency property.</param>
        public static void SetForegroundImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(ForegroundImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the specified, attached <see cref="CommonRenderProperties.MouseOverBackgroundImageProperty" /> 
        /// dependency property.
        /// </summary>
        /// <param name="element">The element from which the property value is read.</param>
        /// <returns>The value of the specified dependency property.</returns>
        public static RenderDataCollection GetMouseOverBackgroundImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(MouseOverBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the value of the specified <see cref="CommonRenderProperties.MouseOverBackgroundImageProperty" /> 
        /// dependency property.
        /// </summary>
        /// <param name="element">The element to which the property value is written.</param>
        /// <param name="value">The new value of the specified dependency property.</param>
        public static void SetMouseOverBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(MouseOverBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the specified, attached <see cref="CommonRenderProperties.MouseOverImageProperty" /> dependency 
        /// property.
        /// </summary>
        /// <param name="element">The element from which the property value is read.</param>
        /// <returns>The value of the specified dependency property.</returns>
        public static RenderDataCollection GetMouseOverImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(MouseOverImageProperty);
        }

        /// <summary>
        /// Sets the value of the specified <see cref="CommonRenderProperties.MouseOverImageProperty" /> dependency property.
        /// </summary>
        /// <param name="element">The element to which the property value is written.</param>
        /// <param name="value">The new value of the specified dependency property.</param>
        public static void SetMouseOverImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(MouseOverImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the specified, attached <see cref="CommonRenderProperties.PressedImageProperty" /> dependency 
        /// property.
        /// </summary>
        /// <param name="element">The element from which the property value is read.</param>
        /// <returns>The value of the specified dependency property.</returns>
        public static RenderDataCollection GetPressedImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(PressedImageProperty);
        }

        /// <summary>
        /// Sets the value of the specified <see cref="CommonRenderProperties.PressedImageProperty" /> dependency property.
        /// </summary>
        /// <param name="element">The element to which the property value is written.</param>
        /// <param name="value">The new value of the specified dependency property.</param>
        public static void SetPressedImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(PressedImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the specified, attached <see cref="CommonRenderProperties.FocusedImageProperty" /> dependency 
        /// property.
        /// </summary>
        /// <param name="element">The element from which the property value is read.</param>
        /// <returns>The value of the specified dependency property.</returns>
        public static RenderDataCollection GetFocusedImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(FocusedImageProperty);
        }

        /// <summary>
        /// Sets the value of the specified <see cref="CommonRenderProperties.FocusedImageProperty" /> dependency property.
        /// </summary>
        /// <param name="element">The element to which the property value is written.</param>
        /// <param name="value">The new value of the specified dependency property.</param>
        public static void SetFocusedImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(FocusedImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the specified, attached <see cref="CommonRenderProperties.DisabledImageProperty" /> dependency 
        /// property.
        /// </summary>
        /// <param name="element">The element from which the property value is read.</param>
        /// <returns>The value of the specified dependency property.</returns>
        public static RenderDataCollection GetDisabledImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(DisabledImageProperty);
        }

        /// <summary>
        /// Sets the value of the specified <see cref="CommonRenderProperties.DisabledImageProperty" /> dependency property.
        /// </summary>
        /// <param name="element">The element to which the property value is written.</param>
        /// <param name="value">The new value of the specified dependency property.</param>
        public static void SetDisabledImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(DisabledImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the <see cref="CommonRenderProperties.ContentPlaceholderImageProperty" /> dependency property.
        /// </summary>
        /// <param name="element">The element from which the property value is read.</param>
        /// <returns>The value of the specified dependency property.</returns>
        public static RenderDataCollection GetContentPlaceholderImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(ContentPlaceholderImageProperty);
        }

        /// <summary>
        /// Sets the value of the specified <see cref="CommonRenderProperties.ContentPlaceholderImageProperty" /> 
        /// dependency property.
        /// </summary>
        /// <param name="element">The element to which the property value is written.</param>
        /// <param name="value">The new value of the specified dependency property.</param>
        public static void SetContentPlaceholderImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(ContentPlaceholderImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the  attached <see cref="CommonRenderProperties.HorizontalOrientationContentPlaceholderImageProperty" /> 
        /// dependency property.
        /// </summary>
        /// <param name="element">The element from which the property value is read.</param>
        /// <returns>The value of the specified dependency property.</returns>
        public static RenderDataCollection GetHorizontalOrientationContentPlaceholderImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(HorizontalOrientationContentPlaceholderImageProperty);
        }

        /// <summary>
        /// Sets the value of the specified <see cref="CommonRenderProperties.HorizontalOrientationContentPlaceholderImageProperty" />
        /// dependency property.
        /// </summary>
        /// <param name="element">The element to which the property value is written.</param>
        /// <param name="value">The new value of the specified dependency property.</param>
        public static void SetHorizontalOrientationContentPlaceholderImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(HorizontalOrientationContentPlaceholderImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the attached <see cref="CommonRenderProperties.VerticalOrientationContentPlaceholderImageProperty" /> 
        /// dependency property.
        /// </summary>
        /// <param name="element">The element from which the property value is read.</param>
        /// <returns>The value of the specified dependency property.</returns>
        public static RenderDataCollection GetVerticalOrientationContentPlaceholderImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(VerticalOrientationContentPlaceholderImageProperty);
        }

        /// <summary>
        /// Sets the value of the specified <see cref="CommonRenderProperties.VerticalOrientationContentPlaceholderImageProperty" />
        /// dependency property.
        /// </summary>
        /// <param name="element">The element to which the property value is written.</param>
        /// <param name="value">The new value of the specified dependency property.</param>
        public static void SetVerticalOrientationContentPlaceholderImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(VerticalOrientationContentPlaceholderImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the attached <see cref="CommonRenderProperties.VerticalBackgroundImageProperty" /> 
        /// dependency property.
        /// </summary>
        /// <param name="element">The element from which the property value is read.</param>
        /// <returns>The value of the specified dependency property.</returns>
        public static RenderDataCollection GetVerticalBackgroundImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(VerticalBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the value of the specified <see cref="CommonRenderProperties.VerticalBackgroundImageProperty" />
        /// dependency property.
        /// </summary>
        /// <param name="element">The element to which the property value is written.</param>
        /// <param name="value">The new value of the specified dependency property.</param>
        public static void SetVerticalBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(VerticalBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the attached <see cref="CommonRenderProperties.HorizontalBackgroundImageProperty" /> 
        /// dependency property.
        /// </summary>
        /// <param name="element">The element from which the property value is read.</param>
        /// <returns>The value of the specified dependency property.</returns>
        public static RenderDataCollection GetHorizontalBackgroundImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(HorizontalBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the value of the specified <see cref="CommonRenderProperties.HorizontalBackgroundImageProperty" />
        /// dependency property.
        /// </summary>
        /// <param name="element">The element to which the property value is written.</param>
        /// <param name="value">The new value of the specified dependency property.</param>
        public static void SetHorizontalBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(HorizontalBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the attached <see cref="CommonRenderProperties.ControlDesignsProperty" /> dependency property.
        /// </summary>
        /// <param name="element">The element from which the property value is read.</param>
        /// <returns>The value of the specified dependency property.</returns>
        public static ControlDesign[] GetControlDesigns(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // The array reference is returned as stored. Changing its elements in place does not
            // raise a property change, so no render invalidation follows.
            return (ControlDesign[])element.GetValue(ControlDesignsProperty);
        }

        /// <summary>
        /// Sets the value of the specified <see cref="CommonRenderProperties.ControlDesignsProperty" />
        /// dependency property.
        /// </summary>
        /// <param name="element">The element to which the property value is written.</param>
        /// <param name="value">The new value of the specified dependency property.</param>
        public static void SetControlDesigns(DependencyObject element, ControlDesign[] value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Only assigning a new array, or null, raises the property change that invalidates
            // rendering.
            element.SetValue(ControlDesignsProperty, value);
        }

        /// <summary>
        /// Gets the value of the attached <see cref="CommonRenderProperties.ControlDesignProperty" /> dependency property.
        /// </summary>
        /// <param name="element">The element from which the property value is read.</param>
        /// <returns>The value of the specified dependency property.</returns>
        public static ControlDesign GetControlDesign(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // The default value is null when no design has been set, so callers must handle null.
            return (ControlDesign)element.GetValue(ControlDesignProperty);
        }

        /// <summary>
        /// Sets the value of the specified <see cref="CommonRenderProperties.ControlDesignProperty" />
        /// dependency property.
        /// </summary>
        /// <param name="element">The element to which the property value is written.</param>
        /// <param name="value">The new value of the specified dependency property.</param>
        public static void SetControlDesign(DependencyObject element, ControlDesign value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(ControlDesignProperty, value);
        }

        /// <summary>
        /// Handles the <see cref="DependencyPropertyChangedEventHandler"/> of any of the render image properties.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The data for the event.</param>
        public static void HandleRenderImageChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a Control reacts here; the handler is attached through attached properties that
            // can be set on any DependencyObject, and other element types keep the value without a
            // redraw or a resolver.
            Control control = sender as Control;
            if (control != null)
            {
                // The redraw is requested before the new collection is examined, so clearing a
                // property to null still repaints the control without the old image.
                control.InvalidateVisual();
                // Only the new value is handled. A collection that was replaced keeps the colour
                // resolver it was given when it was assigned, and nothing here detaches it.
                RenderDataCollection rdc = e.NewValue as RenderDataCollection;
                // A null value, or a value that is not a RenderDataCollection, skips the colour
                // link but still gets the redraw above.
                if (rdc != null)
                    rdc.ColorResolver = new ColorTableColorResolver(control);
            }
        }

        /// <summary>
        /// Check if in InteractiveTemplateManager should render FastTemplate.
        /// </summary>
        /// <param name="control">The control that in InteractiveTemplateManager.</param>
        /// <returns>True if in InteractiveTemplateManager and not IsInInteractiveMode.</returns>
        public static bool ShouldRenderFastTemplate(this Control control)
        {
            // The manager is looked up through an attached property of
            // InteractiveTemplateBehavior. It is null when the control is not under such a
            // manager.
            var manager = InteractiveTemplateBehavior.GetInteractiveTemplateManager(control);
            // The fast template is used only while a manager exists and is not in interactive
            // mode. Without a manager this returns false, so the regular template renders.
            return manager != null && !manager.IsInInteractiveMode;
        }
    }
}
