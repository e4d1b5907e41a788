using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Category for type definition panel elements palette.
    /// </summary>
    public class PaletteEditorTypeDefinitionPanelCategory : PaletteEditorTypeDefinitionCategory
    {
        /// <summary> 
        /// The image to use for GType control in the palette. 
        /// </summary>
        public static readonly string GenericControlImagePath = ResourceHelpers.MakeResourceString(typeof(PanelCommonResource), "Resources/FrontPanel/NeutralGenericControl_40x40.xml");

        /// <summary>
        /// The name of the root category, the container the palette loaders import from (empty, as for the other
        /// loaders' "RootContainer" metadata).
        /// </summary>
        public const string RootCategoryDisplayName = "";
        /// <summary>
        /// Held so the control leaf can be tracked; it stays null when no control merge script is
        /// available.
        /// </summary>
        private PaletteElementLeaf _typeDefinitionControl;

        /// <summary>
        ///  Initializes a new TypedefinitionPanelCategory.
        /// </summary>
        /// <param name="categoryEnvoy">The envoy associated with the category.</param>
        /// <param name="paletteIdentifier">The palette identifier.</param>
        /// <param name="name">The name of the item.</param>
        /// <param name="targetPaletteIdentifier">The unique identifier of the palette.</param>
        public PaletteEditorTypeDefinitionPanelCategory(Envoy categoryEnvoy, string paletteIdentifier, string name, string targetPaletteIdentifier)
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
            PaletteEditorTypeDefinitionPanelCategory typeDefinitionCategory = new PaletteEditorTypeDefinitionPanelCategory(
                fileReferenceEnvoy,
                ownerCategory.PaletteIdentifier,
                StringUtilities.GetFileNameWithoutExtension(fileReferenceEnvoy.Name.Last),
                ownerCategory.TargetPaletteIdentifier);
            // Population finishes before the category is attached, so only a category with
            // elements reaches the owner.
            await typeDefinitionCategory.PopulateTypeDefinitionCategoryAsync().ConfigureAwait(true);
            //Add the category to the palette only if there are elements.
            if (typeDefinitionCategory.Elements.Any())
            {
                ownerCategory.AddElement(typeDefinitionCategory);
            }
        }

        /// <summary> 
        /// Remove TypeDefintion Constants and Control from palette.
        /// </summary>
        protected override void CleanUpTypeDefinitionCategory()
        {
            // Cleanup clears every element, because this category only ever holds the single
            // control leaf.
            ClearElements();
        }

        /// <summary>
        /// Asynchronously creates paletteEntry for GTypedefinition.
        /// </summary>
        /// <param name="typeDefinitionEnvoy">TypeDefinition Envoy.</param>
        /// <param name="ownerCategory">The owner category.</param>
        protected override async Task PopulateTypeDefinitionCategoryAsync(Envoy typeDefinitionEnvoy, PaletteElementCategory ownerCategory)
        {
            var typeDefinition = typeDefinitionEnvoy.ReferenceDefinition as TypeDefinition;
            var scope = typeDefinition?.Scope;

            // Without a TypeDefinition scope nothing is added, and the category is then dropped by
            // the caller as empty.
            if (scope != null)
            {
                // Only a control leaf is offered here; constants and terminals belong to the
                // diagram category.
                if (await ComponentItemHelpers.IsMergeScriptAvailableForTargetTypeAsync(typeDefinitionEnvoy, TargetPaletteIdentifier, TypeDefinitionMergeScriptUniqueIds.Control))
                {
                    _typeDefinitionControl = CreateTypeDefinitionLeaf(typeDefinitionEnvoy, GenericControlImagePath, TypeDefinitionMergeScriptUniqueIds.Control, "TypeDefinitionGenericControlIcon");
                    ownerCategory.AddElement(_typeDefinitionControl);
                }
            }
        }
    }
}
