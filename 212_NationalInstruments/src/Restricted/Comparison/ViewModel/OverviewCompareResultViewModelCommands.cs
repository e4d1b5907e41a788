/*
 * Provides the navigation commands for a compare overview, each taking the
 * OverviewCompareResultViewModel as its command parameter. Every navigation command pairs an
 * execute and a can-execute handler that share one index-mapping delegate: the helper finds the
 * index of the current selection, maps it through the delegate and assigns the item at the new
 * index back as the selection. Overview-level navigation over GroupedResultViewModels stops at
 * either end, while component-level navigation over groups and over objects wraps around.
 * ReturnToOverview clears both component-level selections.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Comparison.ViewModel;

namespace NationalInstruments.Restricted.Comparison.ViewModel
{
    /// <summary>
    /// This is a static class for OverviewCompareResultViewModel commands
    /// </summary>
    internal static class OverviewCompareResultViewModelCommands
    {
        /// <summary>
        /// Maps the index of the current selection to the index to select next; the
        /// within-component helpers pass -1 when nothing is selected, and IndexOf also yields -1
        /// for an item not in the list.
        /// </summary>
        private delegate int GetNewIndexDelegate(int oldIndex);

        /// <summary>
        /// Next and previous pass the same delegate to both handlers, so the can-execute check
        /// tests exactly the index that execute would select.
        /// </summary>
        internal static RelayCommand NavigateToNextDifference =
            new RelayCommand(
                x =>
                ExecuteSetToNewIndex(x, (int a) => a + 1),
                x =>
                CanExecuteSetToNewIndex(x, (int a) => a + 1));

        internal static RelayCommand NavigateToPreviousDifference =
            new RelayCommand(
                x =>
                ExecuteSetToNewIndex(x, (int a) => a - 1),
                x =>
                CanExecuteSetToNewIndex(x, (int a) => a - 1));

        /// <summary>
        /// The a &lt; 0 guard makes next and previous both start at the first group when nothing is
        /// selected, because the helper passes -1 for no selection; without it, previous would map
        /// -1 to -2 and the helper would wrap to the last group.
        /// </summary>
        internal static RelayCommand NavigateToNextDifferenceWithinComponent =
            new RelayCommand(
                x =>
                ExecuteSetToNewIndexWithinComponent(x, (int a) => a < 0 ? 0 : a + 1),
                x =>
                CanExecuteSetToNewIndexWithinComponent(x, (int a) => a < 0 ? 0 : a + 1));

        /// <summary>
        /// With a group selected at index 0, a - 1 gives -1, which the helper wraps to the last
        /// group; for example, with 3 groups, previous from index 0 selects index 2.
        /// </summary>
        internal static RelayCommand NavigateToPreviousDifferenceWithinComponent =
            new RelayCommand(
                x =>
                ExecuteSetToNewIndexWithinComponent(x, (int a) => a < 0 ? 0 : a - 1),
                x =>
                CanExecuteSetToNewIndexWithinComponent(x, (int a) => a < 0 ? 0 : a - 1));

        /// <summary>
        /// The delegate ignores its argument and casts the parameter directly; this cast only runs
        /// after the helper has confirmed the parameter is an OverviewCompareResultViewModel, and
        /// the can-execute helper never invokes the delegate.
        /// </summary>
        internal static RelayCommand NavigateToLastDifferenceWithinComponent =
            new RelayCommand(
                x =>
                ExecuteSetToNewIndexWithinComponent(x, (int a) => ((OverviewCompareResultViewModel)x).DisplayComponentGroupedResults.Count - 1),
                x =>
                CanExecuteSetToNewIndexWithinComponent(x, (int a) => ((OverviewCompareResultViewModel)x).DisplayComponentGroupedResults.Count - 1));

        internal static RelayCommand NavigateToFirstDifferenceWithinComponent =
            new RelayCommand(
                x =>
                ExecuteSetToNewIndexWithinComponent(x, (int a) => 0),
                x =>
                CanExecuteSetToNewIndexWithinComponent(x, (int a) => 0));

        /// <summary>
        /// Same mapping as the group-level commands, applied to the object results of the displayed
        /// component and to SelectedObjectResult.
        /// </summary>
        internal static RelayCommand NavigateToNextDifferenceObjectLevelWithinComponent =
            new RelayCommand(
                x =>
                ExecuteSetToNewIndexObjectLevelWithinComponent(x, (int a) => a < 0 ? 0 : a + 1),
                x =>
                CanExecuteSetToNewIndexObjectLevelWithinComponent(x, (int a) => a < 0 ? 0 : a + 1));

        internal static RelayCommand NavigateToPreviousDifferenceObjectLevelWithinComponent =
            new RelayCommand(
                x =>
                ExecuteSetToNewIndexObjectLevelWithinComponent(x, (int a) => a < 0 ? 0 : a - 1),
                x =>
                CanExecuteSetToNewIndexObjectLevelWithinComponent(x, (int a) => a < 0 ? 0 : a - 1));

        internal static RelayCommand NavigateToLastDifferenceObjectLevelWithinComponent =
            new RelayCommand(
                x =>
                ExecuteSetToNewIndexObjectLevelWithinComponent(x,
                (int a) => ((OverviewCompareResultViewModel)x).DisplayComponentObjectResults.Count - 1),
                x =>
                CanExecuteSetToNewIndexObjectLevelWithinComponent(x,
                (int a) => ((OverviewCompareResultViewModel)x).DisplayComponentObjectResults.Count - 1));

        internal static RelayCommand NavigateToFirstDifferenceObjectLevelWithinComponent =
            new RelayCommand(
                x =>
                ExecuteSetToNewIndexObjectLevelWithinComponent(x, (int a) => 0),
                x =>
                CanExecuteSetToNewIndexObjectLevelWithinComponent(x, (int a) => 0));

        /// <summary>
        /// Has no can-execute handler, so it is always enabled; a parameter of any other type does
        /// nothing.
        /// </summary>
        internal static RelayCommand ReturnToOverview =
            new RelayCommand(
            x =>
            {
                var overviewCompareResultViewModel = x as OverviewCompareResultViewModel;
                if (overviewCompareResultViewModel != null)
                {
                    overviewCompareResultViewModel.SelectedObjectResult = null;
                    overviewCompareResultViewModel.SelectedGroupResult = null;
                }
            });

        /// <summary>
        /// The utility method to set to the next grouped result or to the previous grouped result in the overview tab
        /// </summary>
        private static void ExecuteSetToNewIndex(object viewModel, GetNewIndexDelegate getNewIndexDelegateDelegate)
        {
            var viewModel1 = viewModel as OverviewCompareResultViewModel;
            if (viewModel1 != null)
            {
                // With no SelectedObject, the delegate is skipped and the first grouped result is
                // chosen, for both next and previous.
                int newIndex = 0;
                if (viewModel1.SelectedObject != null)
                {
                    // For a selection not found in the list, IndexOf returns -1, so next maps it
                    // to 0 and previous maps it to -2.
                    newIndex = getNewIndexDelegateDelegate(viewModel1.GroupedResultViewModels.IndexOf(viewModel1.SelectedObject));
                }
                // No range check here; the matching CanExecuteSetToNewIndex keeps newIndex within
                // 0 to Count - 1 by disabling the command, so at the last item next is disabled
                // rather than wrapping.
                var modifiedModel = viewModel1.GroupedResultViewModels[newIndex];
                viewModel1.SelectedObject = modifiedModel;
            }
        }

        /// <summary>
        /// The utility method to check if the command of setting to the next grouped result or setting to the previous grouped result in the overview tab
        /// can be executed or not
        /// </summary>
        private static bool CanExecuteSetToNewIndex(object viewModel, GetNewIndexDelegate getNewIndexDelegateDelegate)
        {
            OverviewCompareResultViewModel viewModel1 = viewModel as OverviewCompareResultViewModel;
            if (viewModel1 != null)
            {
                int newIndex = 0;
                if (viewModel1.SelectedObject != null)
                {
                    newIndex = getNewIndexDelegateDelegate(viewModel1.GroupedResultViewModels.IndexOf(viewModel1.SelectedObject));
                }

                // For example, with 4 grouped results and the selection at index 3, next gives 4,
                // which fails the test and disables the command.
                return newIndex >= 0 && newIndex < viewModel1.GroupedResultViewModels.Count;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The utility method to set to the next grouped result or to the previous grouped result in the undefined items tab
        /// </summary>
        private static void ExecuteSetToNewIndexWithinComponent(object viewModel, GetNewIndexDelegate getNewIndexDelegateDelegate)
        {
            var viewModel1 = viewModel as OverviewCompareResultViewModel;
            if (viewModel1 != null)
            {
                // Passing -1 for no selection lets the delegate decide the starting point; the a <
                // 0 guard in next and previous turns it into 0.
                int newIndex = getNewIndexDelegateDelegate(viewModel1.SelectedGroupResult == null ? -1 : viewModel1.DisplayComponentGroupedResults.IndexOf(viewModel1.SelectedGroupResult));
                OneSideGroupViewModel modifiedModel;
                if (newIndex < 0)
                {
                    // Wraps below the start to the last group; this needs a non-empty list, which
                    // the can-execute check requires.
                    modifiedModel = viewModel1.DisplayComponentGroupedResults[viewModel1.DisplayComponentGroupedResults.Count - 1];
                }
                else if (newIndex >= viewModel1.DisplayComponentGroupedResults.Count)
                {
                    // Wraps past the end to the first group; for example, with 3 groups, next from
                    // index 2 gives 3, which selects index 0.
                    modifiedModel = viewModel1.DisplayComponentGroupedResults[0];
                }
                else
                {
                    modifiedModel = viewModel1.DisplayComponentGroupedResults[newIndex];
                }
                viewModel1.SelectedGroupResult = modifiedModel;
            }
        }

        /// <summary>
        /// The utility method to check if the command of setting to the next grouped results or setting to the previous grouped results in
        /// the undefined items tab can be executed or not
        /// </summary>
        private static bool CanExecuteSetToNewIndexWithinComponent(object viewModel, GetNewIndexDelegate getNewIndexDelegateDelegate)
        {
            OverviewCompareResultViewModel viewModel1 = viewModel as OverviewCompareResultViewModel;
            // Only requires at least one displayed group, since execute wraps every out-of-range
            // index; the delegate is not consulted.
            return viewModel1 != null && viewModel1.DisplayComponentGroupedResults.Count > 0;
        }

        /// <summary>
        /// The utility method to set to the next property result or to the next property result of UndefinedItems tab in PropertyBox panel
        /// </summary>
        private static void ExecuteSetToNewIndexObjectLevelWithinComponent(object viewModel, GetNewIndexDelegate getNewIndexDelegateDelegate)
        {
            var viewModel1 = viewModel as OverviewCompareResultViewModel;
            if (viewModel1 != null)
            {
                // Same scheme as the group-level helper: -1 stands for no selected object result
                // before the delegate maps it.
                int newIndex = getNewIndexDelegateDelegate(viewModel1.SelectedObjectResult == null ? -1 : viewModel1.DisplayComponentObjectResults.IndexOf(viewModel1.SelectedObjectResult));
                OneSideObjectViewModel modifiedModel;
                if (newIndex < 0)
                {
                    // Wraps below the start to the last object result; an empty list is excluded
                    // by the can-execute check.
                    modifiedModel = viewModel1.DisplayComponentObjectResults[viewModel1.DisplayComponentObjectResults.Count - 1];
                }
                else if (newIndex >= viewModel1.DisplayComponentObjectResults.Count)
                {
                    // Wraps past the end to the first object result, so next from the last object
                    // selects index 0.
                    modifiedModel = viewModel1.DisplayComponentObjectResults[0];
                }
                else
                {
                    modifiedModel = viewModel1.DisplayComponentObjectResults[newIndex];
                }
                viewModel1.SelectedObjectResult = modifiedModel;
            }
        }

        /// <summary>
        /// The utility method for checking if the command of setting to the next property result or to the previous property result can be executed or not
        /// </summary>
        private static bool CanExecuteSetToNewIndexObjectLevelWithinComponent(object viewModel, GetNewIndexDelegate getNewIndexDelegateDelegate)
        {
            OverviewCompareResultViewModel viewModel1 = viewModel as OverviewCompareResultViewModel;
            // Enabled whenever the displayed component has at least one object result; wrapping in
            // execute makes any mapped index valid.
            return viewModel1 != null && viewModel1.DisplayComponentObjectResults.Count > 0;
        }
    }
}
