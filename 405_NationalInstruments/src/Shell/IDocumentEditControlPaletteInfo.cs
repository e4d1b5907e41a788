// Written new (declared in no part): an editor that gives its palette an icon, from its user (the palette control view
// model shows a whole palette with the editor's name and this icon when it collapses the palette into one category).
namespace NationalInstruments.Shell
{
    /// <summary>
    /// An editor (document edit control info) whose palette has an icon of its own.
    /// </summary>
    public interface IDocumentEditControlPaletteInfo
    {
        /// <summary>Gets the icon of the editor's palette (an image or the resource string of one).</summary>
        object PaletteIcon { get; }
    }
}
