using NationalInstruments.Core;
using NationalInstruments.Restricted;
using System.Windows;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Holds the attached render-image properties for the IONameTextBox parts. Every property here
    /// is registered the same way, so a new one should copy that pattern: a RenderDataCollection
    /// type, a null default, the Inherits flag and the shared change handler.
    /// </summary>
    public static class IONameRenderProperties
    {
        /// <summary>
        /// The name string must match the GetButtonIcon and SetButtonIcon accessors, or XAML cannot
        /// resolve the attached property. With Inherits, a value set on an ancestor flows down to
        /// every descendant unless a closer element sets its own. The default is null, so an
        /// element with no value set anywhere above it reads null.
        /// </summary>
        public static readonly DependencyProperty ButtonIconProperty = DependencyProperty.RegisterAttached(
           "ButtonIcon", typeof(RenderDataCollection), typeof(IONameRenderProperties), new FrameworkPropertyMetadata(default(RenderDataCollection),
             FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Inherits a value from the nearest ancestor that sets one, and reads null when none does.
        /// HandleRenderImageChanged runs on each value change, including changes that arrive
        /// through inheritance.
        /// </summary>
        public static readonly DependencyProperty GlyphIconPlaceholderImageProperty = DependencyProperty.RegisterAttached(
        "GlyphIconPlaceholderImage", typeof(RenderDataCollection), typeof(IONameRenderProperties), new FrameworkPropertyMetadata(default(RenderDataCollection),
          FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Registered the same way as the glyph placeholder. The string must stay
        /// "LabelPlaceholderImage" to match its accessors.
        /// </summary>
        public static readonly DependencyProperty LabelPlaceholderImageProperty = DependencyProperty.RegisterAttached(
         "LabelPlaceholderImage", typeof(RenderDataCollection), typeof(IONameRenderProperties), new FrameworkPropertyMetadata(default(RenderDataCollection),
           FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Inherited, so one value set on a container themes every text box beneath it.
        /// HandleRenderImageChanged runs for each affected element.
        /// </summary>
        public static readonly DependencyProperty TextBoxBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "TextBoxBackgroundImage", typeof(RenderDataCollection), typeof(IONameRenderProperties), new FrameworkPropertyMetadata(default(RenderDataCollection),
              FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Registered the same way as the background image, with a null default and inheritance.
        /// </summary>
        public static readonly DependencyProperty TextBoxMouseOverBorderProperty = DependencyProperty.RegisterAttached(
            "TextBoxMouseOverBorder", typeof(RenderDataCollection), typeof(IONameRenderProperties), new FrameworkPropertyMetadata(default(RenderDataCollection),
             FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// The drop-down button has its own property, separate from the general
        /// ButtonBackgroundImage below. Setting one does not change the other.
        /// </summary>
        public static readonly DependencyProperty DropDownButtonBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "DropDownButtonBackgroundImage", typeof(RenderDataCollection), typeof(IONameRenderProperties), new FrameworkPropertyMetadata(default(RenderDataCollection),
             FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// This generic button background is a separate property from the drop-down, refresh,
        /// add-new and browse backgrounds. No value flows between them.
        /// </summary>
        public static readonly DependencyProperty ButtonBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "ButtonBackgroundImage", typeof(RenderDataCollection), typeof(IONameRenderProperties), new FrameworkPropertyMetadata(default(RenderDataCollection),
             FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Inherited, with a null default. The string must match the
        /// Get/SetRefreshButtonBackgroundImage accessors.
        /// </summary>
        public static readonly DependencyProperty RefreshButtonBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "RefreshButtonBackgroundImage", typeof(RenderDataCollection), typeof(IONameRenderProperties), new FrameworkPropertyMetadata(default(RenderDataCollection),
             FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Inherited, with a null default. The string must match the
        /// Get/SetAddNewButtonBackgroundImage accessors.
        /// </summary>
        public static readonly DependencyProperty AddNewButtonBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "AddNewButtonBackgroundImage", typeof(RenderDataCollection), typeof(IONameRenderProperties), new FrameworkPropertyMetadata(default(RenderDataCollection),
             FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Inherited, with a null default. The string must match the
        /// Get/SetBrowseButtonBackgroundImage accessors.
        /// </summary>
        public static readonly DependencyProperty BrowseButtonBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "BrowseButtonBackgroundImage", typeof(RenderDataCollection), typeof(IONameRenderProperties), new FrameworkPropertyMetadata(default(RenderDataCollection),
             FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// This is a single mouse-over image, not one per button kind. Every consumer that reads it
        /// sees the same inherited value.
        /// </summary>
        public static readonly DependencyProperty ButtonMouseOverImageProperty = DependencyProperty.RegisterAttached(
            "ButtonMouseOverImage", typeof(RenderDataCollection), typeof(IONameRenderProperties), new FrameworkPropertyMetadata(default(RenderDataCollection),
             FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// This is a single pressed-state image, shared the same way as the mouse-over image.
        /// </summary>
        public static readonly DependencyProperty ButtonPressedImageProperty = DependencyProperty.RegisterAttached(
            "ButtonPressedImage", typeof(RenderDataCollection), typeof(IONameRenderProperties), new FrameworkPropertyMetadata(default(RenderDataCollection),
             FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged));


        /// <summary>
        /// The button icon properties start here, separate from the background properties above.
        /// Each icon property has its own accessor pair, so names must stay in step.
        /// </summary>
        public static readonly DependencyProperty DropDownButtonImageProperty = DependencyProperty.RegisterAttached(
            "DropDownButtonImage", typeof(RenderDataCollection), typeof(IONameRenderProperties), new FrameworkPropertyMetadata(default(RenderDataCollection),
             FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Inherited, with a null default. HandleRenderImageChanged is the shared change callback.
        /// </summary>
        public static readonly DependencyProperty RefreshButtonImageProperty = DependencyProperty.RegisterAttached(
            "RefreshButtonImage", typeof(RenderDataCollection), typeof(IONameRenderProperties), new FrameworkPropertyMetadata(default(RenderDataCollection),
             FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Inherited, with a null default. HandleRenderImageChanged is the shared change callback.
        /// </summary>
        public static readonly DependencyProperty AddNewButtonImageProperty = DependencyProperty.RegisterAttached(
            "AddNewButtonImage", typeof(RenderDataCollection), typeof(IONameRenderProperties), new FrameworkPropertyMetadata(default(RenderDataCollection),
             FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Inherited, with a null default. HandleRenderImageChanged is the shared change callback.
        /// </summary>
        public static readonly DependencyProperty BrowseButtonImageProperty = DependencyProperty.RegisterAttached(
            "BrowseButtonImage", typeof(RenderDataCollection), typeof(IONameRenderProperties), new FrameworkPropertyMetadata(default(RenderDataCollection),
             FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Inherited, with a null default. This property is separate from the glyph placeholder
        /// image.
        /// </summary>
        public static readonly DependencyProperty DefaultGlyphImageProperty = DependencyProperty.RegisterAttached(
            "DefaultGlyphImage", typeof(RenderDataCollection), typeof(IONameRenderProperties), new FrameworkPropertyMetadata(default(RenderDataCollection),
             FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Inherited, with a null default. The error and warning icons are independent properties.
        /// </summary>
        public static readonly DependencyProperty ErrorIconImageProperty = DependencyProperty.RegisterAttached(
            "ErrorIconImage", typeof(RenderDataCollection), typeof(IONameRenderProperties), new FrameworkPropertyMetadata(default(RenderDataCollection),
             FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Inherited, with a null default. The string must match the Get/SetWarningIconImage
        /// accessors.
        /// </summary>
        public static readonly DependencyProperty WarningIconImageProperty = DependencyProperty.RegisterAttached(
            "WarningIconImage", typeof(RenderDataCollection), typeof(IONameRenderProperties), new FrameworkPropertyMetadata(default(RenderDataCollection),
             FrameworkPropertyMetadataOptions.Inherits, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the icon for the button.
        /// </summary>
        /// <param name="element"> The <see cref="DependencyObject"/> that provides the <see cref="DependencyProperty"/> value.</param>
        /// <returns>Icon for the button</returns>
        public static RenderDataCollection GetButtonIcon(DependencyObject element)
        {
            // The element is guarded before it is used, and every accessor below repeats this
            // check. The parameter name "element" passed to GuardParam must match the real
            // parameter name.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // GetValue returns object, and the cast holds because the property is registered with
            // type RenderDataCollection. The result may be null when nothing is set on the element
            // or inherited from its ancestors.
            return (RenderDataCollection)element.GetValue(ButtonIconProperty);
        }

        /// <summary>
        /// Sets the icon for the button.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> creating the <see cref="DependencyProperty"/>.</param>
        /// <param name="value">The <see cref="RenderDataCollection"/> that the value will be set on.</param>
        public static void SetButtonIcon(DependencyObject element, RenderDataCollection value)
        {
            // The element is guarded before SetValue is called. The value itself is not checked,
            // so null may be stored.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // A local value set here overrides any inherited value for this element and its
            // descendants. If the value differs, HandleRenderImageChanged runs.
            element.SetValue(ButtonIconProperty, value);
        }

        /// <summary>
        /// Gets the icon for the Glyph Placeholder.
        /// </summary>
        /// <param name="element"> The <see cref="DependencyObject"/> that provides the <see cref="DependencyProperty"/> value.</param>
        /// <returns>Icon for the glyph placeholder</returns>
        public static RenderDataCollection GetGlyphIconPlaceholderImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(GlyphIconPlaceholderImageProperty);
        }

        /// <summary>
        /// Sets the icon for the Glyph Placeholder.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> creating the <see cref="DependencyProperty"/>.</param>
        /// <param name="value">The <see cref="RenderDataCollection"/> that the value will be set on.</param>
        public static void SetGlyphIconPlaceholderImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(GlyphIconPlaceholderImageProperty, value);
        }

        /// <summary>
        /// Gets the icon for the Label Placeholder.
        /// </summary>
        /// <param name="element"> The <see cref="DependencyObject"/> that provides the <see cref="DependencyProperty"/> value.</param>
        /// <returns>Icon for the label placeholder</returns>
        public static RenderDataCollection GetLabelPlaceholderImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(LabelPlaceholderImageProperty);
        }

        /// <summary>
        /// Sets the icon for the Label Placeholder.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> creating the <see cref="DependencyProperty"/>.</param>
        /// <param name="value">The <see cref="RenderDataCollection"/> that the value will be set on.</param>
        public static void SetLabelPlaceholderImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(LabelPlaceholderImageProperty, value);
        }

        /// <summary>
        /// Gets the background image for the Text box.
        /// </summary>
        /// <param name="element"> The <see cref="DependencyObject"/> that provides the <see cref="DependencyProperty"/> value.</param>
        /// <returns>Background image for the IONameTextBox</returns>
        public static RenderDataCollection GetTextBoxBackgroundImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(TextBoxBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the background image for the  Text box.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> creating the <see cref="DependencyProperty"/>.</param>
        ///<param name="value">The <see cref="RenderDataCollection"/> that the value will be set on.</param>
        public static void SetTextBoxBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(TextBoxBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets mouse over border for the text box.
        /// </summary>
        /// <param name="element"> The <see cref="DependencyObject"/> that provides the <see cref="DependencyProperty"/> value.</param>
        /// <returns>Mouse over border for the IONameTextBox</returns>
        public static RenderDataCollection GetTextBoxMouseOverBorder(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(TextBoxMouseOverBorderProperty);
        }

        /// <summary>
        /// Sets mouse over border for the text box.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> creating the <see cref="DependencyProperty"/>.</param>
        ///<param name="value">The <see cref="RenderDataCollection"/> that the value will be set on.</param>
        public static void SetTextBoxMouseOverBorder(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(TextBoxMouseOverBorderProperty, value);
        }

        /// <summary>
        /// Gets the background image of the drop down button.
        /// </summary>
        /// <param name="element"> The <see cref="DependencyObject"/> that provides the <see cref="DependencyProperty"/> value.</param>
        /// <returns>Background image for the drop down button</returns>
        public static RenderDataCollection GetDropDownButtonBackgroundImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(DropDownButtonBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the background image of the drop down button.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> creating the <see cref="DependencyProperty"/>.</param>
        ///<param name="value">The <see cref="RenderDataCollection"/> that the value will be set on.</param>
        public static void SetDropDownButtonBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(DropDownButtonBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the background image of the button.
        /// </summary>
        /// <param name="element"> The <see cref="DependencyObject"/> that provides the <see cref="DependencyProperty"/> value.</param>
        /// <returns>Background image for the button</returns>
        public static RenderDataCollection GetButtonBackgroundImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(ButtonBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the background image of the button.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> creating the <see cref="DependencyProperty"/>.</param>
        ///<param name="value">The <see cref="RenderDataCollection"/> that the value will be set on.</param>
        public static void SetButtonBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(ButtonBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the background image for the refresh button.
        /// </summary>
        /// <param name="element"> The <see cref="DependencyObject"/> that provides the <see cref="DependencyProperty"/> value.</param>
        /// <returns>Background image for the refresh button</returns>
        public static RenderDataCollection GetRefreshButtonBackgroundImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(RefreshButtonBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the background image for the refresh button.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> creating the <see cref="DependencyProperty"/>.</param>
        ///<param name="value">The <see cref="RenderDataCollection"/> that the value will be set on.</param>
        public static void SetRefreshButtonBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(RefreshButtonBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the background image for the add new button.
        /// </summary>
        /// <param name="element"> The <see cref="DependencyObject"/> that provides the <see cref="DependencyProperty"/> value.</param>
        /// <returns>Background image for the add new button</returns>
        public static RenderDataCollection GetAddNewButtonBackgroundImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(AddNewButtonBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the background image for the add new button.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> creating the <see cref="DependencyProperty"/>.</param>
        ///<param name="value">The <see cref="RenderDataCollection"/> that the value will be set on.</param>
        public static void SetAddNewButtonBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(AddNewButtonBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the background image of the browse button.
        /// </summary>
        /// <param name="element"> The <see cref="DependencyObject"/> that provides the <see cref="DependencyProperty"/> value.</param>
        /// <returns>Background for the browse button</returns>
        public static RenderDataCollection GetBrowseButtonBackgroundImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(BrowseButtonBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the background image for the browse button.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> creating the <see cref="DependencyProperty"/>.</param>
        ///<param name="value">The <see cref="RenderDataCollection"/> that the value will be set on.</param>
        public static void SetBrowseButtonBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(BrowseButtonBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the mouse over border image for the button.
        /// </summary>
        /// <param name="element"> The <see cref="DependencyObject"/> that provides the <see cref="DependencyProperty"/> value.</param>
        /// <returns>Mouse over image for the button</returns>
        public static RenderDataCollection GetButtonMouseOverImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(ButtonMouseOverImageProperty);
        }

        /// <summary>
        /// Sets the mouse over border image for the button.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> creating the <see cref="DependencyProperty"/>.</param>
        ///<param name="value">The <see cref="RenderDataCollection"/> that the value will be set on.</param>
        public static void SetButtonMouseOverImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(ButtonMouseOverImageProperty, value);
        }

        /// <summary>
        /// Gets the background image for a pressed button.
        /// </summary>
        /// <param name="element"> The <see cref="DependencyObject"/> that provides the <see cref="DependencyProperty"/> value.</param>
        /// <returns>Background image for the pressed button</returns>
        public static RenderDataCollection GetButtonPressedImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(ButtonPressedImageProperty);
        }

        /// <summary>
        /// Sets the background image for a pressed button.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> creating the <see cref="DependencyProperty"/>.</param>
        ///<param name="value">The <see cref="RenderDataCollection"/> that the value will be set on.</param>
        public static void SetButtonPressedImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(ButtonPressedImageProperty, value);
        }

        /// <summary>
        /// Gets the icon of the drop down button.
        /// </summary>
        /// <param name="element"> The <see cref="DependencyObject"/> that provides the <see cref="DependencyProperty"/> value.</param>
        /// <returns>Icon for the drop down button</returns>
        public static RenderDataCollection GetDropDownButtonImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(DropDownButtonImageProperty);
        }

        /// <summary>
        /// Sets the icon of the drop down button.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> creating the <see cref="DependencyProperty"/>.</param>
        ///<param name="value">The <see cref="RenderDataCollection"/> that the value will be set on.</param>
        public static void SetDropDownButtonImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(DropDownButtonImageProperty, value);
        }

        /// <summary>
        /// Gets the icon for the refresh button.
        /// </summary>
        /// <param name="element"> The <see cref="DependencyObject"/> that provides the <see cref="DependencyProperty"/> value.</param>
        /// <returns>Icon for the refresh button</returns>
        public static RenderDataCollection GetRefreshButtonImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(RefreshButtonImageProperty);
        }

        /// <summary>
        /// Sets the icon for the refresh button.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> creating the <see cref="DependencyProperty"/>.</param>
        ///<param name="value">The <see cref="RenderDataCollection"/> that the value will be set on.</param>
        public static void SetRefreshButtonImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(RefreshButtonImageProperty, value);
        }

        /// <summary>
        /// Gets the icon for the add new button.
        /// </summary>
        /// <param name="element"> The <see cref="DependencyObject"/> that provides the <see cref="DependencyProperty"/> value.</param>
        /// <returns>Icon for the add new button</returns>
        public static RenderDataCollection GetAddNewButtonImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(AddNewButtonImageProperty);
        }

        /// <summary>
        /// Sets the icon for the add new button.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> creating the <see cref="DependencyProperty"/>.</param>
        ///<param name="value">The <see cref="RenderDataCollection"/> that the value will be set on.</param>
        public static void SetAddNewButtonImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(AddNewButtonImageProperty, value);
        }

        /// <summary>
        /// Gets the icon of the browse button.
        /// </summary>
        /// <param name="element"> The <see cref="DependencyObject"/> that provides the <see cref="DependencyProperty"/> value.</param>
        /// <returns>Icon for the browse button</returns>
        public static RenderDataCollection GetBrowseButtonImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(BrowseButtonImageProperty);
        }

        /// <summary>
        /// Sets the icon of the browse button.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> creating the <see cref="DependencyProperty"/>.</param>
        ///<param name="value">The <see cref="RenderDataCollection"/> that the value will be set on.</param>
        public static void SetBrowseButtonImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(BrowseButtonImageProperty, value);
        }

        /// <summary>
        /// Gets the default glyph image for the button.
        /// </summary>
        /// <param name="element"> The <see cref="DependencyObject"/> that provides the <see cref="DependencyProperty"/> value.</param>
        /// <returns>The default glyph image</returns>
        public static RenderDataCollection GetDefaultGlyphImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(DefaultGlyphImageProperty);
        }

        /// <summary>
        /// Sets the default glyph image for the button.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> creating the <see cref="DependencyProperty"/>.</param>
        ///<param name="value">The <see cref="RenderDataCollection"/> that the value will be set on.</param>
        public static void SetDefaultGlyphImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(DefaultGlyphImageProperty, value);
        }

        /// <summary>
        /// Gets the icon for the error icon.
        /// </summary>
        /// <param name="element"> The <see cref="DependencyObject"/> that provides the <see cref="DependencyProperty"/> value.</param>
        /// <returns>The icon image for the error icon</returns>
        public static RenderDataCollection GetErrorIconImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(ErrorIconImageProperty);
        }

        /// <summary>
        /// Sets the icon for the error icon.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> creating the <see cref="DependencyProperty"/>.</param>
        ///<param name="value">The <see cref="RenderDataCollection"/> that the value will be set on.</param>
        public static void SetErrorIconImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(ErrorIconImageProperty, value);
        }

        /// <summary>
        /// Gets the icon for the warning icon.
        /// </summary>
        /// <param name="element"> The <see cref="DependencyObject"/> that provides the <see cref="DependencyProperty"/> value.</param>
        /// <returns>The icon image for the warning icon</returns>
        public static RenderDataCollection GetWarningIconImage(DependencyObject element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(WarningIconImageProperty);
        }

        /// <summary>
        /// Sets the icon for the warning icon.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> creating the <see cref="DependencyProperty"/>.</param>
        ///<param name="value">The <see cref="RenderDataCollection"/> that the value will be set on.</param>
        public static void SetWarningIconImage(DependencyObject element, RenderDataCollection value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(WarningIconImageProperty, value);
        }
    }
}
