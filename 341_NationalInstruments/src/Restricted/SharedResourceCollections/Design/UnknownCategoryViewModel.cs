using System.Collections.Generic;
using NationalInstruments.SharedResourceCollections.Design;
using NationalInstruments.SourceModel;
using System.Linq;
using SharedResources = NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.Restricted.SharedResourceCollections.Design
{
    /// <summary>
    /// Represents a category that the app doesn't know how to handle. Typically this would be
    /// a card from a VI design plug-in (ex. VI Scripting) which is no longer available.
    /// This category should not allow the add button on the dock view and never be displayed.
    /// </summary>
    public class UnknownCategoryViewModel : CategoryViewModel
    {

        /// <summary>
        /// Creates the category that holds unknown cards.
        /// </summary>
        public UnknownCategoryViewModel(IEnumerable<KindName> kinds, IFacade facade, SharedResourceCollectionRootViewModel parent)
            : base(kinds, facade, parent)
        {
            // The name is taken from the shared localized resources, not from any kind in the
            // category.
            Name = SharedResources.LocalizedStrings.SystemHardwareGroup_Unknown;
        }

        /// <see cref="CategoryViewModel.CanAddResource"/>
        public override bool CanAddResource
        {
            get { return false; }
        }

        /// <summary>
        /// Gets whether or not the "Unknown" category should be shown on the dock view.
        /// </summary>
        /// <remarks>
        /// The "Unknown" category is only shown if there are <see cref="UnknownCardViewModel"/> in it.
        /// </remarks>
        public override bool ShowCategory
        {
            // This is empty when no unknown content exists, so the category then stays hidden.
            get { return Cards.Any(); }
        }

        /// <see cref="CategoryViewModel.OnCardRemoved"/>
        public override void OnCardRemoved()
        {
            // Need to update ShowCategory when cards are removed
            base.OnCardRemoved();
            // Update category view model UI
            OnPropertyChanged("ShowCategory");
        }
    }
}
