/*
 * Shows a progress dialog, owned by the edit site's window, while an add-on duplication task runs.
 * When the dialog loads, the view model's DuplicationTask is wrapped in a background-priority
 * activity and run through the shared ScheduledActivityManager. The dialog closes once both the
 * activity and a minimum display time have finished.
 */
using System;
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Progress dialog of add-on duplicatating progress
    /// </summary>
    partial class DuplicateAddonProgressDialog
    {
        /// <summary>
        /// Minimum display time in milliseconds, passed to Task.Delay.
        /// </summary>
        private const int MinimumShowTime = 500;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="viewModel"></param>
        public DuplicateAddonProgressDialog(DuplicateAddonProgressDialogViewModel viewModel)
        {
            InitializeComponent();
            Owner = viewModel.DocumentEditSite.RootVisual.Window;
            DataContext = viewModel;

            // The work starts on Loaded rather than in the constructor, so the dialog is on screen
            // before the task is run.
            Loaded += DialogLoaded;
        }

        private void DialogLoaded(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as DuplicateAddonProgressDialogViewModel;

            BasicAsyncFuncActivity taskDuplicateActivity = 
                new BasicAsyncFuncActivity(
                    default(ActivityResourceAffinities),
                    AsyncTaskPriority.BackgroundUpdate, 
                    "DuplicateAddonProgressDialog task",
                    () => true, () => viewModel.DuplicationTask);
            AsyncHelpers.IgnoreAwait(DelayToCloseDialogAsync(viewModel.DocumentEditSite, taskDuplicateActivity));
        }

        private async System.Threading.Tasks.Task DelayToCloseDialogAsync(DocumentEditSite editSite, ScheduledActivity activity)
        {
            try
            {
                var runActivityTask = editSite.Host.GetSharedExportedValue<ScheduledActivityManager>().RunActivityAsync(activity);
                // Wait for the activity and force the dialog open for a minimum length of time despite the activity being completed in less.
                var delayTask = System.Threading.Tasks.Task.Delay(MinimumShowTime);
                await runActivityTask;
                // The delay starts before the activity is awaited, so the two overlap. A 200 ms
                // activity keeps the dialog open about 500 ms in total, while a 2 s activity
                // closes it right after it ends.
                await delayTask;
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Runs after success, cancellation or any other exception, so the dialog is closed
                // in every case.
                Close();
            }
        }
    }
}
