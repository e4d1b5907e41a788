/*
 * Shows a progress dialog while an add-on duplication runs. Once loaded, it runs the view model's
 * DuplicationTask as a scheduled activity and closes when both that activity and a minimum display
 * delay have finished.
 */
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    internal partial class  DuplicateAddonProgressDialog
    {
        /// <summary>
        /// Milliseconds; the dialog stays open at least this long even when duplication finishes
        /// sooner.
        /// </summary>
        private const int MinimumShowTime = 500;

        public DuplicateAddonProgressDialog(DuplicateAddonProgressDialogViewModel viewModel)
        {
            InitializeComponent();
            // Owning the document's window ties the dialog to that window.
            Owner = viewModel.DocumentEditSite.RootVisual.Window;
            DataContext = viewModel;
            Loaded += DialogLoaded;
        }

        private void DialogLoaded(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as DuplicateAddonProgressDialogViewModel;
            // The activity's work delegate hands back the view model's existing DuplicationTask.
            var activity = new BasicAsyncFuncActivity(0, AsyncTaskPriority.ExternalIo, "DuplicateAddonProgressDialog task", () => true,
                () => viewModel.DuplicationTask);
            AsyncHelpers.IgnoreAwait(DelayToCloseDialogAsync(viewModel.DocumentEditSite, activity));
        }

        private async Task DelayToCloseDialogAsync(DocumentEditSite editSite, ScheduledActivity activity)
        {
            try
            {
                var activityTask = editSite.Host.GetSharedExportedValue<ScheduledActivityManager>().RunActivityAsync(activity);
                // The delay starts alongside the activity, so the two waits overlap: a 200 ms
                // duplication still shows the dialog for 500 ms, while an 800 ms one closes it
                // after about 800 ms.
                var delayTask = Task.Delay(MinimumShowTime);

                await activityTask;
                await delayTask;
            }
            finally
            {
                // The finally block closes the dialog even when the activity faults; the exception
                // still leaves the task returned to IgnoreAwait.
                Close();
            }
        }
    }
}
