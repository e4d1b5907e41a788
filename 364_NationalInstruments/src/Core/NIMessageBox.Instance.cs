using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Core
{
    // Written new: the settings of a message box shown through an instance (288's data pane asks before it deletes an
    // item), and the window's form that takes the default answer as an NIMessageBoxResult (the data pane's busy box).
    public partial class NIMessageBox
    {
        /// <summary>Initializes a new instance of the <see cref="NIMessageBox"/> class with a Close button.</summary>
        public NIMessageBox()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="NIMessageBox"/> class with the settings of
        /// <paramref name="options"/> (the component editor's boxes with a "learn more" link).</summary>
        /// <param name="options">The settings.</param>
        public NIMessageBox(MessageBoxShowOptions options)
        {
            MessageBoxText = options.MessageBoxText;
            Caption = options.Caption;
            Button = options.Button ?? NIMessageBoxButton.Close;
            YesButtonText = options.YesButtonText;
            NoButtonText = options.NoButtonText;
            CancelButtonText = options.CancelButtonText;
            OkayButtonText = options.OkayButtonText;
            Icon = options.Icon;
            HideCloseButton = options.HideCloseButton;
            Hyperlink = options.Hyperlink;
            HyperlinkButtonText = options.HyperlinkButtonText;
        }

        /// <summary>Shows a box with the settings of <paramref name="options"/> (its width, link and close button too), and
        /// waits for it to close (the system designer's deployment results).</summary>
        /// <param name="options">The settings.</param>
        /// <returns>The answer.</returns>
        public static MessageBoxResult Show(MessageBoxShowOptions options)
        {
            var window = new NIMessageBoxWindow(null, options, MessageBoxResult.None)
            {
                Mode = Mode
            };
            window.ShowModal();
            return window.Result;
        }

        /// <summary>Shows a box owned by <paramref name="owner"/> with the settings of <paramref name="options"/>, and waits
        /// for it to close (390's distribution asks so before it renames a package).</summary>
        /// <param name="owner">The window that owns the box, or null.</param>
        /// <param name="options">The settings.</param>
        /// <param name="host">The composition of the asking editor; the box itself needs nothing from it.</param>
        /// <returns>The answer.</returns>
        public static NIMessageBoxResult Show(Window owner, MessageBoxShowOptions options, Composition.ICompositionHost host)
        {
            var window = new NIMessageBoxWindow(owner, options, MessageBoxResult.None)
            {
                Mode = Mode
            };
            window.ShowModal();
            return (NIMessageBoxResult)window.Result;
        }

        /// <summary>Gets or sets whether the frame of the box shows no close button.</summary>
        public bool HideCloseButton { get; set; }

        /// <summary>Gets or sets the address the box's link button opens, or null for no link button.</summary>
        public System.Uri Hyperlink { get; set; }

        /// <summary>Gets or sets the text of the link button (the address itself when null).</summary>
        public string HyperlinkButtonText { get; set; }

        /// <summary>Gets or sets the window that owns the box, or null.</summary>
        public Window Owner { get; set; }

        /// <summary>Gets or sets the buttons; the box has a Close button unless set.</summary>
        public NIMessageBoxButton Button { get; set; } = NIMessageBoxButton.Close;

        /// <summary>Gets or sets the text of the Yes button, or null for the default one.</summary>
        public string YesButtonText { get; set; }

        /// <summary>Gets or sets the text of the No button, or null for the default one.</summary>
        public string NoButtonText { get; set; }

        /// <summary>Gets or sets the text of the Cancel button (its default text when null; the comparison's and the
        /// component editor's boxes name their buttons so).</summary>
        public string CancelButtonText { get; set; }

        /// <summary>Gets or sets the text of the OK button (its default text when null).</summary>
        public string OkayButtonText { get; set; }

        /// <summary>Gets or sets the answer Enter gives (and the no-op mode returns).</summary>
        public MessageBoxResult DefaultResult { get; set; } = MessageBoxResult.None;

        /// <summary>Gets or sets whether the box's window shows in the taskbar (295's cannot-edit box sets it).</summary>
        public bool ShowInTaskbar { get; set; }
    }

    public partial class NIMessageBoxWindow
    {
        /// <summary>Initializes a new instance of the <see cref="NIMessageBoxWindow"/> class whose default answer is an
        /// <see cref="NIMessageBoxResult"/> (its values are the message box results').</summary>
        public NIMessageBoxWindow(Window owner, string messageBoxText, string caption, NIMessageBoxButton button, string yesButtonText,
            string noButtonText, string cancelButtonText, string okayButtonText, NIMessageBoxImage icon, ImageSource customImage, NIMessageBoxResult defaultResult, bool showInTaskbar)
            : this(owner, messageBoxText, caption, button, yesButtonText, noButtonText, cancelButtonText, okayButtonText, icon, customImage, (MessageBoxResult)defaultResult, showInTaskbar)
        {
        }
    }
}
