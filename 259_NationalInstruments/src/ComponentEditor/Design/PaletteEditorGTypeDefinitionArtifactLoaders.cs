using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.Design
{
    #region Control PaletteCategory

    /// <summary>
    /// Represents a user interface construct (PaletteEditorTypeDefinitionPanelCategory) that groups
    /// type Definition Panel palette items in the Palette Editor .
    /// </summary>
    public class PaletteEditorTypeDefinitionPanelCategory : PaletteEditorTypeDefinitionCategory
    {
        /// <summary>
        /// GenericControlPaletteElement image path
        /// </summary>
        public static readonly string GenericControlImagePath = ResourceHelpers.MakeResourceString(typeof(PanelCommonResource), @"Resources/FrontPanel/NeutralGenericControl_40x40.xml");

        //This is the place to store type Definition panel for each type definition
        private PaletteElementLeaf _typeDefinitionControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="PaletteEditorTypeDefinitionPanelCategory"/> class.
        /// </summary>
        /// <param name="categoryEnvoy">The category envoy.</param>
        /// <param name="paletteIdentifier">The palette identifier.</param>
        /// <param name="name">The name.</param>
        /// <param name="targetPaletteIdentifier">The target palette identifier.</param>
        public PaletteEditorTypeDefinitionPanelCategory(Envoy categoryEnvoy, string paletteIdentifier, string name, string targetPaletteIdentifier)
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
            // The category name is the file name without its extension, taken from the last name
            // segment.
            var typeDefinitionCategory = new PaletteEditorTypeDefinitionPanelCategory(fileReferenceEnvoy, ownerCategory.PaletteIdentifier, StringUtilities.GetFileNameWithoutExtension(fileReferenceEnvoy.Name.Last), ownerCategory.TargetPaletteIdentifier);
            // Population happens before the owner sees the category, so the emptiness check below
            // sees the final element count.
            await typeDefinitionCategory.PopulateTypeDefinitionCategoryAsync();

            // A type definition with no control merge script yields an empty category, and that
            // category is never added to the palette.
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
            // control type definition Palette by design doesn't need clean up 
            ClearElements();
        }

        /// <summary>
        /// Populates the Type Definition category.
        /// </summary>
        /// <param name="typeDefinitionEnvoy">The Type Definition envoy.</param>
        /// <param name="ownerCategory">The owner category.</param>
        protected async override Task PopulateTypeDefinitionCategoryAsync(Envoy typeDefinitionEnvoy, PaletteElementCategory ownerCategory)
        {
            // Envoys that do not reference a TypeDefinition, or that have no scope, add nothing
            // and leave the category empty.
            var definition = (typeDefinitionEnvoy.ReferenceDefinition as TypeDefinition)?.Scope;
            if (definition == null)
            {
                return;
            }

            // A control leaf is created only when a merge script exists for the control type on
            // the target palette.
            if (await typeDefinitionEnvoy.IsMergeScriptAvailableForTargetTypeAsync(this.TargetPaletteIdentifier, TypeDefinitionMergeScriptDataService.ControlTypeString))
            {
                // The leaf is kept in a field, although cleanup here just clears all elements and
                // does not use it.
                _typeDefinitionControl = CreateTypeDefinitionLeaf(typeDefinitionEnvoy, GenericControlImagePath, TypeDefinitionMergeScriptDataService.ControlTypeString, "TypeDefinitionGenericControlIcon");
                ownerCategory.AddElement(_typeDefinitionControl);
            }
        }
    }
    #endregion

    #region Control Type Definition PaletteLoader

    /// <summary>
    /// This is for loading Type definition control Palette
    /// </summary>
    /// <seealso cref="NationalInstruments.ComponentEditor.SourceModel.PaletteEditorComponentItemsLoader" />
    [ExportPaletteLoader("PaletteEditor")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    public class PaletteEditorGTypeDefinitionPanelItemsLoader : PaletteEditorComponentItemsLoader
    {
        /// <inheritdoc />
        public override Func<Envoy, bool> GetPaletteEntryCreationIsSupportedFunc()
        {
            return (fileReferenceEnvoy) =>
            {
                // Only envoys whose model definition type is the type-definition keyword get a
                // panel palette entry.
                return fileReferenceEnvoy.ModelDefinitionType.Equals((BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition");
            };
        }

        /// <inheritdoc />
        public override Func<Envoy, PaletteEditorComponentCategory, Task> GetPaletteEntryCreationFunc()
        {
            // This delegates to the panel category, which drops type definitions that produce no
            // entries.
            return async (fileReferenceEnvoy, ownerCategory) =>
            {
                await PaletteEditorTypeDefinitionPanelCategory.CreatePaletteEntryForTypeDefinitionAsync(fileReferenceEnvoy, ownerCategory);
            };
        }
    }

    #endregion
}
