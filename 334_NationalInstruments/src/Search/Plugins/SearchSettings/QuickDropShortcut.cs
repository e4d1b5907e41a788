#region Using Directives


#endregion Using Directives

namespace NationalInstruments.Search.Plugins.SearchSettings
{
    /// <summary>
    /// Quick Drop Shortcut Model
    /// </summary>
    public class QuickDropShortcut
    {
        /// <summary>
        /// PaletteId property
        /// </summary>
        public string PaletteId { get; }

        /// <summary>
        /// PaletteElementId property
        /// </summary>
        public string PaletteElementId { get; }

        /// <summary>
        /// Shortcut property
        /// </summary>
        public string Shortcut { get; }

        /// <summary>
        /// Initializes a new instance of QuickDropShortcut
        /// </summary>
        public QuickDropShortcut(string paletteId, string shortcut, string paletteElementId)
        {
            // The constructor takes the shortcut as the second argument and the palette element id
            // as the third. This order differs from the property order, so callers must pass
            // arguments positionally with care.
            PaletteId = paletteId;
            PaletteElementId = paletteElementId;
            Shortcut = shortcut;
        }
    }
}
