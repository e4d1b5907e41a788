/*
 * Exports display information for the shared library catalog item under the SharedLibrary
 * identifier, in the not-in-palette category, so the item gets display data without appearing in a
 * palette.
 */
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.ExternalCode.Resources;
using NationalInstruments.ExternalCode.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.ExternalCode.Design
{
    [ExportSoftwareDisplayInfo(typeof(SharedLibraryDisplayInfoExport), typeof(SharedLibraryCatalogItem), "SharedLibrary")]
    internal class SharedLibraryDisplayInfoExport : DisplayInfoExport<NotInPaletteCategory> { }
}
