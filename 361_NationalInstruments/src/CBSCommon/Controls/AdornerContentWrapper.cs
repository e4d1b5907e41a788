/*
 * Hosts configuration content as tabs in a templated control and remembers the tab the user last
 * picked. The template must supply a tab control part. The selection handler and SetActiveTab
 * write the remembered index. It is read back whenever the template is applied or the tab list is
 * replaced, so a choice survives both. Header visibility is recomputed from the tab count when
 * tabs are given or updated.
 */
using NationalInstruments.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.CBSCommon.Controls
{
    public class AdornerContentWrapper : Control
    {
		/// <summary>
		/// Keeps the caller's collection as the tab source, and UpdateTabItems later passes that
		/// same collection to the update helper; header visibility follows its count.
		/// </summary>
		public AdornerContentWrapper(ObservableCollection<ConfigurationTabItem> content)
		{
            DefaultStyleKey = typeof(AdornerContentWrapper);
            AdornerTabs = content;
            SetTabItemVisibility(content.Count);
		}

		/// <summary>
		/// Wraps a single element in one tab; TabItemVisibility is not set here, so it keeps the
		/// registered default of Collapsed and no header shows.
		/// </summary>
		public AdornerContentWrapper(UIElement content)
		{
            DefaultStyleKey = typeof(AdornerContentWrapper);
            var wrappedContent = new ObservableCollection<ConfigurationTabItem>();
            var tabItem = new ConfigurationTabItem()
            {
                Content = content
            };
            wrappedContent.Add(tabItem);
            AdornerTabs = wrappedContent;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The handler is attached before the index is restored, so the restore also passes
            // through ConfigurationWindowSelectionChanged.
            TabControl.SelectionChanged += ConfigurationWindowSelectionChanged;
            // Restores a selection remembered from earlier, including one set by SetActiveTab
            // before any template existed.
            TabControl.SelectedIndex = LastSelectedTabIndex;
        }

        private void ConfigurationWindowSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
            int index = TabControl.SelectedIndex;
            // A cleared selection reports -1; ignoring it keeps the last real choice available for
            // later restores.
            if (index < 0)
                return;
            LastSelectedTabIndex = index;
        }

        public void UpdateTabItems(IList<ConfigurationTabItem> elements)
		{
            var tabControl = TabControl;
            // Detached while the collection changes, so selection shifts caused by the update
            // cannot overwrite LastSelectedTabIndex.
            if (tabControl != null)
                tabControl.SelectionChanged -= ConfigurationWindowSelectionChanged;
            ConfigurationTabItemHelper.UpdateTabCollection(AdornerTabs, elements);
            SetTabItemVisibility(AdornerTabs.Count);
            // Without an applied template there is nothing to select, and no handler was attached,
            // so none is re-added.
            if (tabControl == null)
                return;

            // With no tabs, nothing is selected; otherwise the remembered index is restored,
            // limited to the last tab.
            tabControl.SelectedIndex = AdornerTabs.Count == 0 ? -1 : Math.Min(LastSelectedTabIndex, AdornerTabs.Count - 1);
            // Reattached only after the selection is set, so clamping leaves the remembered index
            // alone: with LastSelectedTabIndex 3 and two tabs, tab 1 shows but 3 is kept, and a
            // later update to four tabs selects tab 3 again.
            tabControl.SelectionChanged += ConfigurationWindowSelectionChanged;
        }

        public void SetActiveTab(string tabName)
		{
            // Matches on header text and takes the first equal header; an unknown name leaves both
            // the selection and the remembered index unchanged.
            int index = ListHelper.FindIndex((ObservableCollection<ConfigurationTabItem>)GetValue(AdornerTabsProperty), t => t.Header == tabName);
            if (index >= 0)
			{
                if (TabControl != null)
                {
                    TabControl.SelectedIndex = index;
                }
                // Recorded even without a template, so OnApplyTemplate selects this tab once it
                // runs.
                LastSelectedTabIndex = index;
            }
        }

        public int LastSelectedTabIndex { get; private set; }

        private void SetTabItemVisibility(int tabCount)
		{
            // Headers show only for two or more tabs; zero or one tab collapses them.
            TabItemVisibility = tabCount > 1 ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Gets the content of the currently active tab.
        /// </summary>
        public UIElement ActiveTabContent
        {
            get
            {
                // Null when the template is not applied yet or nothing is selected.
                return ((ConfigurationTabItem)TabControl?.SelectedItem)?.Content;
            }
        }

        private NITabControl TabControl
        {
            get
            {
                // Looked up from the template on every access, so it is null until a template with
                // this named part has been applied.
                return (NITabControl)GetTemplateChild("AdornerTabControl");
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates the tabs of the editor.
        /// </summary>
        public ObservableCollection<ConfigurationTabItem> AdornerTabs
        {
            get
            {
                return (ObservableCollection<ConfigurationTabItem>)GetValue(AdornerTabsProperty);
            }
            set
            {
                SetValue(AdornerTabsProperty, value);
            }
        }

        /// <summary>
        /// Indentifies the AdornerTabsProperty dependency property.
        /// </summary>
        public static readonly DependencyProperty AdornerTabsProperty = DependencyProperty.Register(
            nameof(AdornerTabs), typeof(ObservableCollection<ConfigurationTabItem>), typeof(AdornerContentWrapper), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the visibility of the tab item headers.
        /// </summary>
        public Visibility TabItemVisibility
        {
            get
            {
                return (Visibility)GetValue(ShowTabItemsProperty);
            }
            set
            {
                SetValue(ShowTabItemsProperty, value);
            }
        }

        /// <summary>
        /// Identifies the ShowTabItemsProperty dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowTabItemsProperty = DependencyProperty.Register(
            "ShowTabItems", typeof(Visibility), typeof(AdornerContentWrapper), new FrameworkPropertyMetadata(Visibility.Collapsed));
    }
}
