using System;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Custom <see cref="MessageBox"/> show options object.
    /// </summary>
    public class MessageBoxShowOptions
    {
        /// <summary>
        /// This parameterless constructor initializes a new instance of <see cref="MessageBoxShowOptions"/> class.
        /// </summary>
        public MessageBoxShowOptions()
        {
            // Text and caption start as empty strings rather than null, so a dialog can show them
            // without a null check.
            MessageBoxText = string.Empty;
            Caption = string.Empty;
            // A null button choice means no button set was chosen; the type is nullable so that
            // case can be told apart from any real value of NIMessageBoxButton.
            Button = null;
            // Null button texts mean the dialog falls back to its own default labels, which the
            // property comments give as the ampersand-prefixed access key forms.
            YesButtonText = null;
            NoButtonText = null;
            CancelButtonText = null;
            OkayButtonText = null;
            Icon = NIMessageBoxImage.None;
            // With no custom image set, Icon alone determines the picture, starting at None.
            CustomImage = null;
            HideCloseButton = false;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// Gets or sets the MessageBox Text.
        /// </summary>
        public string MessageBoxText { get; set; }

        /// <summary>
        /// Gets or sets the MessageBox caption.
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// Gets or sets the message box buttons.
        /// </summary>
        public NIMessageBoxButton? Button { get; set; }

        /// <summary>
        /// Gets or sets the button text for MB_YESNO buttons. Should be null if only
        /// MB_OK has to be displayed. Default is &amp;Yes
        /// </summary>
        public String YesButtonText { get; set; }

        /// <summary>
        /// Gets or sets the button text for the No button i.e. shown when
        /// MB_YESNO or MB_YESNOCANCEL Button enums are used. Default is &amp;No
        /// </summary>
        public String NoButtonText { get; set; }

        /// <summary>
        /// Gets or sets the button text for the Cancel button i.e. shown when
        /// MB_CANCEL or MB_YESNOCANCEL Button enums are used.Default is &amp;Cancel
        /// </summary>
        public String CancelButtonText { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to hide the close button.
        /// </summary>
        public bool HideCloseButton { get; set; }

        /// <summary>
        /// Gets or sets the ok button text. This is the ok button shown when MB_OKCancel
        /// or MB_OK <see cref="NIMessageBoxButton"/> options are used. Default is &amp;OK
        /// </summary>
        public String OkayButtonText { get; set; }

        /// <summary>
        /// Gets or sets the message box image.
        /// </summary>
        public NIMessageBoxImage Icon { get; set; }

        /// <summary>
        /// Gets or sets the message box image.
        /// </summary>
        public ImageSource CustomImage { get; set; }

        /// <summary>
        /// Gets or sets the value indicating whether to show message box in taskbar
        /// </summary>
        public bool ShowInTaskbar { get; set; }

        /// <summary>
        /// Gets or sets the least width of the box's window (0: as wide as its content).
        /// </summary>
        public double MinWidth { get; set; }

        /// <summary>
        /// Gets or sets the address a link button of the box opens (a "learn more" page), or null for no link button.
        /// </summary>
        public Uri Hyperlink { get; set; }

        /// <summary>
        /// Gets or sets the text of the link button (the address itself when null).
        /// </summary>
        public string HyperlinkButtonText { get; set; }
    }
}
