/*
 * Shows a progress dialog, owned by the document window, while the view model's duplication task
 * runs, and keeps it open for at least MinimumShowTime milliseconds. On load, the task is wrapped
 * in a scheduled activity that the host's ScheduledActivityManager runs alongside a delay, and the
 * dialog closes once both have finished or the run is canceled.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.PackageManagement;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// Interaction logic for DuplicateAddonProgressDialog.xaml
    /// </summary>
    internal partial class DuplicateAddonProgressDialog
    {
        /// <summary>
        /// Milliseconds passed to Task.Delay, so a task that finishes quickly still leaves the
        /// dialog visible for half a second.
        /// </summary>
        private const int MinimumShowTime = 500;

        public DuplicateAddonProgressDialog(DuplicateAddonProgressDialogViewModel viewModel)
        {
            InitializeComponent();
            Owner = viewModel.DocumentEditSite.RootVisual.Window;
            DataContext = viewModel;
            Loaded += DialogLoaded;
        }

        private void DialogLoaded(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as DuplicateAddonProgressDialogViewModel;
            // Wraps the view model's duplication task in an activity for the scheduled activity
            // manager.
            var basicTask = new BasicAsyncFuncActivity(ActivityResourceAffinities.None, AsyncTaskPriority.Normal, "DuplicateAddonProgressDialog task", () => true, () => viewModel.DuplicationTask);
            DelayToCloseDialogAsync(viewModel.DocumentEditSite, basicTask).IgnoreAwait();
        }

        private async Task DelayToCloseDialogAsync(DocumentEditSite editSite, ScheduledActivity activity)
        {
            try
            {
                var getResult = editSite.Host.GetSharedExportedValue<ScheduledActivityManager>().RunActivityAsync(activity);
                // The delay starts alongside the activity, so the wait lasts as long as the slower
                // of the two: a 200 ms task keeps the dialog open for 500 ms, while a 2 s task
                // closes it after about 2 s.
                var delayTask = Task.Delay(MinimumShowTime);
                await getResult;
                await delayTask;
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Close runs whether the activity finishes, is canceled or throws.
                Close();
            }
        }
    }
}
