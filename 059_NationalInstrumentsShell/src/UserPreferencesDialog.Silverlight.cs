using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Common;
using NationalInstruments.Shell.Resources;
using NationalInstruments.SourceModel.SilverlightSupport;
using NationalInstruments.SourceModel;
using System.Globalization;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Represents a dialog to assist in controlling user settings like Startup User settings provider.
    /// </summary>
    public partial class UserPreferencesDialog : BaseWindow
    {
        #region Private Properites

        private StudioWindow StudioWindow { get; set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Constructs the UserPreferencesDialog class.
        /// </summary>
        /// <param name="owner">Owner window of the dialog.</param>
        public UserPreferencesDialog(StudioWindow owner)
        {
            StudioWindow = owner;
            // The view model and the page exports are set before InitializeComponent, so bindings
            // and InitializePages find them.
            DataContext = new UserPreferencesDialogViewModel(StudioWindow.Host);
            // GetExports returns lazy entries. Reading Metadata does not create a page; only
            // reading Value does.
            Pages = StudioWindow.Host.CompositionContainer.GetExports<IUserPreferencesPage, IUserPreferencesPageInfo>();

            InitializeComponent();

            // This needs _tabControl, which exists only after InitializeComponent.
            InitializePages();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Returns Pages exported via MEF.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Design",
            "CA1006:DoNotNestGenericTypesInMemberSignatures",
            Justification = "TODO")]
        public IEnumerable<Lazy<IUserPreferencesPage, IUserPreferencesPageInfo>> Pages { get; set; }

        /// <summary>
        /// Gets ViewModel in the MVVM Design pattern.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance",
            "CA1811:AvoidUncalledPrivateCode",
            Justification = "TODO")]
        private UserPreferencesDialogViewModel ViewModel
        {
            get
            {
                // This throws InvalidCastException if DataContext is replaced with any other type.
                return (UserPreferencesDialogViewModel)this.DataContext;
            }
        }

        #endregion Properties

        #region Private Methods

        /// <summary>
        /// Initializes the User Preferences pages.
        /// </summary>
        private void InitializePages()
        {
            // Tabs follow the order in which the container yields exports. Only metadata is read
            // here, so no page is created yet.
            foreach (var pageInfo in Pages)
            {
                var tabItem = new TabItem();
                tabItem.Header = pageInfo.Metadata.Name;

                // The wrapper defers creating the page until its tab is first loaded.
                var wrapper = new UserPreferencesPageWrapper(pageInfo);

                tabItem.Content = wrapper;

                _tabControl.Items.Add(tabItem);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance",
            "CA1811:AvoidUncalledPrivateCode",
            Justification = "TODO")]
        private void _tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // check the currently selected tab to determine if it will need a restart
            var needsRestartType = ChangesRequireRestart.NoneRequireRestart;

            var tabControl = sender as TabControl;
            if (tabControl != null)
            {
                var tabItem = tabControl.SelectedItem as TabItem;
                if (tabItem != null)
                {
                    var wrapper = tabItem.Content as UserPreferencesPageWrapper;
                    if (wrapper != null)
                    {
                        // The restart need comes from the page's export metadata. It is therefore
                        // fixed per page and does not depend on what was edited.
                        needsRestartType = wrapper.RestartRequired();
                    }
                }
            }

            // we are just setting the info even if it hasn't changed to 'None' as well
            // because we want to accomplish showing/hiding the display of the 'restart needed' message
            ViewModel.CurrentPageRestartInfo = needsRestartType;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance",
            "CA1811:AvoidUncalledPrivateCode",
            Justification = "TODO")]
        private void OnOK(object sender, RoutedEventArgs e)
        {
            CommitDialog();
        }

        /// <summary>
        /// Commits all the pages in the dialog and closes the dialog.
        /// </summary>
        public void CommitDialog()
        {
            foreach (var item in _tabControl.Items)
            {
                // Every item must be a TabItem, since the cast throws otherwise.
                var pageWrapper = ((TabItem)item).Content as UserPreferencesPageWrapper;
                if (pageWrapper != null)
                {
                    // Commit reads Value, so any page whose tab was never opened is created here
                    // just to commit it.
                    pageWrapper.Commit();
                }
            }
            // Close runs only after every page has committed. An exception from one page stops the
            // commits that follow and leaves the dialog open.
            Close();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance",
            "CA1811:AvoidUncalledPrivateCode",
            Justification = "TODO")]
        private void OnCancel(object sender, RoutedEventArgs e)
        {
            // This closes without calling CommitChanges on any page.
            Close();
        }

        #endregion Private Methods
    }

    /// <summary>
    /// This is a separate Grid control that gets inserted into the wrapper tabcontrol.  This is so that we can perform some actions
    /// once its actually visible such as initializing if necessary.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
          "NationalInstruments.MeasurementStudio.Libraries",
          "LRT007:InternalTypesAreInInternalNamespace",
          Justification = "TODO")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
          "NationalInstruments.MeasurementStudio.Libraries",
          "LRT007:InternalTypesAreInInternalNamespace",
          Justification = "TODO")]
    internal class UserPreferencesPageWrapper : Grid
    {
        /// <summary>
        /// Constructs the UserPreferencesPageWrapper class.
        /// </summary>
        /// <param name="item">Item that is being wrapped.</param>
        internal UserPreferencesPageWrapper(Lazy<IUserPreferencesPage, IUserPreferencesPageInfo> item)
            : base()
        {
            _item = item;

            // The page is created and attached on Loaded rather than here, so building the dialog
            // does not instantiate any page.
            Loaded += new RoutedEventHandler(UserPreferencesPageWrapper_Loaded);
        }

        /// <summary>
        /// Commits the UI
        /// </summary>
        internal void Commit()
        {
            // Reading Value creates the page if its tab was never shown.
            _item.Value.CommitChanges();
        }

        /// <summary>
        /// Method that determines if this page requires the UI to be shut down and restarted.
        /// </summary>
        /// <returns>Returns whether this page requires a restart of the UI</returns>
        internal ChangesRequireRestart RestartRequired()
        {
            // This reads metadata only, so asking it never creates the page.
            return _item.Metadata.RestartNeeded;
        }

        /// <summary>
        /// Adds the wrapped page to the grid once it is loaded.
        /// </summary>
        /// <param name="sender">who sent the event</param>
        /// <param name="e">event args</param>
        private void UserPreferencesPageWrapper_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again each time the tab content re-enters the visual tree. The check
            // adds the page only once, because adding the same element a second time would throw.
            if (Children.Count == 0)
            {
                Children.Add(_item.Value as UIElement);            
            }
        }

        /// <summary>
        /// The item that this control is wrapping.
        /// </summary>
        private Lazy<IUserPreferencesPage, IUserPreferencesPageInfo> _item;
    }

    /// <summary>
    /// Represents a ViewModel used for the UserPreferencesDialog.
    /// </summary>
    public class UserPreferencesDialogViewModel : INotifyPropertyChanged
    {
        #region Private Data

        private ChangesRequireRestart _restartInfo;
        private readonly string _appName;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs the UserPreferencesDialogViewModel class.
        /// </summary>
        /// <param name="host">Composition host service to get application info.</param>
        public UserPreferencesDialogViewModel(ICompositionHost host)
        {
            // calling .GetExportedValueOrDefault() forces the creation
            // of the ApplicationFeatureSets, since we want to determine the application name
            var featureSet = host.GetExportedValueOrDefault<IApplicationFeatureSet>();
            // With no feature set, _appName stays null, and string.Format then inserts nothing
            // where the name goes.
            if (featureSet != null)
            {
                _appName = featureSet.ApplicationName;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Holds the information about whether the active dialog tab requires restarting the UI.
        /// </summary>
        public ChangesRequireRestart CurrentPageRestartInfo
        {
            get
            {
                return _restartInfo;
            }
            set
            {
                if (_restartInfo != value)
                {
                    _restartInfo = value;
                    // Both names are raised because CurrentPageRestartText is derived from this
                    // value. Assigning an equal value raises nothing.
                    NotifyPropertyChanged("CurrentPageRestartInfo");
                    NotifyPropertyChanged("CurrentPageRestartText");
                }
            }
        }

        /// <summary>
        /// Derived property that returns the localized string indicating whether the active dialog tab
        /// requires restarting the UI.
        /// </summary>
        public string CurrentPageRestartText
        {
            get
            {
                switch (CurrentPageRestartInfo)
                {
                    // Only the application name is inserted, so the invariant culture does not
                    // change the localized resource text.
                    case ChangesRequireRestart.SomeRequireRestart:
                        // some changes require a restart of product
                        return string.Format(
                            CultureInfo.InvariantCulture,
                            Resources.UserPreferencesDialog.SomeRequireRestart,
                            _appName);

                    case ChangesRequireRestart.AllRequireRestart:
                        // all changes require a restart of product
                        return string.Format(
                            CultureInfo.InvariantCulture,
                            Resources.UserPreferencesDialog.AllRequireRestart,
                            _appName);
                }

                // None, and any other value, shows no message.
                return string.Empty;
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Event triggered when a property has been changed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "NationalInstruments.MeasurementStudio.Libraries",
            "LRE003:EventsHaveProtectedEventRaiserMethods",
            Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }

    /// <summary>
    /// Class int eh ViewRibbonTab, represents the Ribbon for the View Tab.
    /// </summary>
    public partial class ViewRibbonTab : NationalInstruments.ShellControls.Ribbon.RibbonTab, IPartImportsSatisfiedNotification
    {
        #region Private Data

        bool _initializedToolWindows = false;
        bool _registered = false;
        bool _didInitialize = false;
        

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor for the ViewRibbonTab class.
        /// </summary>
        public ViewRibbonTab()
        {
            Loaded += HandleLoaded;
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets an object exported from the Composition model of type ICompositionHost.
        /// The ICompositionHost service allows for exporting and importing additional objects
        /// to create a shared state among objects in the catalog.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets or sets an object exported from the Composition model of type IDocumentManager.
        /// The Host uses this class to interface with and mannage Open documents.
        /// </summary>
        [Import]
        public IDocumentManager DocumentManager { get; set; }

        #endregion

        #region Private Methods

        #region IPartImportsSatisfiedNotification Members

        /// <summary>
        /// Executed once all Partus have successfully been imported 
        /// not until a final OnImportsSatisfied call has been made.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // Don't rely on the RootVisualSet event, because we'll miss it on the initial load.
            if (!_registered)
            {
                // These flags make repeat calls harmless. A second subscription would add two menu
                // items for each opened document.
                _registered = true;
                DocumentManager.OpenDocuments.CollectionChanged += OpenDocuments_CollectionChanged;
            }

            if (!_didInitialize)
            {
                _didInitialize = true;
                // When no feature set is exported, the window group stays.
                var mef = Host.GetExportedValueOrDefault<IApplicationFeatureSet>();
                if (mef != null)
                {
                    // Remove group
                    if (mef.SingleDocumentEditor)
                    {
                        // Single-document editors lose the window group. The flag ensures
                        // RemoveGroup runs at most once.
                        RemoveGroup(_windowGroup);
                    }
                }
            }
        }

        #endregion

        private void OpenDocuments_CollectionChanged(
            object sender,
            System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are handled. Replace, Move and Reset leave the menu as it was.
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    // Each item must be a Document, since the foreach cast throws otherwise.
                    foreach (Document d in e.NewItems)
                    {
                        var x = new NationalInstruments.ShellControls.Ribbon.RibbonMenuItem();
                        // The document becomes the item's DataContext, so Remove can find the item
                        // by reference. The binding keeps the text in step with DirtyDocumentName.
                        x.CommandParameter = d;
                        x.Command = ShellCommands.SwitchToDocument;
                        var binding = new System.Windows.Data.Binding("DirtyDocumentName");
                        x.DataContext = d;
                        x.SetBinding(NationalInstruments.ShellControls.Ribbon.RibbonMenuItem.TextProperty, binding);
                        x.Image = d.SmallDocumentIcon;
                        _switchDocumentButton.Popup.Items.Add(x);
                    }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (Document d in e.OldItems)
                    {
                        foreach (NationalInstruments.ShellControls.Ribbon.RibbonMenuItem x in _switchDocumentButton.Popup.Items)
                        {
                            if (x.DataContext == d)
                            {
                                // Leaving the loop right after removing avoids further enumeration
                                // of the collection that was just changed, which would throw.
                                _switchDocumentButton.Popup.Items.Remove(x);
                                break;
                            }
                        }
                    }
                    break;
            }
            // This is recomputed after every change, so the button is disabled whenever the menu
            // is empty.
            _switchDocumentButton.IsEnabled = _switchDocumentButton.Popup.Items.Count > 0;
        }

        /// <summary>
        /// Handles generating the View Tab menu popupwindow items for "Tab Win" and "WorkFlow" windows
        /// If we're in the X3 studio, don't add 'defined' (statically placed) tool windows because we 
        /// want tabs to display the workflow windows via tab selection (See Designclone#2901)
        /// </summary>
        /// <param name="sender">ViewRibbonTab.HandleLoaded</param>
        /// <param name="e">RoutedEventArgs, not used within method.</param>
        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // The flag is set only once a StudioWindow is found, so later Loaded events retry
            // until one is available.
            if (!_initializedToolWindows)
            {
                DocumentEditSite site = DocumentEditSite.GetEditSite(this);
                if (site != null)
                { 
                    // GetExportedValue throws unless exactly one IUserInterface is exported.
                    IUserInterface ui = site.Host.CompositionContainer.GetExportedValue<IUserInterface>();
                    
                    // have to get rid of the cast for design view
                    StudioWindow StudioWindow = ui.ActiveRootVisual as StudioWindow;
                    if (StudioWindow != null)
                    {
                        _initializedToolWindows = true;

                        var toolbarItems = new List<NationalInstruments.ShellControls.Ribbon.RibbonMenuItem>();

                        // need to add the welcome window menu item if it is enabled.
                        // we have to ask the ApplicationFeatureSet if it is enabled because
                        // even if it creates a RootWindow for it, it may not be enabled in
                        // the window menu
                        if (StudioWindow.FeatureSet != null)
                        {
                            FrameworkElement welcomeContent = StudioWindow.FeatureSet.GetWelcomeWindowContent();
                            // Null content means no welcome item is added, even when a feature set
                            // exists.
                            if (null != welcomeContent)
                            {
                                NationalInstruments.ShellControls.Ribbon.RibbonMenuItem welcomeMenuItem = new NationalInstruments.ShellControls.Ribbon.RibbonMenuItem();
                                welcomeMenuItem.Header = WelcomeRootWindow.WWName;
                                welcomeMenuItem.Command = StudioWindow.GetCommandForWindow(WelcomeRootWindow.WelcomeWindowID);
                                welcomeMenuItem.Image = null;
                                toolbarItems.Add(welcomeMenuItem);
                            }
                        }

                        // now add the learning center and graphical programming window menu items.
                        foreach (Lazy<IToolWindowType, IToolWindowTypeInfo> item in StudioWindow.ToolWindowTypes)
                        {
                            // StudioAgent uses this property to allow only
                            // one of the graphical programming docks (like bd, mb, fp)
                            // to be visible in the menu, when they're all active in the same session.
                            if (null == StudioWindow.FeatureSet ||
                                StudioWindow.FeatureSet.AllowToolWindow(item.Metadata))
                            {
                                // With no feature set, every tool window type reaches this point.
                                NationalInstruments.ShellControls.Ribbon.RibbonMenuItem newRibbonMenuItem = new NationalInstruments.ShellControls.Ribbon.RibbonMenuItem();
                                newRibbonMenuItem.Header = item.Metadata.Name;
                                // UniqueID must be a GUID string, or new Guid throws
                                // FormatException.
                                newRibbonMenuItem.Command = StudioWindow.GetCommandForWindow(new Guid(item.Metadata.UniqueID));
                                newRibbonMenuItem.Image = null;
                                toolbarItems.Add(newRibbonMenuItem);
                            }
                        }

                        // Sorting by header mixes the welcome item in with the tool windows. Its
                        // position therefore depends only on its name.
                        toolbarItems = toolbarItems.OrderBy(x => x.Header).ToList();
                        foreach (NationalInstruments.ShellControls.Ribbon.RibbonMenuItem item in toolbarItems)
                        {
                            _viewPanesDropDown.Items.Add(item);
                        }
                    }
                }
            }
        }

        #endregion

        #region Template

        /// <summary>
        /// Assigns the commands of the ribbon buttons and hides the split and new tab buttons.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _newTab.Command = DocumentCommands.NewTab;
            // The commands are assigned after base.OnApplyTemplate. The split and new-tab buttons
            // keep their commands but are collapsed.
            _closeButton.Command = ShellCommands.Close;
            _closeAllButton.Command = ShellCommands.CloseAll;
            _closeAllButCurrentButton.Command = ShellCommands.CloseAllButCurrent;
            _splitButton.Command = ShellCommands.SplitTab;
            _resetWorkspaceButton.Command = ShellCommands.ResetWorkspace;
            _splitButton.Visibility = Visibility.Collapsed;
            _newTab.Visibility = Visibility.Collapsed;
        }

        #endregion
    }

    /// <summary>
    /// Represents the WelcomeRootWindow, the default view when the app is first launched
    /// </summary>
    public class WelcomeRootWindow : Divelements.SandDock.DocumentWindow
    {
        /// <summary>
        /// Constant for defining the welcome window ID
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly",
            MessageId = "ID",
            Justification = "TODO")]
        public static Guid WelcomeWindowID
        {
            get
            {
                // A new Guid is built on each call, but it always has the same value, so
                // comparisons by value match.
                return new Guid("61910d06-409e-11de-8a39-0800200c9a66");
            }
        }

        /// <summary>
        /// Constant for defining the welcome window name
        /// </summary>
        public static string WWName
        {
            get 
            {
                // This is used both as the window's name and as its menu header.
                return "Welcome"; 
            }
        }

        /// <summary>
        /// Constructor for the welcome window
        /// </summary>
        /// <param name="site">Window site base class</param>
        /// <param name="content">Framework element that contains the content for the window</param>
        public WelcomeRootWindow(Divelements.SandDock.DockSite site, FrameworkElement content)
            : base(site, WWName)
        {
            //Content will be a header panel the browser control for the LC content
            Content = content;
        }

    }

    /// <summary>
    /// The default zoom control. Has Zoom In, Zoom Out, and Reset buttons
    /// </summary>
    public partial class ZoomControl : UserControl, INotifyPropertyChanged
    {
        #region Private Fields

        const int ZoomDelayMilliseconds = 150;

        System.Windows.Threading.DispatcherTimer _zoomOutTimer;
        System.Windows.Threading.DispatcherTimer _zoomInTimer;

        #endregion


        #region Setup
            
        private void InitializeZoomTimers()
        {
            _zoomOutTimer = new System.Windows.Threading.DispatcherTimer();
            // This is the spacing between repeated steps while a zoom button is held.
            _zoomOutTimer.Interval = new TimeSpan(0, 0, 0, 0, ZoomDelayMilliseconds);
            _zoomOutTimer.Tick += HandleZoomOut;

            _zoomInTimer = new System.Windows.Threading.DispatcherTimer();
            _zoomInTimer.Interval = new TimeSpan(0, 0, 0, 0, ZoomDelayMilliseconds);
            _zoomInTimer.Tick += HandleZoomIn;
        }

        #endregion

        #region Zoom Function and DP

        /// <summary>
        /// Gets or sets a value from 0.1 to 10; 
        /// 0.1 is at 10% normal size, 
        /// and 10 is at 1000%
        /// </summary>
        public double ZoomValue
        {
            get
            {
                return (double)GetValue(ZoomValueProperty);
            }
            set
            {
                // Setting a new value through this property raises PropertyChanged twice: once
                // here and once from OnZoomChanged. A change made by a binding or SetValue raises
                // it once, from the callback only.
                SetValue(ZoomValueProperty, value);
                Notify("ZoomValue");
            }
        }

        /// <summary>
        /// Identifies the <see cref="System.Windows.DependencyProperty" /> of the <see cref="ZoomValue "/> property.
        /// Value from 0.1 to 10; 0.1 is at 10% normal size, and 10 is at 1000%.
        /// </summary>
        public static readonly DependencyProperty ZoomValueProperty =
            DependencyProperty.Register("ZoomValue", typeof(double), typeof(ZoomControl), new PropertyMetadata(OnZoomChanged));

        /// <summary>
        /// This keeps PropertyChanged listeners in step when the value changes without going
        /// through the CLR setter.
        /// </summary>
        private static void OnZoomChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZoomControl zoom = (ZoomControl)d;
            zoom.Notify("ZoomValue");
        }

        private void On100Percent(object sender, RoutedEventArgs e)
        {
            // 1.0 is 100%, and its Convert result is 0.
            ZoomValue = 1.0;
        }

        /// <summary>
        /// Zooms in
        /// </summary>
        private void HandleZoomInMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            //handle one zoom immediately to get a more responsive entry
            HandleZoomIn(null, null);

            // The press has already applied one step, so the first tick comes 150 ms later. Ticks
            // repeat until button up or mouse leave stops the timer.
            _zoomInTimer.Start();
        }

        private void HandleZoomInMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            _zoomInTimer.Stop();
        }

        /// <summary>
        /// Zooms Out
        /// </summary>
        private void HandleZoomOutMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            //handle one zoom immediately to get a more responsive entry
            HandleZoomOut(null, null);

            _zoomOutTimer.Start();
        }

        private void HandleZoomOutMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            _zoomOutTimer.Stop();
        }

        /// <summary>
        /// Zoom In
        /// </summary>
        private void HandleZoomIn(object sender, EventArgs e)
        {
            // Sender is null only for the direct call made on mouse down, and that call steps by
            // 1.1. Timer ticks pass the timer as sender and step by 1.08. Holding the button from
            // 1.0 gives 1.1, then about 1.188 and 1.283, one step every 150 ms, until the cap of
            // 10.
            double zoom = ZoomValue;
            
            //multiply by 1.1 for mouse wheel control to match the web zoomed in image
            zoom *= (sender == null) ? 1.1 : 1.08;
            // Only the upper limit is enforced here. A value below 0.1 that was set from elsewhere
            // is still multiplied.
            if (zoom > 10.0)
                zoom = 10.0;

            ZoomValue = zoom;
        }

        /// <summary>
        /// Zoom Out
        /// </summary>
        private void HandleZoomOut(object sender, EventArgs e)
        {
            // This uses the same split as zooming in: 0.9 on the press and 0.93 per tick. So 1.0
            // goes to 0.9, then about 0.837 and 0.778.
            double zoom = ZoomValue;
            
            //multiply by 0.9 (1 / 1.1) for mouse wheel control to match the web zoomed in image
            zoom *= (sender == null) ? 0.9 : 0.93;
            // This is the floor of 10%. Once the value reaches the floor, each further step leaves
            // it at 0.1.
            if (zoom < 0.1)
                zoom = 0.1;

            ZoomValue = zoom;
        }

        #endregion

        #region INotifyPropertyChanged

        /// <summary>
        /// Used for the binding so that the TextBox can find out when the zoom value has changed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
             "NationalInstruments.MeasurementStudio.Libraries",
             "LRE003:EventsHaveProtectedEventRaiserMethods",
             Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
             "NationalInstruments.MeasurementStudio.Libraries",
             "LRE003:EventsHaveProtectedEventRaiserMethods",
             Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;
        private void Notify(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChangedEventArgs e = new PropertyChangedEventArgs(name);
                PropertyChanged(this, e);
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes the ZoomControl.
        /// </summary>
        public ZoomControl()
        {
            // The timers are built before the markup loads, so the handlers it wires up never find
            // them null.
            InitializeZoomTimers();
            InitializeComponent();
            // The resource exists only after InitializeComponent. Pointing it at this control lets
            // the markup bind to ZoomValue through it. The cast throws if "ZoomBinding" is not a
            // BindingHelper.
            var binding = (BindingHelper)this.FindResource("ZoomBinding");
            binding.Value = this;
        }

        #endregion

        #region ZoomControl Enabled Property

        /// <summary>
        /// zoom source property that works with the style to fade everything away when set.
        /// </summary>
        public static readonly DependencyProperty ZoomEnabledProperty = 
            DependencyProperty.Register(
                "ZoomEnabled", 
                typeof(bool), 
                typeof(ZoomControl), 
                new PropertyMetadata(true, new PropertyChangedCallback(ZoomEnabledChanged)));

        /// <summary>
        /// used to handle the xaml property changed
        /// </summary>
        /// <param name="d">The object whose property value is changing</param>
        /// <param name="e">event handler args</param>
        private static void ZoomEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ZoomControl)d).UpdateIsEnabled((bool)e.NewValue);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the ZoomControl is enabled.
        /// </summary>
        public bool ZoomEnabled
        {
            get
            {
                return (bool)GetValue(ZoomEnabledProperty);
            }
            set
            {
                SetValue(ZoomEnabledProperty, value);
            }
        }


        /// <summary>
        /// Function to update the enabled state of the control.
        /// </summary>
        /// <param name="isEnabled">whether the ZoomControl is enabled</param>
        private void UpdateIsEnabled(bool isEnabled)
        {
            // This mirrors ZoomEnabled onto IsEnabled. The callback runs only when the value
            // changes, so the default of true leaves IsEnabled untouched.
            IsEnabled = isEnabled;
        }

        private void HandleZoomOutMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Leaving the button stops the repeat even while the mouse is still pressed, so a
            // release elsewhere cannot leave the timer running.
            _zoomOutTimer.Stop();
        }

        private void HandleZoomInMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // This does the same for zooming in: leaving the button ends the repeat.
            _zoomInTimer.Stop();
        }


        #endregion
    }

    /// <summary>
    /// Converts a double with a range of 0.1 to 10.0 or 10%-1000% to -10 to 9
    /// </summary>
    public class ZoomToPercentDoubleConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Used to convert value in range of 0.1 to 10 to the value -10 to 9 for silverlight zoom functionality. 
        /// </summary>
        /// <param name="value">value in the range of 0.1 to 10</param>
        /// <param name="targetType">double type</param>
        /// <param name="parameter">n/a</param>
        /// <param name="culture">n/a</param>
        /// <returns>value between -10 - 9 to set Zoom level</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                // The value must be a boxed double, because unboxing any other numeric type throws
                // InvalidCastException.
                double zoom = (double)value;
                if (zoom > 1.0)
                {
                    // Above 1 the result is the plain offset from 1, so 2 gives 1 and 10 gives 9.
                    zoom = zoom - 1;
                }
                else if (zoom < 1.0)
                {
                    // Below 1 the distance from 1 is scaled tenfold and negated, so 0.5 gives -5
                    // and 0.9 gives -1.
                    zoom = (1 - zoom) * -10;
                }
                else
                {
                    zoom = 0;
                }
                return zoom;
            }
            // A null value reads as no offset, which is the same result as a zoom of exactly 1.0.
            return (double)0.0;
        }

        /// <summary>
        /// Convert the value -10 to 9 into a value from 0.1 to 10.
        /// </summary>
        /// <param name="value">value between -10 - 9</param>
        /// <param name="targetType">Type of object that will be converted</param>
        /// <param name="parameter">n/a</param>
        /// <param name="culture">n/a</param>
        /// <returns>value between 1.0 and 10.0</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                double zoom = (double)value;
                if (zoom > 0.0)
                {
                    // Positive values shift back by one, so 1 gives 2 and 9 gives 10.
                    zoom = zoom + 1;
                }
                else if (zoom < 0.0)
                {
                    // Inverse of Convert below zero: 1 - z/(-10) equals 1 + z/10. So -5 gives 0.5
                    // and -9 gives 0.1. An input of -10 gives 0, which the lower clamp below
                    // raises to 0.1.
                    zoom = 1 - zoom / (-10);
                }
                else
                {
                    zoom = 1;
                }

                // These clamps keep the result within 0.1 to 10 even when the input is outside -10
                // to 9.
                if (zoom > 10.0)
                {
                    zoom = 10.0;
                }
                if (zoom < 0.1)
                {
                    zoom = 0.1;
                }

                return zoom;
            }
            // Null maps back to normal size, matching what Convert returns for null.
            return (double)1.0;
        }
    }

    /// <summary>
    /// Used for the Math expression to zoom based off of the SilverLight control.
    /// </summary>
    public class ZoomToPercentStringConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Converts a string type value to the Zoom level.
        /// </summary>
        /// <param name="value">Zoom level</param>
        /// <param name="targetType">Type of Zoom value</param>
        /// <param name="parameter">N/A</param>
        /// <param name="culture">Value culture</param>
        /// <returns>string value of zoom level rounded down</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                double zoom = (double)value;
                zoom *= 100.0;
                //Casting to an int
                return ((int)zoom).ToString(new System.Globalization.NumberFormatInfo()) + "%";
            }
            else
            {
                return "100%";
            }
        }

        /// <summary>
        /// N/A
        /// </summary>
        /// <param name="value">N/A</param>
        /// <param name="targetType">N/A</param>
        /// <param name="parameter">N/A</param>
        /// <param name="culture">N/A</param>
        /// <returns>N/A</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This converter is one-way, so text edited in the target is not turned back into a
            // zoom value.
            return null;
        }
    }
}
