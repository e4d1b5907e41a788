/*
 * Final page after a successful install. The Close button gets the dialog's close label, and
 * closing asks the navigator to close with a true result.
 */
namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    internal class InstallSucceededPageViewModel : BasePageViewModel
    {
        public InstallSucceededPageViewModel(IPageNavigator pageNavigator)
            : base(pageNavigator, SoftwareDialogPage.InstallSucceeded)
        {
            CloseCommand.Text = Resources.LocalizedResources.Dialog_CloseButton;
        }

        protected override void OnClose() => PageNavigator.RequestClose(true);
    }
}
