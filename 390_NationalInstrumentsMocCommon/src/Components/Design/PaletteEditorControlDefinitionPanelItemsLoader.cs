/*
 * Hooks control definition files into the palette editor's component item loading. One function
 * decides which file envoys this loader handles, and the other creates their entries. The
 * predicate accepts envoys whose model definition type equals the control definition keyword. The
 * creation function awaits AddPaletteEntryForControlDefinitionAsync, which can still decide to add
 * nothing.
 */
using NationalInstruments.Linking;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using System;
using System.ComponentModel.Composition;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Components.Design
{
    [ExportPaletteLoaderAttribute("PaletteEditor")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    [PartMetadata("RootContainer", PaletteEditorTypeDefinitionPanelCategory.RootCategoryDisplayName)]
    public class PaletteEditorControlDefinitionPanelItemsLoader : PaletteEditorComponentItemsLoader
    {
        public override Func<Envoy, bool> GetPaletteEntryCreationIsSupportedFunction()
        {
            // An exact Equals match on the keyword. This guarantees the later cast to
            // ControlDefinition sees only control definition files.
            return fileReferenceEnvoy => fileReferenceEnvoy.ModelDefinitionType.Equals(ControlDefinition.ModelDefinitionTypeKeyword);
        }

        public override Func<Envoy, PaletteEditorComponentCategory, Task> GetPaletteEntryCreationFunction()
        {
            // The lambda only forwards to the category's static method. All loading, filtering and
            // error handling happen there.
            return async (fileReferenceEnvoy, ownerCategory) =>
            {
                await PaletteEditorControlDefinitionCategory.AddPaletteEntryForControlDefinitionAsync(fileReferenceEnvoy, ownerCategory);
            };
        }
    }
}
