using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Category for type definition palette.
    /// </summary>
    public class PaletteEditorTypeDefinitionDiagramCategory : PaletteEditorTypeDefinitionCategory
    {
        /// <summary> 
        /// The image to use for GType literal nodes in the palette. 
        /// </summary>
        public static readonly string GenericConstantImagePath = ResourceHelpers.MakeResourceString(typeof(MocCommonResource), "Resources/Diagram/Nodes/GenericGTypeConstant_40x40.xml");

        /// <summary> 
        /// The image to use for GType terminal nodes in the palette. 
        /// </summary>
        public static readonly string GenericTerminalImagePath = ResourceHelpers.MakeResourceString(typeof(MocCommonResource), "Resources/Diagram/Nodes/GenericGTypeTerminal_40x40.xml");
        /// <summary>
        /// Kept as fields so cleanup can remove exactly the leaves this category added; each stays
        /// null when its merge script is unavailable.
        /// </summary>
        private PaletteElementLeaf _typeDefinitionConstant;
        private PaletteElementLeaf _typeDefinitionTerminal;

        /// <summary>
        ///  Initializes a new TypeDefinitionPanelCategory.
        /// </summary>
        /// <param name="categoryEnvoy">The envoy associated with the category.</param>
        /// <param name="paletteIdentifier">The palette identifier.</param>
        /// <param name="name">The name of the item.</param>
        /// <param name="targetPaletteIdentifier">The unique identifier of the palette.</param>
        public PaletteEditorTypeDefinitionDiagramCategory(Envoy categoryEnvoy, string paletteIdentifier, string name, string targetPaletteIdentifier)
     : base(categoryEnvoy, paletteIdentifier, name, targetPaletteIdentifier)
        {
        }

        /// <summary> 
        /// Asynchronously creates leaf nodes for a given TypeDefinition
        /// </summary>
        /// <param name="fileReferenceEnvoy">File reference Envoy.</param>
        /// <param name="ownerCategory">The owner category.</param>
        public static async Task CreatePaletteEntryForTypeDefinitionAsync(Envoy fileReferenceEnvoy,
            PaletteEditorComponentCategory ownerCategory)
        {
            PaletteEditorTypeDefinitionDiagramCategory typeDefinitionCategory = new PaletteEditorTypeDefinitionDiagramCategory(
                fileReferenceEnvoy,
                ownerCategory.PaletteIdentifier,
                StringUtilities.GetFileNameWithoutExtension(fileReferenceEnvoy.Name.Last),
                ownerCategory.TargetPaletteIdentifier);
            // The category is populated before it is attached, so an empty category never appears
            // in the owner palette.
            await typeDefinitionCategory.PopulateTypeDefinitionCategoryAsync().ConfigureAwait(true);
            //Add the category to the palette only if there are elements.
            if (typeDefinitionCategory.Elements.Any())
            {
                // Only a category with at least one leaf is added; a type definition with no
                // usable merge scripts adds nothing.
                ownerCategory.AddElement(typeDefinitionCategory);
            }
        }

        /// <summary> 
        /// Remove TypeDefintion Constants and Control from palette.
        /// </summary>
        protected override void CleanUpTypeDefinitionCategory()
        {
            // Unlike the panel category, this removes only the constant, terminal and invalid
            // cached leaves, leaving other file reference leaves in place.
            RemoveTypeDefinitionConstantAndControlPaletteElement();
            RemoveInvalidCachedElements();
        }

        /// <summary>
        /// Asynchronously creates paletteEntry for GTypedefinition.
        /// </summary>
        /// <param name="typeDefinitionEnvoy">TypeDefinition Envoy.</param>
        /// <param name="ownerCategory">The owner category.</param>
        protected override async Task PopulateTypeDefinitionCategoryAsync(Envoy typeDefinitionEnvoy, PaletteElementCategory ownerCategory)
        {
            // A reference whose definition is not a TypeDefinition, or has no scope, produces no
            // leaves at all.
            var typeDefinition = typeDefinitionEnvoy.ReferenceDefinition as TypeDefinition;
            var scope = typeDefinition?.Scope;

            if (scope != null)
            {
                // The constant leaf is created only when a constant merge script exists for the
                // target palette.
                if (await ComponentItemHelpers.IsMergeScriptAvailableForTargetTypeAsync(typeDefinitionEnvoy, TargetPaletteIdentifier, TypeDefinitionMergeScriptUniqueIds.Constant))
                {
                    _typeDefinitionConstant = CreateTypeDefinitionLeaf(typeDefinitionEnvoy, GenericConstantImagePath, TypeDefinitionMergeScriptUniqueIds.Constant, "TypeDefinitionLiteralIcon");
                    ownerCategory.AddElement(_typeDefinitionConstant);
                }

                // The terminal check is independent of the constant check, so either, both or
                // neither leaf may be added.
                if (await ComponentItemHelpers.IsMergeScriptAvailableForTargetTypeAsync(typeDefinitionEnvoy, TargetPaletteIdentifier, TypeDefinitionMergeScriptUniqueIds.Terminal))
                {
                    _typeDefinitionTerminal = CreateTypeDefinitionLeaf(typeDefinitionEnvoy, GenericTerminalImagePath, TypeDefinitionMergeScriptUniqueIds.Terminal, "TypeDefinitionTerminalIcon");
                    ownerCategory.AddElement(_typeDefinitionTerminal);
                }
                // Populate palette (create associated leaves) for each file reference within the typedefinition
                foreach (var item in scope.Envoys.Where(e => e.IsSourceFileReference()))
                {
                    // Items already under this category are skipped so repeated population does
                    // not add duplicate leaves.
                    if (ComponentItemHelpers.IsMergeScriptAvailableForTargetType(item, TargetPaletteIdentifier) &&
                        !IsExistingUnderCategory(item))
                    {
                        var leaf = await TryCreatePaletteEntryLeafAsync(item);
                        if (leaf != null)
                        {
                            ownerCategory.AddElement(leaf);
                        }
                        // The item is cached even when no leaf could be created, with a null leaf
                        // recorded for it.
                        AddToCachedElements(item, leaf);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the type definition constant and control palette element.
        /// </summary>
        private void RemoveTypeDefinitionConstantAndControlPaletteElement()
        {
            RemoveElement(_typeDefinitionConstant);
            RemoveElement(_typeDefinitionTerminal);
        }
    }
}
