/*
 * Builds the palette category for one .NET namespace model and keeps one child type category per
 * type in that namespace. The constructor subscribes the category as an observer of the
 * namespace's scoping envoy, so envoys added to or removed from it reach ComponentAdded and
 * ComponentRemoved, which add or drop the matching type category. PopulatePaletteAsync creates a
 * type category for every initialized type and waits until all of them have filled themselves.
 * ClearPaletteElements tears the tree down and ends the subscription, so it is the counterpart of
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.Design
{
    internal sealed class DotNetInterfaceNamespacePaletteCategory : DotNetInterfacePaletteCategory
    {
        // Variables
        private readonly WeakReference _namespaceModelWeakReference;
        /// <summary>
        /// Static because it is passed to the base constructor, where instance members cannot be
        /// referenced.
        /// </summary>
        private static readonly string _dotNetInterfaceNamespaceCategoryIconPath = ResourceHelpers.MakeResourceString(typeof(ExternalLibraryDefinition), "DotNetInterface/Resources/DotNetInterfaceNamespacePaletteCategory_40x40.xml");

        // Properties
        private DotNetNamespaceModel NamespaceModel => _namespaceModelWeakReference.Target as DotNetNamespaceModel;

        // Methods

        #region Constructor
        public DotNetInterfaceNamespacePaletteCategory(string name, string uniqueId, string paletteIdentifier, double weight, DotNetNamespaceModel namespaceModel)
            : base(name, _dotNetInterfaceNamespaceCategoryIconPath, uniqueId, paletteIdentifier, weight)
        {
            Collapsible = false;
            DefaultPaletteViewStyleForDocked = PaletteViewStyle.WithIconAndName;
            DefaultPaletteViewStyleForContext = PaletteViewStyle.WithIconAndName;
            _namespaceModelWeakReference = new WeakReference(namespaceModel);

            // With no model or no scoping envoy the category is never registered, and add or
            // remove notifications never arrive.
            namespaceModel?.NamespaceNameScopingEnvoy?.AddObserver(this);
        } 
        #endregion Constructor

        #region Public methods

        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex,
            TransactionItem transactionItem)
        {
            if (newComponent is Envoy newDotNetTypeEnvoy && NamespaceModel != null)
            {
                // First throws if no type model has this envoy, so the type model must already be
                // in TypeModels when its envoy is added.
                DotNetTypeModel newDotNetType = NamespaceModel.TypeModels.First(x => x.TypeNameScopingEnvoy == newDotNetTypeEnvoy);
                // The population task is not awaited, so the handler returns before the new
                // category is filled.
                AsyncHelpers.IgnoreAwait(CreateAndAddTypeCategoryPaletteItem(newDotNetType).PopulatePaletteAsync(newDotNetType));
            }
        }

        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            var envoy = oldComponent as Envoy;
            // Children are found by comparing their Display with the last segment of the envoy's
            // name, which matches the short type name given in
            // CreateAndAddTypeCategoryPaletteItem.
            var typePaletteCategory = GetPaletteElementForEnvoy<DotNetInterfaceTypePaletteCategory>(envoy);
            if (typePaletteCategory == null)
            {
                return;
            }
            // Clearing first lets the type category unregister its unique id from the context
            // palette provider before it leaves the tree.
            typePaletteCategory.ClearPaletteElements();
            RemoveElement(typePaletteCategory, false);
        }

        protected internal override Task PopulatePaletteAsync(Element sourceModel)
        {
            var namespaceModel = sourceModel as DotNetNamespaceModel;
            // Only initialized types are shown; a null model or null TypeModels yields null here
            // and a completed task.
            var initializedTypes = namespaceModel?.TypeModels?.Where(x => x.IsInitialized());
            if (initializedTypes == null)
            {
                return AsyncHelpers.CompletedTask;
            }

            var populateTasks = new List<Task>();
            foreach (var dotNetType in initializedTypes)
            {
                var dotNetInterfaceTypePaletteCategory = CreateAndAddTypeCategoryPaletteItem(dotNetType);
                populateTasks.Add(dotNetInterfaceTypePaletteCategory.PopulatePaletteAsync(dotNetType));
            }
            // Completes once every type category has finished; with no initialized types the list
            // is empty and the task completes at once.
            return Task.WhenAll(populateTasks);
        }

        protected internal override void ClearPaletteElements()
        {
            // Each child is cleared before ClearElements so it can remove its unique id from the
            // context palette provider.
            foreach (var typePaletteCategory in Elements.OfType<DotNetInterfaceTypePaletteCategory>())
            {
                typePaletteCategory.ClearPaletteElements();
            }

            ClearElements();

            // Ends the subscription made in the constructor; if the model has already been
            // collected, nothing is removed.
            NamespaceModel?.NamespaceNameScopingEnvoy?.RemoveObserver(this);
        }

        #endregion Public methods

        #region Private methods

        private DotNetInterfaceTypePaletteCategory CreateAndAddTypeCategoryPaletteItem(DotNetTypeModel dotNetType)
        {
            // Using the last part of the dotnet type name to just get the class name and not the parent members namespace definition
            var category = new DotNetInterfaceTypePaletteCategory(dotNetType.DotNetValriTor.GetUserDefinedName().Split('.').Last(), DotNetInterfacePaletteUtilities.GetUniqueId(UniqueId, dotNetType.DotNetTypeName), PaletteIdentifier, .5, dotNetType);
            AddElement(category);
            return category;
        }

        #endregion Private methods
    }
}
