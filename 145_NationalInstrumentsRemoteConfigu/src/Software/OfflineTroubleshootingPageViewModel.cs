/*
 * Troubleshooting page that the offline prompt opens when no feed source is possible and the
 * target cannot reach any feed through the host. Only Close is offered, since Back and Next are
 * disabled and collapsed.
 */
using NationalInstruments.RemoteConfiguration.Wpf.Resources;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    internal class OfflineTroubleshootingPageViewModel : BasePageViewModel
    {
        public OfflineTroubleshootingPageViewModel(IPageNavigator pageNavigator)
            : this(pageNavigator, SoftwareDialogPage.OfflineTroubleshooting)
        {
        }

        /// <summary>
        /// This protected constructor lets derived pages reuse the same button setup under their
        /// own SoftwareDialogPage value.
        /// </summary>
        protected OfflineTroubleshootingPageViewModel(IPageNavigator pageNavigator, SoftwareDialogPage page)
            : base(pageNavigator, page)
        {
            NavigateBackCommand.SetCanExecute(false, System.Windows.Visibility.Collapsed);
            NavigateNextCommand.SetCanExecute(false, System.Windows.Visibility.Collapsed);
            CloseCommand.CanExecute = true;
            CloseCommand.Text = LocalizedResources.Dialog_CloseButton;
        }

        public override string LearnMorePage
        {
            get { return "html/installpackages.html"; }
        }

        /// <summary>
        /// The system image header is always shown on this page.
        /// </summary>
        public override bool ShowSystemImageHeader
        {
            get { return true; }
        }
    }
}
