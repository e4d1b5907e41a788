/*
 * A WPF message dialog with one, two or three buttons whose labels, visibility, default and cancel
 * roles are properties bound through DataContext = this. Each public constructor chains to the
 * private one, which loads the XAML, sets the owner and the starting result, and then fills in its
 * own button set. A button click or a keyboard shortcut stores a NativeDialogButton in
 * ClickedButton and closes the window; in the three-button form the No and Cancel results are
 * swapped relative to the handler names. If Enter is down at construction, all default-button
 * flags stay false until the next key-up raises PropertyChanged for them.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Runtime
{
    [TemplatePart(Name = "PART_titleText", Type = typeof(TextBlock))]
    [TemplatePart(Name = "Part_CloseButton", Type = typeof(Button))]
    internal partial class NButtonDialog : BaseWindow, IRuntimeWindow, INotifyPropertyChanged
    {
        public string DialogTitle
        {
            get { return Title; }
            set { Title = value; }
        }

        public string MessageText { get; }
        public TextAlignment MessageTextAlignment { get; }

        public string OkButtonTitle { get; }
        public Visibility OkButtonVisible { get; }

        /// <summary>
        /// Each default flag combines the chosen default button with _delaySettingIsDefault, so
        /// while that flag is set all three report false.
        /// </summary>
        public bool OkButtonIsDefault => _defaultButton == NativeDialogButton.Ok && !_delaySettingIsDefault;

        public bool OkButtonIsCancel => _cancelButton == NativeDialogButton.Ok;

        public string CancelButtonTitle { get; }
        public Visibility CancelButtonVisible { get; }

        public bool CancelButtonIsDefault => _defaultButton == NativeDialogButton.Cancel && !_delaySettingIsDefault;

        /// <summary>
        /// This compares against Cancel, so the Cancel button is the cancel button whenever
        /// Cancel is set as the dialog's cancel button. The three-button form is left out: there
        /// this button reports No.
        /// </summary>
        public bool CancelButtonIsCancel => _cancelButton == NativeDialogButton.Cancel && !_threeButtonDialog;

        public string NoButtonTitle { get; }
        public Visibility NoButtonVisible { get; }

        public bool NoButtonIsDefault => _defaultButton == NativeDialogButton.No && !_delaySettingIsDefault;

        public bool NoButtonIsCancel => _cancelButton == NativeDialogButton.Ok;

        /// <summary>
        /// Set by each public constructor after chaining; in the three-button form it holds the
        /// swapped value, e.g. passing Cancel makes the No button default, and that button's click
        /// reports Cancel.
        /// </summary>
        private readonly NativeDialogButton _defaultButton;
        /// <summary>
        /// Ok for the one-button form and Cancel for the two- and three-button forms; it also seeds
        /// ClickedButton.
        /// </summary>
        private readonly NativeDialogButton _cancelButton;
        /// <summary>
        /// True only from the three-button constructor; it selects the swapped results in OnNo and
        /// OnCancel and forces CancelButtonIsCancel to false.
        /// </summary>
        private readonly bool _threeButtonDialog;
        /// <summary>
        /// The only field that changes after construction: set when Enter is held at construction
        /// and cleared by OnKeyUp.
        /// </summary>
        private bool _delaySettingIsDefault;

        private NButtonDialog(string messageText, string dialogTitle, bool threeButtonDialog, NativeDialogButton cancelButton)
        {
            InitializeComponent();
            MessageText = messageText;
            MessageTextAlignment = TextAlignment.Left;
            DialogTitle = dialogTitle;
            _threeButtonDialog = threeButtonDialog;
            _cancelButton = cancelButton;
            // Starting ClickedButton at the cancel button means a window closed without a button
            // click reports that button, e.g. Ok for the one-button form; the close button
            // overrides this with Closed.
            ClickedButton = cancelButton;
            // The XAML bindings read the button properties from this instance.
            DataContext = this;

            // Set owner window if subordinate
            if (Application.Current.MainWindow != this)
            {
                // When this dialog is not itself the main window, WPF keeps it above the main
                // window as an owned window.
                Owner = Application.Current.MainWindow;
            }

            // Set _delaySettingIsDefault if Enter key is down
            if (Keyboard.IsKeyDown(Key.Enter))
            {
                // While the Enter key that was down at construction is still held, no button
                // reports IsDefault.
                _delaySettingIsDefault = true;
            }
        }

        /// <summary>
        /// One-button form: only OK is visible, default and cancel roles are both Ok, and the
        /// Cancel and No titles stay null.
        /// </summary>
        public NButtonDialog(string messageText, string okButtonTitle, string dialogTitle) : this(messageText, dialogTitle, false, NativeDialogButton.Ok)
        {
            OkButtonTitle = okButtonTitle;
            OkButtonVisible = Visibility.Visible;
            CancelButtonVisible = Visibility.Collapsed;
            NoButtonVisible = Visibility.Collapsed;
            _defaultButton = NativeDialogButton.Ok;
        }

        /// <summary>
        /// Two-button form: OK and Cancel are visible, the cancel role is Cancel, and the caller
        /// picks the default; passing No makes no visible button default, since the No button is
        /// collapsed.
        /// </summary>
        public NButtonDialog(string messageText, string okButtonTitle, string cancelButtonTitle, NativeDialogButton defaultButton, string dialogTitle): this(messageText, dialogTitle, false, NativeDialogButton.Cancel)
        {
            OkButtonTitle = okButtonTitle;
            OkButtonVisible = Visibility.Visible;
            CancelButtonTitle = cancelButtonTitle;
            CancelButtonVisible = Visibility.Visible;
            NoButtonVisible = Visibility.Collapsed;
            _defaultButton = defaultButton;
        }

        private void AddKeyBindingFromShortcut(NativeDialogKeyboardShortcut buttonShortcut, RelayCommand command)
        {
            Key convertedKey;
            // Enum.TryParse is case-sensitive here, so the key text is uppercased first, e.g. "s"
            // becomes "S" and parses to Key.S; text that does not parse adds no binding and raises
            // no error.
            if (Enum.TryParse(buttonShortcut.Key.ToUpper(System.Globalization.CultureInfo.InvariantCulture), out convertedKey))
            {
                ModifierKeys keyModifiers = ModifierKeys.None;
                if (buttonShortcut.WithShift)
                {
                    // Shift and Control combine as flags, e.g. both set gives Shift | Control; no
                    // other modifier is read.
                    keyModifiers |= ModifierKeys.Shift;
                }
                if (buttonShortcut.WithControl)
                {
                    keyModifiers |= ModifierKeys.Control;
                }

                KeyBinding binding = new KeyBinding()
                {
                    Command = command,
                    Key = convertedKey,
                    Modifiers = keyModifiers,
                };
                // The binding goes on the window's InputBindings, so the shortcut works while
                // focus is anywhere inside the dialog.
                InputBindings.Add(binding);
            }
        }

        public NButtonDialog(string messageText, string yesButtonTitle, string noButtonTitle, string cancelButtonTitle, NativeDialogButton defaultButton, string dialogTitle, DialogTextAlignment textAlignment, NativeDialogThreeButtonDialogShortcutsCollection shortcuts, bool allowClose): this(messageText, dialogTitle, true, NativeDialogButton.Cancel)
        {
            // Shortcuts follow button order: one runs the Yes (OK) handler, two the No handler and
            // three the Cancel handler, so they report the same swapped results as clicks.
            AddKeyBindingFromShortcut(shortcuts.ButtonOneShortcut, new RelayCommand(DoYesCommand));
            AddKeyBindingFromShortcut(shortcuts.ButtonTwoShortcut, new RelayCommand(DoNoCommand));
            AddKeyBindingFromShortcut(shortcuts.ButtonThreeShortcut, new RelayCommand(DoCancelCommand));

            // ShowCloseButton is read again in PlatformOnApplyTemplate to size the title.
            ShowCloseButton = allowClose;

            // A value outside these three cases keeps the Left alignment set by the private
            // constructor.
            switch (textAlignment)
            {
                case DialogTextAlignment.Left:
                    MessageTextAlignment = TextAlignment.Left;
                    break;
                case DialogTextAlignment.Right:
                    MessageTextAlignment = TextAlignment.Right;
                    break;
                case DialogTextAlignment.Center:
                    MessageTextAlignment = TextAlignment.Center;
                    break;
                default:
                    break;
            }

            // The Yes label goes on the OK button, whose click reports Ok.
            OkButtonTitle = yesButtonTitle;
            OkButtonVisible = Visibility.Visible;
            CancelButtonTitle = cancelButtonTitle;
            CancelButtonVisible = Visibility.Visible;
            NoButtonTitle = noButtonTitle;
            NoButtonVisible = Visibility.Visible;

            // Any value other than these three leaves _defaultButton at its type's default value.
            switch (defaultButton)
            {
                case NativeDialogButton.Ok:
                    _defaultButton = NativeDialogButton.Ok;
                    break;
                case NativeDialogButton.Cancel:
                    // Button labels are backwards from their order in 3Btn.vi, swap Cancel and No
                    _defaultButton = NativeDialogButton.No;
                    break;
                case NativeDialogButton.No:
                    // Button labels are backwards from their order in 3Btn.vi, swap Cancel and No
                    _defaultButton = NativeDialogButton.Cancel;
                    break;
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            // If we delayed setting default and the Enter key was released
            if (_delaySettingIsDefault)
            {
                // Any key release clears the delay, not only Enter; the three notifications let
                // the bindings re-read the default flags, which otherwise never notify.
                _delaySettingIsDefault = false;
                // Update the UI bindings
                OnPropertyChanged(nameof(OkButtonIsDefault));
                OnPropertyChanged(nameof(CancelButtonIsDefault));
                OnPropertyChanged(nameof(NoButtonIsDefault));
            }
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        public NativeDialogButton ClickedButton { get; private set; }

        /// <summary>
        /// Only records Closed as the result.
        /// </summary>
        protected override void OnCloseButtonClick()
        {
            ClickedButton = NativeDialogButton.Closed;
        }
        /// <summary>
        /// Shortcuts reach the click handlers with null event args; the handlers use neither
        /// argument.
        /// </summary>
        private void DoYesCommand(object sender) => OnYes(sender, null);
        private void DoNoCommand(object sender) => OnNo(sender, null);
        private void DoCancelCommand(object sender) => OnCancel(sender, null);

        private void OnYes(object sender, RoutedEventArgs e)
        {
            ClickedButton = NativeDialogButton.Ok;
            Close();
        }

        /// <summary>
        /// In the three-button form this handler reports Cancel and OnCancel reports No, the
        /// reverse of their names; the two-button form reports them as named.
        /// </summary>
        private void OnNo(object sender, RoutedEventArgs e)
        {
            if (_threeButtonDialog)
            {
                ClickedButton = NativeDialogButton.Cancel;
            }
            else
            {
                ClickedButton = NativeDialogButton.No;
            }

            Close();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            if (_threeButtonDialog)
            {
                ClickedButton = NativeDialogButton.No;
            }
            else
            {
                ClickedButton = NativeDialogButton.Cancel;
            }    
            Close();
        }

        private void PlatformOnApplyTemplate()
        {
            // Either template part may be missing: trimming applies whenever the title exists, and
            // the width binding only when the close button exists too.
            var title = (TextBlock)GetTemplateChild("PART_titleText");
            var closeButton = (Button)GetTemplateChild("Part_CloseButton");
            if (title != null)
            {
                title.TextTrimming = TextTrimming.CharacterEllipsis;
                title.TextWrapping = TextWrapping.NoWrap;
                if (closeButton != null)
                {
                    System.Windows.Data.Binding bind;
                    if (!ShowCloseButton)//Close button is not visible
                    {
                        // With the close button hidden the parameter is twice the title's left
                        // margin, e.g. a margin of 8 gives 16; shown, it is the close button width
                        // plus one left margin, e.g. 30 + 8 = 38. SubtractionConverter applies it
                        // to the Width of NButtonDialogWindow.
                        bind= new System.Windows.Data.Binding("Width") { ElementName = "NButtonDialogWindow", Converter = new SubtractionConverter(), ConverterParameter = title.Margin.Left*2 };
                    }
                    else
                    {
                        bind= new System.Windows.Data.Binding("Width") { ElementName = "NButtonDialogWindow", Converter = new SubtractionConverter(), ConverterParameter = closeButton.Width + title.Margin.Left };
                    }
                    // Binding MaxWidth ties the one-line, ellipsis-trimmed title to the window's
                    // Width, so it follows later width changes.
                    System.Windows.Data.BindingOperations.SetBinding(title, FrameworkElement.MaxWidthProperty, bind);
                }
            }
        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Runs after the base template is applied, so GetTemplateChild can find the parts.
            PlatformOnApplyTemplate();
        }

        /// <summary>
        /// Method to return the dialog's run status
        /// </summary>
        public bool IsRuntimeWindow
        {
            // Always true for this dialog.
            get { return true; }
        }
    }
}
