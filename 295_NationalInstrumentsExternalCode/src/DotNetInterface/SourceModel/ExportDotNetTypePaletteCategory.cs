using System;
using System.Globalization;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ExternalCode.DotNetInterface.Resources;

namespace NationalInstruments.ExternalCode.DotNetInterface.SourceModel
{
    /// <summary>
    /// Palette category for an exported .NET type; it removes itself once a real type model appears
    /// in its namespace or the assembly changes.
    /// </summary>
    internal class ExportDotNetTypePaletteCategory : DotNetInterfaceTypePaletteCategory
    {
        /// <summary>
        /// The keyword associated with the export ExportDotNetTypePaletteCategory type category.
        /// </summary>
        public const string ExportTypePaletteCategoryKeyword =
            "DotNetInterfaceExportTypePaletteCategoryKeyword";

        // This caches the reference to the .NET Interface that contains Type Genie-return .NET Types which have
        // .NET Types that exist in the same namespace as this type category. Therefore, when a type is added to 
        // that namespace, we should remove this export category, because a non export .NET Type palette category
        // with the desired .NET TypeModels should be created. 
        // This is also done if the user no longer wants to export her class through a definition property change.
        // We weakly reference the definition, since, if it weren't for our ModelNotificationManager observer,
        // affiliated with the below parenting namespace Envoy, this object could be collectible.
        private WeakReference<Envoy> _parentNamespaceScopingEnvoy;

        private string _parentNamespace;

        /// <summary>
        /// Makes the category for a .NET type that the .NET interface of <paramref name="dotNetInterfaceEnvoy"/> can export
        /// (the context palette's offer, when no category of the type exists yet) and puts it in the palette under
        /// <paramref name="topElement"/>, in a category of its namespace (the two leave the palette together), watching the
        /// interface, its definition and scope and the type's namespace until the type is added there.
        /// </summary>
        internal ExportDotNetTypePaletteCategory(PaletteElementRoot topElement, Envoy dotNetInterfaceEnvoy, ValriTor dotNetValriTor)
            : base(GetTypePaletteCategoryDisplayName(dotNetValriTor),
                   DotNetInterfacePaletteUtilities.GetUniqueId(DotNetInterfacePaletteUtilities.GenerateUniqueIdForDotNetInterfaceDocumentCategory(dotNetInterfaceEnvoy), dotNetValriTor.GetUserDefinedName()),
                   topElement.UniqueId, // the top element's unique id is its palette's identifier
                   .5,
                   dotNetValriTor,
                   dotNetInterfaceEnvoy.Host)
        {
            DotNetInterfaceEnvoy = new WeakReference<Envoy>(dotNetInterfaceEnvoy);
            _parentNamespace = DotNetTypeParseHelperDeprecated.GetTypeIfPreviouslyConverted(dotNetValriTor)?.Namespace ?? string.Empty;
            var definition = dotNetInterfaceEnvoy.ReferenceDefinition as DotNetInterfaceDefinition;
            var namespaceEnvoy = definition?.FindNamespaceModel(_parentNamespace)?.NamespaceNameScopingEnvoy;
            _parentNamespaceScopingEnvoy = new WeakReference<Envoy>(namespaceEnvoy);

            dotNetInterfaceEnvoy.AddObserver(this);
            definition?.AddObserver(this);
            definition?.Scope?.AddObserver(this);
            namespaceEnvoy?.AddObserver(this);

            var namespaceCategory = new PaletteElementCategory(_parentNamespace, null, DotNetInterfacePaletteUtilities.GetUniqueId(UniqueId, _parentNamespace), .5);
            namespaceCategory.AddElement(this);
            topElement.AddElement(namespaceCategory);
        }

        internal WeakReference<Envoy> DotNetInterfaceEnvoy { get; }

        public override bool ShowWhenEmpty
        {
            // Kept visible with no items, so the info tip below can explain where the type is
            // exported from.
            get { return true; }
        }

        public override string InfoTip
        {
            get
            {
                // With items present, the base tip applies; the custom tip is only for the empty
                // case.
                if (Elements.Any())
                {
                    return base.InfoTip;
                }

                Envoy referenceDefinitionEnvoy;
                DotNetInterfaceEnvoy.TryGetTarget(out referenceDefinitionEnvoy);
                // TryGetTarget's result is not checked here, so this depends on the interface
                // envoy still being alive.
                string definitionHierarchy = referenceDefinitionEnvoy.MakeRelativeDependencyName().ToUserVisibleString();
                return string.Format(CultureInfo.CurrentCulture, 
                                     DotNetInterfaceCategoryDescriptions.ExportDotNetTypePaletteCategoryInfotip,
                                     DotNetValriTor.GetUserDefinedName(), definitionHierarchy);
            }
        }

        public override string PaletteElementTypeIdentifier
        {
            get { return ExportTypePaletteCategoryKeyword; }
        }

        public override bool ModelDetached(Element modelElement)
        {
            Envoy referenceDefinitionEnvoy;
            DotNetInterfaceEnvoy.TryGetTarget(out referenceDefinitionEnvoy);

            // Only the detachment of the interface envoy itself removes the category; other
            // detached elements are ignored.
            if (ReferenceEquals(modelElement, referenceDefinitionEnvoy))
            {
                RemoveExportDotNetTypePaletteCategory(referenceDefinitionEnvoy);
                return true;
            }

            return false;
        }

        // In order to make this work correctly, we need to register this type genie-created prototype to be an observer
        // of changes to the namespace, AND ALSO to be an observer of changes to the Definition.
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Only additions under an envoy are of interest; other owners are ignored.
            var ownerEnvoy = owner as Envoy;
            if (ownerEnvoy != null)
            {
                // Register Type Genie for changes to the Parent Namespace
                var addedNamespaceEnvoy = (Envoy)newComponent;

                Envoy dniEnvoy;
                DotNetInterfaceEnvoy.TryGetTarget(out dniEnvoy);

                // Names are compared by their last segment only, so namespaces with the same final
                // name in different places match.
                bool isAddedNamespaceSameType = addedNamespaceEnvoy.Name.Last == _parentNamespace;
                bool isParentTypeNamespace = ownerEnvoy.Name.Last == _parentNamespace;
                if (isAddedNamespaceSameType)
                {
                    // When the type already exists in the new namespace, the category is removed
                    // and nothing is observed; otherwise the category starts watching that
                    // namespace.
                    if (!RemoveExportCategoryIfExportCategoryTypeAddedToNamespace(dniEnvoy))
                    {
                        // This replaces the previously held namespace reference without removing
                        // the observer from the old namespace.
                        _parentNamespaceScopingEnvoy = new WeakReference<Envoy>(addedNamespaceEnvoy);

                        // if we did not delete this palette category because a class of the same supplied
                        // name existed on the namespace, we should register this category as listening to the new
                        // namespace.
                        addedNamespaceEnvoy.AddObserver(this);
                    }
                }
                else if (isParentTypeNamespace)
                {
                    // A component was added inside the watched namespace, so the type may now
                    // exist there.
                    RemoveExportCategoryIfExportCategoryTypeAddedToNamespace(dniEnvoy);
                }
            }
        }

        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            Envoy parentNamepaceScopingEnvoy;
            _parentNamespaceScopingEnvoy.TryGetTarget(out parentNamepaceScopingEnvoy);

            // The observer is removed only when the namespace being watched is itself the one
            // removed.
            if (ReferenceEquals(parentNamepaceScopingEnvoy, oldComponent))
            {
                parentNamepaceScopingEnvoy.RemoveObserver(this);
            }
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            DotNetInterfaceDefinition dotNetInterfaceDefinition;
            // Only a change of the assembly name invalidates the category; other property changes
            // are ignored.
            if ((dotNetInterfaceDefinition = modelElement as DotNetInterfaceDefinition) != null &&
                propertyName.Equals("FullyQualifiedAssemblyName"))
            {
                var dniEnvoy = dotNetInterfaceDefinition.ReferencingEnvoy;

                // remove this as if the old model has changed, the .NET Types it contained are now invalid.
                // if the new DotNetInterface chosen succeeds in returning the qualified .NET Type, then 
                // the new non-export category should succeed in being created in the 'FindDotNetCategoryFromAssemblyType' Method.
                // (which is called via the palette category's creator before this prototype is called).
                RemoveExportDotNetTypePaletteCategory(dniEnvoy);
            }
        }

        /// <summary>
        /// Remove this type Genie if the parent namespace contains a type (namespace does not care if it's a DotNet type - just really wants the name)
        /// of the same .NET name as the Genie output type.
        /// </summary>
        private bool RemoveExportCategoryIfExportCategoryTypeAddedToNamespace(Envoy dniEnvoy)
        {
            bool removedCategory = false;
            if (FindDotNetTypeModelForExportCategoryType(dniEnvoy) != null)
            {
                RemoveExportDotNetTypePaletteCategory(dniEnvoy);
                removedCategory = true;
            }

            return removedCategory;
        }

        // Remove this and the DotNetInterface as observers and remove the DotNetContextPaletteItemsProvider's 
        // UniqueID as this palette category is actually properly representing the virtual Type Genie functionality.
        private void RemoveExportDotNetTypePaletteCategory(Envoy dniEnvoy)
        {
            // Remove this category from its parent
            var owner = this.Parent;
            // The parent is removed from its own parent before this category is removed from it;
            // both links are cut.
            owner.Parent.RemoveElement(owner);
            owner.RemoveElement(this);
            // Delete the UniqueID so that it isn't proposed for the item's double click behavior in the future.
            this.DotNetContextPaletteItemsProvider.RemovePaletteUniqueId(this.UniqueId);

            var dotNetInterfaceDefinitionToRemove = (DotNetInterfaceDefinition)dniEnvoy.ReferenceDefinition;
            Envoy forParentNamepaceScopingEnvoy;
            _parentNamespaceScopingEnvoy.TryGetTarget(out forParentNamepaceScopingEnvoy);

            // There is no need for us to be alerted of future changes once this category is removed.
            dniEnvoy.RemoveObserver(this);
            // A null-conditional is used because the reference definition may not be a resolved
            // DotNetInterfaceDefinition.
            dotNetInterfaceDefinitionToRemove?.RemoveObserver(this);
            dotNetInterfaceDefinitionToRemove?.Scope?.RemoveObserver(this);
            forParentNamepaceScopingEnvoy?.RemoveObserver(this);
        }

        private DotNetTypeModel FindDotNetTypeModelForExportCategoryType(Envoy dniEnvoy)
        {
            var dotNetType = DotNetTypeParseHelperDeprecated.GetTypeIfPreviouslyConverted(DotNetValriTor);
            // A null return means the type is not yet in the namespace; the caller treats null as
            // "keep the category".
            return ((DotNetInterfaceDefinition)dniEnvoy.ReferenceDefinition).FindNamespaceModel(_parentNamespace).FindTypeModel(dotNetType);
        }
    }
}
