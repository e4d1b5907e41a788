using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Comparison.ViewModel
{
    /// <summary>
    /// Represents a set of view model of differences
    /// </summary>
    public class SideBySideViewModelSet
    {
        /// <summary>
        /// Holds one collection per view model type, keyed by typeof(T). The stored collection is
        /// always the source side; target views are derived from it through OtherSideViewModel.
        /// </summary>
        private readonly IDictionary<Type, object> _viewModelsDictionary = new Dictionary<Type, object>();

        /// <summary>
        /// Get view models of specified side and type
        /// </summary>
        /// <typeparam name="T">One side view model type</typeparam>
        /// <param name="isSource">Original view model or modified view model</param>
        /// <returns>the dedicated collection of one side view model</returns>
        public ICollection<T> TryGetViewModels<T>(bool isSource) where T : OneSideViewModel
        {
            object viewModelObj;
            _viewModelsDictionary.TryGetValue(typeof(T), out viewModelObj);
            var value = viewModelObj as ICollection<T>;

            if(!isSource && value != null)
            {
                // The target side is rebuilt as a new list on every call, so changes to it never
                // reach the stored collection. An entry whose counterpart is not a T becomes null.
                return value.Select(a => a.OtherSideViewModel as T).ToList();
            }

            // Null when nothing was stored for T. The source side gets the stored collection
            // itself, not a copy.
            return value;
        }

        /// <summary>
        /// Set collection data of one type and side
        /// </summary>
        /// <typeparam name="T">One side view model type</typeparam>
        /// <param name="viewModels">view model collection whose type is one side view model type</param>
        /// <param name="isSource">The flag tells if the viewModels is original one</param>
        public void SetViewModels<T>(IList<T> viewModels, bool isSource) where T : OneSideViewModel
        {
            if (isSource)
            {
                _viewModelsDictionary[typeof(T)] = viewModels;
            }
            else
            {
                // Target models are converted to their source counterparts before storing, so the
                // dictionary holds only source-side lists.
                _viewModelsDictionary[typeof(T)] =
                    viewModels.Select(a => a.OtherSideViewModel as T).ToList();
            }
        }

        /// <summary>
        /// Add one view model into collection
        /// </summary>
        /// <typeparam name="T">One side view model type</typeparam>
        /// <param name="viewModel">one view model of type T</param>
        /// <param name="isSource">The flag tells if the viewModel is original one</param>
        public void AddViewModel<T>(T viewModel, bool isSource)  where T : OneSideViewModel
        {
            // get or initialize a list
            object viewModelListObj;
            _viewModelsDictionary.TryGetValue(typeof(T), out viewModelListObj);
            // If nothing is stored for T, or the stored object is not an IList<T>, a fresh list
            // replaces it.
            var viewModelList = viewModelListObj as IList<T>;			
            if (viewModelList == null)
            {
                viewModelList = new List<T>();
                _viewModelsDictionary[typeof(T)] = viewModelList;
            }

            if (isSource)
            {
                if (! viewModelList.Contains(viewModel))
                {
                    viewModelList.Add(viewModel);
                }
            }
            else
            {
                // The stored list holds only source models, so a target view model is stored
                // through its counterpart. The cast throws if that counterpart is not a T.
                var sourceModel = (T)((OneSideViewModel)viewModel).OtherSideViewModel;
                // Duplicates are skipped, so adding either side of the same pair twice stores one
                // entry.
                if (!viewModelList.Contains(sourceModel))
                {
                    viewModelList.Add((T)((OneSideViewModel)viewModel).OtherSideViewModel);
                }
            }
        }
    }
}
