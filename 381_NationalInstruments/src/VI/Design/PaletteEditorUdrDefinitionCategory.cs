/*
 * Builds palette-editor categories for UDR definition files: the loader approves envoys whose
 * model definition type matches UdrDefinition, then creates a category named after the file and
 * fills it with one type-definition entry per associated class. Diagram and Panel palettes use
 * different type-definition category builders. A category is attached to its owner only if filling
 * it produced elements. Each category also listens for dirty-state changes on its envoy and
 * rebuilds its contents when IsDirty becomes false.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    public class PaletteEditorUdrDefinitionCategory : PaletteEditorComponentCategory, IWeakEventListener
    {
        /// <summary>
        /// The same envoy passed to the base constructor, kept so the category can repopulate
        /// itself later.
        /// </summary>
        private Envoy UdrDefinitionEnvoy { get; }

        public PaletteEditorUdrDefinitionCategory(Envoy categoryEnvoy, string paletteIdentifier, string name, string targetPaletteIdentifier)
            : base(categoryEnvoy, paletteIdentifier, name, targetPaletteIdentifier)
        {
            UdrDefinitionEnvoy = categoryEnvoy;
            // The null-conditional skips the subscription for a null envoy, so such a category
            // never refreshes itself.
            UdrDefinitionEnvoy?.AddServicePropertyChangedListener<IDirtyStateNotificationService>(this);
        }

        /// <summary>
        /// The display name is the last segment of the envoy's name without its extension.
        /// </summary>
        public static async Task CreatePaletteEntryForUdrDefinitionAsync(Envoy fileReferenceEnvoy, PaletteEditorComponentCategory ownerCategory)
        {
            var udrCategory = new PaletteEditorUdrDefinitionCategory(fileReferenceEnvoy, ownerCategory.PaletteIdentifier, fileReferenceEnvoy.Name.Last.GetFileNameWithoutExtension(), ownerCategory.TargetPaletteIdentifier);
            // Population runs before the owner check below, so Elements already reflects every
            // associated class that produced an entry.
            await udrCategory.PopulateUdrDefinitionCategoryAsync().ConfigureAwait(true);

            // Palette entries is needed only if there are contents under it.
            if (udrCategory.Elements.Count() != 0)
            {
                ownerCategory.AddElement(udrCategory);
            }
        }

        /// <summary>
        /// Only PropertyChangedEventManager events are acted on, but true is returned for every
        /// manager type.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                // The refresh is started and not awaited, so event delivery does not wait for
                // repopulation.
                HandlePropertyChangedAsync(sender, (PropertyChangedEventArgs)e).IgnoreAwait();
            }

            return true;
        }

        private Task HandlePropertyChangedAsync(object sender, PropertyChangedEventArgs args)
        {
            // Other property changes and a state where IsDirty is true leave the contents
            // unchanged.
            if (args.PropertyName == nameof(IDirtyStateNotificationService.IsDirty))
            {
                var envoy = sender as IDirtyStateNotificationService;
                if (envoy?.IsDirty == false)
                {
                    ClearElements();
                    // The refresh clears and rebuilds directly from ReferenceDefinition and does
                    // not call LoadDefinitionIfNecessaryAsync.
                    return PopulateUdrDefinitionCategoryAsync(UdrDefinitionEnvoy, this);
                }
            }
            return AsyncHelpers.CompletedTask;
        }

        private async Task PopulateUdrDefinitionCategoryAsync()
        {
            // The value from LoadDefinitionIfNecessaryAsync stays undisposed until population
            // finishes, then the using block disposes it.
            using (var lockedUdrDefinitionEnvoy = await LoadDefinitionIfNecessaryAsync(UdrDefinitionEnvoy).ConfigureAwait(true))
            {
                await PopulateUdrDefinitionCategoryAsync(UdrDefinitionEnvoy, this).ConfigureAwait(true);
            }
        }

        private static async Task PopulateUdrDefinitionCategoryAsync(Envoy udrDefinitionEnvoy, PaletteEditorUdrDefinitionCategory ownerCategory)
        {
            // A missing or non-UDR reference definition adds nothing, so
            // CreatePaletteEntryForUdrDefinitionAsync will not attach the category.
            if (!(udrDefinitionEnvoy.ReferenceDefinition is UdrDefinition udrDefinition))
            {
                return;
            }
            foreach (var udrClassEnvoy in udrDefinition.AssociatedClassEnvoys)
            {
                // Any target palette identifier other than Diagram or Panel skips every class,
                // leaving the category empty.
                if (ownerCategory.TargetPaletteIdentifier == "Diagram")
                {
                    await PaletteEditorTypeDefinitionDiagramCategory.CreatePaletteEntryForTypeDefinitionAsync(udrClassEnvoy, ownerCategory).ConfigureAwait(true);
                }
                else if (ownerCategory.TargetPaletteIdentifier == "Panel")
                {
                    await PaletteEditorTypeDefinitionPanelCategory.CreatePaletteEntryForTypeDefinitionAsync(udrClassEnvoy, ownerCategory).ConfigureAwait(true);
                }
            }
        }
    }

    [ExportPaletteLoader("PaletteEditor")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    public sealed class PaletteEditorUdrPaletteLoader : PaletteEditorComponentItemsLoader
    {
        /// <summary>
        /// An envoy is supported only when its model definition type equals the UdrDefinition
        /// binding keyword.
        /// </summary>
        public override Func<Envoy, bool> GetPaletteEntryCreationIsSupportedFunc()
        {
            return fileReferenceEnvoy =>
                fileReferenceEnvoy.ModelDefinitionType.Equals(UdrDefinition.ModelDefinitionBindingKeyword);
        }

        public override Func<Envoy, PaletteEditorComponentCategory, Task> GetPaletteEntryCreationFunc()
        {
            return async (fileReferenceEnvoy, ownerCategory) =>
            {
                await PaletteEditorUdrDefinitionCategory.CreatePaletteEntryForUdrDefinitionAsync(fileReferenceEnvoy, ownerCategory).ConfigureAwait(true);
            };
        }
    }
}
