/*
 * Lets the user pick an assembly from pages supplied by IAssemblySelectionPageProvider services,
 * then uses that pick to configure the active document. The constructor gathers the providers and
 * orders them by Weight into PageNames and a map from page title to provider. It then selects the
 * first page. A PageSelector index always points into PageNames, and the map turns that name into
 * a provider. Each selection change sets the search box hint and starts an asynchronous load,
 * whose items fill the tree only if that page is still selected when the load ends. The OK command
 * is enabled while any tree item is selected; it configures the document from the first selected
 * item, logs the location category and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;

namespace NationalInstruments.ExternalCode.Design
{
    public partial class AssemblySelectionDialog : BaseWindow
    {
        /// <summary>
        /// How long a page load may run before the updating message appears; loads that finish
        /// within two seconds never show it.
        /// </summary>
        private readonly TimeSpan _fixedDelay = new TimeSpan(0, 0, 2);

        /// <summary>
        /// DataContext is the dialog itself, so XAML bindings reach PageNames and OkCommand.
        /// Properties and pages are filled before InitializeComponent, so the bound page list
        /// already has its items when the XAML loads.
        /// </summary>
        public AssemblySelectionDialog(Envoy envoy)
        {
            DataContext = this;
            InitializeProperties(envoy);
            InitializePages();
            InitializeComponent();
            Title = ExternalCode.Resources.DotNetInterfaceDocument.DotNetInterfaceDocument_SelectionDialogTitle;
            UpdatingAssembliesText.Text = ExternalCode.Resources.DotNetInterfaceDocument.DotNetInterfaceDocument_UpdatingAssembliesText;

            PageSelector.SelectedIndex = 0;
            // Search box focus waits for Loaded, because focus cannot move to a control that is
            // not yet shown.
            Loaded += WindowLoaded;
        }

        public IEnumerable<string> PageNames { get; private set; }

        public ICommand OkCommand { get; private set; }

        internal FilteredTreeView FilteredTreeView
        {
            get { return _filteredTreeView; }
        }

        internal ListView PageSelector
        {
            get { return _pageSelector; }
        }

        private ShellTextBlock UpdatingAssembliesText
        {
            get { return _updatingAssembliesText; }
        }

        /// <summary>
        /// Gets or sets environment page providers
        /// </summary>
        private QueryResult<IAssemblySelectionPageProvider> PageProviders { get; set; }

        /// <summary>
        /// Gets or sets a mapping from logical page name to environment page provider
        /// </summary>
        private Dictionary<string, IAssemblySelectionPageProvider> PageNameToPageProvider { get; set; }

        /// <summary>
        /// Sets up the tree for extended, click-driven selection, with flat search results and no
        /// expand/collapse control; an opacity of 1 keeps read-only items looking like editable
        /// ones.
        /// </summary>
        public override void OnApplyTemplate()
        {
            FilteredTreeView.ItemSelectionMode = FilteredTreeView.FilteredTreeViewItemSelectionMode.OnClickEvent;
            FilteredTreeView.OpacityForReadonlyItem = 1;
            FilteredTreeView.ItemSelectionMode = FilteredTreeView.FilteredTreeViewItemSelectionMode.OnClickEvent;
            FilteredTreeView.SelectionMode = FilteredTreeView.FilteredTreeViewSelectionMode.Extended;
            FilteredTreeView.SearchResultsDisplayMode = FilteredTreeView.FilteredTreeViewSearchDisplayMode.Flat;
            FilteredTreeView.ExpandCollapseControlEnabled = false;
            FilteredTreeView.NoItemsMessage = ExternalCode.Resources.DotNetInterfaceDocument.AssemblySelectionDialog_NoItemsMessage;
        }

        /// <summary>
        /// Automatic sizing is turned off after the base sizing runs, so the window keeps its size
        /// instead of resizing as tree content changes.
        /// </summary>
        protected override void InitializeSize()
        {
            base.InitializeSize();
            SizeToContent = SizeToContent.Manual;
        }

        private void InitializeProperties(Envoy envoy)
        {
            PageProviders = envoy.QueryService<IAssemblySelectionPageProvider>();
            PageNames = new List<string>();
            PageNameToPageProvider = new Dictionary<string, IAssemblySelectionPageProvider>();

            OkCommand = new ShellRelayCommand(ExecuteOkCommand, CanExecuteOkCommand);
        }

        /// <summary>
        /// Providers are taken in ascending Weight, so positions in PageNames follow that order. If
        /// two providers share a PageTitle, the name appears twice in PageNames, but the map keeps
        /// only the later provider, so both entries resolve to it.
        /// </summary>
        private void InitializePages()
        {
            foreach (var provider in PageProviders.OrderBy(x => x.Weight))
            {
                var name = provider.PageTitle;
                PageNames = EnumerableHelper.Append(PageNames, name);
                PageNameToPageProvider[name] = provider;
            }
        }

        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            FilteredTreeView.FocusOnSearchBox();
            SetDefaultSearchText();
        }

        /// <summary>
        /// A negative index means nothing is selected, and the handler then does nothing. The
        /// search hint updates at once, and the load task goes to AsyncHelpers.IgnoreAwait instead
        /// of being awaited, so the handler returns immediately.
        /// </summary>
        private void OnSelectionChanged(object sender, RoutedEventArgs e)
        {
            var selectedIndex = PageSelector.SelectedIndex;
            if (selectedIndex >= 0)
            {
                SetDefaultSearchText();
                var pageName = PageNames.ElementAt(selectedIndex);
                AsyncHelpers.IgnoreAwait(UpdateFilteredTreeViewAsync(pageName), "OnSelectionChanged", "C:\\agent\\w\\1\\s\\Source\\ExternalCode\\ExternalCode\\DotNetInterface\\Design\\AssemblySelectionDialog.xaml.cs", 129);
            }
        }

        /// <summary>
        /// Races the provider's load against the fixed delay. If the load wins, its items are
        /// applied with no message; otherwise the updating text stays visible until the load ends.
        /// For example, a 5 second load shows the message from about 2 to 5 seconds. An empty or
        /// unknown page name does nothing.
        /// </summary>
        private async Task UpdateFilteredTreeViewAsync(string pageName)
        {
            if (!string.IsNullOrEmpty(pageName) && PageNameToPageProvider.ContainsKey(pageName))
            {
                var pageProvider = PageNameToPageProvider[pageName];
                var populationTask = pageProvider.GetFilteredTreeViewDataItemsOfAssembliesAsync();
                var doneTask = await Task.WhenAny(populationTask, Task.Delay(_fixedDelay));
                if (doneTask != populationTask)
                {
                    ShowUpdateMessage();
                    await populationTask;
                    HideUpdateMessage();
                }
                // A load for a page that is no longer selected must not replace the current items.
                if (GetCurrentlySelectedPageProvider() != pageProvider)
                {
                    return;
                }
                // Reading Result does not block here, because populationTask has completed on both
                // paths above.
                FilteredTreeView.ItemsSource = populationTask.Result;
            }
        }

        private void ShowUpdateMessage()
        {
            UpdatingAssembliesText.Visibility = Visibility.Visible;
        }

        private void HideUpdateMessage()
        {
            UpdatingAssembliesText.Visibility = Visibility.Collapsed;
        }

        private bool CanExecuteOkCommand(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Disabled while the tree does not exist yet or nothing is selected.
            return FilteredTreeView?.SelectedItems != null && FilteredTreeView.SelectedItems.Count > 0;
        }

        private void ExecuteOkCommand(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var currentProvider = GetCurrentlySelectedPageProvider();
            // Only the first selected item is used, even with extended selection. The dialog logs
            // and closes only when the provider reports success; otherwise it stays open for
            // another choice.
            var firstSelectedAssemblyItem = FilteredTreeView?.SelectedItems?[0] as IFilteredTreeViewDataItem;
            if (firstSelectedAssemblyItem != null && currentProvider.TryConfigureDotNetInterfaceDocumentWithSelectedAssembly(firstSelectedAssemblyItem, site.ActiveDocument))
            {
                ConfigureDotNetAssemblyLocationCategoryUsageEvent.LogAssemblyLocationCategory(currentProvider);

                Close();
            }
        }

        /// <summary>
        /// Maps the PageSelector index through PageNames to its provider; returns null when nothing
        /// is selected or the name has no provider.
        /// </summary>
        private IAssemblySelectionPageProvider GetCurrentlySelectedPageProvider()
        {
            var selectedIndex = PageSelector.SelectedIndex;
            if (selectedIndex < 0)
            {
                return null;
            }

            var pageName = PageNames.ElementAt(selectedIndex);
            if (PageNameToPageProvider.ContainsKey(pageName))
            {
                return PageNameToPageProvider[pageName];
            }

            return null;
        }

        /// <summary>
        /// Shows the selected provider's search location as the search box hint; does nothing when
        /// no provider is selected or the tree does not exist yet.
        /// </summary>
        private void SetDefaultSearchText()
        {
            var provider = GetCurrentlySelectedPageProvider();
            if (provider != null && FilteredTreeView != null)
            {
                FilteredTreeView.DefaultSearchBoxText = provider.AssemblySearchLocation;
            }
        }
    }
}
