// --- File Summary - Do Not Remove---
// Purpose:
//
// The code defines classes for managing the creation of palette content for virtual instruments, 
// specifically related to LabVIEW VI documents within a visual programming environment.
//
// Business Logic:
// The VIToPaletteContentService class is responsible for determining if a document is a VI document and 
// generates appropriate palette content based on specified conditions. It checks if certain keywords are 
// present in the palette definitions and whether the document is a valid VI document before creating the 
// associated palette content leaf for the document. If conditions are not met, it avoids generating content.
//
// Division of Responsibility:
// - VirtualInstrumentWiringBehavior: Handles the configuration of tunnels and wires in a visual environment. It dynamically determines 
//   tunnel directionality and data types, ensuring proper connections between inputs, outputs, and data.
// - VIToPaletteContentService: Manages the generation of palette content for virtual instruments. It checks document types and conditions 
//   to create relevant palette entries, ensuring that only valid documents are processed.
//
// Key Components Interaction:
// - VirtualInstrumentWiringBehavior interacts with the visual programming structures by configuring tunnels based on connected 
//   terminal types, directions, and data flow requirements, while maintaining the integrity of the visual representation.
// - VIToPaletteContentService interacts with the source model by evaluating the document type and generating palette content, 
//   ensuring that the appropriate tools and instruments are available in the environment.
//
// Ubiquitous Language:
// 1. Virtual Instrument (VI)
// 2. Tunnel
// 3. Palette Content
// 4. Terminal
// 5. Direction
// 6. Data Type
// 7. Auto Indexing
// 8. Document
// 9. Wire
// 10. Source Model
// 11. Envoy Service Factory
//
// --- End of File Summary ---
using NationalInstruments;

using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

using NationalInstruments.Composition;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(ComponentItemPaletteContentGenerator))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    public class VIToPaletteContentServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new VIToPaletteContentService();
        }
    }

    /// <summary>
    /// This class has the function to turn a VI document into palette content leaf. 
    /// </summary>    
    public class VIToPaletteContentService : ComponentItemPaletteContentGenerator
    {
        /// <summary>
        /// Returns true if the document is a valid VI document. 
        /// </summary>
        public static bool IsVIDocument(Envoy documentEnvoy)
        {
            // Both the model type and the overriding model type must be the VI keyword. A document
            // overridden to another type is rejected.
            return documentEnvoy.ModelDefinitionType.Equals(VirtualInstrument.ModelDefinitionTypeKeyword) &&
                documentEnvoy.OverridingModelDefinitionType.Equals(VirtualInstrument.ModelDefinitionTypeKeyword);
        }

        /// <summary>
        /// Decide whether palette content should be created for the associated component item.
        /// </summary>
        /// <param name="paletteDefinition">The reference source palette definition that can be used to check for Keyword values</param>
        /// <returns>true, if a palette content should be generated from this component item.</returns>
        protected override bool ShouldCreatePaletteContentFromComponentItemEnvoy(PaletteDefinition paletteDefinition)
        {
            // Palette definitions carrying the "SCL" binding keyword never receive VI content.
            return IsVIDocument(this.AssociatedEnvoy) &&
                  !HasMocKeywordOnPaletteDefinition(paletteDefinition, (BindingKeyword)"SCL");
        }

        protected override Task<PaletteContent> CreatePaletteContentFromComponentItemEnvoyCoreAsync(string paletteBaseName)
        {
            PaletteContentLeaf paletteLeaf = null;
            // When no merge script exists for the target type, the task completes with a null leaf
            // instead of throwing.
            if (ComponentItemHelpers.IsMergeScriptAvailableForTargetType(this.AssociatedEnvoy, paletteBaseName))
            {
                paletteLeaf = this.CreatePaletteContentLeafForEnvoyRepresentingMethodCall(this.AssociatedEnvoy);
            }
            return Task.FromResult<PaletteContent>(paletteLeaf);
        }

        protected override bool ShouldAddChildPaletteItem(Envoy envoy)
        {
            // A VI palette entry is always a single leaf; no envoy is ever added beneath it.
            return false;
        }
    }
}
