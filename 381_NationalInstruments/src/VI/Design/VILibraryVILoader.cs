using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Loads a palette from disk, as opposed to pulling it from MEF. This is the Elemental edition.
    /// </summary>
    [ExportPaletteLoader("VILibrary")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    // The .xml file is not currently localized.
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    public class VILibraryVILoader : ResourcePaletteLoader
    {
        /// <summary>
        /// Doomed to be in English
        /// </summary>
        protected override string ResourcePath { get { return "NationalInstruments.LabVIEW.VI.Designer.Resources.VILibraryVIs.xml"; } }
    }
}
