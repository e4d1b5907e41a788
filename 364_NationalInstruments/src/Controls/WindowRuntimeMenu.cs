using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
  /// <summary>
  /// Represents a Windows Menu control that can be manipulated at run-time.
  /// </summary>
  public class WindowRuntimeMenu : Menu
  {
    /// <summary>
    /// Identifies the EventRuntimeIdentifier dependency property.
    /// </summary>
    public static readonly DependencyProperty EventRuntimeIdentifierProperty = DependencyProperty.Register(
      "EventRuntimeIdentifier",
      typeof(uint),
      typeof(WindowRuntimeMenu),
      new PropertyMetadata((uint)0));

    /// <summary>
    /// The application window the menu is attached to.
    /// Not null when the menu is loaded.
    /// </summary>
    internal Window ApplicationWindow { get; set; }

    //items that represents current shortcuts for the window.
    private readonly List<InputBinding> _menuShortcuts = new List<InputBinding>();

    //items that represents all loaded items currently in the loaded menu.
    private readonly Dictionary<string, RuntimeMenuItem> _runtimeMenuItems = new Dictionary<string, RuntimeMenuItem>();

    /// <summary>
    /// Initializes a new instance of the <see cref="NationalInstruments.Controls.WindowRuntimeMenu"/> class.
    /// </summary>
    public WindowRuntimeMenu()
    {
      Initialized += HandleInitialized;
      Loaded += OnLoaded;
      Unloaded += OnUnloaded;
    }

    /// <summary>
    /// Initializes static members of the <see cref="WindowRuntimeMenu"/> class.
    /// </summary>
    static WindowRuntimeMenu()
    {
      DefaultStyleKeyProperty.OverrideMetadata(
        typeof(WindowRuntimeMenu),
        new FrameworkPropertyMetadata(typeof(WindowRuntimeMenu)));
    }

    /// <summary>
    /// Get the Event Runtime ID assigned to menu via <see cref="IMenuDescriptorService"/>
    /// </summary>
    public uint EventRuntimeIdentifier
    {
      get { return (uint)GetValue(EventRuntimeIdentifierProperty); }
      set { SetValue(EventRuntimeIdentifierProperty, value); }
    }

    /// <summary>
    /// Updates a <see cref="RuntimeMenuItem"/>'s shortcut.  Shortcut needs to be registered with <see cref="IWindowRuntimeCommandManager"/> to take effect.
    /// </summary>
    /// <param name="item">The menu item whose shortcut should be updated.</param>
    /// <param name="includeShift">Indicates whether to include <see cref="ModifierKeys.Shift"/> modifier.</param>
    /// <param name="includeControl">Indicates whether to include <see cref="ModifierKeys.Control"/> modifier.</param>
    /// <param name="shortcut">The desired shortcut key.</param>
    public void UpdateMenuItemShortcut(RuntimeMenuItem item, bool includeShift, bool includeControl, string shortcut)
    {
      // Bindings are matched to items by command reference, so two items sharing one command would
      // share one binding.
      var oldBinding = _menuShortcuts.FirstOrDefault(binding => binding.Command == item.Command);

      // A null or empty shortcut removes the existing binding. The item's displayed text is
      // cleared only when a binding existed.
      if (string.IsNullOrEmpty(shortcut))
      {
        // No shortcut provided and there is an existing binding for this shortcut, remove the binding, and update the presentation
        if (oldBinding != null)
        {
          RemoveInputBinding(oldBinding);
          item.CultureInvariantInputGestureText = string.Empty;
        }

        return;
      }

      // Throws NotSupportedException for a non-function key without Control, or for a key the
      // gesture helper rejects, before any binding is touched.
      var shortcutKeyGesture = ShortcutStringToInputGesture(includeShift, includeControl, shortcut);
      var menuItemCommand = item.Command;

      // Without a command or a loaded window, no binding is made, but the display text below is
      // still updated. RegisterInputBindings rebuilds the binding from that text on the next load.
      if (menuItemCommand != null && ApplicationWindow != null)
      {
        // An unchanged gesture keeps its existing binding, so no duplicate is added.
        if (oldBinding == null)
        {
          // No binding exists, so create a new binding.
          var newBinding = new InputBinding(menuItemCommand, shortcutKeyGesture);
          AddInputBinding(newBinding);
        }
        else if (!oldBinding.Gesture.Equals(shortcutKeyGesture))
        {
          // Use the new gesture from the publication so we can track changes here for
          // dynamic changing of the shortcut
          RemoveInputBinding(oldBinding);

          var newBinding = new InputBinding(menuItemCommand, shortcutKeyGesture);
          AddInputBinding(newBinding);
        }
      }

      // update shown shortcut
      item.CultureInvariantInputGestureText = ShortcutGestureToString(shortcutKeyGesture);
    }

    /// <summary>
    /// Gets the shortcut key associated with the menu item.
    /// </summary>
    /// <param name="item">The menu item whose shortcut should be retrieved.</param>
    /// <param name="includeShift">Indicates whether to include <see cref="ModifierKeys.Shift"/> modifier.</param>
    /// <param name="includeControl">Indicates whether to include <see cref="ModifierKeys.Control"/> modifier.</param>
    /// <param name="key">The desired shortcut key.</param>
    public void GetMenuItemShortcut(RuntimeMenuItem item, out bool includeShift, out bool includeControl, out string key)
    {
      // The displayed gesture text is the source of truth; an empty text reports no modifiers and
      // an empty key.
      var gestureString = item.CultureInvariantInputGestureText;
      if (string.IsNullOrEmpty(gestureString))
      {
        includeShift = false;
        includeControl = false;
        key = string.Empty;
        return;
      }

      KeyGesture gesture = null;

      // An active binding whose display string equals the item's text is preferred over parsing
      // the text again.
      if (_menuShortcuts.Any())
      {
        //try to find the shortcut that is currently active in Windows
        var binding = _menuShortcuts.FirstOrDefault(
          bindingState => ShortcutGestureToString((KeyGesture)bindingState.Gesture).Equals(gestureString));
        gesture = (KeyGesture)binding?.Gesture;
      }

      if (gesture == null)
      {
        // If parsing fails and returns null, the Modifiers access below throws
        // NullReferenceException.
        gesture = ShellKeyGesture.ConvertFromInvariantString(gestureString);
      }

      includeShift = gesture.Modifiers.HasFlag(ModifierKeys.Shift);
      includeControl = gesture.Modifiers.HasFlag(ModifierKeys.Control);

      var keyConverter = new KeyConverter();
      key = keyConverter.ConvertToInvariantString(gesture.Key);
    }

    /// <summary>
    /// Clear the menu. Removes all visual elements. Does not publish any event.
    /// </summary>
    public void Clear()
    {
      // Bindings are removed from the window before the items are dropped, while _menuShortcuts
      // still lists them. When the menu is not loaded, ClearInputBindings leaves _menuShortcuts
      // unchanged.
      ClearInputBindings();

      Items.Clear();
      _runtimeMenuItems.Clear();
    }

    /// <summary>
    /// Removes a set of visual elements from their visual parent.
    /// </summary>
    /// <param name="items">The set of visual elements to remove.</param>
    public void RemoveItems(ItemCollection items)
    {
      // ToList takes a snapshot because RemoveItemInternal removes each item from its parent's
      // collection during the loop.
      foreach (Control toBeRemoved in items.OfType<Control>().ToList())
      {
        RemoveItemInternal(toBeRemoved);
      }

      // Clears items that are not Control instances, which the loop skipped.
      items.Clear();
    }

    /// <summary>
    /// Removes a visual element from its visual parent.
    /// </summary>
    /// <param name="item">The visual element to remove.</param>
    /// <exception cref="System.ArgumentNullException">If the visual element is null.</exception>
    /// <exception cref="System.InvalidOperationException">If the visual element's parent is not a <see cref="System.Windows.Controls.ItemsControl"/>.</exception>
    public void RemoveItem(RuntimeMenuItem item)
    {
      RemoveItemInternal(item);
    }

    /// <summary>
    /// Removes a visual element from its visual parent.
    /// </summary>
    /// <param name="item">The visual element to remove.</param>
    /// <exception cref="System.ArgumentNullException">If the visual element is null.</exception>
    /// <exception cref="System.InvalidOperationException">If the visual element's parent is not a <see cref="System.Windows.Controls.ItemsControl"/>.</exception>
    public void RemoveItem(RuntimeMenuSeparator item)
    {
      RemoveItemInternal(item);
    }

    /// <summary>
    /// Creates a <see cref="RuntimeMenuItem"/> or <see cref="RuntimeMenuSeparator"/> and inserts the item into the menu.
    /// The item will be a separator if the provided tag corresponds to a separator.
    /// </summary>
    /// <param name="parentTag">The Name of the item that will contain the item.
    /// Should correspond to an existing <see cref="RuntimeMenuItem"/> or can be null to have the item added to the top level <see cref="WindowRuntimeMenu"/>.</param>
    /// <param name="index">The index that the item will be inserted at.</param>
    /// <param name="itemTag">The <see cref="RuntimeMenuItem.Tag"/> of the item or a separator identifier.</param>
    /// <param name="itemHeader">The <see cref="RuntimeMenuItem.Header"/> of the item or null if a separator.</param>
    /// <returns>The <see cref="Control"/> that represents a <see cref="RuntimeMenuItem"/> or <see cref="RuntimeMenuSeparator"/> that was created.</returns>
    public Control CreateAndInsertItem(string parentTag, int index, string itemTag, string itemHeader)
    {
      var parent = FindParentItemsControl(parentTag);
      // A non-separator tag is made unique against the registered tags, so the returned item's
      // ItemTag can differ from itemTag.
      var itemName = GetUniqueItemTag(itemTag);

      if (IsRuntimeMenuSeparator(itemName))
      {
        return InsertRuntimeMenuSeparatorInternal(parent, index);
      }

      return InsertRuntimeMenuItemInternal(parent, index, itemName, itemHeader);
    }

    /// <summary>
    /// Returns the runtime menu item for the provided item tag.
    /// </summary>
    /// <param name="itemTag">The Tag of the item.</param>
    /// <returns>The <see cref="RuntimeMenuItem"/> with the provided tag.</returns>
    /// <exception cref="System.ArgumentNullException">If itemTag is null.</exception>
    public RuntimeMenuItem GetRuntimeMenuItem(string itemTag)
    {
      // Throws KeyNotFoundException for an unknown tag.
      return _runtimeMenuItems[itemTag];
    }

    /// <summary>
    /// Returns the first runtime menu separator for the provided item tag.
    /// </summary>
    /// <param name="parentTag">The Tag of the parent or null if the parent is the top level <see cref="WindowRuntimeMenu"/>.</param>
    /// <returns>Returns <see langword="null"/> if no <see cref="RuntimeMenuSeparator"/>s are found.</returns>
    public RuntimeMenuSeparator TryGetFirstRuntimeMenuSeparator(string parentTag)
    {
      // The search is breadth-first, so a separator at a shallower level is found before a deeper
      // one.
      return EnumerateItemsBreadthFirst(FindParentItemsControl(parentTag).Items).OfType<RuntimeMenuSeparator>().FirstOrDefault();
    }

    /// <summary>
    /// Checks if a RuntimeMenuItem with the supplied tag is in the menu.
    /// </summary>
    /// <param name="itemTag">The tag to check.</param>
    /// <returns>Returns true if a RuntimeMenuItem with the supplied tag is in the menu. False otherwise.</returns>
    public bool ContainsRuntimeMenuItem(string itemTag)
    {
      return _runtimeMenuItems.ContainsKey(itemTag);
    }

    /// <summary>
    /// Returns true if the tag identifies a separator item.
    /// </summary>
    /// <param name="tag">The tag to check.</param>
    /// <returns>True when the specified tag identifies a separator item, False otherwise.</returns>
    public bool IsRuntimeMenuSeparator(string tag)
    {
      return "APP_SEPARATOR".OrdinalEqual(tag);
    }

    private void HandleInitialized(object sender, EventArgs eventArgs)
    {
      // Items declared in XAML are registered once at initialization. A duplicate ItemTag among
      // them throws ArgumentException from Dictionary.Add.
      if (HasItems)
      {
        foreach (var item in EnumerateItemsBreadthFirst(Items).OfType<RuntimeMenuItem>())
        {
          _runtimeMenuItems.Add(item.ItemTag, item);
        }
      }
    }

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
      ClearInputBindings();
      // Cleared only after bindings are removed, since ClearInputBindings needs the window.
      ApplicationWindow = null;
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      // The window is found on each load, and all item shortcuts are then registered on it again.
      ApplicationWindow = VisualTreeWalker.FindAncestorOfType<Window>(this);

      if (ApplicationWindow != null)
      {
        UpdateWindowCommandKeyGesture();
      }
    }

    #region Runtime Item Creation Methods

    private void RemoveItemInternal(FrameworkElement toBeRemoved)
    {
      Verifier.VerifyArgumentIsNotNull(toBeRemoved, nameof(toBeRemoved));

      var item = toBeRemoved as RuntimeMenuItem;
      var parent = toBeRemoved.Parent as ItemsControl;

      if (parent == null)
      {
        throw new InvalidOperationException("Can not remove a visual item from null parent");
      }

      if (item != null)
      {
        // Passes null input bindings when unloaded, so only this menu's own tracking is cleaned
        // up.
        UnregisterRuntimeMenuItemRecursive(item, ApplicationWindow?.GetInputBindings());
      }

      parent.Items.Remove(toBeRemoved);
    }

    private static RuntimeMenuSeparator InsertRuntimeMenuSeparatorInternal(ItemsControl parent, int index)
    {
      var separator = new RuntimeMenuSeparator();
      parent.Items.Insert(index, separator);

      return separator;
    }

    private RuntimeMenuItem InsertRuntimeMenuItemInternal(ItemsControl parent, int index, string itemTag, string itemHeader)
    {
      var menuItem = new RuntimeMenuItem()
      {
        Header = itemHeader,
        ItemTag = itemTag
      };

      parent.Items.Insert(index, menuItem);

      // The path is computed after insertion because it walks the Parent chain, which is set only
      // when the item is inside the tree.
      UpdateItemPath(menuItem);
      // A tag that is already registered throws ArgumentException here.
      _runtimeMenuItems.Add(itemTag, menuItem);

      return menuItem;
    }

    private static void UpdateItemPath(RuntimeMenuItem item)
    {
      string path = string.Empty;

      // Builds a colon-separated path from the root down; for example, tags File then Open give
      // "File:Open". The walk stops at the first parent that is not a RuntimeMenuItem.
      for (RuntimeMenuItem itemInTree = item; itemInTree != null; itemInTree = itemInTree.Parent as RuntimeMenuItem)
      {
        // An ancestor with an empty tag makes the next tag restart the path, which drops the
        // deeper part.
        if (string.IsNullOrEmpty(path))
        {
          path = itemInTree.ItemTag;
        }
        else
        {
          path = itemInTree.ItemTag + ":" + path;
        }
      }

      item.ItemPath = path;
    }

    private ItemsControl FindParentItemsControl(string parentTag)
    {
      ItemsControl parent;

      // A null or empty tag means the top-level menu; any other unknown tag throws
      // KeyNotFoundException.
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
      // Every separator shares one fixed tag and is never registered in _runtimeMenuItems, so the
      // tag need not be unique.
      if (IsRuntimeMenuSeparator(itemTag))
      {
        return "APP_SEPARATOR";
      }

      return UniqueNameHelpers.CreateUniqueName(_runtimeMenuItems.Keys, itemTag);
    }

    #endregion

    #region Shortcut Methods

    private void ClearInputBindings()
    {
      if (ApplicationWindow != null)
      {
        var applicationInputBindings = ApplicationWindow.GetInputBindings();

        foreach (var menuShortcut in _menuShortcuts)
        {
          applicationInputBindings.Remove(menuShortcut);
        }

        _menuShortcuts.Clear();
      }
    }

    internal void UpdateWindowCommandKeyGesture()
    {
      // Clears first so repeated loads do not stack duplicate bindings on the window.
      ClearInputBindings();

      if (ApplicationWindow != null)
      {
        RegisterInputBindings(ApplicationWindow.GetInputBindings());
      }
    }

    private void RegisterInputBindings(InputBindingCollection inputBindings)
    {
      foreach (var item in _runtimeMenuItems.Values)
      {
        var gestureString = item.CultureInvariantInputGestureText;
        var command = item.Command;

        if (command != null && !string.IsNullOrEmpty(gestureString))
        {
          var gesture = ShellKeyGesture.ConvertFromInvariantString(gestureString);

          // Gesture text that cannot be parsed is skipped silently rather than throwing.
          if (gesture != null)
          {
            var inputBinding = new InputBinding(command, gesture);
            _menuShortcuts.Add(inputBinding);

            inputBindings.Add(inputBinding);
          }
        }
      }
    }

    private void UnregisterRuntimeMenuItemRecursive(RuntimeMenuItem item, InputBindingCollection inputBindings)
    {
      //find shortcut key to remove
      var oldBinding = _menuShortcuts.FirstOrDefault(binding => binding.Command == item.Command);
      _menuShortcuts.Remove(oldBinding);

      // The item's children are unregistered afterward, so a whole removed submenu leaves no stale
      // tags or shortcuts.
      _runtimeMenuItems.Remove(item.ItemTag);

      inputBindings?.Remove(oldBinding);

      foreach (var child in item.Items)
      {
        var childItem = child as RuntimeMenuItem;

        if (childItem != null)
        {
          UnregisterRuntimeMenuItemRecursive(childItem, inputBindings);
        }
      }
    }

    private static KeyGesture ShortcutStringToInputGesture(bool includeShift, bool includeControl, string shortcut)
    {
      var keyConverter = new KeyConverter();
      // KeyConverter throws on an unrecognized key name before the null check below is reached.
      var shortcutKey = (Key?)keyConverter.ConvertFromInvariantString(shortcut);

      KeyGesture shortcutKeyGesture;

      if (!shortcutKey.HasValue || shortcutKey.Value == Key.None)
      {
        //no key, no control, no shift
        shortcutKeyGesture = new KeyGesture(Key.None);
      }
      else if (includeControl || ShellKeyGesture.IsFunctionKey(shortcutKey.Value))
      {
        shortcutKeyGesture = RuntimeMenuShortcutHelper.TryAddModifierToKeyGesture(
          shortcutKey.Value, 
          includeControl, 
          includeShift);
      }
      else
      {
        throw new NotSupportedException("Keys without control key for shortcut is not supported.");
      }

      // Null means the helper rejected the key as outside the supported layout.
      if (shortcutKeyGesture == null)
      {
        throw new NotSupportedException($"Key {shortcutKey.Value} for shortcut is not supported.");
      }

      return shortcutKeyGesture;
    }

    private static string ShortcutGestureToString(KeyGesture shortcut)
    {
      // Invariant culture keeps the stored text parseable by ConvertFromInvariantString whatever
      // the UI culture.
      return shortcut.GetDisplayStringForCulture(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Callers must ensure ApplicationWindow is not null.
    /// </summary>
    private void AddInputBinding(InputBinding newBinding)
    {
      ApplicationWindow.GetInputBindings().Add(newBinding);
      _menuShortcuts.Add(newBinding);
    }

    private void RemoveInputBinding(InputBinding bindingToBeRemoved)
    {
      ApplicationWindow.GetInputBindings().Remove(bindingToBeRemoved);
      _menuShortcuts.Remove(bindingToBeRemoved);
    }

    #endregion

    /// <summary>
    /// Lazy iteration: changing a collection while it is being enumerated throws. The foreach cast
    /// also throws on a non-Control item.
    /// </summary>
    private static IEnumerable<Control> EnumerateItemsBreadthFirst(ItemCollection itemCollection) 
    {
      var unVisited = new Queue<ItemCollection>();
      unVisited.Enqueue(itemCollection);

      while (unVisited.Count > 0)
      {
        var currentCollection = unVisited.Dequeue();

        foreach (Control item in currentCollection)
        {
          yield return item;

          RuntimeMenuItem runtimeMenuItem = item as RuntimeMenuItem;
          if (runtimeMenuItem != null)
          {
            unVisited.Enqueue(runtimeMenuItem.Items);
          }
        }
      }
    }
  }
}
