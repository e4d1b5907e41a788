/*
 * Backs the wizard's preview page, showing the planned output tree and input items held by the
 * shared ConversionInfo. Collapse, expand and the message filter act on
 * ConversionData.ConversionTask, while convert, cancel and settings are forwarded to
 * ApplicationViewModel. One flag, FilterToErrorsOnly, holds the filter state and picks the toggle
 * button's label; each toggle also passes the new state on to UpdateVisibility.
 */
using System.Collections.ObjectModel;
using System.Windows.Media;
using NationalInstruments.Conversion.Classic.ConversionWizard.Resources;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Reporting;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    internal class PreviewViewModel : ViewModelBase
    {
        private readonly ConversionInfo _conversionData;
        public ApplicationViewModel ApplicationViewModel { get; }

        /// <summary>
        /// Read through to the conversion task on every access, so the view binds to the task's own
        /// collection rather than to a copy kept here.
        /// </summary>
        public ObservableCollection<OutputEntryInfo> ConversionEntryInfoList => _conversionData.ConversionTask.OutputTree;

        /// <summary>
        /// Both flags are computed on each read, and this class raises no change notification for
        /// them.
        /// </summary>
        public bool ShowMessagesBar => AnyEntriesHaveAborts;

        public bool AnyEntriesHaveAborts => _conversionData.ConversionTask.AnyEntriesHaveAborts;

        public string MessagesBarImageSource => ConversionWizardHelpers.ErrorImage;

        /// <summary>
        /// The label names the opposite action: while filtered to errors it shows the view-all
        /// text, otherwise the view-messages text.
        /// </summary>
        public string ViewMessagesButtonText => FilterToErrorsOnly ? ConversionWizardResources.ViewAllButtonText : ConversionWizardResources.ViewMessagesButtonText;

        public ObservableCollection<ConversionItemInfo> ConversionItemInfoList => _conversionData.ConversionItemInfoList;

        /// <summary>
        /// Starts as true, but the Loaded command sets it to false, so once the page has loaded the
        /// button shows the view-messages text.
        /// </summary>
        private bool _filterToErrorsOnly = true;
        public bool FilterToErrorsOnly
        {
            get => _filterToErrorsOnly;
            set
            {
                if (value != _filterToErrorsOnly)
                {
                    _filterToErrorsOnly = value;
                    // Only the button-text notification is raised, because the label is derived
                    // from this flag.
                    NotifyPropertyChanged(ViewMessagesButtonTextPropertyName);
                }
            }
        }

        public System.Windows.Input.ICommand ConvertCommand { get; protected set; }
        public System.Windows.Input.ICommand CancelCommand { get; protected set; }
        public System.Windows.Input.ICommand CollapseAllCommand { get; protected set; }
        public System.Windows.Input.ICommand ExpandAllCommand { get; protected set; }
        public System.Windows.Input.ICommand SettingsCommand { get; protected set; }
        public System.Windows.Input.ICommand ShowMessagesCommand { get; protected set; }
        public System.Windows.Input.ICommand LoadedCommand { get; protected set; }

        public PreviewViewModel(ConversionInfo conversionInfo, ApplicationViewModel applicationViewModel)
        {
            _conversionData = conversionInfo;
            this.ApplicationViewModel = applicationViewModel;
            ConvertCommand = new RelayCommand(ConvertCommandHandler);
            CancelCommand = new RelayCommand(CancelCommandHandler);
            CollapseAllCommand = new RelayCommand(CollapseAllCommandHandler);
            ExpandAllCommand = new RelayCommand(ExpandAllCommandHandler);
            SettingsCommand = new RelayCommandEx(SettingsCommandHandler)
            {
                LabelTitle = ConversionWizardResources.DropViewSettingsButtonText,
                SmallImageSource = (ImageSource)ResourceHelpers.LoadImage(typeof(DragAndDropViewModel),ConversionWizardHelpers.SettingsButtonImage)
            };
            ShowMessagesCommand = new RelayCommand(ShowMessagesCommandHandler);
            LoadedCommand = new RelayCommand(LoadedCommandHandler);
        }

        #region Command Handlers
        private void ConvertCommandHandler(object obj)
        {
            this.ApplicationViewModel.StartConversionPhase();
        }

        private void CancelCommandHandler(object obj)
        {
            this.ApplicationViewModel.CancelConversion();
        }

        private void CollapseAllCommandHandler(object obj)
        {
            _conversionData.ConversionTask.CollapseOutputTree();
        }

        private void ExpandAllCommandHandler(object obj)
        {
            _conversionData.ConversionTask.ExpandOutputTree();
        }

        private void SettingsCommandHandler(ICommandParameter obj)
        {
            this.ApplicationViewModel.ShowSettings();
        }

        private void ShowMessagesCommandHandler(object obj)
        {
            // The flag is flipped first and the new value is passed on; for example false becomes
            // true, UpdateVisibility(true) is called, and the label changes to the view-all text.
            FilterToErrorsOnly = !FilterToErrorsOnly;
            _conversionData.ConversionTask.UpdateVisibility(FilterToErrorsOnly);
            ConversionUsageMessage.LogUiAction("ViewError");
        }

        private void LoadedCommandHandler(object obj)
        {
            // This resets only the flag and the label; UpdateVisibility is not called here.
            FilterToErrorsOnly = false;
        }
        #endregion

        /// <summary>
        /// Must match the ViewMessagesButtonText property name, or the button label will not
        /// refresh when the filter changes.
        /// </summary>
        internal const string ViewMessagesButtonTextPropertyName = "ViewMessagesButtonText";
    }
}
