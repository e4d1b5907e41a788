/*
 * View model for the progress page; it holds a bindable message and disables Close for as long as
 * it is shown.
 */
namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    internal class ProgressPageViewModel : BasePageViewModel
    {
        private string _progressMessage;

        public ProgressPageViewModel(IPageNavigator pageNavigator, string message)
            : base(pageNavigator, SoftwareDialogPage.Progress)
        {
            // The message is set through the property so that a change notification is raised.
            ProgressMessage = message;
            CloseCommand.CanExecute = false;
        }

        public string ProgressMessage
        {
            get { return _progressMessage; }
            set { SetPropertyValue(ref _progressMessage, value); }
        }
    }
}
