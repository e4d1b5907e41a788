using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.RuntimeMenu
{
    /// <summary>
    /// Each RuntimeMenuItem defines an item within the run-time menu, such as 
    /// the File menu.  At the root level is a single 'RuntimeMenuItem' that embodies
    /// all the children below it (that have the level defined in the hierarchy).
    /// </summary>
    public class RuntimeMenuItem
    {
        /// <summary>
        /// Bit 0 of Flags holds the enabled state and bit 1 the checked state. Example: Flags 3 is
        /// enabled and checked; Flags 2 is checked but disabled.
        /// </summary>
        private const uint EnabledFlag = 0x00000001;
        private const uint CheckedFlag = 0x00000002;

        private List<RuntimeMenuItem> _children;

        /// <summary>
        /// Gets the children of this RuntimeMenuItem, if any.
        /// </summary>
        public IEnumerable<RuntimeMenuItem> Children
        {
            get
            {
                // The list is only created on the first AddChild, so leaf items hold no list, yet
                // Children is never null.
                return _children ?? Enumerable.Empty<RuntimeMenuItem>();
            }
        }

        /// <summary>
        /// Adds a child to this RuntimeMenuItem
        /// </summary>
        /// <param name="child">
        /// The child to add to this item.
        /// </param>
        public void AddChild(RuntimeMenuItem child)
        {
            // Children keep insertion order, which is the order the items appear in the file.
            _children = _children ?? new List<RuntimeMenuItem>();
            _children.Add(child);
        }

        /// <summary>
        /// Gets or sets the name of the menu (e.g. 'File')
        /// </summary>
        public string MenuName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a unique tag to identify this menu item (e.g.
        /// 'APP_FILE')
        /// </summary>
        public string MenuTag
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets an internal ID used by LabVIEW (unused)
        /// </summary>
        public int TagId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets various flags, such as whether this menu item is
        /// enabled or checked.
        /// </summary>
        public uint Flags
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the legacy shortcut key string associated
        /// with this menu item.
        /// </summary>
        public string OldShortcutKey
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the shortcut key associated with a menu item.
        /// </summary>
        public ShortcutKey Shortcut
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether this menu item is enabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return ((Flags & EnabledFlag) != 0);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this menu item is checked.
        /// </summary>
        public bool Checked
        {
            get
            {
                return ((Flags & CheckedFlag) != 0);
            }
        }
    }
}
