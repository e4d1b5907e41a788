using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using NationalInstruments.Shell.Restricted;

namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// MessageDialog
    /// </summary>
    public partial class MessageDialog : UserControl, IToolChildWindowContent
    {
        /// <summary>
        /// Set in SetupContent. Close uses it, so a button or close callback cannot run before the
        /// dialog is hosted.
        /// </summary>
        private ToolChildWindow _parentChildWindow;
        private DialogType _dialogType;
        private string _dialogTitle;
        private Action _action0;
        private Action _action1;
        private Action _action2;
        private Action _closeAction;
        /// <summary>
        /// Makes sure only one of the callbacks (button 0, 1, 2 or close) runs per dialog. Each
        /// handler sets it before calling Close. If OnClosed is reached while the window is
        /// closing, it then returns without also running the close callback.
        /// </summary>
        private bool _callbackAlreadyChosen;
        private Action<string> _action0String;
        private string _filterRegexPattern;
        /// <summary>
        /// Zero or negative means no length limit. The non-prompt overloads pass -1.
        /// </summary>
        private int _stringMaxLength;

        /// <summary>
        /// Create a new MessageDialog
        /// </summary>
        public MessageDialog()
        {
            InitializeComponent();

            // Focus for the string prompt can only be requested once the control is loaded.
            Loaded += MessageDialog_Loaded;
        }

        private void MessageDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // For string prompt, focus the editable text box once the control has loaded.
            if (_dialogType == DialogType.StringPrompt)
            {
                // Queued through the dispatcher so the focus call runs after the Loaded handling
                // has finished, not during it.
                Dispatcher.BeginInvoke(() => { _inputTextBox.Focus(); });
            }
        }
            
        /// <summary>
        /// Setup the toolChildWindow for this content
        /// </summary>
        /// <param name="toolChildWindow">The toolChildWindow hosting this content</param>
        public void SetupContent(ToolChildWindow toolChildWindow)
        {
            _parentChildWindow = toolChildWindow;
            // _dialogTitle is filled in by ShowErrorInternal. That runs before ShowAndInitWindow,
            // so the title is ready here. A null title becomes an empty title.
            _parentChildWindow.Title = _dialogTitle ?? string.Empty;
        }
    
        /// <see cref="IToolChildWindowContent.ModalityState"/>
        public ModalityState ModalityState
        {
            // Every dialog shown through this class is super modal, whatever its type.
            get { return ModalityState.SuperModal; }
        }

        /// <summary>
        /// Called after all imports have been satisfied. 
        /// </summary>
        public void OnImportsSatisfied()
        {
        }

        /// <summary>
        /// Show a message to the user with a default OK button.
        /// </summary>
        /// <param name="message">The message</param>
        public static void ShowMessage(string message)
        {
            // No close callback, so closing the window without clicking OK runs nothing.
            ShowMessage(message, Localization.GeneralEditor.OkButton, null, null, null, null, null, null);
        }

        /// <summary>
        /// Show a message to the user with a default OK button with no-op fallback
        /// </summary>
        /// <param name="message">The message</param>
        /// <param name="button0Text">Main button text</param>
        /// <param name="action0">Callback when main button is clicked. Is also the no-op fallback when the window is closed</param>
        public static void ShowMessage(string message, string button0Text, Action action0)
        {
            // action0 is also passed as the close callback, so closing the window acts like
            // clicking the main button. _callbackAlreadyChosen keeps it to a single call either
            // way.
            ShowMessage(message, button0Text, action0, null, null, null, null, action0);
        }

        /// <summary>
        /// Show a message to the user with a custom button, and ability to close
        /// </summary>
        /// <param name="message"></param>
        /// <param name="button0Text"></param>
        /// <param name="action0"></param>
        /// <param name="button1Text"></param>
        /// <param name="action1"></param>
        /// <param name="closeAction">Callback if the window is closed</param>
        public static void ShowMessage(string message, string button0Text, Action action0, string button1Text, Action action1, Action closeAction)
        {
            ShowMessage(message, button0Text, action0, button1Text, action1, null, null, closeAction);
        }

        /// <summary>
        /// Show a message to the user with 3 buttons, and ability to close
        /// </summary>
        /// <param name="message"></param>
        /// <param name="button0Text"></param>
        /// <param name="action0"></param>
        /// <param name="button1Text"></param>
        /// <param name="action1"></param>
        /// <param name="button2Text"></param>
        /// <param name="action2"></param>
        /// <param name="closeAction"></param>
        public static void ShowMessage(string message, string button0Text, Action action0, string button1Text, Action action1, string button2Text, Action action2, Action closeAction)
        {
            // The trailing nulls and -1 are the string-prompt settings. -1 turns off truncation,
            // and a null content means the message text box is used.
            SetupAndShowError(DialogType.Message, message, null, button0Text, action0, button1Text, action1, button2Text, action2, closeAction, null, null, null, -1, null, null, null);
        }

        /// <summary>
        /// Show a custom message to the user with a default OK button.
        /// </summary>
        /// <param name="content">A read-only text block with the message to display to the user.</param>
        public static void ShowMessage(UIElement content)
        {
            // The message is null, so the text box keeps its empty text and is collapsed in favour
            // of the supplied element.
            SetupAndShowError(DialogType.Message, null, content, Localization.GeneralEditor.OkButton, null, null, null, null, null, null, null, null, null, -1, null, null, null);
        }

        /// <summary>
        /// Show a warning to the user with a default OK button.
        /// </summary>
        /// <param name="message">The message</param>
        public static void ShowWarning(string message)
        {
            ShowWarning(message, Localization.GeneralEditor.OkButton, null, null, null, null, null, null);
        }

        /// <summary>
        /// Show a warning to the user with a default OK button with no-op fallback
        /// </summary>
        /// <param name="message">The message</param>
        /// <param name="button0Text">Main button text</param>
        /// <param name="action0">Callback when main button is clicked. Is also the no-op fallback when the window is closed</param>
        public static void ShowWarning(string message, string button0Text, Action action0)
        {
            ShowWarning(message, button0Text, action0, null, null, null, null, action0);
        }

        /// <summary>
        /// Show a warning to the user with a custom button, and ability to close
        /// </summary>
        /// <param name="message"></param>
        /// <param name="button0Text"></param>
        /// <param name="action0"></param>
        /// <param name="button1Text"></param>
        /// <param name="action1"></param>
        /// <param name="closeAction">Callback if the window is closed</param>
        public static void ShowWarning(string message, string button0Text, Action action0, string button1Text, Action action1, Action closeAction)
        {
            ShowWarning(message, button0Text, action0, button1Text, action1, null, null, closeAction);
        }

        /// <summary>
        /// Show a warning to the user with 3 buttons, and ability to close
        /// </summary>
        /// <param name="message"></param>
        /// <param name="button0Text"></param>
        /// <param name="action0"></param>
        /// <param name="button1Text"></param>
        /// <param name="action1"></param>
        /// <param name="button2Text"></param>
        /// <param name="action2"></param>
        /// <param name="closeAction"></param>
        public static void ShowWarning(string message, string button0Text, Action action0, string button1Text, Action action1, string button2Text, Action action2, Action closeAction)
        {
            SetupAndShowError(DialogType.Warning, message, null, button0Text, action0, button1Text, action1, button2Text, action2, closeAction, null, null, null, -1, null, null, null);
        }

        /// <summary>
        /// Show a custom warning to the user with a default OK button.
        /// </summary>
        /// <param name="content">A read-only text block with the warning to display to the user.</param>
        public static void ShowWarning(UIElement content)
        {
            SetupAndShowError(DialogType.Warning, null, content, Localization.GeneralEditor.OkButton, null, null, null, null, null, null, null, null, null, -1, null, null, null);
        }

        /// <summary>
        /// Show an error to the user with a default OK button.
        /// Callback will be fired when the window is closed also.
        /// </summary>
        /// <param name="message"></param>
        public static void ShowError(string message)
        {
            ShowError(message, Localization.GeneralEditor.OkButton, null, null, null, null, null, null);
        }

        /// <summary>
        /// Show an error to the user with a default OK button with no-op fallback
        /// Callback will be fired when the window is closed also.
        /// </summary>
        /// <param name="message">The message</param>
        /// <param name="button0Text">Main button text</param>
        /// <param name="action0">Callback when main button is clicked. Is also the no-op fallback when the window is closed</param>
        public static void ShowError(string message, string button0Text, Action action0)
        {
            ShowError(message, button0Text, action0, null, null, null, null, action0);
        }

        /// <summary>
        /// Show an error to the user with a custom button, and ability to close
        /// </summary>
        /// <param name="message"></param>
        /// <param name="button0Text"></param>
        /// <param name="action0"></param>
        /// <param name="button1Text"></param>
        /// <param name="action1"></param>
        /// <param name="closeAction">Callback if the window is closed</param>
        public static void ShowError(string message, string button0Text, Action action0, string button1Text, Action action1, Action closeAction)
        {
            ShowError(message, button0Text, action0, button1Text, action1, null, null, closeAction);
        }

        /// <summary>
        /// Show a custom error to the user with a default OK button.
        /// Callback will be fired when the window is closed also. 
        /// </summary>
        /// <param name="content">A read-only text block with the error to display to the user.</param>
        public static void ShowError(UIElement content)
        {
            SetupAndShowError(DialogType.Error, null, content, Localization.GeneralEditor.OkButton, null, null, null, null, null, null, null, null, null, -1, null, null, null);
        }

        /// <summary>
        /// Show an error to the user with 3 buttons, and ability to close
        /// </summary>
        /// <param name="message"></param>
        /// <param name="button0Text"></param>
        /// <param name="action0"></param>
        /// <param name="button1Text"></param>
        /// <param name="action1"></param>
        /// <param name="button2Text"></param>
        /// <param name="action2"></param>
        /// <param name="closeAction"></param>
        public static void ShowError(string message, string button0Text, Action action0, string button1Text, Action action1, string button2Text, Action action2, Action closeAction)
        {
            SetupAndShowError(DialogType.Error, message, null, button0Text, action0, button1Text, action1, button2Text, action2, closeAction, null, null, null, -1, null, null, null);
        }

        /// <summary>
        /// Show a dialog that prompts the user for a string, with a default Done button. Does not provide an option for the user to cancel
        /// the dialog; pressing Escape will close the dialog and do nothing.
        /// </summary>
        /// <param name="message">The message prompt</param>
        /// <param name="button0Text">Text of the main button</param>
        /// <param name="action0String">Callback when main button is clicked. The string that the user entered will be passed in. Is also the no-op
        /// fallback when the window is closed.</param>
        /// <param name="closeAndCancelAction">The action to take if the dialog is closed without clicking done</param>
        /// <param name="filterRegexPattern">Regex pattern to indicate if a string entered by the user is invalid</param>
        /// <param name="regexValidationErrorMessage">Message to indicate a string entered by the user is invalid</param>
        /// <param name="stringMaxLength">Maximum length of the string the user can enter in this dialog.
        /// If exceeded, the string is truncated to this length.</param>
        /// <param name="dialogTitle">Dialog title</param>
        /// <param name="watermarkText">Watermark text. If null or empty, no watermark.</param>
        /// <param name="overrideIconType">Override the type of icon to show. StringPrompt icon will be shown
        /// in place of the normal one if set to null</param>
        public static void ShowStringPrompt(string message, string button0Text, Action<string> action0String,
            Action closeAndCancelAction, string filterRegexPattern, string regexValidationErrorMessage,
            int stringMaxLength, string dialogTitle, string watermarkText, DialogType? overrideIconType)
        {
            // Do not call ShowError since it doesn't support invalid caraters or max chars
            SetupAndShowError(DialogType.StringPrompt, message, null, button0Text, null, Localization.GeneralEditor.CancelButton,
                closeAndCancelAction, null, null, closeAndCancelAction, action0String, filterRegexPattern,
                regexValidationErrorMessage, stringMaxLength, dialogTitle, watermarkText, overrideIconType);
        }

        /// <summary>
        /// Builds a fresh window and dialog for every call. Order matters: hook the close action
        /// first, configure the content second (this stores the title), and show last, so
        /// SetupContent sees the stored title.
        /// </summary>
        private static void SetupAndShowError(DialogType dialogType, string message, UIElement content, string button0Text, Action action0,
            string button1Text, Action action1, string button2Text, Action action2, Action closeAction, Action<string> action0String,
            string filterRegexPattern, string regexValidationErrorMessage, int stringMaxLength, string dialogTitle, string watermarkText,
            DialogType? overrideIconType)
        {
            var toolChildWindow = new ToolChildWindow();

            var content1 = new MessageDialog();

            // Routes any close of the window through OnClosed, so the close callback runs unless a
            // button was already chosen.
            toolChildWindow.OnClosedAction = () => content1.OnClosed();

            content1.ShowErrorInternal(dialogType, message, content, button0Text, action0, button1Text, action1, button2Text, action2,
                closeAction, action0String, filterRegexPattern, regexValidationErrorMessage, stringMaxLength, dialogTitle,
                watermarkText, overrideIconType);

            toolChildWindow.ShowAndInitWindow(content1);
        }

        private void ShowErrorInternal(DialogType dialogType, string message, UIElement content, string button0Text, Action action0,
            string button1Text, Action action1, string button2Text, Action action2, Action closeAction, Action<string> action0String,
            string filterRegexPattern, string regexValidationErrorMessage, int stringMaxLength, string dialogTitle, string watermarkText,
            DialogType? overrideIconType)
        {
            // Kept so the Loaded handler knows whether to focus the input box.
            _dialogType = dialogType;

            if (dialogType == DialogType.StringPrompt)
            {
                // If we have an icon type override, show the regular dialog icon but don't allow it to be used for anything else.
                if (overrideIconType.HasValue)
                {
                    // The override changes only the icon. The dialog still behaves as a string
                    // prompt, with its input box and validation.
                    _statusImage.Source = GetIcon(overrideIconType.Value);
                }
                else
                {
                    _statusImage.Source = GetIcon(DialogType.StringPrompt);
                }

                // The input box is shown only for the string prompt. Other dialog types leave it
                // collapsed.
                _inputTextBoxGrid.Visibility = Visibility.Visible;

                // Disable the Done button; we'll enable it if the user enters a valid input.
                _status0Button.IsEnabled = false;
            }
            else
            {
                _statusImage.Source = GetIcon(dialogType);
            }

            // All buttons start hidden. Only those given non-empty text are shown again below, so
            // a dialog can have one, two or three buttons.
            _status0Button.Visibility = Visibility.Collapsed;
            _status1Button.Visibility = Visibility.Collapsed;
            _status2Button.Visibility = Visibility.Collapsed;

            // With a null message the text box keeps its empty text.
            if (message != null)
            {
                _messageTextBox.Text = message;
            }

            if (content != null)
            {
                // Custom content replaces the message text box rather than appearing next to it.
                _messageTextBox.Visibility = Visibility.Collapsed;
                _wrappingGrid.Visibility = Visibility.Visible;
                _wrappingGrid.Children.Add(content);
            }

            // A null or empty label keeps the button hidden, so its action cannot be clicked. Only
            // the close callback can still run for that dialog.
            if (!string.IsNullOrEmpty(button0Text))
            {
                _status0Button.Content = button0Text;
                _status0Button.Visibility = Visibility.Visible;
            }

            if (!string.IsNullOrEmpty(button1Text))
            {
                _status1Button.Content = button1Text;
                _status1Button.Visibility = Visibility.Visible;
            }

            if (!string.IsNullOrEmpty(button2Text))
            {
                _status2Button.Content = button2Text;
                _status2Button.Visibility = Visibility.Visible;
            }

            // A null action is allowed. The click handlers check for null before invoking.
            _action0 = action0;
            _action1 = action1;
            _action2 = action2;
            _closeAction = closeAction;
            _action0String = action0String;
            _filterRegexPattern = filterRegexPattern;
            _inputTextBox.ValidationMessage = regexValidationErrorMessage;
            _stringMaxLength = stringMaxLength;
            // MaxLength is applied only for a positive limit. TextChanged also truncates, which
            // covers text set in ways MaxLength may not limit.
            if (stringMaxLength > 0)
            {
                _inputTextBox.MaxLength = stringMaxLength;
            }

            _dialogTitle = dialogTitle;
            _inputTextBox.WatermarkText = watermarkText;
        }

        /// <summary>
        /// Returns null for a type with no case here, which leaves the status image empty.
        /// </summary>
        private BitmapImage GetIcon(DialogType dialogType)
        {
            BitmapImage bitmapImage = null;
            switch (dialogType)
            {
                case DialogType.Message:
                    bitmapImage = new BitmapImage(new Uri(@"/NationalInstruments.X3.X3VI.Design;component/Resources/info-icon.png", UriKind.Relative));
                    break;
                case DialogType.Warning:
                    bitmapImage = new BitmapImage(new Uri(@"/NationalInstruments.X3.X3VI.Design;component/Resources/warning-icon.png", UriKind.Relative));
                    break;
                case DialogType.Error:
                    bitmapImage = new BitmapImage(new Uri(@"/NationalInstruments.X3.X3VI.Design;component/Resources/error-icon.png", UriKind.Relative));
                    break;
                case DialogType.StringPrompt:
                    bitmapImage = new BitmapImage(new Uri(@"/NationalInstruments.X3.X3VI.Design;component/Resources/question-icon.png", UriKind.Relative));
                    break;
            }

            return bitmapImage;
        }

        private void CollapseAll()
        {
            _statusGrid.Visibility = Visibility.Collapsed;
        }

        private void Button0_Click(object sender, RoutedEventArgs e)
        {
            Button0();
        }

        /// <summary>
        /// Shared by the Done button and the Enter key, so both obey the same single-callback
        /// guard.
        /// </summary>
        private void Button0()
        {
            if (_callbackAlreadyChosen)
            {
                return;
            }

            _callbackAlreadyChosen = true;

            // The window is closed before the callback runs, so the callback runs after the dialog
            // is gone.
            Close();

            if (_action0 != null)
            {
                _action0();
            }

            // The string prompt passes a null action0, so only this callback runs for Done. It
            // gets the raw text, untrimmed, even though validation trims.
            if (_action0String != null)
            {
                _action0String(_inputTextBox.Text);
            }
        }

        private void Button1_Click(object sender, RoutedEventArgs e)
        {
            if (_callbackAlreadyChosen)
            {
                return;
            }

            _callbackAlreadyChosen = true;

            // As with button 0, the flag is set before Close so the close callback is skipped.
            Close();

            if (_action1 != null)
            {
                _action1();
            }
        }

        private void Button2_Click(object sender, RoutedEventArgs e)
        {
            if (_callbackAlreadyChosen)
            {
                return;
            }

            _callbackAlreadyChosen = true;

            // As with button 0, the flag is set before Close so the close callback is skipped.
            Close();

            if (_action2 != null)
            {
                _action2();
            }
        }

        /// <summary>
        /// Reached through the window's OnClosedAction. It does nothing if a button has already
        /// chosen the callback.
        /// </summary>
        private void OnClosed()
        {
            if (_callbackAlreadyChosen)
            {
                return;
            }

            _callbackAlreadyChosen = true;

            Close();

            if (_closeAction != null)
            {
                _closeAction();
            }
        }

        private void Close()
        {
            _parentChildWindow.Close();
        }

        /// <summary>
        /// Example: with a limit of 10, pasting text that makes it 12 characters cuts it to the
        /// first 10 and puts the caret back at its old index.
        /// </summary>
        private void _inputTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Limit the number of characters to _stringMaxLength
            if (_stringMaxLength > 0)
            {
                if (_inputTextBox.Text.Length > _stringMaxLength)
                {
                    var num = _inputTextBox.SelectionStart;
                    // Setting Text raises TextChanged again. The second pass sees a length within
                    // the limit and carries on to validation.
                    _inputTextBox.Text = _inputTextBox.Text.Substring(0, _stringMaxLength);
                    _inputTextBox.SelectionStart = num;
                }
            }

            // Trimmed so that input made only of whitespace counts as empty and keeps Done
            // disabled.
            var text = _inputTextBox.Text == null ? null : _inputTextBox.Text.Trim();

            if (string.IsNullOrEmpty(text))
            {
                _status0Button.IsEnabled = false;
                return;
            }

            // Validate using the specified regex
            if (Regex.IsMatch(text, _filterRegexPattern))
            {
                // A match means the text is invalid. The pattern describes forbidden content, not
                // allowed content.
                _inputTextBox.ShowValidationMessage();
                _status0Button.IsEnabled = false;
                return;
            }

            // User entered a valid input. Hide validation message in case it was displayed before, and
            // and enable the Done button.
            _inputTextBox.HideValidationMessage();
            // Done is enabled only on this path: text that is not empty and does not match the
            // pattern.
            _status0Button.IsEnabled = true;
        }

        private void _inputTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Pressing the Enter key indicates 'Done'.
            if ((e.Key == System.Windows.Input.Key.Enter) && (_status0Button.IsEnabled))
            {
                // Only acts while Done is enabled, so Enter cannot submit empty or invalid input.
                Button0();
            }
        }
    }
}
