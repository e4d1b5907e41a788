using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

// Written new (declared in no part): the document of a modes palette file (ModesPaletteDocumentType makes it). Its
// palette is the modes palette editor's (the ModesPaletteEditorLoader's palette of the project's items).
namespace NationalInstruments.Design
{
    /// <summary>
    /// The document of a modes palette file: its editor offers the project's items that can become modes, from the
    /// modes palette editor's palette.
    /// </summary>
    public class ModesPaletteDocument : Document, IPaletteService
    {
        /// <summary>The identifier of the modes palette editor's palette.</summary>
        public const string ModesPaletteEditorPaletteIdentifier = "ModesPaletteEditor";

        /// <inheritdoc />
        public string PaletteIdentifier => ModesPaletteEditorPaletteIdentifier;
    }
}
