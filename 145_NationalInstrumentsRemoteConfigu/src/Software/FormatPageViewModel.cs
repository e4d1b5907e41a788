using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.RemoteConfiguration.Software;
using NationalInstruments.RemoteConfiguration.Wpf.Resources;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    /// <summary>
    /// The last warning before the target is formatted with another system image: Back returns to the image choice,
    /// Next formats.
    /// </summary>
    internal class FormatWarningPageViewModel : BasePageViewModel
    {
        private readonly SoftwareManagementModel _softwareManagementModel;
        private readonly SystemImageSelectionPageViewModel _selectionPage;
        private readonly SoftwareComponent _systemImage;

        public FormatWarningPageViewModel(SoftwareManagementModel softwareManagementModel, SystemImageSelectionPageViewModel selectionPage, SoftwareComponent systemImage)
            : base(selectionPage.PageNavigator, SoftwareDialogPage.FormatWarning)
        {
            _softwareManagementModel = softwareManagementModel;
            _selectionPage = selectionPage;
            _systemImage = systemImage;
            NavigateBackCommand.SetCanExecute(true, Visibility.Visible);
            NavigateNextCommand.SetCanExecute(true, Visibility.Visible);
            NavigateNextCommand.Text = LocalizedResources.FormatDialog_FormatButton;
            // What is lost: the installed image, or the legacy software; a change of boot flow adds its own warning.
            Warning = softwareManagementModel.InstalledSystemImage != null
                ? LocalizedResources.InstallDialog_Format_WarningBaseImage
                : LocalizedResources.InstallDialog_Format_WarningLegacy;
            ShowNotPowerLossSafeWarning = softwareManagementModel.FormatRequiresBootFlowMigration(systemImage);
        }

        public override string LearnMorePage => "html/formatrt.html";

        public string Warning { get; }

        public bool ShowNotPowerLossSafeWarning { get; }

        protected override void OnBack() => PageNavigator.SetActiveViewModel(_selectionPage);

        protected override Task OnNextAsync()
        {
            return new FormatPageViewModel(PageNavigator, _softwareManagementModel, _systemImage).InitializeAsync();
        }
    }

    /// <summary>
    /// Formats the target with the chosen system image, then goes on to where its software feeds come from; a
    /// failure goes to the failure page.
    /// </summary>
    internal class FormatPageViewModel : BasePageViewModel
    {
        private readonly SoftwareManagementModel _softwareManagementModel;
        private readonly SoftwareComponent _systemImage;
        private OperationState _formatState = OperationState.Pending;

        public FormatPageViewModel(IPageNavigator pageNavigator, SoftwareManagementModel softwareManagementModel, SoftwareComponent systemImage)
            : base(pageNavigator, SoftwareDialogPage.FormatProgress)
        {
            _softwareManagementModel = softwareManagementModel;
            _systemImage = systemImage;
            CloseCommand.CanExecute = false;
        }

        public SoftwareComponent SystemImage => _systemImage;

        public OperationState FormatState
        {
            get => _formatState;
            private set => this.SetPropertyValue(ref _formatState, value);
        }

        public override async Task InitializeAsync(bool showProgress)
        {
            PageNavigator.SetActiveViewModel(this);
            FormatState = OperationState.Running;
            try
            {
                await _softwareManagementModel.FormatAsync(_systemImage).ConfigureAwait(true);
            }
            catch (SystemConfigurationException ex)
            {
                FormatState = OperationState.Failed;
                CloseCommand.CanExecute = true;
                var details = string.IsNullOrEmpty(ex.Message)
                    ? string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedResources.ErrorCode, (int)ex.ErrorCode)
                    : ex.Message;
                await new InstallFailedPageViewModel(PageNavigator, details).InitializeAsync().ConfigureAwait(true);
                return;
            }
            FormatState = OperationState.Succeeded;
            CloseCommand.CanExecute = true;
            await new OfflineFeedPromptPageViewModel(PageNavigator, _softwareManagementModel).InitializeAsync().ConfigureAwait(true);
        }
    }

    /// <summary>
    /// The view of one page, found in the dialog's resources under its <see cref="SoftwareDialogPage"/>: the page's
    /// body and its footer.
    /// </summary>
    public class SoftwareDialogPageView
    {
        public DataTemplate PageTemplate { get; set; }

        public DataTemplate FooterTemplate { get; set; }
    }
}
