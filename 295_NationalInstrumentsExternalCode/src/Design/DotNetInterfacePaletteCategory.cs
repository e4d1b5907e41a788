/*
 * Serves as the abstract base for the .NET interface palette categories, such as the namespace and
 * type categories. Subclasses supply the observer callbacks, the population of their children and
 * their teardown. This base gives them helpers that build child categories and leaves with
 * icon-and-name view styles, find a child by an envoy's name, and run palette building as a
 * low-priority scheduled activity. Each category of this kind sorts its children AsGivenAscending,
 * while the nested groups it creates sort alphabetically.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.Design
{
    internal abstract class DotNetInterfacePaletteCategory : PaletteElementCategory, IModelObserver
    {
        /// <summary>
        /// Used for the grouping categories made by CreateAndAddPaletteCategory, so entries inside
        /// a group list alphabetically, while the outer categories keep AsGivenAscending.
        /// </summary>
        private class DotNetInterfaceAlphabeticallySortedCategory : PaletteElementCategory
        {
            internal DotNetInterfaceAlphabeticallySortedCategory(string name, string image, string uniqueId, double weight)
                : base(name, image, uniqueId, weight)
            {
                this.SortingDisplayMethod = SortingMethod.Alphabetical;
            }
        }

        #region Abstract methods

        /// <summary>
        /// These two IModelObserver callbacks are left abstract so that each subclass decides how
        /// envoy changes map to palette children.
        /// </summary>
        public abstract void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem);

        public abstract void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem);

        protected internal abstract Task PopulatePaletteAsync(Element sourceModel);

        protected internal abstract void ClearPaletteElements();

        #endregion Abstract methods

        #region Properties

        /// <summary>
        /// The palette identifier given at construction, which the namespace category passes on to
        /// each type category it creates.
        /// </summary>
        protected string PaletteIdentifier { get; }

        #endregion Properties

        #region Constructor

        protected DotNetInterfacePaletteCategory(string name, string image, string uniqueId, string paletteIdentifier, double weight) : base(name, image, uniqueId, weight)
        {
            PaletteIdentifier = paletteIdentifier;
            // Set in the base constructor, so every subclass starts with AsGivenAscending unless
            // it changes the setting later.
            SortingDisplayMethod = SortingMethod.AsGivenAscending;
        }

        #endregion Constructor

        #region IModelObserver implementation

        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // No model property changed functionality is needed.
        }

        /// <inheritdoc />
        public bool ModelDetached(Element modelElement)
        {
            // Returns true for every element, whatever is passed in.
            return true;
        }

        #endregion IModelObserver implementation

        #region Protected methods

        protected PaletteElementCategory CreateAndAddPaletteCategory(PaletteElementCategory parent, string categoryName, string image, double weight)
        {
            // The unique id is derived from the parent's UniqueId and the category name, so a
            // "Methods" group under one type is kept apart from the one under another type.
            PaletteElementCategory paletteElementCategory = new DotNetInterfaceAlphabeticallySortedCategory(
                categoryName,
                image,
                DotNetInterfacePaletteUtilities.GetUniqueId(parent.UniqueId, categoryName),
                weight)
            {
                DefaultPaletteViewStyleForDocked = PaletteViewStyle.WithIconAndName,
                DefaultPaletteViewStyleForContext = PaletteViewStyle.WithIconAndName
            };

            parent.AddElement(paletteElementCategory);
            return paletteElementCategory;
        }

        protected void CreateAndAddPaletteElementLeaf(PaletteElementCategory parent, string displayName, string image, string target, string uniqueId, double weight)
        {
            var paletteElementLeaf = new PaletteElementLeaf(displayName, image, target, uniqueId, weight)
            {
                DefaultPaletteViewStyleForDocked = PaletteViewStyle.WithIconAndName,
                DefaultPaletteViewStyleForContext = PaletteViewStyle.WithIconAndName
            };

            parent.AddElement(paletteElementLeaf);
        }

        protected void CreateAndAddEntryPointPaletteElementLeaf(PaletteElementCategory parent, DotNetEntryPoint entryPointModel, string displayName, string image, string uniqueId, double weight)
        {
            // Only the docked view style is set here; the context style keeps the leaf's default,
            // unlike the other helpers.
            var paletteElementLeaf = new DotNetEntryPointPaletteElementLeaf(entryPointModel, displayName, image, uniqueId, weight)
            {
                DefaultPaletteViewStyleForDocked = PaletteViewStyle.WithIconAndName
            };

            parent.AddElement(paletteElementLeaf);
        }

        protected T GetPaletteElementForEnvoy<T>(Envoy envoy) where T : PaletteElement
        {
            // The first child of type T whose Display equals the envoy's last name segment wins. A
            // null envoy compares against null.
            return Elements.OfType<T>().FirstOrDefault(e => e.Display == envoy?.Name.Last);
        }

        protected void RemovePaletteElement(PaletteElement element)
        {
            if (element != null)
            {
                // Passes true to RemoveElement, whereas the namespace category's ComponentRemoved
                // passes false.
                RemoveElement(element, true);
            }
        }

        protected void RemovePaletteElementsForEnvoy<T>(Envoy envoy) where T : PaletteElement
        {
            var paletteElement = GetPaletteElementForEnvoy<T>(envoy);
            (paletteElement as PaletteElementCategory)?.ClearElements();
            RemovePaletteElement(paletteElement);
        }

        protected Task RunBackgroundPaletteCreationActivity(ICompositionHost host, string description, Action backgroundWork)
        {
            // The manager comes from the composition host. The work runs at low priority with no
            // resource affinities, and the returned task completes when the activity does.
            var mgr = host.GetSharedExportedValue<IScheduledActivityManager>();
            return mgr.RunActivityAsync(
               ActivityResourceAffinities.None,
               AsyncTaskPriority.Low,
               description,
               PlatformDispatcher.AsyncOperationAlwaysValid,
               backgroundWork);
        }

        #endregion Protected methods
    }
}
