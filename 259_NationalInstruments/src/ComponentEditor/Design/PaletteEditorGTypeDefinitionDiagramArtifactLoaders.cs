using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.Design
{
    #region Diagram palette category
    /// <summary>
    /// Represents a user interface construct (PaletteEditorTypeDefinitionDiagramCategory) that groups
    /// type Definition Diagram palette items in the Palette Editor .
    /// </summary>
    public class PaletteEditorTypeDefinitionDiagramCategory : PaletteEditorTypeDefinitionCategory
    {
        /// <summary>
        /// GenericConstantPaletteElement image path
        /// </summary>
        public static readonly string GenericConstantImagePath = ResourceHelpers.MakeResourceString(typeof(MocCommonResource), @"Resources/Diagram/Nodes/GenericGTypeConstant_40x40.xml");

        /// <summary>
        /// GenericTerminalPaletteElement image path
        /// </summary>
        public static readonly string GenericTerminalImagePath = ResourceHelpers.MakeResourceString(typeof(MocCommonResource), @"Resources/Diagram/Nodes/GenericGTypeTerminal_40x40.xml");

        //TypeDefinition Leaves which were created from the TypeDefinition envoy. These PaletteElementLeaves are cached for handling the creation and deletion
        //and will be removed when the type definition palette category is being cleaned up.
        private PaletteElementLeaf _typeDefinitionConstant;
        /// <summary>
        /// Either field stays null when its merge script is missing, and removal then receives
        /// null.
        /// </summary>
        private PaletteElementLeaf _typeDefinitionTerminal;

        /// <summary>
        /// Initializes a new instance of the <see cref="PaletteEditorTypeDefinitionDiagramCategory"/> class.
        /// </summary>
        /// <param name="categoryEnvoy">The category envoy.</param>
        /// <param name="paletteIdentifier">The palette identifier.</param>
        /// <param name="name">The name.</param>
        /// <param name="targetPaletteIdentifier">The target palette identifier.</param>
        public PaletteEditorTypeDefinitionDiagramCategory(Envoy categoryEnvoy, string paletteIdentifier, string name, string targetPaletteIdentifier)
            : base(categoryEnvoy, paletteIdentifier, name, targetPaletteIdentifier)
        {
        }

        /// <summary>
        /// Creates the palette entry for Type Definition.
        /// </summary>
        /// <param name="fileReferenceEnvoy">The file reference envoy.</param>
        /// <param name="ownerCategory">The owner category.</param>
        public static async Task CreatePaletteEntryForTypeDefinitionAsync(Envoy fileReferenceEnvoy, PaletteEditorComponentCategory ownerCategory)
        {
            // The name is the file name without its extension, as for the panel category.
            var typeDefinitionCategory = new PaletteEditorTypeDefinitionDiagramCategory(fileReferenceEnvoy, ownerCategory.PaletteIdentifier, StringUtilities.GetFileNameWithoutExtension(fileReferenceEnvoy.Name.Last), ownerCategory.TargetPaletteIdentifier);
            await typeDefinitionCategory.PopulateTypeDefinitionCategoryAsync();

            // An empty category, with no literal, terminal or file entries, is never added to the
            // owner.
            if (typeDefinitionCategory.Elements.Count() != 0)
            {
                ownerCategory.AddElement(typeDefinitionCategory);
            }
        }

        /// <summary>
        /// Cleans up the type Definition category.
        /// </summary>
        protected override void CleanUpTypeDefinitionCategory()
        {
            // The two type-definition leaves are removed first, then the cached file-reference
            // leaves that are no longer valid.
            this.RemoveTypeDefinitionConstantAndControlPaletteElement();
            this.RemoveInvalidCachedElements();
        }

        /// <summary>
        /// Populates the Type Definition category.
        /// </summary>
        /// <param name="typeDefinitionEnvoy">The Type Definition envoy.</param>
        /// <param name="ownerCategory">The owner category.</param>
        protected async override Task PopulateTypeDefinitionCategoryAsync(Envoy typeDefinitionEnvoy, PaletteElementCategory ownerCategory)
        {
            // A non-TypeDefinition envoy, or a missing scope, leaves the category empty.
            var definition = (typeDefinitionEnvoy.ReferenceDefinition as TypeDefinition)?.Scope;
            if (definition == null)
            { return; }

            if (await typeDefinitionEnvoy.IsMergeScriptAvailableForTargetTypeAsync(this.TargetPaletteIdentifier, TypeDefinitionMergeScriptDataService.LiteralTypeString))
            {
                _typeDefinitionConstant = CreateTypeDefinitionLeaf(typeDefinitionEnvoy, PaletteEditorTypeDefinitionDiagramCategory.GenericConstantImagePath, TypeDefinitionMergeScriptDataService.LiteralTypeString, "TypeDefinitionLiteralIcon");
                ownerCategory.AddElement(_typeDefinitionConstant);
            }

            if (await typeDefinitionEnvoy.IsMergeScriptAvailableForTargetTypeAsync(this.TargetPaletteIdentifier, TypeDefinitionMergeScriptDataService.TerminalTypeString))
            {
                _typeDefinitionTerminal = CreateTypeDefinitionLeaf(typeDefinitionEnvoy, PaletteEditorTypeDefinitionDiagramCategory.GenericTerminalImagePath, TypeDefinitionMergeScriptDataService.TerminalTypeString, "TypeDefinitionTerminalIcon");
                ownerCategory.AddElement(_typeDefinitionTerminal);
            }


            // Source file references inside the definition's scope become extra leaves after the
            // constant and terminal leaves.
            foreach (var fileReferenceEnvoy in definition.Envoys.Where(e => SourceFileReferenceServiceHelpers.IsSourceFileReference(e)))
            {
                if (fileReferenceEnvoy.IsMergeScriptAvailableForTargetType(TargetPaletteIdentifier))
                {
                    // Skipping entries already under the category stops repeated population from
                    // adding duplicates.
                    if (IsExistingUnderCategory(fileReferenceEnvoy))
                    { continue; }

                    // Leaf creation can return null; the null is not added to the palette but is
                    // still cached below.
                    var elementLeaf = await TryCreatePaletteEntryLeafAsync(fileReferenceEnvoy);
                    if (elementLeaf != null)
                    {
                        ownerCategory.AddElement(elementLeaf);
                    }

                    // Caching happens even for a null leaf, so the envoy is recorded as processed.
                    AddToCachedElements(fileReferenceEnvoy, elementLeaf);
                }
            }
        }

        /// <summary>
        /// The false argument is passed through unchanged for both leaves.
        /// </summary>
        private void RemoveTypeDefinitionConstantAndControlPaletteElement()
        {
            this.RemoveElement(_typeDefinitionConstant, false);
            this.RemoveElement(_typeDefinitionTerminal, false);
        }
    }

    #endregion
}
