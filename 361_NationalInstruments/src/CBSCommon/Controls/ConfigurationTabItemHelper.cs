using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Extension methods for <see cref="ObservableCollection{T}"/> and <see cref="ConfigurationTabItem"/>.
    /// </summary>
    public static class ConfigurationTabItemHelper
    {
        /// <summary>
        /// Extension method for updateing tab item collections
        /// </summary>
        /// <param name="newTabs">Collection having the new tab items</param>
        /// <param name="oldTabs">Collection that will get the tab items from the newTabs collection</param>
        public static void UpdateTabCollection(this ObservableCollection<ConfigurationTabItem> oldTabs,
            IEnumerable<ConfigurationTabItem> newTabs)
        {
            // Except compares by reference here, since ConfigurationTabItem does not override
            // Equals. Items passed in again therefore keep their content, and only the tabs being
            // removed are cleaned up.
            foreach (var reusable in oldTabs.Except(newTabs))
            {
                reusable.CleanUp();
            }

            // Cleared and refilled rather than merged, so the collection ends up in the order of
            // newTabs.
            oldTabs.Clear();
            oldTabs.AddRange(newTabs);
        }
    }
}
