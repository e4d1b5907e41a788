using System.Windows;
using NationalInstruments.RemoteConfiguration.Wpf.Resources;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Wpf.Feeds
{
    /// <summary>
    /// The editor of one feed: adds a feed when it has no original, else edits it.
    /// </summary>
    public partial class AddEditSoftwareFeed : Window
    {
        internal AddEditSoftwareFeed(Window owner, SoftwareFeed currentFeed, SoftwareFeed originalFeed)
        {
            ViewModel = new AddEditSoftwareFeedViewModel(currentFeed, originalFeed);
            DataContext = ViewModel;
            Owner = owner;
            InitializeComponent();
            OkButton.Content = ViewModel.IsAdd ? LocalizedResources.AddEditSoftwareFeed_AddButton : LocalizedResources.AddEditSoftwareFeed_UpdateButton;
            CancelButton.Content = LocalizedResources.Dialog_CancelButton;
            UriTextBox.ToolTip = LocalizedResources.AddEditSoftwareFeed_LocationTooltip;
        }

        internal AddEditSoftwareFeedViewModel ViewModel { get; }

        /// <summary>Gets the feed as entered, once the dialog was accepted.</summary>
        public SoftwareFeed SoftwareFeed { get; private set; }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            SoftwareFeed = ViewModel.ToSoftwareFeed();
            DialogResult = true;
        }
    }
}
