using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Overrides <see cref="ProjectItemContainerViewModel"/> for dropping loaded items onto self
    /// referenced type definitions. Normally, items can only be dropped onto unloaded containers for
    /// shared components.
    /// </summary>
    public class TypeDefinitionProjectItemViewModel : ProjectItemContainerViewModel
    {
        /// <summary>
        /// Initializes a new instance of TypeDefinitionProjectItemViewModel
        /// </summary>
        public TypeDefinitionProjectItemViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of TypeDefinitionProjectItemViewModel
        /// </summary>
        /// <param name="envoy">The envoy for this view model.</param>
        /// <param name="projectExplorerViewModel">The parent project explorer view model.</param>
        public TypeDefinitionProjectItemViewModel(Envoy envoy, ProjectExplorerViewModel projectExplorerViewModel) : base(envoy, projectExplorerViewModel)
        {
        }

        /// <inheritdoc />
        protected override void AttachToEnvoy(Envoy envoy)
        {
            // The base attaches first; this only adds a second observer on the reference
            // definition so its property changes also reach ModelPropertyChanged.
            base.AttachToEnvoy(envoy);

            // in addition to the base behavior of observing the referenced file envoy for its source file path changes,
            // we also need to observe the envoy's reference definition for property changes (e.g. type defn created),
            // so we can update the icon.
            Definition referenceDefinition = envoy.ReferenceDefinition;
            // An envoy whose referenced file has no definition yet has nothing extra to observe.
            if (referenceDefinition != null)
            {
                referenceDefinition.AddObserver(this);
            }
        }

        /// <inheritdoc />
        public override bool CanDrop(IDataObject dropItemData)
        {
            // Both checks must pass: the base rules plus the document type filter for type
            // definitions.
            return base.CanDrop(dropItemData) && CanDropIntoTypeDefinition(dropItemData);
        }

        private bool CanDropIntoTypeDefinition(IDataObject dropItemData)
        {
            var documentManager = Envoy.Host.GetSharedExportedValue<IDocumentManager>();
            // Items without an envoy are not checked and never block the drop; a drop with no
            // items returns true.
            foreach (var item in GetDragDropData(dropItemData))
            {
                if (item.Envoy != null)
                {
                    var documentType = documentManager.GetDocumentTypeInfo(item.Envoy);
                    if (!AllowDocumentTypeInfo(documentType))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <inheritdoc />
        protected override async Task DoDropAsync(List<ProjectItemViewModel> dropItems, bool copyItem, int insertionIndex)
        {
            // Items without an envoy are ignored entirely by this drop.
            var dropItemsWithEnvoy = dropItems.Where(item => item.Envoy != null).ToList();
            if (dropItemsWithEnvoy.Any())
            {
                ILockedSourceFile lsf = null;
                
                try
                {
                    // Prefer this envoy when its file is already loaded; otherwise fall back to a
                    // loaded linked envoy, and if none exists the drop does nothing.
                    var loadedEnvoy = Envoy.IsReferencedFileLoaded() ? Envoy : null;

                    // not sure this if block is required, but previously we were always fetching LinkedEnvoys.FirstOrDefault() which
                    // would keep the instance of the referenced file loaded. Preserving this behavior just to be safe. Permitting this
                    // to be null could cause a different code path to become active that could cause undesired side effects.
                    if (loadedEnvoy == null)
                    {
                        // original code was not using a model read lock while acquiring LoadedLinkedEnvoys.
                        // I'm wrapping this in AcquireModelReadLock mostly out of paranoia although it may be unnecessary
                        using (Envoy.AcquireModelReadLock())
                        {
                            // FirstOrDefault yields null when no linked envoy is loaded, which
                            // skips the whole drop below.
                            loadedEnvoy = Envoy.LoadedLinkedEnvoys.FirstOrDefault();
                        }
                    }
                    if (loadedEnvoy != null)
                    {
                        var referencedFileManager = loadedEnvoy.GetReferencedEnvoyManager();
                        if (referencedFileManager != null)
                        {
                            var envoysInEnvoyManager = referencedFileManager.EnvoysInSourceFile.ToList();
                            // Items already in the type definition's source file go to the base,
                            // which only handles moving loaded items within a container.
                            var alreadyLoaded = dropItemsWithEnvoy.Where(dropItem => envoysInEnvoyManager.Contains(dropItem.Envoy)).ToList();
                            if (alreadyLoaded.Any())
                            {
                                // hand or the subviewmodels in the original source file to base
                                dropItemsWithEnvoy = dropItemsWithEnvoy.Except(alreadyLoaded).ToList();
                                // They are removed from the remaining list before awaiting the
                                // base, so no item is handled twice.
                                await base.DoDropAsync(alreadyLoaded, copyItem, insertionIndex);
                            }
                        }
                        if (dropItemsWithEnvoy.Any())
                        {
                            var newDependencies = dropItemsWithEnvoy.Select(dropItem => dropItem.Envoy).ToList();
                            // The handle keeps the referenced file loaded while the dependencies
                            // are added; it may be null when no service exists.
                            lsf = loadedEnvoy.GetReferencedFileService()?.KeepReferencedFileInMemory();
                            // doDrop for loaded envoys
                            await TypeDefinitionViewModel.HandleDropAsync((GTypeDefinition)loadedEnvoy.ReferenceDefinition, newDependencies, ProjectExplorerViewModel.EditSite);
                        }
                    }
                }
                finally
                {
                    // Released in finally so the referenced file is not kept in memory after the
                    // drop fails or ends.
                    lsf?.Dispose();
                }
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Each Envoy change re-adds this observer to the current type definition, which may be
            // new after the referenced file loads.
            if (modelElement is Envoy envoy)
            {
                if (envoy.ReferenceDefinition is GTypeDefinition gTypeDefinition)
                {
                    RefreshIconOnLoad(propertyName, gTypeDefinition);
                    gTypeDefinition.AddObserver(this);
                }
            }
            // A base type change can turn the definition into a class, which changes its icon.
            if (propertyName.Equals("BaseType"))
            {
                RefereshIconIfChangeToClass(transactionItem);
            }

            // The base is called last so its handling sees the icon already refreshed.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        // The icon is recalculated by polling the envoy, but loading a new document
        // will only change the ReferencedFile property on the envoy. This is what we listen for to
        // trigger recalculation. This is not needed when the base type is absent because that
        // would have been a leftover from an error in the first place, where we're already recalculating
        // the model icon on every modification.
        private void RefreshIconOnLoad(string propertyName, GTypeDefinition gTypeDefinition)
        {
            if (propertyName.Equals("ReferencedFile"))
            {
                // An empty base type qualified name means the icon is already recalculated on
                // every modification, so refreshing here would be redundant.
                if (!gTypeDefinition.BaseTypeQualifiedName.IsEmpty)
                {
                    RefreshIcon();
                }
            }
        }

        // This fixes a timing issue that arises between LV and Visual Studio: both Visual Studio and LabVIEW need to know
        // when to recalculate the model icon, but LabVIEW tends to be last to re-evaluate the BaseType. Therefore,
        // Visual Studio will recalculate the wrong icon if it's listening for the final BaseType transactionItem, because
        // it looks for it while the old base type is still set.
        // Specifically, we need to recalculate the icon on the event where "we go from no base type to having a base type".
        private void RefereshIconIfChangeToClass(TransactionItem transactionItem)
        {
            if (transactionItem is TypedPropertyTransactionItem<DataTypes.ValriTor> typedPropertyTransactionItem)
            {
                if (typedPropertyTransactionItem.OldValue is DataTypes.ValriTor valriTor)
                {
                    // Only a change away from an unset type, the move from no base type to having
                    // one, triggers a refresh; later base type changes do not.
                    if (valriTor.IsUnset())
                    {
                        RefreshIcon();
                    }
                }
            }
        }
    }
}
