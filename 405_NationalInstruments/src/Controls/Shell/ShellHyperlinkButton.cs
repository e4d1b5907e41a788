using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A button shown as a link. Clicking it executes its command; when it has no command and a
    /// <see cref="NavigateUri"/> is set, the address is opened by the system.
    /// </summary>
    public class ShellHyperlinkButton : Button, ICommandSourceEx
    {
        /// <summary>
        /// Identifies the NavigateUri property.
        /// </summary>
        public static readonly DependencyProperty NavigateUriProperty =
            DependencyProperty.Register("NavigateUri", typeof(Uri), typeof(ShellHyperlinkButton), new PropertyMetadata(null));

        /// <summary>
        /// Initializes a new instance of the <see cref="ShellHyperlinkButton"/> class.
        /// </summary>
        public ShellHyperlinkButton()
        {
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Gets or sets the address opened when the link is clicked and no command is bound.
        /// </summary>
        public Uri NavigateUri
        {
            get { return (Uri)GetValue(NavigateUriProperty); }
            set { SetValue(NavigateUriProperty, value); }
        }

        /// <inheritdoc />
        protected override void OnClick()
        {
            base.OnClick();
            if (Command == null && NavigateUri != null)
            {
                Process.Start(new ProcessStartInfo(NavigateUri.AbsoluteUri) { UseShellExecute = true });
            }
        }
    }
}
