using System.Collections.Generic;
using NationalInstruments.Comparison.ViewModel;

namespace NationalInstruments.Restricted.Comparison.ViewModel
{
    /// <summary>
    /// This is the class of Single compare result of the same element type view model
    /// </summary>
    /// <remarks>
    /// Since the structure and the node type can benefit from being displayed in 2 forms, as the element base or the content base,
    /// the single compare result model is not enough to display the result, so the viewmodel is introduced, a same element type's
    /// single compare results would be displayed together in the base table as structure base or content base content.
    /// </remarks>
    public class SingleCompareResultsOfSameElementTypeViewModel
    {
        /// <summary>
        /// Never empty, because the constructor always adds the first result of the category.
        /// </summary>
        private readonly IList<SingleObjectCompareResultViewModel> _singleCompareResults = new List<SingleObjectCompareResultViewModel>();

        /// <summary>
        /// Initializes a new instance of the SingleCompareResultsOfSameElementTypeViewModel class
        /// </summary>
        public SingleCompareResultsOfSameElementTypeViewModel(SingleObjectCompareResultViewModel singleCompareResultsModel, string elementType)
        {
            // GroupedResultViewModel creates this only for the first result of a new category and
            // appends the rest to SingleCompareResults.
            _singleCompareResults.Add(singleCompareResultsModel);

            // This is the key GroupedResultViewModel matches on while grouping. It is an empty
            // string for results whose Source is not a recognized wrapper.
            ElementType = elementType;
        }

        /// <summary>
        /// Gets a list of single object compare results
        /// </summary>
        public IList<SingleObjectCompareResultViewModel> SingleCompareResults
        {
            get
            {
                return _singleCompareResults;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the type of the element the single compare results belong to, for example, if the single comapre
        /// results are structure results, it would be "Structure"
        /// </summary>
        public string ElementType { get; set; }
    }
}
