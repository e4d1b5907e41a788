namespace NationalInstruments.Shell
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using NationalInstruments.Core;

    /// <summary>
    /// A dialog for editing a RootElement or LibraryElement XML data.
    /// </summary>
    public partial class OpenDataDialog : BaseWindow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OpenDataDialog" /> class.
        /// </summary>
        public OpenDataDialog()
        {
            // Builds the dialog from its markup, which holds a single text box for the XML.
            this.InitializeComponent();
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void OnClose(object sender, RoutedEventArgs e)
        {
            // Closes the dialog without reading or applying the text box contents.
            this.Close();
        }
    }
}
