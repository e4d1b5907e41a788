using NationalInstruments.Core;

namespace NationalInstruments.Search
{
    /// <summary>
    /// Interface used to provide Quick Drop shortcut persistence functionality.
    /// </summary>
    public interface IQuickDropShortcutProvider
    {
        /// <summary>
        /// Instructs the <see cref="IQuickDropShortcutProvider" /> to add a Quick Drop shortcut association.
        /// </summary>
        /// <param name="paletteIdentifier">The Quick Drop palette identifier</param>
        /// <param name="shortcut">The Quick Drop shortcut</param>
        /// <param name="paletteElementId">The Quick Drop palette element identifier</param>
        /// <returns>Returns <c>true</c> if the Quick Drop short cut was successfully added, otherwise
        /// <c>false</c>.</returns>
        bool AddQuickDropShortcut(            
            string paletteIdentifier,
            string shortcut,
            string paletteElementId);

        /// <summary>
        /// Removes a Quick Drop shortcut association.
        /// </summary>
        /// <param name="paletteIdentifier">The Quick Drop palette identifier</param>
        /// <param name="shortcut">The Quick Drop shortcut</param>
        /// <param name="paletteElementId">The Quick Drop palette element identifier</param>
        /// <returns>Returns <c>true</c> if the Quick Drop short cut was successfully removed, otherwise
        /// <c>false</c>.</returns>
        bool RemoveQuickDropShortcut(
            string paletteIdentifier,
            string shortcut,
            string paletteElementId);
    }
}
