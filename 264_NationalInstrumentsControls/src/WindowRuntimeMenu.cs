using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// VisualItem set of Menu controls. A provision layer for the Menu control so
    /// it can easily shows additional features for the RuntimeMenu.
    /// </summary>
    public class WindowRuntimeMenu : Menu
    {
        /// <summary>
        /// Identifies the EventSourceModelIdentifier dependency property.
        /// </summary>
        public static readonly DependencyProperty EventSourceModelIdentifierProperty = DependencyProperty.Register("EventSourceModelIdentifier", typeof(string), typeof(WindowRuntimeMenu), new PropertyMetadata(null));

        /// <summary>
        /// Application Window that this WindowRuntimeMenu is part of
        /// </summary>
        internal Window ApplicationWindow { get; set; }
        /// <summary>
        /// Only the bindings this menu added to the window; removal goes through this list so
        /// bindings the window owns for other reasons are left alone.
        /// </summary>
        private readonly List<InputBinding> _menuShortcuts = new List<InputBinding>();
        /// <summary>
        /// Tag to item for every RuntimeMenuItem in the tree; tags are kept unique so each lookup
        /// resolves to exactly one item.
        /// </summary>
        private readonly Dictionary<string, RuntimeMenuItem> _runtimeMenuItems = new Dictionary<string, RuntimeMenuItem>();

        static WindowRuntimeMenu()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(WindowRuntimeMenu), new FrameworkPropertyMetadata(typeof(WindowRuntimeMenu)));
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public WindowRuntimeMenu()
        {
            Initialized += HandleInitialized;
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        /// <summary>
        /// Gets or sets the EventSourceModelIdentifier property.  This dependency property
        /// indicates the EventSourceModelIdentifier of the control.
        /// </summary>
        public string EventSourceModelIdentifier
        {
            get { return (string)GetValue(EventSourceModelIdentifierProperty); }
            set { SetValue(EventSourceModelIdentifierProperty, value); }
        }

        /// <summary>
        /// Update Menu item shortcut
        /// </summary>
        /// <param name="item">The menu item that to be updated</param>
        /// <param name="includeShift">If include shift key as the key modifier</param>
        /// <param name="includeControl">If include control key as the key modifier</param>
        /// <param name="shortcut">The new shortcut key</param>
        public void UpdateMenuItemShortcut(RuntimeMenuItem item, bool includeShift, bool includeControl, string shortcut)
        {
            // Bindings are matched to items by command reference, so items sharing one command
            // object would share one binding.
            var prevBinding = _menuShortcuts.FirstOrDefault(binding => ReferenceEquals(binding.Command, item.Command));
            if (string.IsNullOrEmpty(shortcut))
            {
                // Clearing a shortcut that was never bound leaves the display text untouched.
                if (prevBinding != null)
                {
                    RemoveInputBinding(prevBinding);
                    item.CultureInvariantInputGestureText = string.Empty;
                }
            }
            else
            {
                var gesture = ShortcutStringToInputGesture(includeShift, includeControl, shortcut);

                var command = item.Command;
                // Without a command or a hosting window no binding is made, yet the gesture text
                // is still stored; RegisterInputBindings builds the binding from it once the menu
                // is loaded.
                if (command != null && ApplicationWindow != null)
                {
                    if (prevBinding == null)
                    {
                        var newBinding = new InputBinding(command, gesture);
                        AddInputBinding(newBinding);
                    }
                    else if (!prevBinding.Gesture.Equals(gesture))
                    {
                        RemoveInputBinding(prevBinding);
                        var newBinding = new InputBinding(command, gesture);
                        AddInputBinding(newBinding);
                    }
                }
                // Stored in invariant form so the value reads back the same whatever the UI
                // culture, and setting it also refreshes the localized display text.
                item.CultureInvariantInputGestureText = ShortcutGestureToString(gesture);
            }
        }

        /// <summary>
        /// Get Menu item shortcut
        /// </summary>
        /// <param name="item">The menu item</param>
        /// <param name="includeShift">If include shift key as the key modifier</param>
        /// <param name="includeControl">If include control key as the key modifier</param>
        /// <param name="key">The new shortcut key</param>
        public void GetMenuItemShortcut(RuntimeMenuItem item, out bool includeShift, out bool includeControl, out string key)
        {
            var gestureString = item.CultureInvariantInputGestureText;
            if (string.IsNullOrEmpty(gestureString))
            {
                includeShift = false;
                includeControl = false;
                key = string.Empty;
            }
            else
            {
                KeyGesture keyBinding;
                // With bindings present, the gesture is taken from the binding whose invariant
                // string matches; if none matches, the stored text is parsed.
                if (_menuShortcuts.Any())
                {
                    keyBinding = (KeyGesture)_menuShortcuts.FirstOrDefault(binding => ShortcutGestureToString((KeyGesture)binding.Gesture).Equals(gestureString))?.Gesture
                        ?? ShellKeyGesture.ConvertFromInvariantString(gestureString);
                }
                else
                {
                    // Before the menu is loaded no bindings exist, so the gesture is parsed from
                    // the stored text instead.
                    keyBinding = ShellKeyGesture.ConvertFromInvariantString(gestureString);
                }
                includeShift = keyBinding.Modifiers.HasFlag(ModifierKeys.Shift);
                includeControl = keyBinding.Modifiers.HasFlag(ModifierKeys.Control);
                var keyConverter = new KeyConverter();
                // The key name is returned in invariant form so it round-trips through
                // UpdateMenuItemShortcut.
                key = keyConverter.ConvertToInvariantString(keyBinding.Key);
            }
        }

        #region Menu Construction

        /// <summary>
        /// Clear all MenuItems stored in this control
        /// </summary>
        public void Clear()
        {
            // Window bindings are removed before the items go, while the binding list still names
            // them.
            ClearInputBindings();
            Items.Clear();
            _runtimeMenuItems.Clear();
        }

        /// <summary>
        /// Deletes a list of controls from the collection of items in a dynamically generated menu.
        /// </summary>
        /// <param name="items">The list of controls to remove from the collection.</param>
        public void RemoveItems(ItemCollection items)
        {
            // Copied to a list first because RemoveItemInternal changes the collection being
            // enumerated.
            var removeSubItems = items.OfType<Control>().ToList();
            foreach (var item in removeSubItems)
            {
                RemoveItemInternal(item);
            }
            // Clears whatever remains, including items that are not Controls and so were not
            // unregistered.
            items.Clear();
        }

        /// <summary>
        /// Removes a RuntimeMenuItem from the menu.
        /// </summary>
        /// <param name="item">The RuntimeMenuItem to remove</param>
        public void RemoveItem(RuntimeMenuItem item)
        {
            RemoveItemInternal(item);
        }

        /// <summary>
        /// Removes a RuntimeMenuSeparator from the menu.
        /// </summary>
        /// <param name="item">The RuntimeMenuSeparator to remove</param>
        public void RemoveItem(RuntimeMenuSeparator item)
        {
            RemoveItemInternal(item);
        }

        /// <summary>
        /// Inserts a new in designated place
        /// </summary>
        /// <param name="parentTag">The name of the parent item tag</param>
        /// <param name="index">the location in the collection where the value will be inserted</param>
        /// <param name="itemTag">The name of the item tag</param>
        /// <param name="itemHeader">The item name</param>
        public Control CreateAndInsertItem(string parentTag, int index, string itemTag, string itemHeader)
        {
            var parent = FindParentItemsControl(parentTag);
            // A separator tag passes through unchanged; any other tag is made unique against the
            // registered tags, so the item may get a tag other than the one asked for.
            var actualItemTag = GetUniqueItemTag(itemTag);
            if (IsRuntimeMenuSeparator(actualItemTag))
            {
                return InsertRuntimeMenuSeparatorInternal(parent, index);
            }
            return InsertRuntimeMenuItemInternal(parent, index, actualItemTag, itemHeader);
        }

        #endregion

        /// <summary>
        /// Return the Runtime Menu Item controls via the itemTag
        /// </summary>
        /// <param name="itemTag">The itemTag of the Runtime Menu Item</param>
        /// <returns>the RuntimeMenuItem control</returns>
        public RuntimeMenuItem GetRuntimeMenuItem(string itemTag)
        {
            // Throws KeyNotFoundException for an unknown tag; use ContainsRuntimeMenuItem first
            // when the tag may be absent.
            return _runtimeMenuItems[itemTag];
        }

        /// <summary>
        /// Return the first Runtime Menu Separator control in the specified parent child
        /// </summary>
        /// <param name="parentTag">The itemTag of the parent Runtime Menu Item</param>
        /// <returns>the RuntimeMenuSeparator control, null if it doesn't exist</returns>
        public RuntimeMenuSeparator TryGetFirstRuntimeMenuSeparator(string parentTag)
        {
            // Searches the whole subtree under the parent, level by level, so a separator in a
            // nested submenu can be returned when the parent's own level has none.
            return EnumerateItemsBreadthFirst(FindParentItemsControl(parentTag).Items).OfType<RuntimeMenuSeparator>().FirstOrDefault();
        }

        /// <summary>
        /// Check if the WindowRuntimeMenu contains the specified RuntimeMenuItem
        /// represented by the itemTag
        /// </summary>
        /// <param name="itemTag">The itemTag of the RuntimeMenuItem</param>
        /// <returns>True if the item exist, false if not</returns>
        public bool ContainsRuntimeMenuItem(string itemTag)
        {
            return _runtimeMenuItems.ContainsKey(itemTag);
        }

        /// <summary>
        /// Check if the specified tag is for RuntimeMenuSeparator
        /// </summary>
        /// <param name="tag">The itemTag of the RuntimeMenuItem</param>
        /// <returns>True if the item is RuntimeMenuSeparator, false if not</returns>
        public bool IsRuntimeMenuSeparator(string tag)
        {
            // Ordinal, case-sensitive comparison against the reserved separator tag.
            return RuntimeMenuSeparator.SeparatorItemTag.OrdinalEqual(tag);
        }
        #region Event Hooks

        /// <summary>
        /// Registers items declared in markup so they can be looked up by tag like ones inserted at
        /// runtime; a duplicate or null tag makes Add throw here.
        /// </summary>
        private void HandleInitialized(object sender, EventArgs eventArgs)
        {
            // Add All the RuntimeMenuItem to the list
            if (HasItems)
            {
                foreach (var item in EnumerateItemsBreadthFirst(Items).OfType<RuntimeMenuItem>())
                {
                    _runtimeMenuItems.Add(item.ItemTag, item);
                }
            }
        }

        /// <summary>
        /// Bindings are removed from the window on unload so a detached menu leaves no live
        /// shortcuts behind.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            ClearInputBindings();
            ApplicationWindow = null;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // MenuItem can't be shared by two windows, The Application window won't change once visible
            ApplicationWindow = this.FindAncestorOfType<Window>();
            // Bindings can only be attached once a hosting window has been found.
            if (ApplicationWindow != null)
            {
                UpdateWindowCommandKeyGesture();
            }
        }
        #endregion

        #region Private Functions
        private void RemoveItemInternal(FrameworkElement toBeRemoved)
        {
            // Null check comes first because the parent is read from the argument below.
            Verifier.VerifyArgumentIsNotNull(toBeRemoved, "ControlToBeRemoved");

            var runtimeMenuItem = toBeRemoved as RuntimeMenuItem;
            var parent = toBeRemoved.Parent as ItemsControl;
            if (parent == null)
            {
                // An item with no ItemsControl parent cannot be taken out of any collection.
                throw new InvalidOperationException("Can not remove a visual item from null parent");
            }

            if (runtimeMenuItem != null)
            {
                // Unregisters the item and its whole submenu before detaching it; with no window,
                // only the menu's own records are updated.
                UnregisterRuntimeMenuItemRecursive(runtimeMenuItem, ApplicationWindow?.GetInputBindings());
            }

            parent.Items.Remove(toBeRemoved);
        }

        private static RuntimeMenuSeparator InsertRuntimeMenuSeparatorInternal(ItemsControl parent, int index)
        {
            var newItem = new RuntimeMenuSeparator();
            // The item is inserted before its path is computed, since UpdateItemPath walks Parent
            // links that exist only once the item is in the tree.
            parent.Items.Insert(index, newItem);

            return newItem;
        }

        private RuntimeMenuItem InsertRuntimeMenuItemInternal(ItemsControl parent, int index, string itemTag, string itemHeader)
        {
            var runtimeMenuItem = new RuntimeMenuItem { Header = itemHeader, ItemTag = itemTag };
            parent.Items.Insert(index, runtimeMenuItem);

            UpdateItemPath(runtimeMenuItem);

            // Registered only after insertion, so a failing Insert, such as an index out of range,
            // leaves no stale entry behind.
            _runtimeMenuItems.Add(itemTag, runtimeMenuItem);

            return runtimeMenuItem;
        }

        /// <summary>
        /// Builds root-to-leaf tags joined by ':'; e.g. item "Open" under "File" gives "File:Open".
        /// The walk stops at the first parent that is not a RuntimeMenuItem.
        /// </summary>
        private static void UpdateItemPath(RuntimeMenuItem item)
        {
            var itemPath = string.Empty;
            for (var parent = item; parent != null; parent = parent.Parent as RuntimeMenuItem)
            {
                itemPath = string.IsNullOrEmpty(itemPath) ? parent.ItemTag : parent.ItemTag + ":" + itemPath;
            }
            item.ItemPath = itemPath;
        }

        private ItemsControl FindParentItemsControl(string parentTag)
        {
            ItemsControl parent;
            // A null or empty parent tag means the top level of this menu.
            if (string.IsNullOrEmpty(parentTag))
            {
                parent = this;
            }
            else
            {
                parent = GetRuntimeMenuItem(parentTag);
            }
            return parent;
        }

        private string GetUniqueItemTag(string itemTag)
        {
            if (IsRuntimeMenuSeparator(itemTag))
            {
                return RuntimeMenuSeparator.SeparatorItemTag;
            }
            return _runtimeMenuItems.Keys.CreateUniqueName(itemTag);
        }

        private void ClearInputBindings()
        {
            if (ApplicationWindow != null)
            {
                var inputBindings = ApplicationWindow.GetInputBindings();
                // Removes only this menu's own bindings from the window.
                foreach (var binding in _menuShortcuts)
                {
                    inputBindings.Remove(binding);
                }
                // The list is cleared only when a window exists; without one the records stay
                // until a window is found.
                _menuShortcuts.Clear();
            }
        }
        #endregion

        #region Shortcut relevant
        internal void UpdateWindowCommandKeyGesture()
        {
            // Clears before registering so a repeated load does not bind the same shortcuts twice.
            ClearInputBindings();

            if (ApplicationWindow != null)
            {
                RegisterInputBindings(ApplicationWindow.GetInputBindings());
            }
        }

        /// <summary>
        /// Rebuilds every binding from each item's stored invariant text; items with no command or
        /// with unparsable text get no binding.
        /// </summary>
        private void RegisterInputBindings(InputBindingCollection inputBindings)
        {
            foreach (var menuItem in _runtimeMenuItems.Values)
            {
                var strGesture = menuItem.CultureInvariantInputGestureText;
                var itemCommand = menuItem.Command;
                if (itemCommand != null && !string.IsNullOrEmpty(strGesture))
                {
                    var shellKeyGesture = ShellKeyGesture.ConvertFromInvariantString(strGesture);
                    if (shellKeyGesture != null)
                    {
                        var newBinding = new InputBinding(itemCommand, shellKeyGesture);

                        _menuShortcuts.Add(newBinding);
                        inputBindings.Add(newBinding);
                    }
                }
            }
        }

        private void UnregisterRuntimeMenuItemRecursive(RuntimeMenuItem item, InputBindingCollection inputBindings)
        {
            // If the item has no binding this is null; both Remove calls then just return false.
            var binding = _menuShortcuts.FirstOrDefault(b => ReferenceEquals(b.Command, item.Command));

            _menuShortcuts.Remove(binding);

            _runtimeMenuItems.Remove(item.ItemTag);

            inputBindings?.Remove(binding);

            // Recurses only through RuntimeMenuItem children; separators have no bindings or tags
            // to drop.
            foreach (var subItem in item.Items)
            {
                var runtimeMenuItem = subItem as RuntimeMenuItem;
                if (runtimeMenuItem != null)
                {
                    UnregisterRuntimeMenuItemRecursive(runtimeMenuItem, inputBindings);
                }
            }
        }

        private static KeyGesture ShortcutStringToInputGesture(bool includeShift, bool includeControl, string shortcut)
        {
            var keyConverter = new KeyConverter();
            var realKey = (Key?)keyConverter.ConvertFromInvariantString(shortcut);

            KeyGesture gesture;
            // A missing or None key yields a gesture with no key rather than an error.
            if (realKey == null || realKey == Key.None)
                gesture = new KeyGesture(Key.None);
            else if (includeControl || ShellKeyGesture.IsFunctionKey(realKey.Value))
                gesture = RuntimeMenuShortcutHelper.TryAddModifierToKeyGesture(realKey.Value, includeControl, includeShift);
            else
                throw new NotSupportedException("Keys without control key for shortcut is not supported.");

            // Null means the key has no display string, so it cannot be shown or stored as text.
            if (gesture == null)
                throw new NotSupportedException($"Key {realKey.Value} for shortcut is not supported.");

            return gesture;
        }

        private static string ShortcutGestureToString(KeyGesture shortcut)
        {
            // Always the invariant culture, so stored strings compare equal across UI languages.
            return shortcut.GetDisplayStringForCulture(CultureInfo.InvariantCulture);
        }

        private void AddInputBinding(InputBinding newBinding)
        {
            // Callers must ensure ApplicationWindow is set; UpdateMenuItemShortcut only calls this
            // after checking it.
            ApplicationWindow.GetInputBindings().Add(newBinding);
            _menuShortcuts.Add(newBinding);
        }

        private void RemoveInputBinding(InputBinding bindingToBeRemoved)
        {
            ApplicationWindow.GetInputBindings().Remove(bindingToBeRemoved);
            _menuShortcuts.Remove(bindingToBeRemoved);
        }
        #endregion

        // A simple Breadth first search function
        private static IEnumerable<Control> EnumerateItemsBreadthFirst(ItemCollection itemCollection)
        {
            // Queue of item collections, one per menu level; each submenu is read only after every
            // item above it.
            var unVisited = new Queue<ItemCollection>();
            unVisited.Enqueue(itemCollection);
            while (unVisited.Count > 0)
            {
                var visiting = unVisited.Dequeue();
                foreach (Control control in visiting)
                {
                    yield return control;

                    // Only RuntimeMenuItem children are descended into; nested plain MenuItems are
                    // yielded but not searched.
                    if (control is RuntimeMenuItem item)
                    {
                        unVisited.Enqueue(item.Items);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shortcut Key helper class
    /// </summary>
    public static class RuntimeMenuShortcutHelper
    {
        /// <summary>
        /// Creates a shortcut gesture for RuntimeMenu from the specified key and optional modifier keys
        /// </summary>
        /// <param name="key">The key to validate</param>
        /// <param name="includeControl">If include control key as the key modifier</param>
        /// <param name="includeShift">If include shift key as the key modifier</param>
        /// <returns>The shortcut gesture if the key is valid, null if not.</returns>
        public static ShellKeyGesture TryAddModifierToKeyGesture(Key key, bool includeControl, bool includeShift)
        {
            var modifier = PlatformModifierKeys.None;
            // Validate the key
            ShellKeyGesture.KeyToDisplayString(key, out var convertOK);
            // Keys with no display string are rejected, and callers turn null into an error.
            if (!convertOK)
                return null;

            // Ctrl is forced on for every key except function keys, so a plain key can never
            // become a shortcut on its own.
            if (includeControl || !ShellKeyGesture.IsFunctionKey(key))
                modifier |= PlatformModifierKeys.Control;
            if (includeShift)
                modifier |= PlatformModifierKeys.Shift;

            return new ShellKeyGesture(key, modifier);
        }
    }
}
