using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core.Platform;
using NationalInstruments.Core.Resources;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A custom message box window.
    /// </summary>
    public partial class NIMessageBoxWindow : BaseWindow, IComponentConnector
    {
        /// <summary>
        /// Value of binding path to bind <see cref="MessageTextMaxWidth"/> of this window.
        /// Value: System.Double, default: 400.
        /// </summary>
        public static readonly DependencyProperty MessageTextMaxWidthProperty
            = DependencyProperty.Register("MessageTextMaxWidth",
                typeof(double), typeof(NIMessageBoxWindow),
                new UIPropertyMetadata(400.0));

        /// <summary>
        /// Value of binding path to bind <see cref="MessageTextMinWidth"/> of this window.
        /// Value: System.Double, default: 0.
        /// </summary>
        public static readonly DependencyProperty MessageTextMinWidthProperty
            = DependencyProperty.Register("MessageTextMinWidth",
                typeof(double), typeof(NIMessageBoxWindow),
                new UIPropertyMetadata(0.0));

        /// <summary>
        /// Value of binding path to bind <see cref="MessageTextMaxHeight"/> of this window.
        /// Value: System.Double, default: 200.
        /// </summary>
        public static readonly DependencyProperty MessageTextMaxHeightProperty
            = DependencyProperty.Register("MessageTextMaxHeight",
                typeof(double), typeof(NIMessageBoxWindow),
                new UIPropertyMetadata(200.0));

        /// <summary>
        /// Value of binding path to bind <see cref="Caption"/> of this window.
        /// Value: System.String, default: Empty.
        /// </summary>
        public static readonly DependencyProperty CaptionProperty
            = DependencyProperty.Register("Caption",
                typeof(string), typeof(NIMessageBoxWindow),
                new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Value of binding path to bind <see cref="YesButtonText"/> of this window.
        /// Value: System.String, default: Yes.
        /// </summary>
        public static readonly DependencyProperty YesButtonTextProperty
            = DependencyProperty.Register("YesButtonText",
                typeof(string), typeof(NIMessageBoxWindow),
                new UIPropertyMetadata(LocalizedStrings.NIMessageBox_YesButton));

        /// <summary>
        /// Value of binding path to bind <see cref="YesButtonVisible"/> of this window.
        /// Value: System.Boolean, default: false.
        /// </summary>
        public static readonly DependencyProperty YesButtonVisibleProperty
            = DependencyProperty.Register("YesButtonVisible",
                typeof(bool), typeof(NIMessageBoxWindow),
                new UIPropertyMetadata(false));

        /// <summary>
        /// Value of binding path to bind <see cref="NoButtonText"/> of this window.
        /// Value: System.String, default: No.
        /// </summary>
        public static readonly DependencyProperty NoButtonTextProperty
            = DependencyProperty.Register("NoButtonText",
                typeof(string), typeof(NIMessageBoxWindow),
                new UIPropertyMetadata(LocalizedStrings.NIMessageBox_NoButton));

        /// <summary>
        /// Value of binding path to bind <see cref="NoButtonVisible"/> of this window.
        /// Value: System.Boolean, default: false.
        /// </summary>
        public static readonly DependencyProperty NoButtonVisibleProperty
            = DependencyProperty.Register("NoButtonVisible",
                typeof(bool), typeof(NIMessageBoxWindow),
                new UIPropertyMetadata(false));

        /// <summary>
        /// Value of binding path to bind <see cref="CancelButtonText"/> of this window.
        /// Value: System.String, default: Cancel.
        /// </summary>
        public static readonly DependencyProperty CancelButtonTextProperty
            = DependencyProperty.Register("CancelButtonText",
                typeof(string), typeof(NIMessageBoxWindow),
                new UIPropertyMetadata(LocalizedStrings.NIMessageBox_CancelButton));

        /// <summary>
        /// Value of binding path to bind <see cref="CancelButtonVisible"/> of this window.
        /// Value: System.Boolean, default: false.
        /// </summary>
        public static readonly DependencyProperty CancelButtonVisibleProperty
            = DependencyProperty.Register("CancelButtonVisible",
                typeof(bool), typeof(NIMessageBoxWindow),
                new UIPropertyMetadata(false));

        /// <summary>
        /// Value of binding path to bind <see cref="OkayButtonText"/> of this window.
        /// Value: System.String, default: OK.
        /// </summary>
        public static readonly DependencyProperty OkayButtonTextProperty
            = DependencyProperty.Register("OkayButtonText",
                typeof(string), typeof(NIMessageBoxWindow),
                new UIPropertyMetadata(LocalizedStrings.NIMessageBox_OkButton));

        /// <summary>
        /// Value of binding path to bind <see cref="OkayButtonVisible"/> of this window.
        /// Value: System.Boolean, default: false.
        /// </summary>
        public static readonly DependencyProperty OkayButtonVisibleProperty
            = DependencyProperty.Register("OkayButtonVisible",
                typeof(bool), typeof(NIMessageBoxWindow),
                new UIPropertyMetadata(false));

        /// <summary>
        /// Value of binding path to bind <see cref="CloseButtonText"/> of this window.
        /// Value: System.String, default: Close.
        /// </summary>
        public static readonly DependencyProperty CloseButtonTextProperty
            = DependencyProperty.Register("CloseButtonText",
                typeof(string), typeof(NIMessageBoxWindow),
                new UIPropertyMetadata(LocalizedStrings.NIMessageBox_CloseButton));

        /// <summary>
        /// Value of binding path to bind <see cref="CloseButtonVisible"/> of this window.
        /// Value: System.Boolean, default: false.
        /// </summary>
        public static readonly DependencyProperty CloseButtonVisibleProperty
            = DependencyProperty.Register("CloseButtonVisible",
                typeof(bool), typeof(NIMessageBoxWindow),
                new UIPropertyMetadata(false));

        /// <summary>
        /// Value of binding path to bind the image of <see cref="StandardIcon"/> of this window.
        /// Value: System.Windows.Media.ImageSource, default: null.
        /// </summary>
        public static readonly DependencyProperty StandardIconProperty
            = DependencyProperty.Register("StandardIcon",
                typeof(ImageSource), typeof(NIMessageBoxWindow),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender, OnStandardIconChanged));

        /// <summary>
        /// Kept in step with the text block's inlines by the MessageBoxText setter. Before the
        /// template loads, the block is null and only this field changes. FinalizeDymanicLayout
        /// then applies it.
        /// </summary>
        private string _messageBoxText;
        /// <summary>
        /// The enum value is the source of truth. StandardIconProperty only holds the image
        /// resolved from it, which is null for None and Custom.
        /// </summary>
        private NIMessageBoxImage _standardIcon;
        private ImageSource _customImage;
        private NIMessageBoxModes _mode;
        /// <summary>
        /// Stays null until SetDoNotShowKey gets a non-null qualifier and a non-blank key. While it
        /// is null, nothing is saved or looked up, and the "do not show" check box stays hidden.
        /// </summary>
        private string _doNotShowKey;

        /// <summary>
        /// Initializes a new instance of the <see cref="NIMessageBoxWindow"/> class.
        /// </summary>
        public NIMessageBoxWindow()
            : this(null, string.Empty, string.Empty, NIMessageBoxButton.Close)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NIMessageBoxWindow"/> class: a message with an OK button and no
        /// caption.
        /// </summary>
        /// <param name="owner">The window that owns this window.</param>
        /// <param name="messageBoxText">The message box text.</param>
        public NIMessageBoxWindow(Window owner, string messageBoxText)
            : this(owner, string.Empty, messageBoxText, NIMessageBoxButton.OK)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NIMessageBoxWindow"/> class.
        /// </summary>
        /// <param name="owner">The window that owns this window.</param>
        /// <param name="caption">The message box caption.</param>
        /// <param name="messageBoxText">The message box text.</param>
        /// <param name="button">The buttons to display.</param>
        public NIMessageBoxWindow(Window owner, string caption, string messageBoxText, NIMessageBoxButton button)
            : this(owner, messageBoxText, caption, button, null, null, null, null, NIMessageBoxImage.None, null, MessageBoxResult.None, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NIMessageBoxWindow"/> class.
        /// </summary>
        /// <param name="owner">The window that owns this window.</param>
        /// <param name="messageBoxText">The message box text.</param>
        /// <param name="caption">The message box caption.</param>
        /// <param name="button">The buttons to display.</param>
        /// <param name="yesButtonText">The text to display within the "Yes" button. May be null to use the default text.</param>
        /// <param name="noButtonText">The text to display within the "No" button. May be null to use the default text.</param>
        /// <param name="cancelButtonText">The text to display within the "Cancel" button. May be null to use the default text.</param>
        /// <param name="okayButtonText">The text to display within the "OK" button. May be null to use the default text.</param>
        /// <param name="icon">The image to display in the message box.</param>
        /// <param name="customImage">An image to render in the message text. If this value is null, an icon is rendered. Specify any WPF image here.</param>
        /// <param name="defaultResult">The default result.</param>
        /// <param name="showInTaskbar">If true, show this window in the taskbar.</param>
        public NIMessageBoxWindow(Window owner, string messageBoxText, string caption, NIMessageBoxButton button, string yesButtonText,
            string noButtonText, string cancelButtonText, string okayButtonText, NIMessageBoxImage icon, ImageSource customImage, MessageBoxResult defaultResult, bool showInTaskbar)
            : this(owner, messageBoxText, caption, button, yesButtonText, noButtonText, cancelButtonText, okayButtonText,
                okayButtonText, icon, customImage, defaultResult, showInTaskbar)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NIMessageBoxWindow"/> class.
        /// </summary>
        /// <param name="owner">The window that owns this window.</param>
        /// <param name="messageBoxText">The message box text.</param>
        /// <param name="caption">The message box caption.</param>
        /// <param name="button">The buttons to display.</param>
        /// <param name="yesButtonText">The text to display within the "Yes" button. May be null to use the default text.</param>
        /// <param name="noButtonText">The text to display within the "No" button. May be null to use the default text.</param>
        /// <param name="cancelButtonText">The text to display within the "Cancel" button. May be null to use the default text.</param>
        /// <param name="okayButtonText">The text to display within the "OK" and "Close" buttons. May be null to use the default text.</param>
        /// <param name="closeButtonText">Not used; the "Close" button shows the "OK" button text.</param>
        /// <param name="icon">The image to display in the message box.</param>
        /// <param name="customImage">An image to render in the message text. If this value is null, an icon is rendered.</param>
        /// <param name="defaultResult">The default result.</param>
        /// <param name="showInTaskbar">If true, show this window in the taskbar.</param>
        public NIMessageBoxWindow(Window owner, string messageBoxText, string caption, NIMessageBoxButton button, string yesButtonText,
            string noButtonText, string cancelButtonText, string okayButtonText, string closeButtonText, NIMessageBoxImage icon,
            ImageSource customImage, MessageBoxResult defaultResult, bool showInTaskbar)
            : this(owner, new MessageBoxShowOptions{
                MessageBoxText = messageBoxText,
                Caption = caption,
                Button = button,
                YesButtonText = yesButtonText,
                NoButtonText = noButtonText,
                CancelButtonText = cancelButtonText,
                OkayButtonText = okayButtonText,
                Icon = icon,
                CustomImage = customImage,
                ShowInTaskbar = showInTaskbar
            }, defaultResult)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NIMessageBoxWindow"/> class.
        /// </summary>
        /// <param name="owner">The window that owns this window.</param>
        /// <param name="options">The options describing the message box.</param>
        /// <param name="defaultResult">The default result.</param>
        public NIMessageBoxWindow(Window owner, MessageBoxShowOptions options, MessageBoxResult defaultResult)
        {
            // Owner may be null here. Show falls back to the active window when it is.
            Owner = owner;
            MessageBoxText = options.MessageBoxText;
            Caption = options.Caption;
            // With no button set in the options, the dialog shows a single Close button. The
            // parameterless constructor uses Close too.
            Button = options.Button ?? NIMessageBoxButton.Close;
            // A null or empty override leaves the localized default from the property metadata in
            // place. The same applies to the other button texts below.
            if (!string.IsNullOrEmpty(options.YesButtonText))
            {
                YesButtonText = options.YesButtonText;
            }

            if (!string.IsNullOrEmpty(options.NoButtonText))
            {
                NoButtonText = options.NoButtonText;
            }

            if (!string.IsNullOrEmpty(options.CancelButtonText))
            {
                CancelButtonText = options.CancelButtonText;
            }

            if (!string.IsNullOrEmpty(options.OkayButtonText))
            {
                OkayButtonText = options.OkayButtonText;
            }

            // The Close button takes the OK text, so one override relabels both. Callers have no
            // separate Close text, and the closeButtonText constructor argument is dropped before
            // it gets here.
            if (!string.IsNullOrEmpty(options.OkayButtonText))
            {
                CloseButtonText = options.OkayButtonText;
            }

            // This must come before CustomImage. A non-null custom image switches StandardIcon to
            // Custom, and setting the icon afterwards would undo that.
            StandardIcon = options.Icon;
            CustomImage = options.CustomImage;
            DefaultResult = defaultResult;
            ShowInTaskbar = options.ShowInTaskbar;
            HideCloseButton = options.HideCloseButton;
            if (options.MinWidth > 0)
            {
                MinWidth = options.MinWidth;
            }

            Hyperlink = options.Hyperlink;
            HyperlinkButtonText = options.HyperlinkButtonText ?? options.Hyperlink?.ToString();
            // A dialog closed without any button handler running reports None. The same holds when
            // it is suppressed in Assert mode.
            Result = MessageBoxResult.None;
            // Close is shown by default. ConfigureButtons hides it for every button set except
            // Close and unknown values.
            CloseButtonVisible = true;
        }

        /// <summary>
        /// Gets or sets the message text.
        /// </summary>
        public string MessageBoxText
        {
            get
            {
                return _messageBoxText;
            }

            set
            {
                // The block is only updated when the text changes. Setting the same string again
                // does not reparse the inlines.
                if (_messageBoxText != value)
                {
                    // _text is null until InitializeComponent runs in Show. UpdateInlines ignores
                    // a null block, so the text set here is applied later by
                    // FinalizeDymanicLayout.
                    UpdateInlines(_text, value);
                    _messageBoxText = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum width of the message text.
        /// </summary>
        public double MessageTextMaxWidth
        {
            get
            {
                return (double)GetValue(MessageTextMaxWidthProperty);
            }

            set
            {
                SetValue(MessageTextMaxWidthProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the minimum width of the message text.
        /// </summary>
        public double MessageTextMinWidth
        {
            get
            {
                return (double)GetValue(MessageTextMinWidthProperty);
            }

            set
            {
                SetValue(MessageTextMinWidthProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the maximum height of the message text.
        /// </summary>
        public double MessageTextMaxHeight
        {
            get
            {
                return (double)GetValue(MessageTextMaxHeightProperty);
            }

            set
            {
                SetValue(MessageTextMaxHeightProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the window caption.
        /// </summary>
        public string Caption
        {
            get { return GetValue(CaptionProperty) as string; }
            set { SetValue(CaptionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the displayed buttons.
        /// </summary>
        public NIMessageBoxButton Button { get; set; }

        /// <summary>
        /// Gets or sets the texts of the options the box offers as radio buttons (none when null).
        /// </summary>
        public IList<string> RadioButtonOptions
        {
            get { return _radioButtonOptions; }
            set
            {
                _radioButtonOptions = value;
                SelectionItemIndex = value != null && value.Count > 0 ? 0 : -1;
            }
        }

        private IList<string> _radioButtonOptions;

        /// <summary>
        /// Gets whether the box offers radio button options.
        /// </summary>
        public bool HasRadioButtonOptions => _radioButtonOptions != null && _radioButtonOptions.Count > 0;

        /// <summary>
        /// Gets or sets the index of the checked radio button option (-1 when the box offers none).
        /// </summary>
        public int SelectionItemIndex { get; set; } = -1;

        /// <summary>
        /// Gets or sets the text to display in the Yes button.
        /// </summary>
        public string YesButtonText
        {
            get { return GetValue(YesButtonTextProperty) as string; }
            set { SetValue(YesButtonTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the Yes button is visible.
        /// </summary>
        public bool YesButtonVisible
        {
            get
            {
                return (bool)GetValue(YesButtonVisibleProperty);
            }

            set
            {
                SetValue(YesButtonVisibleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the text to display in the No button.
        /// </summary>
        public string NoButtonText
        {
            get { return GetValue(NoButtonTextProperty) as string; }
            set { SetValue(NoButtonTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the No button is visible.
        /// </summary>
        public bool NoButtonVisible
        {
            get
            {
                return (bool)GetValue(NoButtonVisibleProperty);
            }

            set
            {
                SetValue(NoButtonVisibleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the text to display in the Cancel button.
        /// </summary>
        public string CancelButtonText
        {
            get
            {
                return GetValue(CancelButtonTextProperty) as string;
            }

            set
            {
                SetValue(CancelButtonTextProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the Cancel button is visible.
        /// </summary>
        public bool CancelButtonVisible
        {
            get
            {
                return (bool)GetValue(CancelButtonVisibleProperty);
            }

            set
            {
                SetValue(CancelButtonVisibleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the text to display in the OK button.
        /// </summary>
        public string OkayButtonText
        {
            get { return GetValue(OkayButtonTextProperty) as string; }
            set { SetValue(OkayButtonTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the OK button is visible.
        /// </summary>
        public bool OkayButtonVisible
        {
            get
            {
                return (bool)GetValue(OkayButtonVisibleProperty);
            }

            set
            {
                SetValue(OkayButtonVisibleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the text to display in the Close button.
        /// </summary>
        public string CloseButtonText
        {
            get
            {
                return GetValue(CloseButtonTextProperty) as string;
            }

            set
            {
                SetValue(CloseButtonTextProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the Close button is visible.
        /// </summary>
        public bool CloseButtonVisible
        {
            get
            {
                return (bool)GetValue(CloseButtonVisibleProperty);
            }

            set
            {
                SetValue(CloseButtonVisibleProperty, value);
            }
        }

        /// <summary>
        /// Handler for changes to <see cref="StandardIconProperty"/>.
        /// </summary>
        private static void OnStandardIconChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast assumes the property is only set on this type. It is registered with this
            // window as owner, so d is always a NIMessageBoxWindow.
            var window = d as NIMessageBoxWindow;
            var imageSource = (ImageSource)e.NewValue;
            // The image control is null until InitializeComponent runs. In that case only the
            // property value is stored, and FinalizeDymanicLayout shows the image later.
            if (window._imageControl != null)
            {
                if (imageSource != null)
                {
                    window._imageControl.Visibility = Visibility.Visible;
                    window._imageControl.Source = imageSource;
                }
                else
                {
                    // The Source is left as it was. Collapsing the control is enough to hide the
                    // old image.
                    window._imageControl.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Gets or sets the standard icon displayed in the message box.
        /// </summary>
        public NIMessageBoxImage StandardIcon
        {
            get
            {
                return _standardIcon;
            }

            set
            {
                _standardIcon = value;
                // For Custom, GetIcon returns null, so the property change collapses the image
                // control. FinalizeDymanicLayout later puts CustomImage into the control directly.
                SetValue(StandardIconProperty, GetIcon(value));
            }
        }

        /// <summary>
        /// Gets or sets the custom icon to display.
        /// </summary>
        public ImageSource CustomImage
        {
            get
            {
                return _customImage;
            }

            set
            {
                // Setting null does not reset StandardIcon. A Custom icon with a null image then
                // renders nothing.
                _customImage = value;
                if (value != null)
                {
                    StandardIcon = NIMessageBoxImage.Custom;
                }
            }
        }

        /// <summary>
        /// Gets or sets the hit count for calls made in <see cref="NIMessageBoxModes.NoOp"/> mode.
        /// </summary>
        public static int TestNoOpHitCount { get; set; }

        /// <summary>
        /// Gets or sets the mode this message box runs in.
        /// </summary>
        public NIMessageBoxModes Mode
        {
            get
            {
                return _mode;
            }

            set
            {
                _mode = value;
                if (_mode == NIMessageBoxModes.NoOp)
                {
                    // The counter restarts each time NoOp mode is assigned, even when the mode was
                    // already NoOp.
                    TestNoOpHitCount = 0;
                }
            }
        }

        /// <summary>
        /// Gets or sets the default result, which is returned in no-op mode and selects the default button.
        /// </summary>
        public MessageBoxResult DefaultResult { get; set; }

        /// <summary>
        /// Gets the result of the message box.
        /// </summary>
        public MessageBoxResult Result { get; private set; }

        /// <summary>
        /// Creates a key for using this window to implement the "Do not show this message/prompt again" behavior.
        /// </summary>
        /// <param name="qualifier">The class type used to qualify the key.</param>
        /// <param name="key">The key string to set.</param>
        public void SetDoNotShowKey(Type qualifier, string key)
        {
            if (qualifier != null && !string.IsNullOrWhiteSpace(key))
            {
                // Prefixing the full type name keeps equal keys from different callers apart. For
                // example, qualifier Foo.Bar with key "x" becomes ":Foo.Bar:x". A null qualifier
                // or a blank key leaves any earlier key unchanged.
                _doNotShowKey = ":" + qualifier.FullName + ":" + key;
            }
        }

        /// <summary>
        /// Sets the message text to a fixed width.
        /// </summary>
        /// <param name="messageTextWidth">The new message text width.</param>
        public void SetFixedMessageTextWidth(double messageTextWidth)
        {
            // Setting min and max to the same value pins the text block's width. Long text then
            // wraps inside it, and the scroll viewer takes any extra height beyond
            // MessageTextMaxHeight.
            MessageTextMinWidth = messageTextWidth;
            MessageTextMaxWidth = messageTextWidth;
        }

        /// <summary>
        /// Displays the window using the owner set in the constructor as the reference. Default DialogCloseHandler,
        /// userstate, and composition host are used.
        /// </summary>
        public new void ShowModal()
        {
            // This passes the constructor's owner as the position reference. It calls the
            // three-argument overload from the base class, and that overload is not shown here.
            ShowModal(Owner, null, null);
        }

        /// <summary>
        /// Displays the window modally.
        /// </summary>
        /// <param name="reference">Specifies where to position the window on the screen. The reference
        /// should usually be a window that is already loaded on the screen. If the reference is null or
        /// hasn't been loaded on the screen yet (for example it is not visible but will be), then the window
        /// will be positioned relative to the main window. In all situations the window will lie fully
        /// within the boundaries of the work area.  If the reference window is maximized or minimized, the
        /// window will be centered relative to the work area of the monitor containing the reference's center.
        /// In other non-fully-maximized reference cases the window will be centered just below (without
        /// overlapping) the center point of the reference window, clipping the size if necessary to keep the window
        /// fully on the monitor. If the reference window happens to be in flux (shrinking or enlarging) at
        /// the time of the call, the window will be centered relative to the center of the work area if the
        /// reference window is more than 95% of the size of the work area.</param>
        /// <param name="closeHandler">Event handler for handling the close event.</param>
        /// <param name="userState">The user state.</param>
        /// <param name="host">Host to use for services that are required within the Window.</param>
        public override void ShowModal(DependencyObject reference, DialogCloseHandler closeHandler, object userState, ICompositionHost host)
        {
            Show(reference, closeHandler, userState, host, true);
        }

        /// <summary>
        /// Displays the window as a modeless window.
        /// </summary>
        /// <param name="reference">Specifies where to position the window on the screen. The reference
        /// should usually be a window that is already loaded on the screen. If the reference is null or
        /// hasn't been loaded on the screen yet (for example it is not visible but will be), then the window
        /// will be positioned relative to the main window. In all situations the window will lie fully
        /// within the boundaries of the work area.  If the reference window is maximized or minimized, the
        /// window will be centered relative to the work area of the monitor containing the reference's center.
        /// In other non-fully-maximized reference cases the window will be centered just below (without
        /// overlapping) the center point of the reference window, clipping the size if necessary to keep the window
        /// fully on the monitor.</param>
        /// <param name="closeHandler">Event handler for handling the close event.</param>
        /// <param name="userState">The user state.</param>
        /// <param name="host">Host to use for services that are required within the Window.</param>
        public override void ShowModeless(DependencyObject reference, DialogCloseHandler closeHandler, object userState, ICompositionHost host)
        {
            Show(reference, closeHandler, userState, host, false);
        }

        /// <summary>
        /// Shows the messagebox modally or modeless.
        /// </summary>
        /// <param name="reference">Specifies where to position the window on the screen. The reference
        /// should usually be a window that is already loaded on the screen. If the reference is null or
        /// hasn't been loaded on the screen yet (for example it is not visible but will be), then the window
        /// will be positioned relative to the main window. In all situations the window will lie fully
        /// within the boundaries of the work area.  If the reference window is maximized or minimized, the
        /// window will be centered relative to the work area of the monitor containing the reference's center.
        /// In other non-fully-maximized reference cases the window will be centered just below (without
        /// overlapping) the center point of the reference window, clipping the size if necessary to keep the window
        /// fully on the monitor.</param>
        /// <param name="closeHandler">Event handler for handling the close event.</param>
        /// <param name="userState">The user state.</param>
        /// <param name="host">Host to use for services that are required within the Window.</param>
        /// <param name="isModal">Is this window shown as a modal window.</param>
        private void Show(DependencyObject reference, DialogCloseHandler closeHandler, object userState, ICompositionHost host, bool isModal)
        {
            // This logs every call, including ones answered from a saved preference or suppressed
            // by NoOp or Assert mode.
            CoreEventSource.Log.ShowMessageBox(MessageBoxText, Caption, isModal);
            NIMessageBox.OnShown(MessageBoxText);
            // A saved "do not show" answer skips the mode switch entirely. It then becomes Result
            // even in Assert mode, so no exception is thrown.
            MessageBoxResult result = GetSavedResult();

            if (Owner == null)
            {
                // This runs before the mode check, so Owner gets set even in the non-showing
                // paths.
                Owner = WindowExtensions.GetActiveWindow();
            }

            if (result == MessageBoxResult.None)
            {
                switch (Mode)
                {
                    case NIMessageBoxModes.NoOp:
                        TestNoOpHitCount++;
                        Result = DefaultResult;
                        // A saved preference here makes later calls return DefaultResult from the
                        // store without touching the counter. It is only written when dialogs are
                        // suppressed for automation.
                        if (AutomationState.SuppressDialogs && !string.IsNullOrWhiteSpace(_doNotShowKey))
                        {
                            PreferencesHelper.SetPreference(GetType(), _doNotShowKey, DefaultResult);
                        }

                        break;
                    case NIMessageBoxModes.DefaultResultOnce:
                        Result = DefaultResult;
                        break;
                    case NIMessageBoxModes.Assert:
                        // This always throws, so the Result assignment and the closing log call
                        // below are never reached in Assert mode.
                        ThrowShowInAssertException();
                        Result = MessageBoxResult.None;
                        break;
                    case NIMessageBoxModes.Standard:
                        // The visual tree is built only here, on the first standard show. Because
                        // of that, the named controls stay null in NoOp and Assert modes.
                        InitializeComponent();
                        // This must run after InitializeComponent, because it reads _text,
                        // _imageControl and the buttons.
                        FinalizeDymanicLayout();

                        // Fixup context menus, window doesn't support them per se.
                        CommandExtensions.GetInputBindings(this)
                          .Add(new InputBinding(ApplicationCommands.Copy, new KeyGesture(Key.C, ModifierKeys.Control)));
                        // Ctrl+C and the menu item both route to HandleCopy, which puts the
                        // caption and the message on the clipboard.
                        CommandExtensions.GetCommandBindings(this)
                          .Add(new CommandBinding(ApplicationCommands.Copy, HandleCopy));
                        ContextMenu = new System.Windows.Controls.ContextMenu();
                        var copyItem = new System.Windows.Controls.MenuItem();
                        copyItem.Command = ApplicationCommands.Copy;
                        ContextMenu.Items.Add(copyItem);

                        // This clears any override cursor, such as a wait cursor, while the box is
                        // up. Disposing restores it after modal return or after a modeless show.
                        using (PlatformMouse.SetMouseCursor((Cursor)null))
                        {
                            if (isModal)
                            {
                                base.ShowModal(reference, closeHandler, userState, host);
                            }
                            else
                            {
                                base.ShowModeless(reference, closeHandler, userState, host);
                            }
                        }

                        break;
                }
            }
            else
            {
                // A saved answer is returned as the result without the window ever being shown.
                Result = result;
            }

            // In modeless standard mode this runs straight after showing, so it logs the Result as
            // it stands at that moment, usually None.
            CoreEventSource.Log.SetMessageBoxResult(Caption, Result);
        }

        /// <summary>
        /// Returns a stored answer only if it matches a button the current button set has. For
        /// example, a saved Yes is ignored for OKCancel, so the box is shown again. With no key, or
        /// no matching answer, this returns None.
        /// </summary>
        private MessageBoxResult GetSavedResult()
        {
            MessageBoxResult result = MessageBoxResult.None;
            if (!string.IsNullOrWhiteSpace(_doNotShowKey))
            {
                MessageBoxResult previousResponse = PreferencesHelper.GetPreference(GetType(), _doNotShowKey, MessageBoxResult.None);
                switch (previousResponse)
                {
                    case MessageBoxResult.OK:
                        // A stored OK also covers Close, because closing a Close box is saved as
                        // OK.
                        if (Button == NIMessageBoxButton.OK || Button == NIMessageBoxButton.OKCancel
                            || Button == NIMessageBoxButton.Close)
                        {
                            result = previousResponse;
                        }

                        break;
                    case MessageBoxResult.Cancel:
                        if (Button == NIMessageBoxButton.OKCancel || Button == NIMessageBoxButton.YesNoCancel)
                        {
                            result = previousResponse;
                        }

                        break;
                    case MessageBoxResult.Yes:
                    // Yes and No share one rule. Either one counts only for button sets that
                    // contain both buttons.
                    case MessageBoxResult.No:

                        if (Button == NIMessageBoxButton.YesNo || Button == NIMessageBoxButton.YesNoCancel)
                        {
                            result = previousResponse;
                        }

                        break;
                }
            }

            return result;
        }

        private void HandleCopy(object sender, ExecutedRoutedEventArgs e)
        {
            // The text is joined with a bare "\n" whatever the platform's newline is. It comes out
            // as the caption on one line and the message on the next.
            PlatformClipboard.SetText(string.Format(CultureInfo.InvariantCulture, "{0}\n{1}", Caption, MessageBoxText));
        }

        /// <summary>
        /// Empty text collapses the block so it takes no space in the layout. Any other text is
        /// parsed into inlines and shown.
        /// </summary>
        private static void UpdateInlines(System.Windows.Controls.TextBlock textBlock, string stringContent)
        {
            if (textBlock != null)
            {
                if (string.IsNullOrEmpty(stringContent))
                {
                    textBlock.Visibility = Visibility.Collapsed;
                }
                else
                {
                    UIHelpers.ParseTextInlines(textBlock, stringContent);
                    textBlock.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// This runs once per standard show, after the template exists. It applies any state that
        /// was set before the controls were created.
        /// </summary>
        private void FinalizeDymanicLayout()
        {
            // update inlines
            UpdateInlines(_text, MessageBoxText);

            // load icon
            if (StandardIcon != NIMessageBoxImage.None)
            {
                _imageControl.Visibility = Visibility.Visible;
                if (StandardIcon == NIMessageBoxImage.Custom)
                {
                    // A Custom icon with a null CustomImage leaves the control visible but empty.
                    _imageControl.Source = CustomImage;
                }
                else
                {
                    _imageControl.Source = GetIcon(StandardIcon);
                }

                if (StandardIcon == NIMessageBoxImage.SpinningProgress)
                {
                    // Spinning is only ever switched on here. It is never reset if the icon
                    // changes later.
                    _imageControl.IsSpinning = true;
                }
            }

            // visibility and actions for buttons
            ConfigureButtons();
        }

        /// <summary>
        /// The check box starts hidden and every IsCancel starts false. After that, exactly one
        /// visible button per set is made the Esc target, and one is picked as the default.
        /// </summary>
        private void ConfigureButtons()
        {
            // hookup the default action for the message box
            System.Windows.Controls.Button defaultResultButton = null;

            _ok.IsCancel = false;
            _cancel.IsCancel = false;
            _yes.IsCancel = false;
            _no.IsCancel = false;
            _close.IsCancel = false;
            // The "do not show" box is offered only for OK and Close. Those are the only sets
            // whose handlers save the check box state.
            _dontShow.Visibility = Visibility.Collapsed;
            switch (Button)
            {
                case NIMessageBoxButton.None:
                    // No button: the box stays until the program closes it.
                    CloseButtonVisible = false;
                    break;
                case NIMessageBoxButton.OK:
                    CloseButtonVisible = false;
                    OkayButtonVisible = true;
                    // OK alone is also the cancel button, so Esc gives OK.
                    _ok.IsCancel = true;
                    defaultResultButton = _ok;
                    if (!string.IsNullOrWhiteSpace(_doNotShowKey))
                    {
                        _dontShow.Visibility = Visibility.Visible;
                        _dontShow.IsChecked = false;
                    }

                    break;
                case NIMessageBoxButton.OKCancel:
                    CloseButtonVisible = false;
                    OkayButtonVisible = true;
                    CancelButtonVisible = true;
                    // Esc gives Cancel. Enter gives OK unless DefaultResult is Cancel.
                    _cancel.IsCancel = true;
                    if (DefaultResult == MessageBoxResult.Cancel)
                    {
                        defaultResultButton = _cancel;
                    }
                    else
                    {
                        defaultResultButton = _ok;
                    }

                    break;
                case NIMessageBoxButton.YesNo:
                    CloseButtonVisible = false;
                    YesButtonVisible = true;
                    NoButtonVisible = true;
                    // Esc gives No. Yes is the default unless DefaultResult is No.
                    _no.IsCancel = true;
                    defaultResultButton = DefaultResult == MessageBoxResult.No ? _no : _yes;
                    break;
                case NIMessageBoxButton.YesNoCancel:
                    CloseButtonVisible = false;
                    YesButtonVisible = true;
                    NoButtonVisible = true;
                    CancelButtonVisible = true;
                    _cancel.IsCancel = true;
                    if (DefaultResult == MessageBoxResult.No)
                    {
                        defaultResultButton = _no;
                    }
                    else if (DefaultResult == MessageBoxResult.Cancel)
                    {
                        defaultResultButton = _cancel;
                    }
                    else
                    {
                        defaultResultButton = _yes;
                    }

                    break;
                case NIMessageBoxButton.Close:
                // Unknown button values fall back to the single Close button behaviour.
                default:
                    _close.IsCancel = true;
                    defaultResultButton = _close;
                    if (!string.IsNullOrWhiteSpace(_doNotShowKey))
                    {
                        _dontShow.Visibility = Visibility.Visible;
                        _dontShow.IsChecked = false;
                    }

                    break;
            }

            // Default and focus are applied only if nothing inside the window has focus yet.
            // Otherwise they would take focus away from an element that was focused earlier.
            if (defaultResultButton != null && FocusManager.GetFocusedElement(this) == null)
            {
                defaultResultButton.IsDefault = true;
                defaultResultButton.Focus();
            }
        }

        /// <summary>
        /// This only assigns an icon when neither an image nor a standard icon has been chosen,
        /// which keeps a caller's explicit icon.
        /// </summary>
        private void SetDefaultIcon()
        {
            if (_customImage == null && StandardIcon == NIMessageBoxImage.None)
            {
                switch (Button)
                {
                    case NIMessageBoxButton.OK:
                    case NIMessageBoxButton.Close:
                        StandardIcon = NIMessageBoxImage.Asterisk;
                        break;
                    case NIMessageBoxButton.OKCancel:
                        StandardIcon = NIMessageBoxImage.Exclamation;
                        break;
                    case NIMessageBoxButton.YesNo:
                        StandardIcon = NIMessageBoxImage.Question;
                        break;
                    case NIMessageBoxButton.YesNoCancel:
                        StandardIcon = NIMessageBoxImage.Question;
                        break;
                }
            }
        }

        private ImageSource GetIcon(NIMessageBoxImage image)
        {
            string relUri;
            switch (image)
            {
                case NIMessageBoxImage.Asterisk:
                    relUri = "Resources/Images/Asterisk.png";
                    break;
                case NIMessageBoxImage.Error:
                    relUri = "Resources/Images/Error.png";
                    break;
                case NIMessageBoxImage.Exclamation:
                    relUri = "Resources/Images/Exclamation.png";
                    break;
                case NIMessageBoxImage.Question:
                    relUri = "Resources/Images/Question.png";
                    break;
                case NIMessageBoxImage.SpinningProgress:
                    // The spinner is defined as nine-grid XML, not as a bitmap. It is rendered to
                    // a 32x32 image below, the same size as the image control in the XAML.
                    relUri = "Resources/Images/Waiting_32.xml";
                    break;
                case NIMessageBoxImage.None:
                // Custom also ends up here. Its image comes from CustomImage, not from a resource.
                default:
                    return null;
            }

            if (relUri.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
            {
                return RenderData.NineGridToImage(NineGridData.FromUri(ResourceHelpers.MakeResourceUri(typeof(NIMessageBoxWindow), relUri)), new Size(32, 32));
            }
            else
            {
                Uri iconUri;
                // The TryCreate result is not checked. The fixed prefix joined to the relative
                // path always gives a pack URI, and the image is loaded from that URI.
                Uri.TryCreate("pack://application:,,,/NationalInstruments.Core;component/" + relUri, UriKind.RelativeOrAbsolute, out iconUri);
                return new System.Windows.Media.Imaging.BitmapImage(iconUri);
            }
        }

        private void ThrowShowInAssertException()
        {
            var callStack = new StackTrace();
            // The message contains the text, the caption and the current call stack, so a test
            // failure shows which code tried to open the dialog.
            throw new InvalidOperationException(string.Format(
                CultureInfo.CurrentCulture,
                "NIMessageBox.Show() called in Assert mode:\r\nMessageBoxText = {0}\r\nCaption{1}\r\n{2}",
                MessageBoxText,
                Caption,
                callStack));
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            // Only OK and Close sets record the check box. In other sets this handler just sets OK
            // and closes.
            if (Button == NIMessageBoxButton.OK || Button == NIMessageBoxButton.Close)
            {
                if (!string.IsNullOrWhiteSpace(_doNotShowKey) && _dontShow.IsChecked != null && _dontShow.IsChecked.Value)
                {
                    PreferencesHelper.SetPreference(GetType(), _doNotShowKey, MessageBoxResult.OK);
                }
            }

            // Result is set before Close, so it is already final when the close handler and
            // OnClosed run.
            Result = MessageBoxResult.OK;
            Close();
        }

        /// <summary>Gets or sets whether the box's window shows no close button of its own (<see cref="BaseWindow.ShowCloseButton"/>).</summary>
        public bool HideCloseButton
        {
            get { return !ShowCloseButton; }
            set { ShowCloseButton = !value; }
        }

        /// <summary>Gets or sets the address the link button opens, or null when the box has no link button.</summary>
        public Uri Hyperlink { get; set; }

        /// <summary>Gets or sets the text of the link button.</summary>
        public string HyperlinkButtonText { get; set; }

        /// <summary>Gets whether the box shows a link button (it has an address to open).</summary>
        public bool HyperlinkButtonVisible => Hyperlink != null;

        private void OnHyperlink(object sender, RoutedEventArgs e)
        {
            // The page opens beside the box, which stays open for its answer.
            PlatformSupport.NavigateToUri(Hyperlink);
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Cancel;
            Close();
        }

        private void OnYes(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Yes;
            Close();
        }

        private void OnNo(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.No;
            Close();
        }

        /// <summary>
        /// Saving again here covers closes that did not go through OnOK, such as the title bar
        /// close. Writing the same preference twice gives the same result.
        /// </summary>
        private void OnClosed(object sender, EventArgs e)
        {
            if (Button == NIMessageBoxButton.OK || Button == NIMessageBoxButton.Close)
            {
                if (!string.IsNullOrWhiteSpace(_doNotShowKey) && _dontShow.IsChecked != null && _dontShow.IsChecked.Value)
                {
                    PreferencesHelper.SetPreference(GetType(), _doNotShowKey, MessageBoxResult.OK);
                }
            }

            // Calling Close while the window is already closing or closed is handled by WPF
            // Window.
            Close();
        }
    }
}
