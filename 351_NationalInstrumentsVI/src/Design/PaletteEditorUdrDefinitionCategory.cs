using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a palette editor category that contains palette elements derived from a UDRef Definition.
    /// </summary>
    public class PaletteEditorUdrDefinitionCategory : PaletteEditorComponentCategory, IWeakEventListener
    {
        /// <summary>
        /// Initializes a new instance of the PaletteEditorUdrDefinitionCategory class.
        /// </summary>
        /// <param name="categoryEnvoy">The envoy accocaited with this category.</param>
        /// <param name="paletteIdentifier">The identifier of the palette associated with this category.</param>
        /// <param name="name">The name of the category.</param>
        /// <param name="targetPaletteIdentifier">The unique identifier for the palette file that this category is assigned to</param>
        public PaletteEditorUdrDefinitionCategory(Envoy categoryEnvoy, string paletteIdentifier, string name, string targetPaletteIdentifier)
            : base(categoryEnvoy, paletteIdentifier, name, targetPaletteIdentifier)
        {
            // A null envoy is allowed here; the category is then simply not subscribed to change
            // notifications.
            UdrDefinitionEnvoy = categoryEnvoy;
            // Listen to the resource element envoy to add or remove palette items dynamically based on 
            // the containers added or removed from the file.
            UdrDefinitionEnvoy?.AddServicePropertyChangedListener<IDirtyStateNotificationService>(this);
        }

        /// <summary>
        /// Creates a palette entry for the given userclasslib envoy.
        /// </summary>
        public static async Task CreatePaletteEntryForUdrDefinitionAsync(Envoy fileReferenceEnvoy, PaletteEditorComponentCategory ownerCategory)
        {
            // The category is named after the last name segment with its extension removed.
            var udrCategory = new PaletteEditorUdrDefinitionCategory(
                                                            fileReferenceEnvoy,
                                                            ownerCategory.PaletteIdentifier,
                                                            StringUtilities.GetFileNameWithoutExtension(fileReferenceEnvoy.Name.Last),
                                                            ownerCategory.TargetPaletteIdentifier);
            // Populating happens before the category is attached, so an empty category is never
            // added to the owner.
            await udrCategory.PopulateUdrDefinitionCategoryAsync();
            // A definition with no palette-eligible associated classes produces no entry at all.
            if (udrCategory.Elements.Any())
            {
                ownerCategory.AddElement(udrCategory);
            }
        }

        private Envoy UdrDefinitionEnvoy { get; }

        /// <inheritdoc/>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only property-change events are acted on. Returning true reports every event as
            // handled, so the weak event manager does not treat it as unhandled.
            if (managerType == typeof(PropertyChangedEventManager))
            {
                // The handler cannot be awaited from this synchronous callback, so the repopulate
                // runs without waiting.
                AsyncHelpers.IgnoreAwait(HandlePropertyChangedAsync(sender, (PropertyChangedEventArgs)e));
            }
            return true;
        }

        private Task HandlePropertyChangedAsync(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(IDirtyStateNotificationService.IsDirty))
            {
                var dirtyStateNotificationService = sender as IDirtyStateNotificationService;
                // The category is rebuilt only when the definition becomes clean, usually after a
                // save. Edits still pending do not churn the palette. A null or foreign sender is
                // ignored.
                if (dirtyStateNotificationService?.IsDirty == false)
                {
                    ClearElements();
                    // This path does not load the definition first. If the definition is not
                    // loaded, the cleared category stays empty.
                    return PopulateUdrDefinitionCategoryAsync(UdrDefinitionEnvoy, this);
                }
            }
            return AsyncHelpers.CompletedTask;
        }

        private async Task PopulateUdrDefinitionCategoryAsync()
        {
            // The definition is kept loaded only while the palette entries are built, then
            // released by the using block.
            using (await LoadDefinitionIfNecessaryAsync(UdrDefinitionEnvoy))
            {
                await PopulateUdrDefinitionCategoryAsync(UdrDefinitionEnvoy, this);
            }
        }

        private static async Task PopulateUdrDefinitionCategoryAsync(Envoy udrDefinitionEnvoy, PaletteEditorUdrDefinitionCategory ownerCategory)
        {
            // An envoy whose definition is missing or of another type leaves the category empty.
            var userClass = udrDefinitionEnvoy.ReferenceDefinition as VI.SourceModel.UdrDefinition;
            if (userClass == null)
            {
                return;
            }

            foreach (var typedefEnvoy in userClass.AssociatedClassEnvoys)
            {
                // Only the "Diagram" and "Panel" palette identifiers produce entries. Associated
                // classes are skipped for any other target.
                if (ownerCategory.TargetPaletteIdentifier == "Diagram")
                {
                    await PaletteEditorTypeDefinitionDiagramCategory.CreatePaletteEntryForTypeDefinitionAsync(typedefEnvoy, ownerCategory);
                }
                else if (ownerCategory.TargetPaletteIdentifier == "Panel")
                {
                    await PaletteEditorTypeDefinitionPanelCategory.CreatePaletteEntryForTypeDefinitionAsync(typedefEnvoy, ownerCategory);
                }
            }
        }
    }
}
