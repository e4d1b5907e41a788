/*
 * Names the embedded XML that fills the diagram palette when the Modes keyword applies; the
 * ResourcePaletteLoader base receives only this name.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;


namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    [ExportPaletteLoader("Diagram")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    [BindsToKeyword("Modes")]
    internal class DesignerModesPaletteLoaderDiagram : ResourcePaletteLoader
    {
        protected override string ResourcePath
        {
            get
            {
                // A manifest resource name, so renaming or moving the XML file changes this
                // string.
                return "NationalInstruments.Restricted.DataComms.VI.Design.Resources.ModesPalette.xml";
            }
        }
    }
}
