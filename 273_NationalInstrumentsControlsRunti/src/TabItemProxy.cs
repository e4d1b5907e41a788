using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;
using System.Linq;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Represents a proxy for a single tab of a tab control.
	/// </summary>
	[HasLocalizableResources("TabItemProxy")]
	public class TabItemProxy : ControlReferenceProxy, IControlParent
    {
        #region Private Members

        /// <summary>
        /// Given the current ActiveTab, set a new ActiveTab with gaps created by setting Enabled or Visible false.
        /// This is a NOP if the indexes parameter contains only 1 index value.
        /// </summary>
        /// <param name="enabledAndVisibleIndexes">Sorted indexes of tabs that are enabled and visible.
        /// These are generally the indexes available for ActiveTab.</param>
        private void ChangeActiveTabFromCurrentTab(IList<int> enabledAndVisibleIndexes)
        {
            // Moves to the next available tab, or to the previous one when the current tab is the
            // last; for [0,2,5] with 5 selected, tab 2 is chosen.
            int index = enabledAndVisibleIndexes.IndexOf(TabControlProxy.View.SelectedIndex);
            // If the selected tab is not in the list, nothing changes.
            if (index != -1)
            {
                if (index != enabledAndVisibleIndexes.Count - 1)
                {
                    TabControlProxy.View.SelectedIndex = enabledAndVisibleIndexes.ElementAt(index + 1);
                }
                else
                {
                    // Reached only when the list has at least two entries, since single-entry
                    // calls are blocked by the callers' count checks, so index - 1 is at least 0.
                    TabControlProxy.View.SelectedIndex = enabledAndVisibleIndexes.ElementAt(index - 1);
                }
            }
        }

        /// <summary>
        /// Examine the Items of the TabControlProxy and return a list of indexes of tabs
        /// that are both visible and enabled, meaning they are available for use in LabVIEW and can get focus.
        /// </summary>
        /// <returns>A sorted list of indexes of tab items that are enabled and visible</returns>
        private IList<int> GetEnabledAndVisibleTabIndexes()
        {
            // Cast throws if any item is not an LVTabItem; every item must be a tab.
            int count = TabControlProxy.View.Items.Cast<LVTabItem>().Count();
            var enabledAndVisibleIndexes = new List<int>();
            for (int i = 0; i < count; i++)
            {
                var item = (LVTabItem)TabControlProxy.View.Items[i];
                if (item.IsEnabled && item.Visibility == Visibility.Visible)
                {
                    enabledAndVisibleIndexes.Add(i);
                }
            }

            return enabledAndVisibleIndexes;
        }
        #endregion


        /// <summary>
        /// Get or set whether the tab control header is visible.
        /// </summary>
        public bool Visible
        {
            get
            {
				if (IsOnHtmlPanel)
				{
					return GetHtmlProperty<bool>("Visible");
				}
				
				return InvokeGetter(() => View.Visibility == Visibility.Visible);
			}
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty("Visible", value, false);
                    return;
                }
				
                // The available indexes are taken before the visibility changes, so the hidden tab
                // is still in the list that gives its neighbour.
                InvokeSetter(() => 
                {
                    IList<int> enabledAndVisibleIndexes = GetEnabledAndVisibleTabIndexes();
                    int count = enabledAndVisibleIndexes.Count;
                    Visibility newVisibility = value ? Visibility.Visible : Visibility.Collapsed;
                    // Do not allow the active tab to be hidden if it is the only visible tab, unless the tab is disabled
                    if (count != 1 || newVisibility != Visibility.Collapsed || !View.IsEnabled)
                    {
                        if (newVisibility != View.Visibility)
                        {
                            View.Visibility = newVisibility;
                            // If the current tab has been hidden, pick another available tab to make the active tab
                            if (newVisibility == Visibility.Collapsed 
                                && TabControlProxy.View.SelectedItem.Equals(View))
                            {
                                this.ChangeActiveTabFromCurrentTab(enabledAndVisibleIndexes);
                            }
                        }
                    }
                }, "Visible");
            }
        }

		/// <summary>
		/// Gets or sets whether the tab control header is selectable.
		/// </summary>
		public bool Enabled
        {
            get
            {
				if (IsOnHtmlPanel)
				{
					return GetHtmlProperty<bool>("Enabled");
				}
				
				return InvokeGetter(() => View.IsEnabled);
            }
            set
            {
				if (IsOnHtmlPanel)
				{
					InvokeSetPackedHtmlProperty("Enabled", value, false);
					return;
				}

				InvokeSetter(() =>
                {
                    // The list is computed before IsEnabled changes, so the tab being disabled can
                    // still be found in it.
                    IList<int> enabledAndVisibleIndexes = GetEnabledAndVisibleTabIndexes();
                    int count = enabledAndVisibleIndexes.Count;

                    // If this tab is the only created header and is currently enabled then just block - can't 
                    // turn off the selection to the only selectable element.  
                    // Except that if the value requested is that it should be enabled then allow it.
                    // i.e. this blocks disabling the last enabled creation header.
                    if (count != 1 || value || !View.IsEnabled || View.Visibility != Visibility.Visible)
                    {
                        if (value != View.IsEnabled)
                        {
                            View.IsEnabled = value;
                            // Only make sure that we change the ActiveTab if this tab is disabled and is currently SelectedTab
                            if (!value && TabControlProxy.View.SelectedItem.Equals(View))
                            {
                                ChangeActiveTabFromCurrentTab(enabledAndVisibleIndexes);
                            }
                        }
                    }
                }, "Enabled");
            }
        }

		/// <summary>
		/// Gets or sets the creation name displayed on the tab control header.
		/// </summary>
		public string Name
        {
            get
            {
				if (IsOnHtmlPanel)
				{
					return GetHtmlProperty<string>("Name");
				}
				
				// The cast assumes the header is a string; any other header type throws.
				return InvokeGetter(() => (string)View.Header);
            }
            set
            {
				if (IsOnHtmlPanel)
				{
					InvokeSetPackedHtmlProperty("Name", value, false);
					return;
				}
				
				InvokeSetter(() => View.Header = value, "Name");
            }
		}

		internal LVTabItem View
		{
			get { return (LVTabItem)ProxiedObject; }
		}

        /// <summary>
        /// Set by TabControlProxy.Tab; it stays null for proxies made another way, and the Visible
        /// and Enabled setters need it.
        /// </summary>
        internal TabControlProxy TabControlProxy { get; set; }

		bool IControlParent.IsControlParent
		{
			// Marks the tab as a parent of the controls placed on it.
			get { return true; }
		}
	}
}
