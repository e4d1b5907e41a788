using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Provides access to modify an application menu on a window.
    /// </summary>
    [HasLocalizableResources("ApplicationMenuProxy")]
    public class ApplicationMenuProxy : ControlReferenceProxy
    {
        /// <summary>
        /// Error code when the specified W10 menu is unknown.
        /// </summary>
        internal const int IllegalMenuErrorCode = 1160;

        /// <summary>
        /// Error code when the specified menu cannot be found because the Front Panel is not open.
        /// </summary>
        internal const int CannotFindMenuWithFrontPanelNotOpenErrorCode = 1161;

        /// <summary>
        /// Error code when one or more menu item cannot be found.
        /// </summary>
        internal const int CannotFindOneOrMoreTagsErrorCode = 1162;

        /// <summary>
        /// Error code when the specified shortcut is illegal.
        /// </summary>
        internal const int IllegalShortcutErrorCode = 1163;

        /// <summary>
        /// Error code when there are some issues modifying the menu item.
        /// <para>When the Front Panel is open, the separator and the separator's items are illegal.</para>
        /// <para>When the Front Panel is closed, the separator's items are illegal.</para>
        /// </summary>
        internal const int CannotModifyMenuItemErrorCode = 1164;

        /// <summary>
        /// Error code when the menu cannot be found.
        /// </summary>
        internal const int CannotFindMenuErrorCode = 1165;

        /// <summary>
        /// Error code when the specified menu index is neither zero, a negative value, nor a non-zero integer.
        /// </summary>
        internal const int IllegalMenuItemIndexErrorCode = 1166;

        /// <summary>
        /// Error code when the group item is inserted as menu bar item.
        /// </summary>
        internal const int CannotInsertGroupItemAsMenuBarItemErrorCode = 1167;

        /// <summary>
        /// When the number of inserted menu item or separator exceeds the available <see cref="int"/> range.
        /// </summary>
        internal const int ExceededMaximumNumberErrorCode = 1168;

        /// <summary>
        /// Error code when the get selection method cannot be used.
        /// </summary>
        internal const int CannotSelectMenuItem = 1169;

        // Runtime Identifier of the FPRuntimeOwner.
        private FrontPanelRuntimeOwner _frontPanelRuntimeOwner;

        /// <summary>
        /// Delete the specified menu item.
        /// </summary>
        /// <param name="parentMenuItemTag">
        /// The tag of the parent menu before applying changes
        /// <para>Set as empty string to indicate the parent is the top level menu.</para>
        /// </param>
        /// <param name="deleteMenuItemTag">
        /// The tag of menu item or separator
        /// <para>Set as empty strings to indicate everything (W10 menu) under the parent should be deleted.</para>
        /// </param>
        public void DeleteMenuItemByItemTag(string parentMenuItemTag, string deleteMenuItemTag)
        {
            InvokeMethod(delegate
            {
                DeleteMenuItemByItemTagCore(parentMenuItemTag, deleteMenuItemTag);
            });
        }

        /// <summary>
        /// Delete the specified menu items.
        /// </summary>
        /// <param name="parentMenuItemTag">
        /// The tag of the parent menu before applying changes
        /// <para>Set as empty string to indicate the parent is the top level menu.</para>
        /// </param>
        /// <param name="deleteMenuItemTags">
        /// The tags of menu item or separator
        /// <para>Set as empty strings to indicate everything (W10 menu) under the parent should be deleted.</para>
        /// </param>
        public void DeleteMenuItemByItemTagArray(string parentMenuItemTag, string[] deleteMenuItemTags)
        {
            InvokeMethod(delegate
            {
                // Tags are deleted one at a time, so an error on a later tag leaves the earlier
                // deletions in place.
                foreach (var tag in deleteMenuItemTags)
                {
                    DeleteMenuItemByItemTagCore(parentMenuItemTag, tag);
                }
            });
        }

        /// <summary>
        /// Delete the specified menu item.
        /// </summary>
        /// <param name="menuItemTag">
        /// The tag of menu item or separator.
        /// <para>Cannot be empty string when using this method.</para>
        /// </param>
        /// <param name="index">
        /// The index of menu item or separator
        /// </param>
        public void DeleteMenuItemByIndex(string menuItemTag, int index)
        {
            var indexes = new[] { index };
            InvokeMethod(delegate
            {
                DeleteMenuItemByIndexesCore(menuItemTag, indexes);
            });
        }

        /// <summary>
        /// Delete the specified menu items or separators.
        /// </summary>
        /// <param name="menuItemTag">
        /// The tag of parent menu before applying changes.
        /// <para>Cannot be empty string when using this method.</para>
        /// </param>
        /// <param name="indexes">
        /// The indexes of menu items or separators.
        /// </param>
        public void DeleteMenuItemByIndexArray(string menuItemTag, int[] indexes)
        {
            InvokeMethod(delegate
            {
                DeleteMenuItemByIndexesCore(menuItemTag, indexes);
            });
        }

        /// <summary>
        /// Insert a new menu item after the specified menu item.
        /// </summary>
        /// <param name="itemName">
        /// The name of the new menu item.
        /// </param>
        /// <param name="itemTag">
        /// The unique tag of the new menu item.
        /// </param>
        /// <param name="parentMenuItemTag">
        /// The tag of parent menu before applying changes.
        /// <para>Set as empty string to indicate the parent is the top level menu.</para>
        /// </param>
        /// <param name="afterItem">
        /// The menu item/separator tag, after which the new menu item will be inserted.
        /// <para>Set as empty string to indicate the new menu item should be inserted to the end, or the new item is a separator or a group item.</para>
        /// </param>
        /// <param name="uniqueItemTag">
        /// The unique tag of inserted menu item.
        /// <para>Unique tag could be the same with input item tag.</para>
        /// </param>
        public void InsertMenuItemByItemTag(string itemName, string itemTag, string parentMenuItemTag, string afterItem, out string uniqueItemTag)
        {
            string itemTagTemp = string.Empty;

            // The out value is captured inside the delegate and copied out afterwards, because an
            // out parameter cannot be captured by a lambda.
            InvokeMethod(delegate
            {
                InsertMenuItemByItemTagCore(parentMenuItemTag, itemName, itemTag, afterItem, out itemTagTemp);
            });
            uniqueItemTag = itemTagTemp;
        }

        /// <summary>
        /// Inserts a new menu item after the menu item at specified index.
        /// </summary>
        /// <param name="itemName">
        /// The name of the new menu item.
        /// </param>
        /// <param name="itemTag">
        /// The unique tag of the new menu item.
        /// </param>
        /// <param name="parentMenuItemTag">
        /// The tag of parent menu before applying changes.
        /// </param>
        /// <param name="afterItem">
        /// The index where the new menu item will be inserted.
        /// <para>specified index 0 to insert a new menu item at the first position.</para>
        /// <para>specified index -1 to insert a new menu item before the first position.</para>
        /// </param>
        /// <param name="uniqueItemTag">
        /// The unique tag of inserted menu item.
        /// </param>
        public void InsertMenuItemByIndex(string itemName, string itemTag, string parentMenuItemTag, int afterItem, out string uniqueItemTag)
        {
            string itemTagTemp = string.Empty;

            InvokeMethod(delegate
            {
                // The public index names the item to insert after, so one is added to get the slot
                // the new item takes; -1 becomes slot 0, the front, and 0 becomes slot 1, after
                // the first item.
                InsertMenuItemByIndexCore(parentMenuItemTag, itemName, itemTag, afterItem + 1, out itemTagTemp);
            });
            uniqueItemTag = itemTagTemp;
        }

        /// <summary>
        /// Insert new menu item(s) in the parent menu item after the specified menu item.
        /// </summary>
        /// <param name="itemNames">
        /// The name of the new menu item(s).
        /// <para><see cref="InvalidOperationException"/> will be thrown when the corresponding
        /// item tag is empty and names array size exceeds the tags array size. </para>
        /// </param>
        /// <param name="itemTags">
        /// The unique tag of the new menu item(s).
        /// <para>If no unique tag is given then unique tag will be generated automatically.</para>
        /// </param>
        /// <param name="parentMenuItemTag">
        /// The tag of parent menu before applying changes.
        /// <para>Set as empty string to indicate the parent is the top level menu.</para>
        /// </param>
        /// <param name="afterItem">
        /// The menu item/separator tag, after which the first new menu item or separator will be inserted.
        /// <para>Set as empty string to indicate the new menu item should be inserted to the end, or the new item is a separator or a group item.</para>
        /// </param>
        /// <param name="uniqueItemTags">
        /// Tags of inserted new menu items
        /// </param>
        public void InsertMenuItemsByItemTag(string[] itemNames, string[] itemTags, string parentMenuItemTag, string afterItem, out string[] uniqueItemTags)
        {
            string[] itemTagsTemp = new string[] { };
            InvokeMethod(delegate
            {
                InsertMenuItemsByItemTagCore(parentMenuItemTag, itemNames, itemTags, afterItem, out itemTagsTemp);
            });
            uniqueItemTags = itemTagsTemp;
        }

        /// <summary>
        /// Insert new menu item(s) in the parent menu item after the menu item at specified index.
        /// </summary>
        /// <param name="itemNames">
        /// The name of the new menu item(s).
        /// <para><see cref="InvalidOperationException"/> will be thrown when the corresponding
        /// item tag is empty and names array size exceeds the tags array size. </para>
        /// </param>
        /// <param name="itemTags">
        /// The unique tag of the new menu item(s).
        /// <para>If no unique tag is given then unique tag will be generated automatically.</para>
        /// </param>
        /// <param name="parentMenuItemTag">
        /// The tag of parent menu before applying changes.
        /// </param>
        /// <param name="afterItem">
        /// The index where the new menu items will be inserted.
        /// </param>
        /// <param name="uniqueItemTags">
        /// Tags of inserted new menu items
        /// </param>
        public void InsertMenuItemsByIndex(string[] itemNames, string[] itemTags, string parentMenuItemTag, int afterItem, out string[] uniqueItemTags)
        {
            var itemTagsTemp = new string[] { };
            InvokeMethod(delegate
            {
                // As with the single insert, afterItem plus one is the insertion slot; the core
                // clamps it, so any value past the end appends.
                InsertMenuItemsByIndexCore(parentMenuItemTag, itemNames, itemTags, afterItem + 1, out itemTagsTemp);
            });
            uniqueItemTags = itemTagsTemp;
        }

        /// <summary>
        /// Get the properties of menu item at the specified tag.
        /// </summary>
        /// <param name="itemTag">
        /// The specified tag when searching the menu/menu item.
        /// <para>Set the itemTag to empty string to indicate to search from the existing menus.</para>
        /// </param>
        /// <param name="submenuTags">
        /// The tags of submenu(s) under the specified menu item/separator.
        /// </param>
        /// <param name="itemName">
        /// The item name of the specified menu item.
        /// </param>
        /// <param name="enabled">
        /// Flag of the specified menu item and it tells whether the specified menu item is enabled or not.
        /// </param>
        /// <param name="isCheck">
        /// Flag of the specified menu item and it tells whether the specified menu item is checked or not.
        /// </param>
        /// <param name="includeShift">
        /// Flag of the shortcut that is associated with the specified menu item.
        /// </param>
        /// <param name="includeControl">
        /// Flag of the shortcut that is associated with the specified menu item.
        /// </param>
        /// <param name="shortcut">
        /// The shortcut that is associated with the specified menu item.
        /// </param>
        public void GetMenuItemInfo(string itemTag, out string[] submenuTags, out string itemName, out bool enabled, out bool isCheck, out bool includeShift, out bool includeControl, out string shortcut)
        {
            var subTags = new List<string>();
            var name = string.Empty;
            var isEnabled = false;
            var isChecked = false;
            var includeShiftKey = false;
            var includeControlKey = false;
            var shortcutString = string.Empty;

            InvokeMethod(delegate
            {
                // A list and locals are used because the out parameters cannot be assigned inside
                // the delegate.
                GetMenuItemInfoCore(itemTag, subTags, out name, out isEnabled, out isChecked, out includeShiftKey, out includeControlKey, out shortcutString);
            });
            submenuTags = subTags.ToArray();
            itemName = name;
            enabled = isEnabled;
            isCheck = isChecked;
            includeShift = includeShiftKey;
            includeControl = includeControlKey;
            shortcut = shortcutString;
        }

        /// <summary>
        /// Set the properties of the menu item at the specified tag.
        /// </summary>
        /// <param name="itemTag">
        /// The unique tag of ther specified menu item.
        /// </param>
        /// <param name="itemName">
        /// Set menu item name if itemNameCommandFlag is true.
        /// </param>
        /// <param name="enabled">
        /// Set to true or false to represent whether the menu item is enabled. Set if enabledCommandFlag sets to true.
        /// </param>
        /// <param name="isCheck">
        /// Set to true or false to represent whether the menu item is checked. Set if isCheckCommandFlag sets to true.
        /// </param>
        /// <param name="includeShift">
        /// Set to true or false to indicate whether the shift key is included in the shortcut key combination for the menu item. Set if shortcutCommandFlag sets to true.
        /// </param>
        /// <param name="includeControl">
        /// Set to true or false to indicate whether the control key is included in the shortcut key combination for the menu item. Set if shortcutCommandFlag sets to true.
        /// </param> 
        /// <param name="shortcut">
        /// Set the shortcut key of the menu item, and specify an individual letter, or one of the following values: Space, F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15, Tab, BackTab, Backspace, Back, Wheel Down, Wheel Up, Pause, CapsLock, Left Arrow, Right Arrow, Up Arrow, Down Arrow, Return, Enter, PageUp, PageDown, Home, End, Insert, Delete, PrtSc, Scroll Lock, Esc, 0-9, A-Z, Comma, Period, Forward Slash, Backward Slash, Equals, Minus, Plus, and Apostrophe. Set if shortcutCommandFlag sets to true.
        /// <para>
        /// When the runtime remote host is in RemoteDevice, if specifies Wheel Up, Wheel Down, Return, Scroll Lock, Delete, Back, or Backspace, you will receive the following error message:
        /// The attribute specified does not exist.
        /// </para>
        /// <para>
        /// When the product being set is not supported by the RTE menu levels, if specifies Wheel Down, Wheel Up, Pause, Tab, or BackTab, you will receive the following error code. You will not receive an error code if you specify these shortcuts while in the Front Panel Editor.
        /// </para>
        /// </param>
        /// <param name="status">
        /// The command flags of enabled, isCheck, and shortcut commands.
        /// </param>
        public void SetMenuItemInfo(string itemTag, string itemName, bool enabled, bool isCheck, bool includeShift, bool includeControl, string shortcut, bool[] status)
        {
            InvokeMethod(delegate
            {
                SetMenuItemInfoCore(itemTag, itemName, enabled, isCheck, includeShift, includeControl, shortcut, status);
            });
        }

        #region Private methods

        private void DeleteMenuItemByIndexesCore(string menuItemTag, int[] indexes)
        {
            var parentMenuItem = ValidateAndGetParentFromTag(menuItemTag);
            // All indexes are checked against the item count before anything is removed, so one
            // bad index leaves the menu unchanged.
            if (indexes.Where(index => (index < 0) || (index >= parentMenuItem.Items.Count)).Any())
            {
                // Illegal menu item index.
                throw new NIErrorException(IllegalMenuItemIndexErrorCode, string.Empty);
            }

            // The controls are captured before any removal because removing an item shifts the
            // positions of the ones after it. Resolving them up front means indexes {0, 1} still
            // delete the original first two items.
            var selectedMenuItems = indexes.Select(index => (Control)parentMenuItem.Items[index]).ToList();
            foreach (var selectedItem in selectedMenuItems)
            {
                var menuItem = selectedItem as RuntimeMenuItem;
                var separator = selectedItem as RuntimeMenuSeparator;
                if (menuItem != null)
                {
                    ApplicationMenu.RemoveItem(menuItem);
                }
                else if (separator != null)
                {
                    ApplicationMenu.RemoveItem(separator);
                }
                else
                {
                    // Only menu items and separators can be deleted; any other child of the parent
                    // throws.
                    throw new NotSupportedException($"Deleting {selectedItem.GetType()} is not supported");
                }
            }
        }

        private void DeleteMenuItemByItemTagCore(string parentMenuItemTag, string deleteMenuItemTag)
        {
            bool parentIsTopMenu = string.IsNullOrEmpty(parentMenuItemTag);
            bool deleteAll = string.IsNullOrEmpty(deleteMenuItemTag);

            // Delete all menus in the application menu
            if (parentIsTopMenu && deleteAll)
            {
                ApplicationMenu.Clear();
                return;
            }

            // This throws CannotFindMenuErrorCode if a non-empty parent tag does not exist, before
            // anything is deleted.
            var parentMenu = ValidateAndGetParentFromTag(parentMenuItemTag);

            // Delete everything under the parent menu
            if (!parentIsTopMenu && deleteAll)
            {
                ApplicationMenu.RemoveItems(parentMenu.Items);
                return;
            }

            // A separator has no tag of its own, so the first separator found under the parent is
            // removed.
            if (IsSeparator(deleteMenuItemTag))
            {
                DeleteSeparatorIn(parentMenuItemTag);
            }
            else
            {
                // The item must sit somewhere below the parent, at any depth; otherwise
                // CannotFindMenuErrorCode is thrown.
                DeleteMenuItemIn(parentMenu, deleteMenuItemTag);
            }
        }

        private void InsertMenuItemByItemTagCore(string parentMenuItemTag, string itemName, string itemTag, string afterItem, out string uniqueItemTag)
        {
            var parentItem = ValidateAndGetParentFromTag(parentMenuItemTag);
            // An empty or unknown after-item tag gives null, which GetInsertIndex treats as
            // "append at the end".
            var afterItemControl = GetItemFromTag(parentMenuItemTag, afterItem);
            var insertIndex = GetInsertIndex(parentItem, afterItemControl);
            InsertMenuItemInParent(parentMenuItemTag, itemName, itemTag, insertIndex, out uniqueItemTag);
        }

        private void InsertMenuItemsByItemTagCore(string parentMenuItemTag, string[] itemNames, string[] itemTags, string afterItem, out string[] uniqueItemTags)
        {
            var parentItem = ValidateAndGetParentFromTag(parentMenuItemTag);
            var afterItemControl = GetItemFromTag(parentMenuItemTag, afterItem);
            var insertIndex = GetInsertIndex(parentItem, afterItemControl);
            InsertMenuItemsByIndexCore(parentMenuItemTag, itemNames, itemTags, insertIndex, out uniqueItemTags);
        }

        private void InsertMenuItemsByIndexCore(string parentMenuItemTag, string[] itemNames, string[] itemTags, int index, out string[] uniqueItemTags)
        {
            // The longer of the two arrays sets the count. A missing name or tag becomes empty and
            // is filled from its partner when the item is created.
            var count = Math.Max(itemNames.Length, itemTags.Length);
            uniqueItemTags = new string[count];

            // When insertion happens, it will add to the item tag directly.
            // In this case, need to reverse the insertion to avoid reversed order.
            for (var i = count - 1; i >= 0; i--)
            {
                string itemUniqueTag;
                // If both the name and the tag are missing for an index, nothing is inserted and
                // the returned tag for that index is empty.
                var itemName = i < itemNames.Length ? itemNames[i] : string.Empty;
                var itemTag = i < itemTags.Length ? itemTags[i] : string.Empty;
                InsertMenuItemByIndexCore(parentMenuItemTag, itemName, itemTag, index, out itemUniqueTag);
                uniqueItemTags[i] = itemUniqueTag;
            }
        }

        private void InsertMenuItemByIndexCore(string parentMenuItemTag, string itemName, string itemTag, int index, out string uniqueItemTag)
        {
            var parentItem = ValidateAndGetParentFromTag(parentMenuItemTag);
            // Out-of-range indexes are clamped instead of rejected: a negative index inserts at
            // the front, and anything above Count appends.
            index = Math.Max(0, Math.Min(index, parentItem.Items.Count));
            InsertMenuItemInParent(parentMenuItemTag, itemName, itemTag, index, out uniqueItemTag);
        }

        private void GetMenuItemInfoCore(string itemTag, List<string> submenuTags, out string itemName, out bool enabled, out bool isCheck, out bool includeShift, out bool includeControl, out string shortcut)
        {
            // An empty tag lists only the tags of the top-level menu items. Separators are
            // skipped, and every other output is set to its default value.
            if (string.IsNullOrEmpty(itemTag))
            {
                submenuTags.AddRange(ApplicationMenu.Items.OfType<RuntimeMenuItem>().Select(menuChild => menuChild.ItemTag));
                itemName = string.Empty;
                enabled = false;
                isCheck = false;
                includeShift = false;
                includeControl = false;
                shortcut = string.Empty;
            }
            else
            {
                var menuItem = GetItemFromTag(string.Empty, itemTag);
                if (menuItem != null)
                {
                    var runtimeMenuItem = menuItem as RuntimeMenuItem;
                    if (runtimeMenuItem != null)
                    {
                        submenuTags.AddRange(runtimeMenuItem.Items.OfType<RuntimeMenuItem>().Select(menuChild => menuChild.ItemTag));
                        // Header is only ever set from a string here, so ToString gives back the
                        // name.
                        itemName = runtimeMenuItem.Header.ToString();
                        enabled = runtimeMenuItem.IsEnabled;
                        isCheck = runtimeMenuItem.IsChecked;
                        bool includeShiftKey;
                        bool includeControlKey;
                        string shortcutString;
                        ApplicationMenu.GetMenuItemShortcut(runtimeMenuItem, out includeShiftKey, out includeControlKey, out shortcutString);
                        includeShift = includeShiftKey;
                        includeControl = includeControlKey;
                        shortcut = shortcutString;
                    }
                    else
                    {
                        var runtimeMenuSeparator = menuItem as RuntimeMenuSeparator;
                        // A separator reports the name "-" with all flags false.
                        itemName = runtimeMenuSeparator != null ? "-" : string.Empty;
                        enabled = false;
                        isCheck = false;
                        includeShift = false;
                        includeControl = false;
                        shortcut = string.Empty;
                    }
                }
                else
                {
                    // Cannot find the specified tag.
                    throw new NIErrorException(CannotFindOneOrMoreTagsErrorCode, string.Empty);
                }
            }
        }

        private void SetMenuItemInfoCore(string itemTag, string itemName, bool enabled, bool isCheck, bool includeShift, bool includeControl, string shortcut, bool[] status)
        {
            // Lookup uses the top-level menu as the parent, so for a separator tag the first
            // separator of the menu bar is returned.
            var menuItem = GetItemFromTag(string.Empty, itemTag);
            if (!string.IsNullOrEmpty(itemTag) && (menuItem != null))
            {
                var runtimeMenuItem = menuItem as RuntimeMenuItem;
                // A tag that resolves to a separator is found but cannot be modified.
                if (runtimeMenuItem != null)
                {
                    // The status flags are, in order: name, enabled, checked, shortcut. The array
                    // must hold at least four entries, or indexing throws.
                    if (status[0])
                    {
                        runtimeMenuItem.Header = itemName;
                    }

                    if (status[1])
                    {
                        runtimeMenuItem.IsEnabled = enabled;
                    }

                    if (status[2])
                    {
                        runtimeMenuItem.IsChecked = isCheck;
                    }

                    if (status[3])
                    {
                        // Any failure while parsing or applying the shortcut is reported as
                        // IllegalShortcutErrorCode.
                        try
                        {
                            ApplicationMenu.UpdateMenuItemShortcut(runtimeMenuItem, includeShift, includeControl, shortcut);
                        }
                        catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                        {
                            throw new NIErrorException(IllegalShortcutErrorCode, string.Empty);
                        }
                    }
                }
                else
                {
                    // Cannot modify the specified menu item.
                    throw new NIErrorException(CannotModifyMenuItemErrorCode, string.Empty);
                }
            }
            else
            {
                // Cannot find the specified tag.
                throw new NIErrorException(CannotFindOneOrMoreTagsErrorCode, string.Empty);
            }
        }

        private void InsertMenuItemInParent(string parentMenuTag, string itemName, string itemTag, int index, out string uniqueItemTag)
        {
            // If both the name and the tag are empty, or a separator is asked for at the top
            // level, nothing is created and the given tag is returned unchanged.
            if ((string.IsNullOrEmpty(itemName) && string.IsNullOrEmpty(itemTag)) || (string.IsNullOrEmpty(parentMenuTag) && IsSeparator(itemTag)))
            {
                uniqueItemTag = itemTag;
                return;
            }

            // A missing name is filled from the tag, and a missing tag from the name, so the item
            // can always be created and later looked up.
            if (string.IsNullOrEmpty(itemName))
            {
                itemName = itemTag;
            }
            else if (string.IsNullOrEmpty(itemTag))
            {
                itemTag = itemName;
            }

            // Everything is valid and we should be able to create.
            var control = ApplicationMenu.CreateAndInsertItem(parentMenuTag, index, itemTag, itemName);
            var item = control as RuntimeMenuItem;
            if (item != null)
            {
                // New items must get the menu's event identifier and selection behavior, or
                // selecting them would not raise the user-menu event.
                SetUserMenuEventBehavior(item);
                uniqueItemTag = item.ItemTag;
            }
            else
            {
                if (control is RuntimeMenuSeparator)
                {
                    // Separators have no tag of their own, so this fixed marker is returned in its
                    // place.
                    uniqueItemTag = "APP_SEPARATOR";
                }
                else
                {
                    uniqueItemTag = string.Empty;
                }
            }
        }

        private void DeleteSeparatorIn(string itemTag)
        {
            var runtimeMenuSeparator = ApplicationMenu.TryGetFirstRuntimeMenuSeparator(itemTag);
            if (runtimeMenuSeparator != null)
            {
                ApplicationMenu.RemoveItem(runtimeMenuSeparator);
            }
            else
            {
                // Cannot find the specified tag.
                throw new NIErrorException(CannotFindOneOrMoreTagsErrorCode, string.Empty);
            }
        }

        private void DeleteMenuItemIn(ItemsControl parentControl, string itemTagToBeDeleted)
        {
            if (ApplicationMenu.ContainsRuntimeMenuItem(itemTagToBeDeleted))
            {
                var runtimeMenuItem = ApplicationMenu.GetRuntimeMenuItem(itemTagToBeDeleted);
                if (IsAncestralRelationlshipBetween(parentControl, runtimeMenuItem))
                {
                    ApplicationMenu.RemoveItem(runtimeMenuItem);
                }
                else
                {
                    // Cannot find the specified tag.
                    throw new NIErrorException(CannotFindMenuErrorCode, string.Empty);
                }
            }
            else
            {
                // Cannot find the specified tag.
                throw new NIErrorException(CannotFindOneOrMoreTagsErrorCode, string.Empty);
            }
        }

        /// <summary>
        /// Without an after-item the result is Count, which appends. If the after-item is a direct
        /// child, the new item goes right after it. If it sits deeper, the new item goes after the
        /// direct child that contains it. If it is not found at all, the result stays Count.
        /// </summary>
        private int GetInsertIndex(ItemsControl parentItem, DependencyObject afterItem)
        {
            int count = parentItem.Items.Count;
            if (afterItem != null)
            {
                if (parentItem.Items.Contains(afterItem))
                {
                    // Inserting after position 2 yields slot 3.
                    count = parentItem.Items.IndexOf(afterItem) + 1;
                }
                else
                {
                    var ancestorMenuItem = GetAncestor(parentItem, afterItem);
                    if (ancestorMenuItem != null)
                    {
                        count = parentItem.Items.IndexOf(ancestorMenuItem) + 1;
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Only RuntimeMenuItem descendants are matched, so a separator nested deeper is never
        /// found here.
        /// </summary>
        private ItemsControl GetAncestor(ItemsControl fromItem, DependencyObject afterItem)
        {
            return
                fromItem.Items.OfType<ItemsControl>()
                    .FirstOrDefault(
                        item => VisualTreeWalker.FindVisualChildren<RuntimeMenuItem>(item, child => Equals(child, afterItem))
                                    .Any());
        }

        private void SetUserMenuEventBehavior(RuntimeMenuItem item)
        {
            if (_frontPanelRuntimeOwner != null)
            {
                // The owner is set only after Initialize. Before that, new items get no runtime
                // identifier.
                FrontPanelViewProperties.SetRuntimeIdentifier(item, _frontPanelRuntimeOwner.GetNextRuntimeIdentifier());
            }

            item.EventRuntimeIdentifier = ApplicationMenu.EventRuntimeIdentifier;
            var runtimeMenuBehavior = UserMenuSelectionEventBehavior.GetBehavior(ApplicationMenu);
            if (runtimeMenuBehavior != null)
            {
                UserMenuSelectionEventBehavior.SetBehavior(item, runtimeMenuBehavior);
            }
        }

        /// <summary>
        /// This walks up the logical Parent chain from the descendant. An item that is the ancestor
        /// itself also counts as a match.
        /// </summary>
        private bool IsAncestralRelationlshipBetween(ItemsControl ancestor, FrameworkElement descendant)
        {
            if ((ancestor != null) && (descendant != null))
            {
                var parent = descendant;
                while (parent != null && !Equals(parent, ancestor))
                {
                    var itemParent = parent.Parent as FrameworkElement;
                    parent = itemParent ?? null;
                }

                return Equals(parent, ancestor);
            }

            return false;
        }

        private ItemsControl ValidateAndGetParentFromTag(string parentTag)
        {
            if (string.IsNullOrEmpty(parentTag))
            {
                return ApplicationMenu;
            }

            if (ApplicationMenu.ContainsRuntimeMenuItem(parentTag))
            {
                return ApplicationMenu.GetRuntimeMenuItem(parentTag);
            }

            throw new NIErrorException(CannotFindMenuErrorCode, string.Empty);
        }

        internal Control GetItemFromTag(string parentTag, string tag)
        {
            if (!string.IsNullOrEmpty(tag))
            {
                if (IsSeparator(tag))
                {
                    // For a separator tag, the lookup uses the parent tag to find the first
                    // separator under that parent.
                    return ApplicationMenu.TryGetFirstRuntimeMenuSeparator(parentTag);
                }

                if (ApplicationMenu.ContainsRuntimeMenuItem(tag))
                {
                    return ApplicationMenu.GetRuntimeMenuItem(tag);
                }
            }

            return null;
        }

        private bool IsSeparator(string tag)
        {
            return ApplicationMenu.IsRuntimeMenuSeparator(tag);
        }
        #endregion

        #region Properties

        /// <summary>
        /// The proxied object must be a WindowRuntimeMenu, or this cast throws.
        /// </summary>
        private WindowRuntimeMenu ApplicationMenu
        {
            get { return (WindowRuntimeMenu)ProxiedObject; }
        }
        #endregion

        #region IPanelProxy<ApplicationMenu> Members

        /// <summary>
        /// Initializes the proxy with control it is wrapping.
        /// </summary>
        protected internal override void Initialize(ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);
            _frontPanelRuntimeOwner = owner;
        }
        #endregion
    }
}
