using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.TextCode.Design
{
    /// <summary>
    /// Public static helper class that provides methods for creating status bar item groups
    /// </summary>
    public static class StatusBarHelper
    {
        /// <summary>
        /// Creates a StatusBarItemGroup for editing purposes
        /// <param name="separatorVisible">Determines whether the separator between the dynamic content and the status bar is visible</param>
		/// <returns> The StatusBarItemGroup</returns>
        /// </summary>
        public static StatusBarItemGroup CreateStatusBarItemGroup(bool separatorVisible)
        {
            // The second argument is always true; only the separator visibility is left to the
            // caller.
            return new StatusBarItemGroup(separatorVisible, true);
        }

        /// <summary>
        /// Adds the item to status bar's item group.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="itemGroup">The item group.</param>
        public static void AddItemToStatusBarGroup(object content, StatusBarItemGroup itemGroup)
        {
            // Adds arbitrary content; the StatusBarItem overload below is chosen when the argument
            // is already a StatusBarItem.
            itemGroup.AddItem(content);
        }

		/// <summary>
		/// Adds the item to status bar's item group.
		/// </summary>
		/// <param name="statusBarItem">status bar item</param>
		/// <param name="itemGroup">The item group.</param>
		public static void AddItemToStatusBarGroup(StatusBarItem statusBarItem, StatusBarItemGroup itemGroup)
        {
            // Calls the group's AddItem overload for StatusBarItem, so the item is passed on as a
            // StatusBarItem and not as plain content.
            itemGroup.AddItem(statusBarItem);
        }
    }
}
