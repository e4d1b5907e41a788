using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.ExternalCode.SourceModel;

namespace NationalInstruments.ExternalCode.DotNetInterface.SourceModel
{
	/// <summary>
	/// Implementation of <see cref="DotNetInterfacePaletteCategory"/> for the .Net Namespace palette categories.
	/// </summary>
	internal sealed class DotNetInterfaceNamespacePaletteCategory : DotNetInterfacePaletteCategory
    {
        /// <summary>
        /// Built once per process and shared by every namespace category.
        /// </summary>
        private static readonly string _dotNetInterfaceNamespaceCategoryIconPath = ResourceHelpers.MakeResourceString(typeof(ExternalLibraryDefinition), "DotNetInterface/Resources/DotNetInterfaceNamespacePaletteCategory_40x40.xml");

        /// <summary>
        /// A weak reference, so the palette does not keep the namespace model alive. Once the model
        /// is collected, NamespaceModel yields null and the handlers below do nothing.
        /// </summary>
        private readonly WeakReference _namespaceModelWeakReference;
        private DotNetNamespaceModel NamespaceModel => _namespaceModelWeakReference.Target as DotNetNamespaceModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="DotNetInterfaceNamespacePaletteCategory"/> class.
        /// </summary>
        /// <param name="namespaceModel">The source model associated with the palette.</param>
        public DotNetInterfaceNamespacePaletteCategory(string name, string uniqueId, string paletteIdentifier, double weight, DotNetNamespaceModel namespaceModel) :
            base(name, _dotNetInterfaceNamespaceCategoryIconPath, uniqueId, paletteIdentifier, weight)
        {
            // Namespace groups always stay expanded; the user cannot collapse them.
            Collapsible = false;
            DefaultPaletteViewStyleForDocked = PaletteViewStyle.Image;
            DefaultPaletteViewStyleForContext = PaletteViewStyle.Image;

            // A null namespaceModel is accepted: the reference then always yields null and no
            // observer is registered.
            _namespaceModelWeakReference = new WeakReference(namespaceModel);

            // We need to subscribe to renames on the model
            namespaceModel?.NamespaceNameScopingEnvoy?.AddObserver(this);
        }

        #region IModelObserver Members

        /// <summary>
        /// Implement to be notified when a <see cref="Element"/> is added to the source model.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="newComponent">New component.</param>
        /// <param name="insertedAtIndex">Index inserted at.</param>
        /// <param name="transactionItem">The transaction item.</param>        
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // When a new type is added to the namespace, we get a component added message
            // When the model is attached however, we do not get any component added messages
            if (newComponent is Envoy dotNetTypeScopingEnvoy && NamespaceModel != null)
            {
                // First throws if no type model owns the added envoy; adding an envoy the
                // namespace model does not yet list would fail here.
                var typeModel = NamespaceModel.TypeModels.First(x => x.TypeNameScopingEnvoy == dotNetTypeScopingEnvoy);
                // The returned task is not awaited, so the type category appears at once and its
                // leaves fill in later. Exceptions from that task do not reach this handler.
                AsyncHelpers.IgnoreAwait(CreateAndAddTypeCategoryPaletteItem(typeModel).PopulatePaletteAsync(typeModel));
            }
        }

        /// <summary>
        /// Implement to be notified when a <see cref="Element"/> is removed from the source model.
        /// </summary>
        /// <param name="owner">The owner that contained the original component.</param>
        /// <param name="oldComponent">Old component.</param>
        /// <param name="transactionItem">The transaction item.</param>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // A component that is not an Envoy becomes null here and then matches nothing below,
            // so it is ignored.
            var typeModelScopingEnvoy = oldComponent as Envoy;

            if (GetPaletteElementForEnvoy<DotNetInterfaceTypePaletteCategory>(typeModelScopingEnvoy)
                is DotNetInterfaceTypePaletteCategory typeCategory)
            {
                // The type category's own children are cleared first, before it leaves this
                // category.
                typeCategory.ClearPaletteElements();
                RemoveElement(typeCategory);
            }
        }
        #endregion

        #region DotNetInterfacePaletteCategory Members

        /// <summary>
        /// Create and add child type palette categories and corresponding entry point leaves.
        /// </summary>
        /// <param name="sourceModel">The namespace model for which to create palette item elements.</param>
        protected internal override Task PopulatePaletteAsync(Element sourceModel)
        {
            // Type models that are not yet initialized are skipped; they get no category now.
            IEnumerable<DotNetTypeModel> initializedDotNetTypeModels = (sourceModel as DotNetNamespaceModel)?.TypeModels?.
                Where( x => x.IsInitialized());

            // Null when sourceModel is not a namespace model or has no type model list; an empty
            // list still runs the loop and returns a completed task.
            if (initializedDotNetTypeModels == null)
            {
                return AsyncHelpers.CompletedTask;
            }

            // Each type category is added synchronously, in order; only populating its items runs
            // concurrently.
            List<Task> RetVal = new List<Task>();
            foreach (DotNetTypeModel dotNetTypeModel in initializedDotNetTypeModels)
            {
                DotNetInterfaceTypePaletteCategory paletteCategory = CreateAndAddTypeCategoryPaletteItem(dotNetTypeModel);
                RetVal.Add(paletteCategory.PopulatePaletteAsync(dotNetTypeModel));
            }

            // Completes once every type category has finished populating; a fault in any one of
            // them faults the whole task.
            return Task.WhenAll(RetVal);
        }

        /// <summary>
        /// Clear all child palette categories and entry point leaves.
        /// </summary>
        protected internal override void ClearPaletteElements()
        {
            // Each type category clears its own children before ClearElements drops them from this
            // category.
            foreach (DotNetInterfaceTypePaletteCategory subcategory in Elements.OfType<DotNetInterfaceTypePaletteCategory>())
            {
                subcategory.ClearPaletteElements();
            }
            ClearElements();

            // Stops rename notifications. If the model has already been collected, nothing is
            // removed here.
            NamespaceModel?.NamespaceNameScopingEnvoy?.RemoveObserver(this);
        }
        #endregion

        #region Non Member and private functions
        /// <summary>
        /// Create and add child type PaletteCategory.
        /// </summary>
        /// <param name="dotNetTypeModel">The type to create the palette item for.</param>
        /// <returns>Type Palette Category object.</returns>
        private DotNetInterfaceTypePaletteCategory CreateAndAddTypeCategoryPaletteItem(DotNetTypeModel dotNetTypeModel)
        {
            // All type categories get weight .5. The unique id is built from this category's id
            // and the type name, so it stays the same across rebuilds of the palette.
            var typeCategory = new DotNetInterfaceTypePaletteCategory(DotNetInterfaceTypePaletteCategory.GetTypePaletteCategoryDisplayName(dotNetTypeModel.DotNetValriTor),
                                                                      DotNetInterfacePaletteUtilities.GetUniqueId(UniqueId, dotNetTypeModel.DotNetTypeName),
                                                                      PaletteIdentifier,
                                                                      .5,
                                                                      dotNetTypeModel);
            AddElement(typeCategory);
            return typeCategory;
        }

        #endregion

    }
}
