using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

#nullable enable

namespace NationalInstruments.Controls
{
    ///<summary>
    /// Provides methods to get and set render properties for LabVIEW NXG 2020 themes.
    /// </summary>
    public static class LVSelectorRenderProperties
    {
        ///<summary>
        /// Specifies the value for the left DropDown Button Background Image.
        ///</summary>
        public static readonly DependencyProperty LeftDropDownButtonBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "LeftDropDownButtonBackgroundImage",
            typeof(RenderDataCollection),
            typeof(LVSelectorRenderProperties),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged)
        );

        ///<summary>
        /// Specifies the value for the right DropDown Button Background Image.
        ///</summary>
        public static readonly DependencyProperty RightDropDownButtonBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "RightDropDownButtonBackgroundImage",
            typeof(RenderDataCollection),
            typeof(LVSelectorRenderProperties),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged)
        );

        ///<summary>
        /// Specifies the value for the DropDown Button Background Image.
        ///</summary>
        public static readonly DependencyProperty DropDownButtonBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "DropDownButtonBackgroundImage",
            typeof(RenderDataCollection),
            typeof(LVSelectorRenderProperties),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged)
        );

        ///<summary>
        /// Specifies the value for the DropDown Button Image.
        ///</summary>
        public static readonly DependencyProperty DropDownButtonImageProperty = DependencyProperty.RegisterAttached(
            "DropDownButtonImage",
            typeof(RenderDataCollection),
            typeof(LVSelectorRenderProperties),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged)
        );

        ///<summary>
        /// Specifies the value for the DropDown Button Mouse Over Image.
        ///</summary>
        public static readonly DependencyProperty DropDownButtonMouseOverImageProperty = DependencyProperty.RegisterAttached(
            "DropDownButtonMouseOverImage",
            typeof(RenderDataCollection),
            typeof(LVSelectorRenderProperties),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged)
        );

        ///<summary>
        /// Specifies the value for the DropDown Button Pressed Image.
        ///</summary>
        public static readonly DependencyProperty DropDownButtonPressedImageProperty = DependencyProperty.RegisterAttached(
            "DropDownButtonPressedImage",
            typeof(RenderDataCollection),
            typeof(LVSelectorRenderProperties),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged)
        );

        ///<summary>
        /// Specifies the value for the left DropDown Popup Background Image.
        ///</summary>
        public static readonly DependencyProperty LeftDropDownPopupBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "LeftDropDownPopupBackgroundImage",
            typeof(RenderDataCollection),
            typeof(LVSelectorRenderProperties)
        );

        ///<summary>
        /// Specifies the value for the right DropDown Popup Background Image.
        ///</summary>
        public static readonly DependencyProperty RightDropDownPopupBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "RightDropDownPopupBackgroundImage",
            typeof(RenderDataCollection),
            typeof(LVSelectorRenderProperties)
        );

        ///<summary>
        /// Specifies the value for the DropDown Popup Background Image.
        ///</summary>
        public static readonly DependencyProperty DropDownPopupBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "DropDownPopupBackgroundImage",
            typeof(RenderDataCollection),
            typeof(LVSelectorRenderProperties)
        );

        ///<summary>
        /// Specifies the value for the DropDown Item Mouse Over Image.
        ///</summary>
        public static readonly DependencyProperty DropDownItemMouseOverImageProperty = DependencyProperty.RegisterAttached(
            "DropDownItemMouseOverImage",
            typeof(RenderDataCollection),
            typeof(LVSelectorRenderProperties),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged)
        );

        ///<summary>
        /// Specifies the value for the Pressed DropDown Glyph Image.
        ///</summary>
        public static readonly DependencyProperty PressedDropDownGlyphImageProperty = DependencyProperty.RegisterAttached(
            "PressedDropDownGlyphImage",
            typeof(RenderDataCollection),
            typeof(LVSelectorRenderProperties),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged)
        );

        /// <summary>
        /// Specifies the value for the ErrorIcon Image.
        /// </summary>
        public static readonly DependencyProperty ErrorIconImageProperty = DependencyProperty.RegisterAttached(
            "ErrorIconImage",
            typeof(RenderDataCollection),
            typeof(LVSelectorRenderProperties),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged)
        );

        /// <summary>
        /// Specifies the value for the WarningIcon Image.
        /// </summary>
        public static readonly DependencyProperty WarningIconImageProperty = DependencyProperty.RegisterAttached(
            "WarningIconImage",
            typeof(RenderDataCollection),
            typeof(LVSelectorRenderProperties),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged)
        );

        /// <summary>
        /// Specifies the value for the InfoIcon Image.
        /// </summary>
        public static readonly DependencyProperty InfoIconImageProperty = DependencyProperty.RegisterAttached(
            "InfoIconImage",
            typeof(RenderDataCollection),
            typeof(LVSelectorRenderProperties),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged)
        );

        /// <summary>
        /// Gets the attached LeftDropDownButtonBackgroundImageProperty DependencyProperty Value.
        /// </summary>
        public static RenderDataCollection GetLeftDropDownButtonBackgroundImage(DependencyObject element)
        {
            // The element is checked before any read because GetValue on a null target would fail
            // with a less useful error; the guard names the parameter in the failure instead.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The cast never fails for a set value because the property is registered with type
            // RenderDataCollection; an unset property returns null, the registered default, so
            // callers must handle null.
            return (RenderDataCollection)element.GetValue(LeftDropDownButtonBackgroundImageProperty);
        }

        /// <summary>
        /// Sets LeftDropDownButtonBackgroundImageProperty DependencyProperty Value.
        /// </summary>
        public static void SetLeftDropDownButtonBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // Setting requires a non-null element for the same reason as reading. The value itself
            // may be null, which clears the image back to the default.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Because this property is registered with Inherits, a value set on a container flows
            // down to every descendant that has no local value. A change fires
            // HandleRenderImageChanged on each element that sees the new value.
            element.SetValue(LeftDropDownButtonBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the attached RightDropDownButtonBackgroundImageProperty DependencyProperty Value.
        /// </summary>
        public static RenderDataCollection GetRightDropDownButtonBackgroundImage(DependencyObject element)
        {
            // The same null guard as the other getters; all accessors in this class share the
            // pattern so that XAML and code reach the property the same way.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Null comes back when neither this element nor any ancestor has set the image,
            // because the property inherits.
            return (RenderDataCollection)element.GetValue(RightDropDownButtonBackgroundImageProperty);
        }

        /// <summary>
        /// Sets RightDropDownButtonBackgroundImageProperty DependencyProperty Value.
        /// </summary>
        public static void SetRightDropDownButtonBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // A theme can set this once at a high level in the tree; descendants pick it up
            // through inheritance unless they set a local value.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Changing this value raises the shared render-image change handler, so the control
            // redraws without further calls.
            element.SetValue(RightDropDownButtonBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the attached DropDownButtonBackgroundImageProperty DependencyProperty Value.
        /// </summary>
        public static RenderDataCollection GetDropDownButtonBackgroundImage(DependencyObject element)
        {
            // The same null guard as the other getters in this class.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The result is inherited from ancestors when there is no local value, or null when
            // none is set anywhere.
            return (RenderDataCollection)element.GetValue(DropDownButtonBackgroundImageProperty);
        }

        /// <summary>
        /// Sets DropDownButtonBackgroundImageProperty DependencyProperty Value.
        /// </summary>
        public static void SetDropDownButtonBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // The element must not be null; the value may be null, which removes the local image.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // This property is inherited and notifies
            // CommonRenderProperties.HandleRenderImageChanged on change.
            element.SetValue(DropDownButtonBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the attached DropDownButtonImageProperty DependencyProperty Value.
        /// </summary>
        public static RenderDataCollection GetDropDownButtonImage(DependencyObject element)
        {
            // The same null guard as the other getters in this class.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The result may be null when no theme has supplied this image.
            return (RenderDataCollection)element.GetValue(DropDownButtonImageProperty);
        }

        /// <summary>
        /// Sets DropDownButtonImageProperty DependencyProperty Value.
        /// </summary>
        public static void SetDropDownButtonImage(DependencyObject element, RenderDataCollection value)
        {
            // The element must not be null; the value may be null.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // This property is inherited and raises the shared render-image change handler.
            element.SetValue(DropDownButtonImageProperty, value);
        }

        /// <summary>
        /// Gets the attached DropDownButtonMouseOverImageProperty DependencyProperty Value.
        /// </summary>
        public static RenderDataCollection GetDropDownButtonMouseOverImage(DependencyObject element)
        {
            // The same null guard as the other getters in this class.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The result may be null when no theme has supplied the mouse-over image.
            return (RenderDataCollection)element.GetValue(DropDownButtonMouseOverImageProperty);
        }

        /// <summary>
        /// Sets DropDownButtonMouseOverImageProperty DependencyProperty Value.
        /// </summary>
        public static void SetDropDownButtonMouseOverImage(DependencyObject element, RenderDataCollection value)
        {
            // The element must not be null; the value may be null.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // This property is inherited and raises the shared render-image change handler.
            element.SetValue(DropDownButtonMouseOverImageProperty, value);
        }

        /// <summary>
        /// Gets the attached DropDownButtonPressedImageProperty DependencyProperty Value.
        /// </summary>
        public static RenderDataCollection GetDropDownButtonPressedImage(DependencyObject element)
        {
            // The same null guard as the other getters in this class.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The result may be null when no pressed image is supplied.
            return (RenderDataCollection)element.GetValue(DropDownButtonPressedImageProperty);
        }

        /// <summary>
        /// Sets DropDownButtonPressedImageProperty DependencyProperty Value.
        /// </summary>
        public static void SetDropDownButtonPressedImage(DependencyObject element, RenderDataCollection value)
        {
            // The element must not be null; the value may be null.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // This property is inherited and raises the shared render-image change handler.
            element.SetValue(DropDownButtonPressedImageProperty, value);
        }

        /// <summary>
        /// Gets the attached LeftDropDownPopupBackgroundImageProperty DependencyProperty Value.
        /// </summary>
        public static RenderDataCollection GetLeftDropDownPopupBackgroundImage(DependencyObject element)
        {
            // Unlike the button images, this popup property is registered without metadata, so its
            // value does not inherit and has no change callback.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Only a value set directly on this element is returned; a value set on an ancestor is
            // not seen, and the result is null otherwise.
            return (RenderDataCollection)element.GetValue(LeftDropDownPopupBackgroundImageProperty);
        }

        /// <summary>
        /// Sets LeftDropDownPopupBackgroundImageProperty DependencyProperty Value.
        /// </summary>
        public static void SetLeftDropDownPopupBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // The element must not be null; the value may be null.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Because there is no change callback, setting this does not itself trigger the
            // render-image handler; consumers read the value when they need it.
            element.SetValue(LeftDropDownPopupBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the attached RightDropDownPopupBackgroundImageProperty DependencyProperty Value.
        /// </summary>
        public static RenderDataCollection GetRightDropDownPopupBackgroundImage(DependencyObject element)
        {
            // This popup property is not inherited, like the left popup image.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Only a local value is returned; otherwise the result is null.
            return (RenderDataCollection)element.GetValue(RightDropDownPopupBackgroundImageProperty);
        }

        /// <summary>
        /// Sets RightDropDownPopupBackgroundImageProperty DependencyProperty Value.
        /// </summary>
        public static void SetRightDropDownPopupBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // The element must not be null; the value may be null.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Setting this does not invoke the render-image change handler.
            element.SetValue(RightDropDownPopupBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the attached DropDownPopupBackgroundImageProperty DependencyProperty Value.
        /// </summary>
        public static RenderDataCollection GetDropDownPopupBackgroundImage(DependencyObject element)
        {
            // This popup property is not inherited, like the other popup background images.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Only a local value is returned; otherwise the result is null.
            return (RenderDataCollection)element.GetValue(DropDownPopupBackgroundImageProperty);
        }

        /// <summary>
        /// Sets DropDownPopupBackgroundImageProperty DependencyProperty Value.
        /// </summary>
        public static void SetDropDownPopupBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // The element must not be null; the value may be null.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Setting this does not invoke the render-image change handler.
            element.SetValue(DropDownPopupBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the attached DropDownItemMouseOverImageProperty DependencyProperty Value.
        /// </summary>
        public static RenderDataCollection GetDropDownItemMouseOverImage(DependencyObject element)
        {
            // The same null guard as the other getters in this class.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // This item image is inherited, so a single value set on the selector reaches every
            // drop-down item beneath it.
            return (RenderDataCollection)element.GetValue(DropDownItemMouseOverImageProperty);
        }

        /// <summary>
        /// Sets DropDownItemMouseOverImageProperty DependencyProperty Value.
        /// </summary>
        public static void SetDropDownItemMouseOverImage(DependencyObject element, RenderDataCollection value)
        {
            // The element must not be null; the value may be null.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // This property is inherited and raises the shared render-image change handler.
            element.SetValue(DropDownItemMouseOverImageProperty, value);
        }

        /// <summary>
        /// Gets the attached PressedDropDownGlyphImageProperty DependencyProperty Value.
        /// </summary>
        public static RenderDataCollection GetPressedDropDownGlyphImage(DependencyObject element)
        {
            // The same null guard as the other getters in this class.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The result may be null when no pressed glyph image is supplied.
            return (RenderDataCollection)element.GetValue(PressedDropDownGlyphImageProperty);
        }

        /// <summary>
        /// Sets PressedDropDownGlyphImageProperty DependencyProperty Value.
        /// </summary>
        public static void SetPressedDropDownGlyphImage(DependencyObject element, RenderDataCollection value)
        {
            // The element must not be null; the value may be null.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // This property is inherited and raises the shared render-image change handler.
            element.SetValue(PressedDropDownGlyphImageProperty, value);
        }

        /// <summary>
        /// Gets the attached ErrorIconImageProperty DependencyProperty Value.
        /// </summary>
        public static RenderDataCollection GetErrorIconImage(DependencyObject element)
        {
            // The same null guard as the other getters in this class.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // This status icon is inherited like the button images, so one theme value covers the
            // whole subtree.
            return (RenderDataCollection)element.GetValue(ErrorIconImageProperty);
        }

        /// <summary>
        /// Sets ErrorIconImageProperty DependencyProperty Value.
        /// </summary>
        public static void SetErrorIconImage(DependencyObject element, RenderDataCollection value)
        {
            // The element must not be null; the value may be null.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // This property is inherited and raises the shared render-image change handler.
            element.SetValue(ErrorIconImageProperty, value);
        }

        /// <summary>
        /// Gets the attached WarningIconImageProperty DependencyProperty Value.
        /// </summary>
        public static RenderDataCollection GetWarningIconImage(DependencyObject element)
        {
            // The same null guard as the other getters in this class.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The result may be null when no warning icon is supplied.
            return (RenderDataCollection)element.GetValue(WarningIconImageProperty);
        }

        /// <summary>
        /// Sets WarningIconImageProperty DependencyProperty Value.
        /// </summary>
        public static void SetWarningIconImage(DependencyObject element, RenderDataCollection value)
        {
            // The element must not be null; the value may be null.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // This property is inherited and raises the shared render-image change handler.
            element.SetValue(WarningIconImageProperty, value);
        }

        /// <summary>
        /// Gets the attached InfoIconImageProperty DependencyProperty Value.
        /// </summary>
        public static RenderDataCollection GetInfoIconImage(DependencyObject element)
        {
            // The same null guard as the other getters in this class.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The result may be null when no info icon is supplied.
            return (RenderDataCollection)element.GetValue(InfoIconImageProperty);
        }

        /// <summary>
        /// Sets InfoIconImageProperty DependencyProperty Value.
        /// </summary>
        public static void SetInfoIconImage(DependencyObject element, RenderDataCollection value)
        {
            // The element must not be null; the value may be null.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // This property is inherited and raises the shared render-image change handler.
            element.SetValue(InfoIconImageProperty, value);
        }
    }
}
