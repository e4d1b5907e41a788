using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Search.Plugins.SearchSettings;

namespace NationalInstruments.Restricted.Search.Plugins.SearchSettings
{
    // Written new (declared nowhere; 254's cache names the shared export): the user's quick-drop shortcuts. A shortcut
    // is typed in the quick-drop box to place a palette element; each palette maps a shortcut to one element, and an
    // element may have several. The shortcuts are kept in the user's preferences, one "palette, shortcut, element" line
    // each. The settings page resets them (no shortcuts ship with the palettes, so the defaults are none) and exports
    // and imports them as an XML file of Shortcut elements.

    /// <summary>The quick-drop shortcuts of the palettes' elements, kept in the user's preferences.</summary>
    [Export(typeof(QuickDropModel))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class QuickDropModel
    {
        private const string ShortcutsPreference = "Shortcuts";
        private const char Separator = '\t';
        private static readonly XName ShortcutsElement = "QuickDropShortcuts";
        private static readonly XName ShortcutElement = "Shortcut";
        private const string PaletteAttribute = "Palette";
        private const string ShortcutAttribute = "Shortcut";
        private const string ElementAttribute = "Element";

        /// <summary>Gets the shortcuts read or changed: by palette identifier, the shortcuts of each element id.</summary>
        public Dictionary<string, Dictionary<string, List<string>>> ShortcutsForAllPalettes { get; } = new Dictionary<string, Dictionary<string, List<string>>>();

        /// <summary>Reads the shortcuts from the preferences, in place of those held.</summary>
        public void ReadShortcutsFromPreference()
        {
            ShortcutsForAllPalettes.Clear();
            var lines = PreferencesHelper.GetPreference(typeof(QuickDropModel), ShortcutsPreference, string.Empty)
                .Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var fields in lines.Select(line => line.Split(Separator)).Where(fields => fields.Length == 3))
            {
                AddShortcut(fields[0], fields[1], fields[2]);
            }
        }

        /// <summary>Writes the shortcuts held to the preferences.</summary>
        public void PersistShortcutPreferences()
        {
            var lines = ShortcutsForAllPalettes.SelectMany(palette => palette.Value.SelectMany(element => element.Value.Select(shortcut => string.Join(Separator.ToString(), palette.Key, shortcut, element.Key))));
            PreferencesHelper.SetPreference(typeof(QuickDropModel), ShortcutsPreference, string.Join("\n", lines));
        }

        /// <summary>Gets the shortcuts of a palette by element id (empty when it has none).</summary>
        public Dictionary<string, List<string>> GetShortcutsForPalette(string paletteId)
        {
            Dictionary<string, List<string>> palette;
            return paletteId != null && ShortcutsForAllPalettes.TryGetValue(paletteId, out palette) ? palette : new Dictionary<string, List<string>>();
        }

        /// <summary>Gets the shortcuts of an element of a palette (empty when it has none).</summary>
        public IEnumerable<string> GetShortcutsForPaletteElement(string paletteId, string paletteElementId)
        {
            List<string> shortcuts;
            return paletteElementId != null && GetShortcutsForPalette(paletteId).TryGetValue(paletteElementId, out shortcuts) ? shortcuts : Enumerable.Empty<string>();
        }

        /// <summary>Gets the element of a palette that a shortcut places, or null when none has it.</summary>
        public string GetPaletteItemIdAssociatedWithShortcut(string paletteId, string shortcut)
        {
            Dictionary<string, List<string>> palette;
            return ShortcutsForAllPalettes.TryGetValue(paletteId, out palette)
                ? palette.FirstOrDefault(element => element.Value.Contains(shortcut, StringComparer.OrdinalIgnoreCase)).Key
                : null;
        }

        /// <summary>Gives an element of a palette a shortcut (held only, until persisted).</summary>
        public void AddShortcut(string paletteId, string shortcut, string paletteElementId)
        {
            Dictionary<string, List<string>> palette;
            if (!ShortcutsForAllPalettes.TryGetValue(paletteId, out palette))
            {
                palette = new Dictionary<string, List<string>>();
                ShortcutsForAllPalettes.Add(paletteId, palette);
            }
            List<string> shortcuts;
            if (!palette.TryGetValue(paletteElementId, out shortcuts))
            {
                shortcuts = new List<string>();
                palette.Add(paletteElementId, shortcuts);
            }
            if (!shortcuts.Contains(shortcut, StringComparer.OrdinalIgnoreCase))
            {
                shortcuts.Add(shortcut);
            }
        }

        /// <summary>Takes a shortcut from an element of a palette (held only, until persisted); false when the element
        /// didn't have it.</summary>
        public bool RemoveShortcut(string paletteId, string shortcut, string paletteElementId)
        {
            Dictionary<string, List<string>> palette;
            List<string> shortcuts;
            if (!ShortcutsForAllPalettes.TryGetValue(paletteId, out palette) || !palette.TryGetValue(paletteElementId, out shortcuts)
                || shortcuts.RemoveAll(held => string.Equals(held, shortcut, StringComparison.OrdinalIgnoreCase)) == 0)
            {
                return false;
            }
            if (shortcuts.Count == 0)
            {
                palette.Remove(paletteElementId);
            }
            return true;
        }

        /// <summary>Gives an element of a palette a shortcut in the preferences; false when the palette's shortcut is
        /// taken already (by this element or another).</summary>
        public bool AddNodeShortcutToPersistence(string paletteId, string shortcut, string paletteElementId)
        {
            ReadShortcutsFromPreference();
            if (string.IsNullOrWhiteSpace(shortcut) || GetPaletteItemIdAssociatedWithShortcut(paletteId, shortcut) != null)
            {
                return false;
            }
            AddShortcut(paletteId, shortcut, paletteElementId);
            PersistShortcutPreferences();
            return true;
        }

        /// <summary>Takes a shortcut from an element of a palette in the preferences; false when it didn't have it.</summary>
        public bool RemoveShortcutFromPersistence(string paletteId, string shortcut, string paletteElementId)
        {
            ReadShortcutsFromPreference();
            if (!RemoveShortcut(paletteId, shortcut, paletteElementId))
            {
                return false;
            }
            PersistShortcutPreferences();
            return true;
        }

        /// <summary>Drops the shortcuts held: the palettes bring no shortcuts of their own, so the default set is empty
        /// (held only, until persisted).</summary>
        public void ResetToDefaults()
        {
            ShortcutsForAllPalettes.Clear();
        }

        /// <summary>Writes the shortcuts held to an XML file.</summary>
        /// <returns>The number of shortcuts written.</returns>
        public int SaveShortcutsToFile(string fileName)
        {
            var shortcuts = ShortcutsForAllPalettes.SelectMany(palette => palette.Value.SelectMany(element => element.Value.Select(shortcut =>
                new XElement(ShortcutElement, new XAttribute(PaletteAttribute, palette.Key), new XAttribute(ShortcutAttribute, shortcut), new XAttribute(ElementAttribute, element.Key))))).ToList();
            new XDocument(new XElement(ShortcutsElement, shortcuts)).Save(fileName);
            return shortcuts.Count;
        }

        /// <summary>Reads the shortcuts of an XML file that <see cref="SaveShortcutsToFile"/> wrote.</summary>
        /// <exception cref="FormatException">The file is not a file of shortcuts.</exception>
        public IEnumerable<QuickDropShortcut> ParseShortcutsFromFile(string fileName)
        {
            var root = XDocument.Load(fileName).Root;
            if (root?.Name != ShortcutsElement)
            {
                throw new FormatException(fileName + " holds no quick-drop shortcuts.");
            }
            foreach (var shortcut in root.Elements(ShortcutElement))
            {
                var paletteId = (string)shortcut.Attribute(PaletteAttribute);
                var text = (string)shortcut.Attribute(ShortcutAttribute);
                var paletteElementId = (string)shortcut.Attribute(ElementAttribute);
                if (string.IsNullOrEmpty(paletteId) || string.IsNullOrWhiteSpace(text) || string.IsNullOrEmpty(paletteElementId))
                {
                    throw new FormatException(fileName + " holds a shortcut without its palette, text or element.");
                }
                yield return new QuickDropShortcut(paletteId, text, paletteElementId);
            }
        }
    }
}
