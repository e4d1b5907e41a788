using System;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Core.Resources;
using System.Globalization;
using System.Windows.Controls;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Error crash dialog that asks the user if they'd like to export the
	/// auto save session
	/// </summary>
    public partial class ErrorCrashDialog : BaseWindow
    {
        static ErrorCrashDialog()
        { 
		    // Lets a style keyed to this type apply instead of the BaseWindow style.
		    DefaultStyleKeyProperty.OverrideMetadata(typeof( ErrorCrashDialog ), new FrameworkPropertyMetadata( typeof(ErrorCrashDialog) )); 
	    }

	    /// <summary>
	    /// Initializes a new instance of the <see cref="ErrorCrashDialog"/> class.
	    /// </summary>
        public ErrorCrashDialog()
        {
            // Subscribed here rather than reading ProductName in the constructor, so a ProductName
            // assigned after construction but before the dialog is shown is still used.
            Loaded += this.OnLoaded;
            InitializeComponent();
        }

        /// <summary>
        /// Handles the loaded event
        /// </summary>
        /// <param name="sender">The source.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Message and title share this one value.
            var productName = AppErrorReportDialog.GetValidProductName(ProductName);
            _text.Text = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ErrorCrashDialog_Message_Format, productName);
            Title = productName;
        }

        /// <summary>
        /// The product name
        /// </summary>
        public string ProductName
        { get; set; }

        /// <summary>
        /// Gets the result of the user selection of the action
        /// </summary>
        public ErrorCrashDialogResult Result
        { get; set; }

	    /// <summary>
	    /// Raises the <see cref="E:System.Windows.Window.SourceInitialized"/> event.
	    /// </summary>
	    /// <param name="e">A <see cref="T:System.EventArgs"/> that contains the event data.</param>
	    protected override void OnSourceInitialized(EventArgs e)
	    {
	        base.OnSourceInitialized(e);
            // Called after the base so the window has its source before its position is checked.
            this.EnsureStartupLocationOnScreen();
	    }

        /// <summary>
        /// Handles the button save event
        /// </summary>
        private void OnSave(object sender, RoutedEventArgs e)
        {
            // Also reached by Enter through IsDefault.
            Result = ErrorCrashDialogResult.Save;
            Close();
        }

	    /// <summary>
	    /// Handles the on discard event
	    /// </summary>
        private void OnDiscard(object sender, RoutedEventArgs e)
        {
            Result = ErrorCrashDialogResult.Discard;
            // Also reached by Escape through IsCancel. Closing from the title bar runs neither
            // handler, so Result keeps its default value.
            Close();
        }
    }
}
