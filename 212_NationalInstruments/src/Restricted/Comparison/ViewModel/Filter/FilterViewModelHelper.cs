using System;
using System.Linq;
using NationalInstruments.Comparison.ViewModel;

namespace NationalInstruments.Restricted.Comparison.ViewModel.Filter
{
    /// <summary>
    /// Helper class to initialize filters from the command line.
    /// </summary>
    public static class FilterViewModelHelper
    {
        /// <summary>
        /// Initializes the filters by command line.
        /// </summary>
        /// <param name="filters">The filters.</param>
        /// <param name="documentFilterViewModel">The document filter view model.</param>
        /// <returns>Whether the filter array has been successfully applied.</returns>
        public static bool InitializeFiltersByCommandLine(string[] filters, ICompareResultDocumentFilterViewModel documentFilterViewModel)
        {
            // Without a view model nothing can be applied, so this reports failure.
            if(documentFilterViewModel == null)
            {
                return false;
            }
            // Each argument is dot separated: a root, then an optional category, then optional
            // content. Processing stops at the first argument that fails, and earlier ones stay
            // applied.
            foreach (string eachFilter in filters)
            {
                // Empty parts are dropped, so "a..b" yields the two parts "a" and "b".
                var items = eachFilter.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                if (!items.Any())
                {
                    return false;
                }

                // 1. Turn off the corresponding root category.
                // 2. If there are category arguments, modify the category based on the category
                var rootComponentFilterViewModel = documentFilterViewModel.GetFilterByCommandLineArgumentName(items[0]);

                if (rootComponentFilterViewModel != null)
                {
                    items.RemoveAt(0);
                    if (items.Any())
                    {
                        // Continue to modify category based on the left input
                        if (ModifyFilterByArguments(items.ToArray(), rootComponentFilterViewModel) == false)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Turn off the corresponding category when only root category is specified
                        rootComponentFilterViewModel.SetIsFilterOffByNonUser(false);
                    }
                }
                else
                {
                    return false;
                }
                
            }
            return true;
        }
        /// <summary>
        /// Applies the parts that follow the root. Returns false when the category or content name
        /// is not found.
        /// </summary>
        public static bool ModifyFilterByArguments(string[] filter,
            RootComponentFilterViewModel rootComponentFilterViewModel)
        {
            var categoryFilterViewModel =
                rootComponentFilterViewModel.GetCategoryFilterByCommandLineArgumentName(filter[0]);
            if (categoryFilterViewModel != null)
            {
                // Exactly two parts select a content filter inside the category. Any other count
                // acts on the category itself.
                if (filter.Count() == 2)
                {
                    var contentFilterViewModel =
                        rootComponentFilterViewModel.GetContentFilterByCommandLineArgumentName(filter[1],
                            categoryFilterViewModel);
                    if (contentFilterViewModel != null)
                    {
                        contentFilterViewModel.SetIsFilterOffByNonUser(false);
                        return true;
                    }
                }
                else
                {
                    categoryFilterViewModel.SetIsFilterOffByNonUser(false);
                    return true;
                }
            }
            return false;

        }
        
    }
}
