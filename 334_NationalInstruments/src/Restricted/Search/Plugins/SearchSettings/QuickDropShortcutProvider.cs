/*
 * Exposes adding and removing of user QuickDrop shortcuts as a MEF export, forwarding each call
 * with its arguments unchanged to the imported QuickDropModel's persistence methods and returning
 * the model's boolean result.
 */
using System.ComponentModel.Composition;

using NationalInstruments.Search;

namespace NationalInstruments.Restricted.Search.Plugins.SearchSettings
{
    /// <summary>
    /// Provides functions for managing user created QuickDrop shortcuts
    /// </summary>
    [Export(typeof(IQuickDropShortcutProvider))]
    public class QuickDropShortcutProvider : IQuickDropShortcutProvider
    {
        /// <summary>
        /// Filled in by MEF composition, so this provider works only after its container has
        /// satisfied this import.
        /// </summary>
        [Import(typeof(QuickDropModel))]
        public QuickDropModel QuickDropModel { get; private set; }

        public bool AddQuickDropShortcut(string paletteIdentifier, string shortcut, string paletteElementId)
        {
            return QuickDropModel.AddNodeShortcutToPersistence(paletteIdentifier, shortcut, paletteElementId);
        }

        public bool RemoveQuickDropShortcut(string paletteIdentifier, string shortcut, string paletteElementId)
        {
            return QuickDropModel.RemoveShortcutFromPersistence(paletteIdentifier, shortcut, paletteElementId);
        }    
    }
}
