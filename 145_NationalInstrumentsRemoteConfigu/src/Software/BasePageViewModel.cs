/*
 * Base view model for the software dialog pages. It holds the navigator, the current page, the
 * Back, Next and Close commands and a help link that subclasses can change. Each page becomes
 * visible by calling InitializeAsync, which hands this view model to the navigator. The Back and
 * Next commands call the virtual OnBack and OnNextAsync hooks. Page changes raise PropertyChanged
 * so bound views refresh.
 */
using NationalInstruments.RemoteConfiguration.Wpf.Resources;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Threading.Tasks;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    internal abstract class BasePageViewModel : IPageViewModel, IObservable, INotifyPropertyChanged
    {
        private SoftwareDialogPage _page;

        public BasePageViewModel(IPageNavigator pageNavigator, SoftwareDialogPage page)
        {
            PageNavigator = pageNavigator;
            _page = page;

            // Back and Next start collapsed and Close starts visible, with different flags passed.
            // Subclass constructors run after this one and may change these commands.
            NavigateBackCommand = new CommandWithText(OnBack, LocalizedResources.InstallDialog_BackButton, Visibility.Collapsed, false);
            NavigateNextCommand = new AsyncCommandWithText(() => OnNextAsync(), LocalizedResources.Dialog_OkButton, Visibility.Collapsed, false);
            CloseCommand = new CommandWithText(OnClose, LocalizedResources.Dialog_CancelButton, Visibility.Visible, true);

            OpenLearnMoreCommand = new Command(() => PageNavigator.OpenHelpPage(LearnMorePage), true);
        }

        public IPageNavigator PageNavigator { get; }

        public SoftwareDialogPage Page
        {
            get => _page;
            protected set => this.SetPropertyValue(ref _page, value);
        }

        public virtual bool ShowSystemImageHeader => false;

        public CommandWithText NavigateBackCommand { get; }

        public AsyncCommandWithText NavigateNextCommand { get; }

        public CommandWithText CloseCommand { get; }

        public ICommand OpenLearnMoreCommand { get; }

        public virtual string LearnMorePage => "html/addremovesoftware.html";

        public Task InitializeAsync()
        {
            return InitializeAsync(true);
        }

        /// <summary>
        /// Overrides that do async loading should call SetActiveViewModel only when done, as the
        /// system image page does, so the page is not shown half-built.
        /// </summary>
        public virtual Task InitializeAsync(bool showProgress)
        {
            PageNavigator.SetActiveViewModel(this);
            return Task.CompletedTask;
        }

        protected virtual void OnBack()
        {
        }

        protected virtual Task OnNextAsync()
        {
            return Task.CompletedTask;
        }

        protected virtual void OnClose()
        {
            // Back and Next are disabled before the close request so neither can start a
            // navigation while the dialog is closing.
            NavigateBackCommand.CanExecute = false;
            NavigateNextCommand.CanExecute = false;
            PageNavigator.RequestClose(false);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>The pages set their properties through the view models' extension, called here by its short form.</summary>
        protected bool SetPropertyValue<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) =>
            ObservableExtensions.SetPropertyValue(this, ref field, value, propertyName);
    }
}
