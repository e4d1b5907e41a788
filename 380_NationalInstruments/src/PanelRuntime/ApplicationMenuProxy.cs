using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// The proxy in the Panel Runtime Model to represent a front panel application menu.
    /// </summary>
    [HasLocalizableResourcesAttribute("ApplicationMenuProxy")]
    public class ApplicationMenuProxy : ControlReferenceProxy
    {
        #region Constants

        internal const int IllegalMenuErrorCode = 1160;
        internal const int CannotFindMenuWithFrontPanelNotOpenErrorCode = 1161;
        internal const int CannotFindOneOrMoreTagsErrorCode = 1162;
        internal const int IllegalShortcutErrorCode = 1163;
        internal const int CannotModifyMenuItemErrorCode = 1164;
        internal const int CannotFindMenuErrorCode = 1165;
        internal const int IllegalMenuItemIndexErrorCode = 1166;
        internal const int CannotInsertGroupItemAsMenuBarItemErrorCode = 1167;
        internal const int ExceededMaximumNumberErrorCode = 1168;
        internal const int CannotSelectMenuItem = 1169;

        #endregion

        #region Member Variables

        private FrontPanelRuntimeOwner _frontPanelRuntimeOwner;

        #endregion

        #region Exposed Methods

        /// <summary>
        /// Deletes the menu item specified by the given item tag. Deleting a menu deletes it and all
        /// its children.
        /// </summary>
        /// <param name="parentMenuItemTag">The tag associated with the menu or sub-menu</param>
        /// <param name="deleteMenuItemTag">The tag associated with the menu item in the menu that needs to be deleted</param>
        public void DeleteMenuItemByItemTag(string parentMenuItemTag, string deleteMenuItemTag)
        {
            InvokeMethod(() => DeleteMenuItemByItemTagCore(parentMenuItemTag, deleteMenuItemTag));
        }

        /// <summary>
        /// Deletes the multiple menu items specified the the given array of item tags.
        /// </summary>
        /// <param name="parentMenuItemTag">The tag of the parent menu item</param>
        /// <param name="deleteMenuItemTags">The tags of the items to be deleted</param>
        public void DeleteMenuItemByItemTagArray(string parentMenuItemTag, string[] deleteMenuItemTags)
        {
            InvokeMethod(() =>
            {
                // The deletes run one after another. If a tag fails, the tags before it have
                // already been deleted.
                foreach (string deleteMenuItemTag in deleteMenuItemTags)
                {
                    DeleteMenuItemByItemTagCore(parentMenuItemTag, deleteMenuItemTag);
                }
            });
        }

        /// <summary>
        /// Deletes one or multiple menu items using the parent menu tag and the index.
        /// </summary>
        /// <param name="menuItemTag">The tag of the parent menu or the menu item to be deleted if index is -1.</param>
        /// <param name="index">The index of the menu item to be deleted or -1.</param>
        public void DeleteMenuItemByIndex(string menuItemTag, int index)
        {
            if (index == -1 && !string.IsNullOrEmpty(menuItemTag))
            {
                InvokeMethod(() => DeleteMenuItemByItemTagCore(string.Empty, menuItemTag));
                return;
            }

            // The single index is wrapped in an array so that it goes through the same validation
            // as the array overload.
            int[] indexes = new int[1] { index };
            InvokeMethod(() => DeleteMenuItemByIndexesCore(menuItemTag, indexes));
        }

        /// <summary>
        /// Deletes the menu items in the given array using index.
        /// </summary>
        /// <param name="menuItemTag">The tag of the parent menu or the menu item to be deleted if index is -1.</param>
        /// <param name="indexes">The array of indexes of the menu items to be deleted</param>
        public void DeleteMenuItemByIndexArray(string menuItemTag, int[] indexes)
        {
            InvokeMethod(() => DeleteMenuItemByIndexesCore(menuItemTag, indexes));
        }

        /// <summary>
        /// Inserts a menu item in the menu.
        /// </summary>
        /// <param name="itemName">Name of the menu item to be inserted.</param>
        /// <param name="itemTag">The tag of the menu item to be inserted.</param>
        /// <param name="parentMenuItemTag">The tag of the parent of the item to be inserted.</param>
        /// <param name="afterItem">The tag of the item after which the item is to be inserted.</param>
        /// <param name="uniqueItemTag">Returns the actual unique tag of the item that was inserted.</param>
        public void InsertMenuItemByItemTag(string itemName, string itemTag, string parentMenuItemTag, string afterItem, out string uniqueItemTag)
        {
            // Out parameters cannot be captured inside a lambda, so a local variable receives the
            // result and is then copied out. If InvokeMethod does not run the action, an empty
            // string is returned.
            string itemTagTemp = string.Empty;
            
            InvokeMethod(() => InsertMenuItemByItemTagCore(parentMenuItemTag, itemName, itemTag, afterItem, out itemTagTemp));

            uniqueItemTag = itemTagTemp;
        }

        /// <summary>
        /// Inserts a menu item in the menu.
        /// </summary>
        /// <param name="itemName">Name of the menu item to be inserted.</param>
        /// <param name="itemTag">The tag of the menu item to be inserted.</param>
        /// <param name="parentMenuItemTag">The tag of the parent of the item to be inserted.</param>
        /// <param name="afterItem">The index after which the item is to be inserted. The value -1 indicates up to the first position in the menu.</param>
        /// <param name="uniqueItemTag">Returns the actual unique tag of the item that was inserted.</param>
        public void InsertMenuItemByIndex(string itemName, string itemTag, string parentMenuItemTag, int afterItem, out string uniqueItemTag)
        {
            string itemTagTemp = string.Empty;

            // The public index means "after this position", so 1 is added to turn it into an
            // insert position. For example, -1 becomes 0, which is the first slot, and 2 becomes
            // 3, which follows the third item.
            InvokeMethod(() => InsertMenuItemByIndexCore(parentMenuItemTag, itemName, itemTag, afterItem + 1, out itemTagTemp));

            uniqueItemTag = itemTagTemp;
        }

        /// <summary>
        /// Inserts an array of menu items in the menu.
        /// </summary>
        /// <param name="itemNames">Name of the items to be inserted.</param>
        /// <param name="itemTags">The tags of the menu items to be inserted.</param>
        /// <param name="parentMenuItemTag">The tag of the parent of the items to be inserted.</param>
        /// <param name="afterItem">The tag of the item after which the items are to be inserted.</param>
        /// <param name="uniqueItemTags">The unique tags of the inserted items.</param>
        public void InsertMenuItemsByItemTag(string[] itemNames, string[] itemTags, string parentMenuItemTag, string afterItem, out string[] uniqueItemTags)
        {
            string[] itemTagsTemp = new string[] { };

            InvokeMethod(() => InsertMenuItemsByItemTagCore(parentMenuItemTag, itemNames, itemTags, afterItem, out itemTagsTemp));

            uniqueItemTags = itemTagsTemp;
        }

        /// <summary>
        /// Inserts an array of menu items in the menu.
        /// </summary>
        /// <param name="itemNames">Name of the items to be inserted.</param>
        /// <param name="itemTags">The tags of the menu items to be inserted.</param>
        /// <param name="parentMenuItemTag">The tag of the parent of the items to be inserted.</param>
        /// <param name="afterItem">The index after which the items are to be inserted.. The value -1 indicates up to the first position in the menu.</param>
        /// <param name="uniqueItemTags">The unique tags of the inserted items.</param>
        public void InsertMenuItemsByIndex(string[] itemNames, string[] itemTags, string parentMenuItemTag, int afterItem, out string[] uniqueItemTags)
        {
            string[] itemTagsTemp = new string[] { };

            // The 1 is added for the same reason as in the single-item overload. The index is then
            // clamped once for each item, because every insert sees the parent's current count.
            InvokeMethod(() => InsertMenuItemsByIndexCore(parentMenuItemTag, itemNames, itemTags, afterItem + 1, out itemTagsTemp));

            uniqueItemTags = itemTagsTemp;
        }

        /// <summary>
        /// Gets the menu item information on given menu item tag.
        /// </summary>
        /// <param name="itemTag">The tag of the menu tag to get information on or empty/null if toplevel menu</param>
        /// <param name="submenuTags">The tags of submenus and items contained in the tagged menu.</param>
        /// <param name="itemName">Name of the menu item specified by the tag.</param>
        /// <param name="enabled">Whether the menu item is enabled or not.</param>
        /// <param name="isCheck">Whether the menu item is checked or not.</param>
        /// <param name="includeShift">Whether the shortcut includes shift or not.</param>
        /// <param name="includeControl">Whether the shortcut includes control or not.</param>
        /// <param name="shortcut">Shortcut key associated with the item.</param>
        public void GetMenuItemInfo(string itemTag, out string[] submenuTags, out string itemName, 
            out bool enabled, out bool isCheck, out bool includeShift, out bool includeControl, out string shortcut)
        {
            // Locals are used here because out parameters cannot be assigned inside the lambda.
            // They are copied out after the call returns.
            List<string> subTags = new List<string>();
            string name = string.Empty;
            bool isEnabled = false;
            bool isChecked = false;
            bool includeShiftKey = false;
            bool includeControlKey = false;
            string shortcutString = string.Empty;
            
            InvokeMethod(() => GetMenuItemInfoCore(itemTag, subTags, out name, out isEnabled, out isChecked, out includeShiftKey,
                out includeControlKey, out shortcutString));

            submenuTags = subTags.ToArray();
            itemName = name;
            enabled = isEnabled;
            isCheck = isChecked;
            includeShift = includeShiftKey;
            includeControl = includeControlKey;
            shortcut = shortcutString;
        }

        /// <summary>
        /// Sets the menu item information on given menu item tag.
        /// </summary>
        /// <param name="itemTag">The tag of the menu item to modify.</param>
        /// <param name="itemName">The new name of the menu item.</param>
        /// <param name="enabled">Whether the menu item is enabled or not.</param>
        /// <param name="isCheck">Whether the menu item is checked or not.</param>
        /// <param name="includeShift">Whether the shortcut includes shift or not.</param>
        /// <param name="includeControl">Whether the shortcut includes control or not.</param>
        /// <param name="shortcut">Shortcut key associated with the item.</param>
        /// <param name="status">Flags selecting which of name, enabled, checked and shortcut are applied.</param>
        public void SetMenuItemInfo(string itemTag, string itemName, bool enabled, bool isCheck, bool includeShift, bool includeControl, string shortcut, bool[] status)
        {
            InvokeMethod(() => SetMenuItemInfoCore(itemTag, itemName, enabled, isCheck, includeShift,
                includeControl, shortcut, status));
        }

        #endregion

        #region Helper Methods

        private void DeleteMenuItemByIndexesCore(string menuItemTag, int[] indexes)
        {
            var parentMenuItem = ValidateAndGetParentFromTag(menuItemTag);
            
            // Every index is checked before anything is removed, so a single bad index deletes
            // nothing at all.
            if (indexes.Where(index => index < 0 || index >= parentMenuItem.Items.Count).Any())
            {
                throw new NIErrorException(IllegalMenuItemIndexErrorCode, string.Empty);
            }

            // The items are copied into a list before any removal. Removing an item shifts later
            // positions, so indexes read during the loop would point at the wrong items.
            foreach (var item in indexes.Select(index => (Control)parentMenuItem.Items[index]).ToList())
            {
                if (item is RuntimeMenuItem)
                {
                    ApplicationMenu.RemoveItem((RuntimeMenuItem)item);
                }
                else if (item is RuntimeMenuSeparator)
                {
                    ApplicationMenu.RemoveItem((RuntimeMenuSeparator)item);
                }
                else
                {
                    throw new NotSupportedException(string.Format("Deleting {0} is not supported", item.GetType()));
                }
            }
        }

        private void DeleteMenuItemByItemTagCore(string parentMenuItemTag, string deleteMenuItemTag)
        {
            bool isParentTagEmpty = string.IsNullOrEmpty(parentMenuItemTag);
            bool isItemTagEmpty = string.IsNullOrEmpty(deleteMenuItemTag);

            // When both tags are empty, the whole menu is cleared.
            if (isParentTagEmpty && isItemTagEmpty)
            {
                ApplicationMenu.Clear();
                return;
            }

            ItemsControl parentItem = ValidateAndGetParentFromTag(parentMenuItemTag);

            // A parent tag with an empty item tag removes all of that parent's children but keeps
            // the parent itself.
            if (!isParentTagEmpty && isItemTagEmpty)
            {
                ApplicationMenu.RemoveItems(parentItem.Items);
                return;
            }

            // A separator is looked up by its parent tag, not by its own tag, so only the first
            // separator under that parent is deleted.
            if (IsSeparator(deleteMenuItemTag))
            {
                DeleteSeparatorIn(parentMenuItemTag);
            }
            else
            {
                DeleteMenuItemIn(parentItem, deleteMenuItemTag);
            }
        }

        private void InsertMenuItemByItemTagCore(string parentMenuItemTag, string itemName, string itemTag, string afterItem, out string uniqueItemTag)
        {
            var parentItem = ValidateAndGetParentFromTag(parentMenuItemTag);
            var foundAfterItem = GetItemFromTag(parentMenuItemTag, afterItem);
            var coercedIndex = GetInsertIndex(parentItem, foundAfterItem);

            InsertMenuItemInParent(parentMenuItemTag, itemName, itemTag, coercedIndex, out uniqueItemTag);
        }

        private void InsertMenuItemsByItemTagCore(string parentMenuItemTag, string[] itemNames, string[] itemTags, string afterItem, out string[] uniqueItemTags)
        {
            var parentItem = ValidateAndGetParentFromTag(parentMenuItemTag);
            var foundAfterItem = GetItemFromTag(parentMenuItemTag, afterItem);
            var coercedIndex = GetInsertIndex(parentItem, foundAfterItem);

            InsertMenuItemsByIndexCore(parentMenuItemTag, itemNames, itemTags, coercedIndex, out uniqueItemTags);
        }

        private void InsertMenuItemsByIndexCore(string parentMenuItemTag, string[] itemNames, string[] itemTags, int index, out string[] uniqueItemTags)
        {
            // The arrays may differ in length. The longer one sets the count, and missing entries
            // become empty strings, which InsertMenuItemInParent then fills from the other value
            // or skips.
            var length = Math.Max(itemNames.Length, itemTags.Length);
            uniqueItemTags = new string[length];
            // Items are inserted from last to first at one fixed index, so each new item lands in
            // front of the one inserted before it and the final order matches the input arrays.
            // For example, names A, B, C at index 2 give A, B, C at positions 2, 3, 4.
            for (int i = length - 1; i >= 0; i--)
            {
                string temporaryItemTag;
                var itemName = i < itemNames.Length ? itemNames[i] : string.Empty;
                var itemTag = i < itemTags.Length ? itemTags[i] : string.Empty;

                // Inserting in reverse order at the same index keeps the items in their given order.
                InsertMenuItemByIndexCore(parentMenuItemTag, itemName, itemTag, index, out temporaryItemTag);

                uniqueItemTags[i] = temporaryItemTag;
            }
        }

        private void InsertMenuItemByIndexCore(string parentMenuItemTag, string itemName, string itemTag, int index, out string uniqueItemTag)
        {
            var parentItem = ValidateAndGetParentFromTag(parentMenuItemTag);
            var coercedIndex = CoerceIndex(parentItem, index);

            InsertMenuItemInParent(parentMenuItemTag, itemName, itemTag, coercedIndex, out uniqueItemTag);
        }
        
        private void GetMenuItemInfoCore(string itemTag, List<string> submenuTags, out string itemName,
            out bool enabled, out bool isCheck, out bool includeShift, out bool includeControl, out string shortcut)
        {
            if (!string.IsNullOrEmpty(itemTag))
            {
                // Tags are looked up across the whole menu without regard to the parent. If the
                // tag names a separator, the first separator at the top level is used.
                var item = GetItemFromTag(string.Empty, itemTag);
                if (item != null)
                {
                    var menuItem = item as RuntimeMenuItem;
                    if (menuItem != null)
                    {
                        // Only child menu items are listed here. Separators under this item are
                        // left out.
                        submenuTags.AddRange(
                                menuItem.Items.OfType<RuntimeMenuItem>()
                                .Select(menuChild => menuChild.ItemTag));
                        itemName = menuItem.Header.ToString();
                        enabled = menuItem.IsEnabled;
                        isCheck = menuItem.IsChecked;

                        bool isControlIncluded, isShiftIncluded;
                        string outShortcut;

                        ApplicationMenu.GetMenuItemShortcut(menuItem, out isShiftIncluded, out isControlIncluded, out outShortcut);
                        includeShift = isShiftIncluded;
                        includeControl = isControlIncluded;
                        shortcut = outShortcut;
                    }
                    else
                    {
                        var runtimeSeparator = item as RuntimeMenuSeparator;
                        // A separator reports "-" as its name and returns default values for every
                        // other output.
                        itemName = runtimeSeparator != null ? "-" : string.Empty;
                        enabled = false;
                        isCheck = false;
                        includeShift = false;
                        includeControl = false;
                        shortcut = string.Empty;
                    }
                }
                else
                {
                    throw new NIErrorException(CannotFindOneOrMoreTagsErrorCode, string.Empty);
                }
            }
            else
            {
                // An empty tag describes the top-level menu. Only its child tags are filled in,
                // and every other output keeps its default.
                submenuTags.AddRange(ApplicationMenu.Items.OfType<RuntimeMenuItem>().Select(menuChild => menuChild.ItemTag));
                itemName = string.Empty;
                enabled = false;
                isCheck = false;
                includeShift = false;
                includeControl = false;
                shortcut = string.Empty;
            }
        }

        private void SetMenuItemInfoCore(string itemTag, string itemName, bool enabled, bool isCheck, bool includeShift, bool includeControl, string shortcut, bool[] status)
        {
            // An empty tag already makes GetItemFromTag return null, so the IsNullOrEmpty check
            // that follows repeats that condition.
            var item = GetItemFromTag(string.Empty, itemTag);
            if (!string.IsNullOrEmpty(itemTag) && item != null)
            {
                var menuItem = item as RuntimeMenuItem;
                if (menuItem != null)
                {
                    // The status flags map to fields in a fixed order: 0 is the name, 1 is
                    // enabled, 2 is checked and 3 is the shortcut. The array must have at least
                    // four entries.
                    if (status[0])
                    {
                        menuItem.Header = itemName;
                    }
                    if (status[1])
                    {
                        menuItem.IsEnabled = enabled;
                    }			
                    if (status[2])
                    {
                        menuItem.IsChecked = isCheck;
                    }
                    if (status[3])
                    {
                        // Failures from the shortcut update that are allowed to be caught are
                        // reported as IllegalShortcutErrorCode.
                        try
                        {
                            ApplicationMenu.UpdateMenuItemShortcut(menuItem, includeShift, includeControl, shortcut);
                        }
                        catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                        {
                            throw new NIErrorException(IllegalShortcutErrorCode, string.Empty);
                        }
                    }
                }
                else
                {
                    throw new NIErrorException(CannotModifyMenuItemErrorCode, string.Empty);
                }
            }
            else
            {
                throw new NIErrorException(CannotFindOneOrMoreTagsErrorCode, string.Empty);
            }
        }

        private void InsertMenuItemInParent(string parentMenuTag, string itemName, string itemTag, int index, out string uniqueItemTag)
        {
            // This check returns early and inserts nothing in two cases: when both name and tag
            // are empty, or when a separator is asked for at the top level. In both cases the
            // requested tag is echoed back as the unique tag.
            if ((string.IsNullOrEmpty(itemName) && string.IsNullOrEmpty(itemTag)) ||
                (string.IsNullOrEmpty(parentMenuTag) && IsSeparator(itemTag)))
            {
                uniqueItemTag = itemTag;
                return;
            }

            // When only one of name and tag is given, it stands in for the other. For example, a
            // name of "Open" with an empty tag is inserted with the tag "Open".
            if (string.IsNullOrEmpty(itemName) && !string.IsNullOrEmpty(itemTag))
            {
                itemName = itemTag;
            }
            else if (!string.IsNullOrEmpty(itemName) && string.IsNullOrEmpty(itemTag))
            {
                itemTag = itemName;
            }

            // The tag that is returned can differ from the requested one, so callers should use
            // uniqueItemTag and not itemTag.
            var item = ApplicationMenu.CreateAndInsertItem(parentMenuTag, index, itemTag, itemName);

            var runtimeMenuItem = item as RuntimeMenuItem;
            if (runtimeMenuItem != null)
            {
                SetUserMenuEventBehavior(runtimeMenuItem);
                uniqueItemTag = runtimeMenuItem.ItemTag;
            }
            else if (item is RuntimeMenuSeparator)
            {
                // Every separator reports this same fixed tag.
                uniqueItemTag = "APP_SEPARATOR";
            }
            else
            {
                uniqueItemTag = string.Empty;
            }
        }

        private void DeleteSeparatorIn(string itemTag)
        {
            var separatorToBeDeleted = ApplicationMenu.TryGetFirstRuntimeMenuSeparator(itemTag);
            if (separatorToBeDeleted != null)
            {
                ApplicationMenu.RemoveItem(separatorToBeDeleted);
            }
            else
            {
                throw new NIErrorException(CannotFindOneOrMoreTagsErrorCode, string.Empty);
            }
        }

        private void DeleteMenuItemIn(ItemsControl parentControl, string itemTagToBeDeleted)
        {
            if (ApplicationMenu.ContainsRuntimeMenuItem(itemTagToBeDeleted))
            {
                var menuItemToDelete = ApplicationMenu.GetRuntimeMenuItem(itemTagToBeDeleted);
                // The tag alone is not enough: the item must also sit somewhere below the given
                // parent. Otherwise the error is CannotFindMenuErrorCode and nothing is removed.
                if (IsAncestralRelationlshipBetween(parentControl, menuItemToDelete))
                {
                    ApplicationMenu.RemoveItem(menuItemToDelete);
                }
                else
                {
                    throw new NIErrorException(CannotFindMenuErrorCode, string.Empty);
                }
            }
            else
            {
                throw new NIErrorException(CannotFindOneOrMoreTagsErrorCode, string.Empty);
            }
        }

        private int GetInsertIndex(ItemsControl parentItem, DependencyObject afterItem)
        {
            // If afterItem is null or is not found anywhere under the parent, the insert position
            // defaults to the end.
            var insertIndex = parentItem.Items.Count;
            if (afterItem != null)
            {
                if (parentItem.Items.Contains(afterItem))
                {
                    insertIndex = parentItem.Items.IndexOf(afterItem) + 1;
                }
                else
                {
                    // When afterItem is nested deeper, the new item goes after the direct child of
                    // the parent that contains afterItem.
                    var parentAncestor = GetAncestor(parentItem, afterItem);
                    if (parentAncestor != null)
                    {
                        insertIndex = parentItem.Items.IndexOf(parentAncestor) + 1;
                    }
                }
            }
            return insertIndex;
        }

        private int CoerceIndex(ItemsControl control, int index)
        {
            // The index is clamped to the range 0 to Count. For example, -5 becomes 0 and 99 with
            // 4 items becomes 4, which appends at the end.
            return Clamp(index, 0, control.Items.Count);
        }

        private static int Clamp(int value, int minimum, int maximum)
        {
            return Math.Min(Math.Max(value, minimum), maximum);
        }

        private ItemsControl GetAncestor(ItemsControl fromItem, DependencyObject afterItem)
        {
            return
                fromItem.Items.OfType<ItemsControl>()
                .FirstOrDefault(item => LogicalTreeWalker.FindVisualChildren<RuntimeMenuItem>(item, a => Equals(a, afterItem)).Any());
        }

        /// <summary>
        /// Sets the event behavior for newly created RuntimeMenuItems and apply the 
        /// proper model identifier for user events.
        /// </summary>
        /// <param name="item"></param>
        private void SetUserMenuEventBehavior(RuntimeMenuItem item)
        {
            // A model identifier is assigned only when Init has supplied an owner.
            if (_frontPanelRuntimeOwner != null)
            {
                FrontPanelViewProperties.SetModelIdentifier(item, _frontPanelRuntimeOwner.GetNextModelIdentifier().ToString(CultureInfo.InvariantCulture));
            }

            item.EventSourceModelIdentifier = ApplicationMenu.EventSourceModelIdentifier;

            // A new item shares the menu's selection behavior, so selecting it raises the same
            // user menu event as the existing items.
            var eventBehavior = UserMenuSelectionEventBehavior.GetBehavior(ApplicationMenu);
            if (eventBehavior != null)
            {
                UserMenuSelectionEventBehavior.SetBehavior(item, eventBehavior);
            }
        }

        private bool IsAncestralRelationlshipBetween(ItemsControl ancestor, FrameworkElement descendant)
        {
            if (ancestor != null && descendant != null)
            {
                FrameworkElement tmp = descendant;
                // This walks up the logical Parent chain until it reaches the ancestor or null. An
                // item counts as its own ancestor.
                while (tmp != null && !Equals(tmp, ancestor))
                {
                    tmp = tmp.Parent as FrameworkElement;
                }
                return Equals(tmp, ancestor);
            }
            return false;
        }

        /// <summary>
        /// A null or empty tag refers to the top-level menu. A tag that is not known throws
        /// CannotFindMenuErrorCode.
        /// </summary>
        private ItemsControl ValidateAndGetParentFromTag(string parentTag)
        {
            if (string.IsNullOrEmpty(parentTag))
            {
                return ApplicationMenu;
            }
            else if (ApplicationMenu.ContainsRuntimeMenuItem(parentTag))
            {
                return ApplicationMenu.GetRuntimeMenuItem(parentTag);
            }

            throw new NIErrorException(CannotFindMenuErrorCode, string.Empty);
        }

        internal Control GetItemFromTag(string parentTag, string tag)
        {
            if (!string.IsNullOrEmpty(tag))
            {
                // For separators the parentTag, and not the tag itself, decides which separator is
                // returned.
                if (IsSeparator(tag))
                {
                    return ApplicationMenu.TryGetFirstRuntimeMenuSeparator(parentTag);
                }
                else if (ApplicationMenu.ContainsRuntimeMenuItem(tag))
                {
                    return ApplicationMenu.GetRuntimeMenuItem(tag);
                }
            }

            // This returns null when the tag is empty or unknown, and the callers treat null as
            // "not found".
            return null;
        }

        private bool IsSeparator(string tag)
        {
            return ApplicationMenu.IsRuntimeMenuSeparator(tag);
        }

        #endregion

        #region Properties

        private WindowRuntimeMenu ApplicationMenu
        {
            // The proxied object is expected to be a WindowRuntimeMenu. Any other type makes this
            // cast throw.
            get { return (WindowRuntimeMenu)ProxiedObject; }
        }

        #endregion

        #region Overrides
        
        protected internal override void Init(ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Init(host, control, owner);

            // The owner is kept so that items inserted later can be given new model identifiers.
            _frontPanelRuntimeOwner = owner;
        }

        #endregion
    }
}
