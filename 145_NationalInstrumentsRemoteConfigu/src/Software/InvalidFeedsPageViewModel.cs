/*
 * Offline troubleshooting page that shows feeds which could not be reached. It is built either
 * from the inaccessible feed URIs under the inaccessible-feeds header, or from a single formatted
 * SystemConfigurationException under the error title, and both fill the same read-only properties.
 */
using System.Collections.Generic;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    internal class InvalidFeedsPageViewModel : OfflineTroubleshootingPageViewModel
    {
        public InvalidFeedsPageViewModel(IPageNavigator pageNavigator, IEnumerable<string> inaccessibleFeedUris)
            : base(pageNavigator, SoftwareDialogPage.InvalidFeeds)
        {
            InaccessibleFeedMessages = inaccessibleFeedUris;

            MessageHeader = Resources.LocalizedResources.InstallDialog_InaccessibleFeedsLabel;
        }

        public InvalidFeedsPageViewModel(IPageNavigator pageNavigator, SystemConfigurationException exception)
            : base(pageNavigator, SoftwareDialogPage.InvalidFeeds)
        {
            // The exception becomes a one-element sequence, so the view binds it the same way as a
            // list of feed URIs.
            InaccessibleFeedMessages = new[] { DialogBase.FormatExceptionMessage(exception) };

            MessageHeader = Resources.LocalizedResources.ErrorMessageBoxTitle;
        }

        public IEnumerable<string> InaccessibleFeedMessages { get; } 

        public string MessageHeader { get; }
    }
}
