using System;
using System.Threading.Tasks;
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Palette
{
    /// <summary>
    /// An loader of palette entries for palette editor, responsible for loading data flow subpalette.
    /// </summary>
    [ExportPaletteLoader("PaletteEditor")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    [ExcludedIfKeyword("RealTime")]
    [ExcludedIfKeyword("SCL")]
    public class PaletteEditorDspDiagramPaletteLoader : PaletteEditorComponentItemsLoader
    {
        /// <summary>
        /// Gets a function to determine which file the loader should support.
        /// </summary>
        /// <returns>The supported file envoy's matching <see cref="Func{Envoy, Boolean}"/>.</returns>
        public override Func<Envoy, bool> GetPaletteEntryCreationIsSupportedFunction()
        {
            // Supports only files whose model definition type is the DspDiagramModel name. That
            // name must stay in step with the BindsToModelDefinitionType attribute on the palette
            // content factory.
            return (fileReferenceEnvoy) =>
            {
                return fileReferenceEnvoy.ModelDefinitionType.Equals((BindingKeyword)"NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel");
            };
        }

        /// <summary>
        /// Gets a function to create palette entries in the palette editor.
        /// </summary>
        /// <returns>The supported file envoy's matching <see cref="Func{Envoy, PaletteEditorComponentCategory, Task}"/>.</returns>
        public override Func<Envoy, PaletteEditorComponentCategory, Task> GetPaletteEntryCreationFunction()
        {
            // All creation is delegated to the palette editor. ownerCategory is the category that
            // receives the new entry.
            return async (fileReferenceEnvoy, ownerCategory) =>
            {
                await PaletteEditorComponentCategory.CreatePaletteEntryForEnvoyAsync(fileReferenceEnvoy, ownerCategory);
            };
        }
    }
}
