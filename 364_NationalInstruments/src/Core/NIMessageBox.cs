using System;
using System.Windows;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Shows message boxes in an <see cref="NIMessageBoxWindow"/>, in the process-wide <see cref="Mode"/>
    /// (tests and automation run in <see cref="NIMessageBoxModes.NoOp"/> or <see cref="NIMessageBoxModes.Assert"/>).
    /// </summary>
    public partial class NIMessageBox
    {
        /// <summary>
        /// Gets or sets the mode every message box is shown in.
        /// </summary>
        public static NIMessageBoxModes Mode { get; set; }

        /// <summary>
        /// Raised for each message box requested, in any mode, with its message.
        /// </summary>
        public static event EventHandler<NIMessageBoxShownEventArgs> Shown;

        internal static void OnShown(string message)
        {
            Shown?.Invoke(null, new NIMessageBoxShownEventArgs(message));
        }

        /// <summary>
        /// Gets or sets the count of message boxes requested in <see cref="NIMessageBoxModes.NoOp"/> mode (the window's count).
        /// </summary>
        public static int TestNoOpHitCount
        {
            get { return NIMessageBoxWindow.TestNoOpHitCount; }
            set { NIMessageBoxWindow.TestNoOpHitCount = value; }
        }

        /// <summary>
        /// Gets or sets the text of the last message requested in <see cref="NIMessageBoxModes.NoOp"/> mode.
        /// </summary>
        public static string LastMessage { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        public string MessageBoxText { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// Gets or sets the icon.
        /// </summary>
        public NIMessageBoxImage Icon { get; set; }

        /// <summary>
        /// Shows the message box, with its buttons (a Close button unless set), and waits for it to close.
        /// </summary>
        public MessageBoxResult Show()
        {
            var window = new NIMessageBoxWindow(Owner, MessageBoxText, Caption, Button, YesButtonText, NoButtonText, CancelButtonText, OkayButtonText, Icon, null, DefaultResult, ShowInTaskbar)
            {
                Mode = Mode,
                HideCloseButton = HideCloseButton,
                Hyperlink = Hyperlink,
                HyperlinkButtonText = HyperlinkButtonText ?? Hyperlink?.ToString()
            };
            window.ShowModal();
            return window.Result;
        }

        /// <summary>
        /// Shows a message with an OK button, and waits for the box to close.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText)
        {
            return Show(messageBoxText, string.Empty, NIMessageBoxButton.OK, MessageBoxImage.None);
        }

        /// <summary>
        /// Shows a message with a caption and an OK button, and waits for the box to close (the form the platform
        /// framework's help and shell code calls).
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, string caption)
        {
            return Show(messageBoxText, caption, NIMessageBoxButton.OK, MessageBoxImage.None);
        }

        /// <summary>
        /// Shows a message box with the framework's <paramref name="button"/> choice and no image, and waits for it to
        /// close (the form the source model's and the VI editor's dialogs call).
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            var niButton = button == MessageBoxButton.OKCancel ? NIMessageBoxButton.OKCancel
                : button == MessageBoxButton.YesNo ? NIMessageBoxButton.YesNo
                : button == MessageBoxButton.YesNoCancel ? NIMessageBoxButton.YesNoCancel
                : NIMessageBoxButton.OK;
            return Show(messageBoxText, caption, niButton, MessageBoxImage.None);
        }

        /// <summary>
        /// Shows a message box with <paramref name="button"/> and no image, and waits for it to close (the form 288's
        /// close prompt calls).
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, NIMessageBoxButton button)
        {
            return Show(messageBoxText, caption, button, MessageBoxImage.None);
        }

        /// <summary>
        /// Shows a message owned by <paramref name="owner"/> with an OK button, and waits for the box to close (the form
        /// 264's image export calls).
        /// </summary>
        public static MessageBoxResult Show(Window owner, string messageBoxText)
        {
            return Show(owner, messageBoxText, string.Empty, NIMessageBoxButton.OK, null, null, null, null, NIMessageBoxImage.None);
        }

        /// <summary>
        /// Shows a message owned by <paramref name="owner"/> under <paramref name="caption"/> with an OK button, and waits for
        /// the box to close (362's image commands and 259's package editors call it).
        /// </summary>
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption)
        {
            return Show(owner, messageBoxText, caption, NIMessageBoxButton.OK, null, null, null, null, NIMessageBoxImage.None);
        }

        /// <summary>
        /// Shows a message owned by <paramref name="owner"/> under <paramref name="caption"/> with <paramref name="button"/>,
        /// and waits for the box to close (259/390's component editor prompts).
        /// </summary>
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, NIMessageBoxButton button)
        {
            return Show(owner, messageBoxText, caption, button, null, null, null, null, NIMessageBoxImage.None);
        }

        /// <summary>
        /// Shows a message box owned by <paramref name="owner"/> with the given button texts (null for the default ones) and
        /// no image, and waits for it to close (259's save prompt before a build).
        /// </summary>
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, NIMessageBoxButton button, string yesButtonText = null,
            string noButtonText = null, string cancelButtonText = null, string okButtonText = null)
        {
            return Show(owner, messageBoxText, caption, button, yesButtonText, noButtonText, cancelButtonText, okButtonText, NIMessageBoxImage.None);
        }

        /// <summary>
        /// Shows a message box with <paramref name="button"/> and <paramref name="image"/>, and waits for it to close.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, NIMessageBoxButton button, MessageBoxImage image)
        {
            return Show(null, messageBoxText, caption, button, null, null, null, null, ToNIMessageBoxImage(image));
        }

        /// <summary>
        /// Shows a message box owned by <paramref name="owner"/>, with the given button texts (null for the default
        /// ones), and waits for it to close.
        /// </summary>
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, NIMessageBoxButton button, string yesButtonText,
            string noButtonText, string cancelButtonText, string okayButtonText, NIMessageBoxImage icon)
        {
            var window = new NIMessageBoxWindow(owner, messageBoxText, caption, button, yesButtonText, noButtonText, cancelButtonText,
                okayButtonText, icon, null, MessageBoxResult.None, false)
            {
                Mode = Mode
            };
            window.ShowModal();
            return window.Result;
        }

        /// <summary>
        /// Shows a message box with <paramref name="button"/> and <paramref name="image"/> whose default answer (the one
        /// Enter gives and the no-op mode returns) is <paramref name="defaultResult"/>, and waits for it to close.
        /// </summary>
        public static NIMessageBoxResult Show(string messageBoxText, string caption, NIMessageBoxButton button, MessageBoxImage image, NIMessageBoxResult defaultResult)
        {
            var window = new NIMessageBoxWindow(null, messageBoxText, caption, button, null, null, null, null, null, ToNIMessageBoxImage(image),
                null, (MessageBoxResult)defaultResult, false)
            {
                Mode = Mode
            };
            window.ShowModal();
            return (NIMessageBoxResult)window.Result;
        }

        /// <summary>
        /// Shows a message box with three buttons of the given texts, from left to right, and waits for it to close.
        /// </summary>
        /// <returns><see cref="NIMessageBoxResult.CustomButton1"/>, <see cref="NIMessageBoxResult.CustomButton2"/> or
        /// <see cref="NIMessageBoxResult.CustomButton3"/> for the button chosen; <see cref="NIMessageBoxResult.None"/> when
        /// the box was closed without one.</returns>
        public static NIMessageBoxResult ShowCustomThreeButtonDialog(Window owner, string messageBoxText, string caption, string button1Text,
            string button2Text, string button3Text, NIMessageBoxImage icon)
        {
            // The box's yes, no and cancel buttons stand left to right, so they carry the three texts.
            switch (Show(owner, messageBoxText, caption, NIMessageBoxButton.YesNoCancel, button1Text, button2Text, button3Text, null, icon))
            {
                case MessageBoxResult.Yes:
                    return NIMessageBoxResult.CustomButton1;
                case MessageBoxResult.No:
                    return NIMessageBoxResult.CustomButton2;
                case MessageBoxResult.Cancel:
                    return NIMessageBoxResult.CustomButton3;
                default:
                    return NIMessageBoxResult.None;
            }
        }

        private static NIMessageBoxImage ToNIMessageBoxImage(MessageBoxImage image)
        {
            switch (image)
            {
                case MessageBoxImage.Error:
                    return NIMessageBoxImage.Error;
                case MessageBoxImage.Question:
                    return NIMessageBoxImage.Question;
                case MessageBoxImage.Exclamation:
                    return NIMessageBoxImage.Exclamation;
                case MessageBoxImage.Asterisk:
                    return NIMessageBoxImage.Asterisk;
                default:
                    return NIMessageBoxImage.None;
            }
        }
    }

    /// <summary>
    /// The message of a message box that was requested (written new: the command-line host echoes it).
    /// </summary>
    public sealed class NIMessageBoxShownEventArgs : EventArgs
    {
        public NIMessageBoxShownEventArgs(string message)
        {
            Message = message;
        }

        /// <summary>Gets the message.</summary>
        public string Message { get; }
    }
}
