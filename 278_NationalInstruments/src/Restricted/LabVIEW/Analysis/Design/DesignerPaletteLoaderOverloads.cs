using System.ComponentModel.Composition;

using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Design
{
    /// <summary>
    /// PaletteLoader for the Overloads that are used for properties and methods.
    /// </summary>
    [ExportPaletteLoader("Diagram")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [BindsToKeyword("Overloads")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    [PartMetadata("RootContainer", "")]
    public class DesignerPaletteLoaderOverloads : ResourcePaletteLoader
    {
        /// <summary>
        /// Gets relative or absolute path to the XML file to be loaded.
        /// Resolved using the extension's assembly.
        /// </summary>
        protected override string ResourcePath => @"NationalInstruments.Analysis.Design.Designer.Resources.OverloadsPalette.xml";
    }
}
