using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// A window for displaying tabs of configuration items.
    /// </summary>
    public partial class ConfigurationWindow : BaseWindow, IDialogControl
    {
        /// <summary>
        /// This property determines if the OK/Cancel/Help buttons are displayed,
        /// or just an Close button.
        /// </summary>
        public static readonly DependencyProperty TwoButtonModeProperty =
            DependencyProperty.Register("TwoButtonMode", typeof(bool), typeof(ConfigurationWindow), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// This property determines if the TabItems controls should be used for display.
        /// </summary>
        public static readonly DependencyProperty ShowTabItemsProperty =
            DependencyProperty.Register("ShowTabItems", typeof(Visibility), typeof(ConfigurationWindow), new FrameworkPropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// Dependency property for setting the collection of configuration tab items.
        /// </summary>
        public static readonly DependencyProperty TabsProperty =
            DependencyProperty.Register("Tabs", typeof(ObservableCollection<ConfigurationTabItem>), typeof(ConfigurationWindow), new FrameworkPropertyMetadata(null));
        
        /// <summary>
        /// Remembers the last non-negative tab selection so that SetTabs can reselect the same tab
        /// when the window is refilled.
        /// </summary>
        private int _lastSelectedTabIndex;

        /// <summary>
        /// Initializes a new instance of the ConfigurationWindow class.
        /// </summary>
        /// <param name="twoButtonMode">if set to <c>true</c> [two button mode].</param>
        public ConfigurationWindow(bool twoButtonMode)
        {
            InitializeComponent();

            ResizeMode = ResizeMode.NoResize;
            _lastSelectedTabIndex = 0;

            // Each window gets its own collection, because the registered default is null.
            // GetTabsCollection and the Closed handler expect this value to be non-null.
            SetValue(TabsProperty, new ObservableCollection<ConfigurationTabItem>());

            // Commit availability goes through CanCommitHandlerIntern so that CanCommitHandler can
            // be assigned or replaced after construction.
            CommitPopupCommand = new ShellRelayCommand(CommitHandler, CanCommitHandlerIntern);
            CancelPopupCommand = new ShellRelayCommand(CancelHandler);

            Closed += ConfigurationWindowClosed;
            TwoButtonMode = twoButtonMode;

            ConfigurationTabControl.SelectionChanged += ConfigurationWindowSelectionChanged;
        }

        /// <summary>
        /// Handler for the OK button.
        /// </summary>
        public ShellRelayCommand.CanExecuteHandler CanCommitHandler { get; set; }

        private bool CanCommitHandlerIntern(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // When no handler is assigned, committing is always allowed.
            return CanCommitHandler == null || CanCommitHandler(parameter, host, site);
        }

        private void CommitHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // WPF accepts DialogResult only when the window was shown with ShowDialog, and throws
            // InvalidOperationException otherwise. A true result is what makes ShowDialog report
            // confirmation.
            DialogResult = true;
            Close();
        }

        private void CancelHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // DialogResult is left unset, so ShowDialog reports false.
            Close();
        }

        /// <summary>
        /// Gets the active tab element.
        /// </summary>
        public UIElement ActiveTabContent
        {
            get
            {
                ConfigurationTabItem activeTab = (ConfigurationTabItem)ConfigurationTabControl.SelectedItem;
                // Returns null when nothing is selected, for example after SetTabs with an empty
                // list.
                return activeTab == null ? null : activeTab.Content;
            }
        }

        /// <summary>
        /// Gets or sets the value of the TwoButtonModeProperty.
        /// </summary>
        public bool TwoButtonMode
        {
            get { return (bool)GetValue(TwoButtonModeProperty); }
            set { SetValue(TwoButtonModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the value of the ShowTabItemsProperty.
        /// </summary>
        public Visibility TabItemVisibility
        {
            get { return (Visibility)GetValue(ShowTabItemsProperty); }
            set { SetValue(ShowTabItemsProperty, value); }
        }

        /// <summary>
        /// Sets the Tab Control to be the tabs in <paramref name="elements"/>.
        /// </summary>
        public void SetTabs(IList<ConfigurationTabItem> elements)
        {
            ObservableCollection<ConfigurationTabItem> tabs = GetTabsCollection();
            tabs.Clear();
            // Clearing the items drops the selection to -1. The selection handler ignores -1, so
            // the remembered index survives the refill.
            tabs.AddRange(elements);

            // Tab headers are shown only when there is more than one tab to choose between.
            TabItemVisibility = tabs.Count > 1 ? Visibility.Visible : Visibility.Collapsed;
            // An empty list gets no selection. Otherwise the remembered index is reapplied,
            // limited to the last tab, starting at 0 for a new window.
            ConfigurationTabControl.SelectedIndex = tabs.Count == 0 ? -1 : Math.Min(_lastSelectedTabIndex, tabs.Count - 1);
        }

        private ObservableCollection<ConfigurationTabItem> GetTabsCollection()
        {
            return (ObservableCollection<ConfigurationTabItem>)GetValue(TabsProperty);
        }

        private void ConfigurationWindowSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = ConfigurationTabControl.SelectedIndex;
            // A negative index means no selection, for example while the tabs are being cleared.
            // Skipping it keeps the last real tab.
            if (index < 0)
            {
                return;
            }
            _lastSelectedTabIndex = index;
        }

        /// <summary>
        /// OK option button handler. Implements ICommandEx for tooltips.
        /// </summary>
        public ICommandEx CommitPopupCommand { get; private set; }

        /// <summary>
        /// Cancel option button handler. Implements ICommandEx for tooltips.
        /// </summary>
        public ICommandEx CancelPopupCommand { get; private set; }

        /// <summary>
        /// Returns true if configuration window is showing.
        /// </summary>
        public bool IsOpen
        {
            // Goes false after close, because the Closed handler collapses the window.
            get { return (Visibility == Visibility.Visible); }
        }

        private void ConfigurationWindowClosed(object sender, EventArgs e)
        {
            // Listeners are told about the close before the tabs are cleaned up, so they still see
            // the tab contents.
            if (DialogControlClosed != null)
            {
                DialogControlClosed(sender, e);
            }

            // The tab items are cleaned up but stay in the collection until the next SetTabs.
            Visibility = Visibility.Collapsed;
            ObservableCollection<ConfigurationTabItem> tabs = GetTabsCollection();
            foreach (ConfigurationTabItem tabItem in tabs)
            {
                tabItem.CleanUp();
            }
        }

        #region IDialogControl methods

        /// <summary>
        /// Occurs when the window has been closed.
        /// </summary>
        public event EventHandler<EventArgs> DialogControlClosed;

        /// <summary>
        /// Explicit interface member that goes through Window.Close, so the Closed handler runs
        /// here as well.
        /// </summary>
        void IDialogControl.Close()
        {
            Close();
        }

        /// <summary>
        /// This method isn't currently used but needs to exist to satisfy the IDialogControl interface.
        /// </summary>
        public void Open(UIElement relativeTo, UIElement layer, double horizontalOffset, double verticalOffset) { }

        /// <summary>
        /// This method isn't currently used but needs to exist to satisfy the IDialogControl interface.
        /// </summary>
        public void Open(UIElement relativeTo, UIElement layer, double horizontalOffset, double verticalOffset, string tabName) { }
        #endregion
    }
}
