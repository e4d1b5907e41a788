using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.ExternalCode.SourceModel;

namespace NationalInstruments.ExternalCode.DotNetInterface.SourceModel
{
    /// <summary>
    /// Implementation of <see cref="PaletteElementCategory"/> for the .Net Interface palette categories.
    /// </summary>
    internal abstract class DotNetInterfacePaletteCategory : PaletteElementCategory,
        IModelObserver
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="DotNetInterfacePaletteCategory"/> class.
        /// </summary>
        /// <param name="name">The name of the palette category.</param>
        /// <param name="image">The path to an icon for this palette category.</param>
        /// <param name="uniqueId">The String uses for checking the number of times the category has been created.</param>
        /// <param name="paletteIdentifier">Palette identifier.</param>
        /// <param name="weight">The weight of the category on the palette.</param>
        protected DotNetInterfacePaletteCategory(string name, string image, string uniqueId, string paletteIdentifier, double weight)
            : base(name, image, uniqueId, weight)
        {
            PaletteIdentifier = paletteIdentifier;
            // The base category lists subcategories ahead of leaves, each run alphabetical; the
            // per-type categories built below override this with plain alphabetic order.
            SortingDisplayMethod = SortingMethod.AlphabeticWithCategoriesFirst;
        }
        #endregion

        /// <summary>
        /// Gets the identifier of the palette this category belongs to.
        /// </summary>
        protected string PaletteIdentifier { get; }

        /// <summary>
        /// Private so the only way to build one is CreateAndAddPaletteCategory, which also sets the
        /// image view styles and a unique id derived from the parent.
        /// </summary>
        private sealed class DotNetInterfaceAlphabeticallySortedCategory : PaletteElementCategory
        {
            internal DotNetInterfaceAlphabeticallySortedCategory(string name, string image, string uniqueId, double weight)
                : base(name, image, uniqueId, weight)
            {
                // Set after the base constructor runs, so it replaces whatever sorting the base
                // class starts with.
                SortingDisplayMethod = SortingMethod.Alphabetic;
            }
        }

        #region IModelObserver Members

        /// <summary>
        /// Implement to be notified when a <see cref="Element"/> is added to the source model.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="newComponent">New component.</param>
        /// <param name="insertedAtIndex">Index inserted at.</param>
        /// <param name="transactionItem">The transaction item.</param>        
        public abstract void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem);

        /// <summary>
        /// Implement to be notified when a <see cref="Element"/> is removed from the source model.
        /// </summary>
        /// <param name="owner">The owner that contained the original component.</param>
        /// <param name="oldComponent">Old component.</param>
        /// <param name="transactionItem">The transaction item.</param>
        public abstract void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem);

        /// <summary>
        /// Implement to be notified when a property is changed in the source model.
        /// </summary>
        /// <param name="modelElement">The model element reporting a property change</param>
        /// <param name="propertyName">Name of the property that changed.</param>
        /// <param name="transactionItem">The transaction item.</param>
        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem) { }

        /// <summary>
        /// Implement to be notified when the model element is detached from the model observer.
        /// </summary>
        /// <param name="modelElement">The model element that should be detached from the model observer.</param>
        /// <returns>Indicator if the model element has been detached or not.</returns>
        public virtual bool ModelDetached(Element modelElement)
        {
            // Returning true reports the element as detached; derived categories keep no
            // per-element state here that would need releasing.
            return true;
        }
        #endregion

        #region DotNetInterfacePaletteCategory Members

        /// <summary>
        /// Create and add the child palette elements for the given source model.
        /// </summary>
        /// <param name="sourceModel">The source model for which to create palette elements.</param>
        /// <returns>Awaitable task.</returns>
        protected internal abstract Task PopulatePaletteAsync(Element sourceModel);

        /// <summary>
        /// Clear all child palette elements.
        /// </summary>
        protected internal abstract void ClearPaletteElements();
        #endregion

        #region Helper protected methods

        /// <summary>
        /// Create palette category for a palette leaf of a given name and add the leaf to the given category.
        /// The category will be sorted alphabetically
        /// </summary>
        /// <param name="parent">Parant category.</param>
        /// <param name="categoryName">The name of the category.</param>
        /// <param name="image">The Image of the category.</param>
        /// <param name="weight">The weight of the category.</param>
        /// <returns>PaletteElementCategory object.</returns>
        protected PaletteElementCategory CreateAndAddPaletteCategory(PaletteElementCategory parent, string categoryName, string image, double weight)
        {
            // The unique id combines the parent's id with the category name, so two categories of
            // the same name under different parents get different ids, while a repeated name under
            // one parent gets the same id.
            PaletteElementCategory paletteCategory = new DotNetInterfaceAlphabeticallySortedCategory(categoryName,
                 image,
                 DotNetInterfacePaletteUtilities.GetUniqueId(parent.UniqueId, categoryName),
                 weight)
            {
                DefaultPaletteViewStyleForDocked = PaletteViewStyle.Image,
                DefaultPaletteViewStyleForContext = PaletteViewStyle.Image,
            };

            // The new category is added to the given parent, not to this category, so it can sit
            // at any depth.
            parent.AddElement(paletteCategory);

            // Returned so the caller can add leaves to the category it just created.
            return paletteCategory;
        }

        /// <summary>
        /// Create and add palette element leaf to PaletteElementCategory.
        /// </summary>
        /// <param name="parent">The category where the leaf should be added.</param>
        /// <param name="displayName">The element display name.</param>
        /// <param name="image">The full path to element's image.</param>
        /// <param name="target">The target of the leaf.</param>
        /// <param name="uniqueId">The element's unique id.</param>
        /// <param name="weight">The size weight.</param>
        protected void CreateAndAddPaletteElementLeaf(PaletteElementCategory parent, string displayName, string image, string target, string uniqueId, double weight)
        {
            // Both docked and context views use the image style, unlike entry point leaves, which
            // only set the docked style.
            PaletteElementLeaf paletteLeaf = new PaletteElementLeaf(displayName, image, target,
                uniqueId, weight)
            {
                DefaultPaletteViewStyleForDocked = PaletteViewStyle.Image,
                DefaultPaletteViewStyleForContext = PaletteViewStyle.Image,
            };
            // Nothing checks for an existing element with the same unique id; calling twice adds
            // two leaves.
            parent.AddElement(paletteLeaf);
        }

        /// <summary>
        /// Create and add entry point leaf to user's palette category while passing <see cref="DotNetEntryPoint"/> model
        /// to DotNetEntrypointPaletteElementLeaf.
        /// </summary>
        /// <param name="parent">The palette category where the leaf should be added.</param>
        /// <param name="entryPointModel">The entrypoint model that should be bound to the leaf object.</param>
        /// <param name="displayName">The leaf's display name.</param>
        /// <param name="image">The full path to leaf's icon.</param>
        /// <param name="uniqueId">The leaf's unique ID.</param>
        /// <param name="weight">The leaf's size weight.</param>
        protected void CreateAndAddEntryPointPaletteElementLeaf(PaletteElementCategory parent,
            DotNetEntryPoint entryPointModel,
            string displayName,
            string image,
            string uniqueId,
            double weight)
        {
            // Only the docked view style is set here; the context view keeps the leaf's own
            // default.
            var paletteLeaf = new DotNetEntryPointPaletteElementLeaf(entryPointModel,
                displayName,
                image,
                uniqueId,
                weight)
            {
                DefaultPaletteViewStyleForDocked = PaletteViewStyle.Image,
            };

            // The leaf keeps the entry point model it was given, so the leaf stays tied to that
            // model object.
            parent.AddElement(paletteLeaf);
        }

        /// <summary>
        /// Get palette element matching a given <see cref="Envoy"/>.
        /// </summary>
        /// <param name="envoy">The Envoy for which to get the palette element.</param>
        /// <returns>Palette element matching the given envoy.</returns>
        protected T GetPaletteElementForEnvoy<T>(Envoy envoy) where T : PaletteElement
        {
            // Matches by display text against the last segment of the envoy's name, not by
            // identity. With a null envoy the comparison is against null, so only an element with
            // a null Display would match. When several elements share a name, the first in
            // Elements wins.
            return Elements.OfType<T>().FirstOrDefault(e => e.Display == envoy?.Name.Last);
        }


        /// <summary>
        /// Remove the given palette element.
        /// </summary>
        /// <param name="element">The palette element to remove.</param>
        protected void RemovePaletteElement(PaletteElement element)
        {
            // Lookups return null when nothing matches, so callers may pass that result straight
            // in.
            if (element != null)
            {
                // Removes only from this category's direct children.
                RemoveElement(element);
            }
        }

        /// <summary>
        /// Remove child palette categories that represent the provided envoy.
        /// </summary>
        /// <param name="envoy">The envoy corresponding to the categories to be removed.</param>
        protected void RemovePaletteElementsForEnvoy<T>(Envoy envoy) where T : PaletteElement
        {
            // A category's children are cleared before the category itself is removed, so its
            // contents do not stay attached to a detached category.
            var paletteElement = GetPaletteElementForEnvoy<T>(envoy);
            (paletteElement as PaletteElementCategory)?.ClearElements();
            RemovePaletteElement(paletteElement);
        }

        /// <summary>
        /// Asynchronously executes the given method on a background thread to retrieve our palette element.
        /// </summary>
        /// <param name="host">An ICompositionHost with which to find the ScheduledActivityManager used to schedule
        /// the background work.</param>
        /// <param name="description">Description of the asynchronous work.</param>
        /// <param name="backgroundWork">Function to schedule as background work.</param>
        /// <returns>Awaitable task.</returns>
        protected Task RunBackgroundPaletteCreationActivityAsync(ICompositionHost host, string description, Func<Task> backgroundWork)
        {
            // Uses no resource affinity and normal priority. AsyncOperationAlwaysValid means the
            // work is never treated as stale or cancelled by the dispatcher. The returned task
            // completes when backgroundWork does.
            return host.GetSharedExportedValue<IScheduledActivityManager>()
                .RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriority.Normal, description,
                    PlatformDispatcher.AsyncOperationAlwaysValid,
                    backgroundWork);
        }

        #endregion
    }
}
