/*
 * Defines the kinds of palette entry, which all share a file name, path and display name; only the
 * snapshot kind nests further entries, and PaletteFile walks those recursively when it gathers
 * dependencies.
 */
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.Conversion.Classic.Palette
{
    internal abstract class MenuItem
    {
        public string FileName { get; set; }

        public LVPath Path { get; set; }

        public string DisplayName { get; set; }
    }

    internal class LeafMenuItem : MenuItem
    {
    }

    internal class UnsupportedMenuItem : MenuItem
    {
    }

    internal class LinkedPaletteMenuItem : MenuItem
    {
    }

    internal class SnapshotPaletteItem : MenuItem
    {
        /// <summary>
        /// The sequence is stored as given, without copying or enumerating it.
        /// </summary>
        public SnapshotPaletteItem(IEnumerable<MenuItem> menuItems)
        {
            MenuItems = menuItems;
        }

        public IEnumerable<MenuItem> MenuItems { get; private set; }
    }
}
