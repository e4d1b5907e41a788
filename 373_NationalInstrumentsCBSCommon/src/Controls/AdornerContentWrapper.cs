using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Wrapper for Adorners and some UI layers. Provides Tabs when there is more than one configuration UI.
    /// </summary>
    public class AdornerContentWrapper : Control
    {
        /// <summary>
        /// Survives template reapplication and tab-list rebuilds, so the same tab comes back
        /// selected.
        /// </summary>
        private int _lastSelectedTabIndex;

        /// <summary>
        /// This overloaded constructor takes an observable collection of ConfigurationTabitem which serve as the tabs for this control.
        /// This is called when this WPF control is initialized as an Adorner.
        /// </summary>
        /// <param name="content"> an Observable Collection of ConfigurationtabItem to be the tabs for this control </param>
        public AdornerContentWrapper(ObservableCollection<ConfigurationTabItem> content)
        {
            DefaultStyleKey = typeof(AdornerContentWrapper);
            SetValue(AdornerTabsProperty, content);
            // The tab strip is shown only for two or more tabs.
            SetTabItemVisibility(content.Count);
        }

        /// <summary>
        /// This overloaded constructor takes an UIElement as its lone parameter. This is used to show the AdornerWrapper buttons on single pane adorner windows.
        /// </summary>
        /// <param name="content"></param>Single UIElement which the Adorner tabs will be associated with. 
        public AdornerContentWrapper(UIElement content)
        {
            DefaultStyleKey = typeof(AdornerContentWrapper);
            ObservableCollection<ConfigurationTabItem> tabCollection = new ObservableCollection<ConfigurationTabItem>
            {
                new ConfigurationTabItem {Content = content}
            };
            // Visibility is not set here, so a single-element wrapper keeps the registered default
            // of Collapsed.
            SetValue(AdornerTabsProperty, tabCollection);
        }

        /// <summary>
        /// Populates the TabItems view in this control according to the observable collection of ConfigurationTabItems passed into the control

        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Assumes the template defines a part named AdornerTabControl. Selection is restored
            // after subscribing, so the restored index is stored again by the handler.
            TabControl.SelectionChanged += ConfigurationWindowSelectionChanged;

            // Restore the selected tab
            TabControl.SelectedIndex = _lastSelectedTabIndex;
        }

        /// <summary>
        /// When we change tabs in the configuration window, store what tab we are on.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfigurationWindowSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectedIndex = TabControl.SelectedIndex;

            // Don't store it if ui has no tabs
            if (selectedIndex < 0) { return; }

            _lastSelectedTabIndex = selectedIndex;
        }

        /// <summary>
        /// Updates the TabItems to represent a modified or new IList<ConfigurationTabItem>
        /// </summary>
        /// <param name="elements"> IList of ConfigurationTabItems to be the new tabs of this control </param>
        public void UpdateTabItems(IList<ConfigurationTabItem> elements)
        {
            // Unsubscribed while the collection is rebuilt, so selection changes raised by Clear
            // and AddRange don't overwrite the remembered index before it is restored below.
            var tabControl = TabControl;
            if (tabControl != null)
                tabControl.SelectionChanged -= ConfigurationWindowSelectionChanged;

            var tabsCollection = (ObservableCollection<ConfigurationTabItem>)GetValue(AdornerTabsProperty);
            tabsCollection.Clear();
            tabsCollection.AddRange(elements);
            SetTabItemVisibility(tabsCollection.Count);
            // An empty tab list leaves nothing selected, but the remembered index is kept for the
            // next update.
            if (tabControl != null)
            {
                tabControl.SelectedIndex = tabsCollection.Count == 0 ? -1 : System.Math.Min(_lastSelectedTabIndex, tabsCollection.Count - 1);

                tabControl.SelectionChanged += ConfigurationWindowSelectionChanged;
            }
        }

        /// <summary>
        /// Sets the active tab within the UI presented
        /// </summary>
        /// <param name="tabName">Name of the tab to be selected</param>
        public void SetActiveTab(string tabName)
        {
            // Have to look through all the tabs for the name.
            var idx = ((ObservableCollection<ConfigurationTabItem>) 
                GetValue(AdornerTabsProperty)).FindIndex(t => t.Header == tabName);

            // Don't change anything if they specified an index that isn't there.
            if (idx >= 0)
            {
                // Before the template is applied there is no tab control. The stored index is then
                // picked up by OnApplyTemplate.
                if(TabControl != null)
                    TabControl.SelectedIndex = idx;
                _lastSelectedTabIndex = idx;
            }
        }

        //This method will set the tabItem visibility based on tab count.
        private void SetTabItemVisibility(int tabCount)
        {
            TabItemVisibility = tabCount > 1 ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Public getter for the currently active tab in this AdornerWrapper instance
        /// </summary>
        public UIElement ActiveTabContent => ((ConfigurationTabItem) TabControl?.SelectedItem)?.Content;

        #region Private Methods
        /// <summary>
        /// Looked up from the template on every access rather than cached.
        /// </summary>
        private NationalInstruments.Controls.NITabControl TabControl 
            => (NationalInstruments.Controls.NITabControl)GetTemplateChild("AdornerTabControl");

        /// <summary>
        /// Backed by the dependency property registered as "ShowTabItems", whose default is
        /// Collapsed.
        /// </summary>
        public Visibility TabItemVisibility
        {
            get { return (Visibility)GetValue(ShowTabItemsProperty); }
            set { SetValue(ShowTabItemsProperty, value); }
        }

        /// <summary>
        /// Gets the last index of the selected tab.
        /// </summary>
        public int GetLastSelectedIndex => _lastSelectedTabIndex;
        #endregion Private Methods

        #region Dependency Properties

        /// <summary>
        /// Public dependency property that can be used to update the tab items
        /// </summary>
        public static readonly DependencyProperty AdornerTabsProperty =
            DependencyProperty.Register("AdornerTabs",
                typeof(ObservableCollection<ConfigurationTabItem>),
                typeof(AdornerContentWrapper),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Controls the TabItem visibility based on the number of tabs
        /// </summary>
        public static readonly DependencyProperty ShowTabItemsProperty =
            DependencyProperty.Register("ShowTabItems",
                typeof(Visibility),
                typeof(AdornerContentWrapper),
                new FrameworkPropertyMetadata(Visibility.Collapsed));
        #endregion Dependency Property Definitions
    }
}
