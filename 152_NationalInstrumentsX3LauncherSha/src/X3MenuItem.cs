using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Class defining a serializable Menu Item that contains its Title, Tag, sub menuitems, as well as state information.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class X3MenuItem
    {
        /// <summary>
        /// An unique, invalid tag that can be used as the tag of a menu item to represent a menu separator.
        /// </summary>
        public const string SeparatorTag = "{1AF63942-536A-4F89-AC8D-69BC803EB302}";

        /// <summary>
        /// Gets or sets the title text of the menu item.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the tag of the menu item.
        /// </summary>
        /// <remarks>
        /// This tag will be used by the Dispatcher to identify JSON messages as well as message which operation needs to be done.
        /// </remarks>
        /// <value>
        /// The tag.
        /// </value>
        public string Tag { get; set; }

        /// <summary>
        /// Gets or sets sub menu items.
        /// </summary>
        /// <value>
        /// The menu items.
        /// </value>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<X3MenuItem> MenuItems { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the X3 Menu Item is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the X3 Menu Item is hidden.
        /// </summary>
        /// <value>
        ///   <c>true</c> if hidden; otherwise, <c>false</c>.
        /// </value>
        public bool IsHidden { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the X3 Menu Item is checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsChecked { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the X3 Menu Item is Window specific and should only be present on Windows.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the item is window specific; otherwise, <c>false</c>.
        /// </value>
        public bool IsWindowsOnly { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the X3 Menu Item is Mac specific and should only be present on Mac.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the item is mac specific; otherwise, <c>false</c>.
        /// </value>
        public bool IsMacOnly { get; set; }

        /// <summary>
        /// Gets or sets the X3 Menu Item's shortcut key on windows.
        /// </summary>
        /// <value>
        ///   The X3 Menu Item's shortcut key on windows.
        /// </value>
        public X3ShortcutKey WindowsShortcut { get; set; }

        /// <summary>
        /// Gets or sets the X3 Menu Item's shortcut key on mac.
        /// </summary>
        /// <value>
        ///   The X3 Menu Item's shortcut key on mac.
        /// </value>
        public X3ShortcutKey MacShortcut { get; set; }

        /// <summary>
        /// Gets or sets the X3 Menu Item's override string from shortcut key menu if the label is in an unsupported language.
        /// </summary>
        /// <value>
        ///   The X3 Menu Item's language override string.
        /// </value>
        public string LanguageOverrideString { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="X3MenuItem"/> class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="tag">The tag.</param>
        public X3MenuItem(string title, string tag) : this(title, tag, null, true, false, false, false, false, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="X3MenuItem"/> class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="tag">The tag.</param>
        /// <param name="windowsShortcut">The windows shortcut key.</param>
        /// <param name="macShortcut">The mac shortcut key.</param>
        public X3MenuItem(string title, string tag, X3ShortcutKey windowsShortcut, X3ShortcutKey macShortcut) : this(title, tag, null, true, false, false, false, false, windowsShortcut, macShortcut)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="X3MenuItem"/> class.
        /// </summary>
        public X3MenuItem():this(string.Empty,string.Empty,null, true, false, false, false, false, null, null) {}

        /// <summary>
        /// Initializes a new instance of the <see cref="X3MenuItem"/> class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="tag">The tag.</param>
        /// <param name="menuItems">The menu items.</param>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        /// <param name="hidden">if set to <c>true</c> [hidden].</param>
        /// <param name="ischecked">if set to <c>true</c> [ischecked].</param>
        /// <param name="isWindowsOnly">if set to <c>true</c> [isWindowsOnly].</param>
        /// <param name="isMacOnly">if set to <c>true</c> [isMacOnly].</param>
        /// <param name="windowsShortcut">The windows shortcut key.</param>
        /// <param name="macShortcut">The mac shortcut key.</param>
        private X3MenuItem(string title, string tag, List<X3MenuItem> menuItems, bool enabled, bool hidden, bool ischecked, bool isWindowsOnly, bool isMacOnly, X3ShortcutKey windowsShortcut, X3ShortcutKey macShortcut)
        {
            // Every public constructor routes through here with IsEnabled true and the other flags
            // false. Title and Tag are empty strings only in the parameterless constructor.
            Title = title;
            Tag = tag;
            // MenuItems always starts out null rather than as an empty list, so callers must
            // expect null until AddItem runs.
            MenuItems = menuItems;
            IsEnabled = enabled;
            IsHidden = hidden;
            IsChecked = ischecked;
            IsWindowsOnly = isWindowsOnly;
            IsMacOnly = isMacOnly;
            WindowsShortcut = windowsShortcut;
            MacShortcut = macShortcut;
        }

        /// <summary>
        /// Adds the item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void AddItem(X3MenuItem item)
        {
            // The child list is created on first add, which keeps the null starting state valid.
            if (MenuItems == null)
            {
                MenuItems = new List<X3MenuItem>();
            }

            // Duplicates are not rejected; the same item or tag can be added more than once.
            MenuItems.Add(item);
        }

        /// <summary>
        /// Removes the item by tag.
        /// </summary>
        /// <param name="tag">The tag.</param>
        public void RemoveItemByTag(string tag)
        {
            if (MenuItems != null)
            {
                // The tag comparison is ordinal and case-sensitive. Only direct children are
                // searched, not nested submenus.
                var toRemove = MenuItems.Where(menu => menu.Tag.Equals(tag)).ToList(); //ToList on the end to avoid altering the enumerable while iterating
                // Every direct child with a matching tag is removed, not only the first one.
                foreach (var menu in toRemove)
                {
                    MenuItems.Remove(menu);
                }
            }
        }

        /// <summary>
        /// Removes the item at specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        public void RemoveItemAt(int index)
        {
            // A null list or an out-of-range index is silently ignored instead of throwing
            // ArgumentOutOfRangeException.
            if (MenuItems != null && index >= 0 && index < MenuItems.Count)
            {
                MenuItems.RemoveAt(index);
            }
        }

        /// <summary>
        /// Removes all items.
        /// </summary>
        public void RemoveAllItems()
        {
            // This leaves an empty list rather than null, so MenuItems stays non-null afterwards
            // if it was non-null before.
            if (MenuItems != null)
            {
                MenuItems.Clear();
            }
        }
    }
}
