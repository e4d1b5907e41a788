/*
 * Routes the compare document's difference navigation commands to the overview result view model.
 * Each Executed handler passes one of OverviewCompareResultViewModelCommands' within-component
 * commands to ExecuteNavigation. Each CanExecute handler sets e.CanExecute from
 * CanExecuteNavigation with that same command, so a key or button is enabled exactly when its
 * command would run. Both helpers act only when DifferenceResult is an
 * OverviewCompareResultViewModel, which is also the parameter each command receives.
 */
using System.Windows.Input;
using NationalInstruments.Restricted.Comparison.ViewModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    // Written new (the handlers AddCommandBindings binds are in no file): the document's first/previous/next/last
    // difference commands (its key bindings and tool bar) step through the differences of the overview result, one
    // group at a time, wrapping at either end (the overview's "within component" navigation commands).
    public partial class CompareDocument
    {
        private void MoveToNextDifferenceExecuted(object sender, ExecutedRoutedEventArgs e)
            => ExecuteNavigation(OverviewCompareResultViewModelCommands.NavigateToNextDifferenceWithinComponent);

        private void MoveToNextDifferenceCanExecute(object sender, CanExecuteRoutedEventArgs e)
            => e.CanExecute = CanExecuteNavigation(OverviewCompareResultViewModelCommands.NavigateToNextDifferenceWithinComponent);

        private void MoveToPreviousDifferenceExecuted(object sender, ExecutedRoutedEventArgs e)
            => ExecuteNavigation(OverviewCompareResultViewModelCommands.NavigateToPreviousDifferenceWithinComponent);

        private void MoveToPreviousDifferenceCanExecute(object sender, CanExecuteRoutedEventArgs e)
            => e.CanExecute = CanExecuteNavigation(OverviewCompareResultViewModelCommands.NavigateToPreviousDifferenceWithinComponent);

        private void MoveToLastDifferenceExecuted(object sender, ExecutedRoutedEventArgs e)
            => ExecuteNavigation(OverviewCompareResultViewModelCommands.NavigateToLastDifferenceWithinComponent);

        private void MoveToLastDifferenceCanExecute(object sender, CanExecuteRoutedEventArgs e)
            => e.CanExecute = CanExecuteNavigation(OverviewCompareResultViewModelCommands.NavigateToLastDifferenceWithinComponent);

        private void MoveToFirstDifference_Executed(object sender, ExecutedRoutedEventArgs e)
            => ExecuteNavigation(OverviewCompareResultViewModelCommands.NavigateToFirstDifferenceWithinComponent);

        private void MoveToFirstDifference_CanExecute(object sender, CanExecuteRoutedEventArgs e)
            => e.CanExecute = CanExecuteNavigation(OverviewCompareResultViewModelCommands.NavigateToFirstDifferenceWithinComponent);

        private void ExecuteNavigation(ICommand navigation)
        {
            // When DifferenceResult is null or another kind of view model, the cast yields null
            // and nothing runs.
            var overview = DifferenceResult as OverviewCompareResultViewModel;
            // Asking CanExecute again right before Execute keeps the command from running on a
            // view model that would refuse it at this moment.
            if (overview != null && navigation.CanExecute(overview))
            {
                navigation.Execute(overview);
            }
        }

        private bool CanExecuteNavigation(ICommand navigation)
        {
            var overview = DifferenceResult as OverviewCompareResultViewModel;
            // Without an overview view model this returns false, so the routed command reports
            // that it cannot execute.
            return overview != null && navigation.CanExecute(overview);
        }
    }
}
