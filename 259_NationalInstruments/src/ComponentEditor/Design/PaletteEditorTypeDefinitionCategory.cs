using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// This class represents if the associated palette editor category should be a type definition category or not.
    /// </summary>
    public abstract class PaletteEditorTypeDefinitionCategory : PaletteEditorCachedComponentCategory, IWeakEventListener
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PaletteEditorTypeDefinitionCategory"/> class.
        /// </summary>
        /// <param name="categoryEnvoy">The envoy referencing to the TypeDef.</param>
        /// <param name="paletteIdentifier">The palette to which the palette element should be added.</param>
        /// <param name="name">The name of the category being created.</param>
        /// <param name="targetPaletteIdentifier">An optional target palette identifier.</param>
        protected PaletteEditorTypeDefinitionCategory(Envoy categoryEnvoy, string paletteIdentifier, string name, string targetPaletteIdentifier)
            : base(categoryEnvoy, paletteIdentifier, name, targetPaletteIdentifier)
        {
            TypeDefinitionEnvoy = categoryEnvoy;
            // Listens weakly to the dirty state service, so this category never keeps the envoy's
            // file alive and is refreshed once the file is saved.
            TypeDefinitionEnvoy.AddServicePropertyChangedListener<IDirtyStateNotificationService>(this);
        }

        /// <summary>Receives the weak event.</summary>
        /// <param name="managerType">Type of the manager.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only property change events are handled; any other manager's event is still reported
            // as received by returning true.
            if (managerType == typeof(PropertyChangedEventManager))
            {
                // The refresh runs fire-and-forget because the weak event callback is synchronous.
                HandlePropertyChangedAsync(sender, (PropertyChangedEventArgs)e).IgnoreAwait();
            }

            return true;
        }

        /// <summary>
        /// Gets the TypeDef Envoy.
        /// </summary>
        protected Envoy TypeDefinitionEnvoy { get; }

        /// <summary>
        /// Populates the type definition category async.
        /// </summary>
        protected async Task PopulateTypeDefinitionCategoryAsync()
        {
            // The definition is kept loaded while the category is populated and released when the
            // using block ends.
            using (ILockedSourceFile loadedFile = await LoadDefinitionIfNecessaryAsync(TypeDefinitionEnvoy))
            {
                await PopulateTypeDefinitionCategoryAsync(TypeDefinitionEnvoy, this);
            }
        }

        /// <summary>
        /// Receives callback to clean up type definition category on dirty state.
        /// </summary>
        protected abstract void CleanUpTypeDefinitionCategory();

        /// <summary>
        /// Receives callback to populate the type definition category.
        /// </summary>
        /// <param name="typeDefinitionEnvoy">The envoy that references the type definition.</param>
        /// <param name="ownerCategory">Category on which this function is called.</param>
        protected abstract Task PopulateTypeDefinitionCategoryAsync(Envoy typeDefinitionEnvoy, PaletteElementCategory ownerCategory);

        private Task HandlePropertyChangedAsync(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(IDirtyStateNotificationService.IsDirty))
            {
                // Runs only when IsDirty turns false, after a save, and not on every edit; a null
                // sender or a different sender type is ignored.
                if ((sender as IDirtyStateNotificationService)?.IsDirty == false)
                {
                    // Old entries are cleared before repopulating so saved changes do not leave
                    // duplicate leaves.
                    CleanUpTypeDefinitionCategory();
                    return PopulateTypeDefinitionCategoryAsync(TypeDefinitionEnvoy, this);
                }
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Using the envoy adds one Type Definition to the palette.
        /// </summary>
        /// <param name="typeDefinitionEnvoy">The envoy that references the type definition.</param>
        /// <param name="imagePath">An image associated with the palette element.</param>
        /// <param name="typeString">The typeString of the constant.</param>
        /// <param name="iconUniqueId">The unique identifier for the icon source file.</param>
        protected internal PaletteElementLeaf CreateTypeDefinitionLeaf(Envoy typeDefinitionEnvoy, string imagePath, string typeString, string iconUniqueId)
        {
            var typeDefPaletteContent = ComponentItemHelpers.CreateTypeDefinitionPaletteContentLeaf(typeDefinitionEnvoy, typeString);
            var paletteElement = TypeDefinitionResourcesPaletteLoader.GetPaletteElement(TypeDefinitionEnvoy?.Host, iconUniqueId);
            // Only the first element of the merge script is used as the icon; the cast fails if it
            // is not an IconPanelModel.
            typeDefPaletteContent.Icon = (IconPanelModel)MergeScript.ElementsFromString(paletteElement.Target, TypeDefinitionEnvoy?.Host).First();

            var mergeScriptData = new MergeScriptData(MergeScriptBuilder.Create(new[] { typeDefPaletteContent }, TypeDefinitionEnvoy.Host).ToString(),
                NationalInstruments.Design.PaletteEditor.ClipboardDataFormat,
                "PaletteEditor");

            // The last argument is the qualified name of the type definition followed by a space
            // and the type string, so leaves with the same type definition but different type
            // strings get different identifiers.
            var paletteElementLeaf = new PaletteElementLeaf(typeDefPaletteContent.Display,
                imagePath,
                mergeScriptData.MergeText,
                typeDefinitionEnvoy.MakeAbsoluteQualifiedName() + FormattableString.Invariant($" {typeString}"))
            {
                Display = typeDefPaletteContent.Display,
                ShortName = typeDefPaletteContent.Display
            };

            return paletteElementLeaf;
        }
    }
}
