using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using Keyboard = System.Windows.Input.Keyboard;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Interaction logic for ConfigurationWindow.xaml
    /// </summary>
    public partial class ConfigurationWindow : BaseWindow, IDialogControl
    {
        /// <summary>
        /// Indicates whether the dialog should have a cancel button (adorner style)
        /// </summary>
        public static readonly DependencyProperty TwoButtonModeProperty =
            DependencyProperty.Register(
                nameof(TwoButtonMode),
                typeof (bool), typeof (ConfigurationWindow),
                new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Indicates whether the tabitems (more than one) should be shown or not
        /// </summary>
        public static readonly DependencyProperty ShowTabItemsProperty =
            DependencyProperty.Register(
                "ShowTabItems",
                typeof (Visibility), typeof (ConfigurationWindow),
                new FrameworkPropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// Kept across SetTabs, so reopening with the same tabs selects the tab the user last had
        /// open.
        /// </summary>
        private int _lastSelectedTabIndex;
        /// <summary>
        /// Property holding the tab items of the window
        /// </summary>
        public static readonly DependencyProperty TabsProperty =
            DependencyProperty.Register(nameof(Tabs), typeof (ObservableCollection<ConfigurationTabItem>),
                typeof (ConfigurationWindow),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Constructors
        /// </summary>
        /// <param name="twoButtonMode">The configuration mode (delayed or immediate)</param>
        public ConfigurationWindow(bool twoButtonMode)
        {
            InitializeComponent();
            ResizeMode = ResizeMode.NoResize;
            _lastSelectedTabIndex = 0;
            Tabs = new ObservableCollection<ConfigurationTabItem>();
            // Whether commit is enabled comes from CanCommitHandler, through
            // CanCommitHandlerIntern.
            CommitPopupCommand = new ShellRelayCommand(CommitHandler, CanCommitHandlerIntern);
            CancelPopupCommand = new ShellRelayCommand(CancelHandler);
            // Closed is the single place where DialogControlClosed is raised and tab contents are
            // cleaned up.
            Closed += ConfigurationWindowClosed;
            TwoButtonMode = twoButtonMode;
            ConfigurationTabControl.SelectionChanged += ConfigurationWindowSelectionChanged;
        }

        /// <summary>
        /// Handler for determining whether the dialog can commit or not
        /// </summary>
        public ShellRelayCommand.CanExecuteHandler CanCommitHandler { get; set; }

        private bool CanCommitHandlerIntern(ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            // A null CanCommitHandler means commit is always allowed.
            return CanCommitHandler?.Invoke(parameter, host, site) ?? true;
        }

        private void CommitHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The only place DialogResult becomes true. The manager treats every other close as a
            // cancel.
            DialogResult = true;
            Close();
        }

        private void CancelHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Leaves DialogResult unset, which the manager reads as cancel.
            Close();
        }

        /// <summary>
        /// The  <see cref="UIElement"/> thats the content of the currently active tab (only needed in test scenario's, internal use).
        /// </summary>
        public UIElement ActiveTabContent => ((ConfigurationTabItem) ConfigurationTabControl.SelectedItem)?
            .Content;

        /// <summary>
        /// Property designating whether a cancel button is available (two button mode in immediate dialog)
        /// </summary>
        public bool TwoButtonMode
        {
            get { return (bool) GetValue(TwoButtonModeProperty); }
            set { SetValue(TwoButtonModeProperty, value); }
        }

        /// <summary>
        /// Property for making the tabitems visible or not
        /// </summary>
        public Visibility TabItemVisibility
        {
            get { return (Visibility) GetValue(ShowTabItemsProperty); }
            set { SetValue(ShowTabItemsProperty, value); }
        }

        private ObservableCollection<ConfigurationTabItem> Tabs
        {
            get { return (ObservableCollection<ConfigurationTabItem>) GetValue(TabsProperty); }
            set { SetValue(TabsProperty, value); }
        }

        /// <summary>
        /// Method for setting the tabitems 
        /// </summary>
        /// <param name="elements">the content elements to display in the tab control</param>
        public void SetTabs(System.Collections.Generic.IList<ConfigurationTabItem> elements)
        {
            Tabs.UpdateTabCollection(elements);           

            // The tab strip is shown only for two or more tabs. Example: one tab gives Collapsed,
            // three give Visible.
            TabItemVisibility = Tabs.Count > 1 ? Visibility.Visible : Visibility.Collapsed;
            // -1 selects nothing when there are no tabs. Otherwise the remembered index is
            // restored, limited to the last tab.
            ConfigurationTabControl.SelectedIndex = Tabs.Count == 0 ? -1 : Math.Min(_lastSelectedTabIndex, Tabs.Count - 1);
        }

        private void ConfigurationWindowSelectionChanged(object sender,SelectionChangedEventArgs e)
        {
            var tab = ConfigurationTabControl.SelectedIndex;
            // -1 means nothing is selected, as while the tab collection is cleared. Ignoring it
            // keeps the remembered index through SetTabs.
            if (tab < 0) return;
            _lastSelectedTabIndex = tab;
        }

        /// <summary>
        /// Command for committing the configuration dialog
        /// </summary>
        public ICommandEx CommitPopupCommand { get; private set; }

        /// <summary>
        /// Command for Cancel buttons
        /// </summary>
        public ICommandEx CancelPopupCommand { get; private set; }

        /// <summary>
        /// True if dialog is visible
        /// </summary>
        public bool IsOpen => Visibility == Visibility.Visible;

        private void ConfigurationWindowClosed(object sender, EventArgs e)
        {
            // Subscribers are notified before the window collapses and the tab content is cleaned
            // up, so they can still read that content.
            DialogControlClosed?.Invoke(sender, e);
            Visibility = Visibility.Collapsed;
            foreach (var tab in Tabs)
            {
                tab.CleanUp();
            }
        }

        /// <summary>
        /// Raised when the dialog has been closed.
        /// </summary>
        public event EventHandler<EventArgs> DialogControlClosed;

        /// <summary>
        /// Method for opening the dialog
        /// </summary>
        public void Open(UIElement relativeTo, UIElement layer, double horizontalOffset, double verticalOffset)
        {
            //EMPTY
        }

		/// <summary>
		/// Method for opening the dialog with specified tab
		/// </summary>
		public void Open(UIElement relativeTo, UIElement layer, double horizontalOffset, double verticalOffset, string tabName)
		{
			// EMPTY
		}

		/// <summary>
		/// Goes through Window.Close, so Closed fires and DialogControlClosed is raised as for the
		/// buttons.
		/// </summary>
		void IDialogControl.Close()
        {            
            Close();
        }
    }
}
