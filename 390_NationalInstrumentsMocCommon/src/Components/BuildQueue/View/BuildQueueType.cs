using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using NationalInstruments.MocCommon.Components.BuildQueue.ViewModel;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.Composition;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Components.BuildQueue.View
{
    /// <summary>
    /// Represents the Build Queue tool window type.
    /// </summary>
    [Export(typeof(IToolWindowType))]
    [ExportMetadata("UniqueID", WindowGuidText)]
    [ExportMetadata("HelpId", HelpId)]
    [ExportMetadata("SmallImagePath", BuildQueueSmallImagePath)]
    [ExportMetadata("LargeImagePath", "")]
    [ExportMetadata("DefaultCreationTime", ToolWindowCreationTime.AfterMainWindowShow)]
    [ExportMetadata("DefaultCreationMode", ToolWindowCreationMode.Lazy)]
    [ExportMetadata("DefaultLocation", ToolWindowLocation.Error)]
    [ExportMetadata("AssociatedDocumentType", "")]
    [ExportMetadata("Weight", 0.75)]
    [ExportMetadata("ForceOpenPinned", false)]
    [Name(typeof(BuildQueueStrings))]
    [ExportMetadata("VisibleInApplicationMenu", VisibilityOption.Yes)]
    public class BuildQueueType : ToolWindowType
    {
        private const string HelpId = "NI.ComponentEditor:Build Queue";
        public static readonly string BuildQueueTypeHelpId = HelpId;
        private const string BuildQueueSmallImagePath = "pack://application:,,,/NationalInstruments.MocCommon.Components;component/Resources/Build_16x16.png";
        public const string WindowGuidText = "{F5DB0FA5-6425-4B68-BFC5-E7DADC0FB2B8}";
        public static readonly Guid Guid = new Guid(WindowGuidText);

        /// <summary>
        /// Shows the build in the build queue and give it its own user interface.
        /// </summary>
        /// <param name="buildQueueJobId">The build queue job ID.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The document edit site which displays the tool window.</param>
        public static void ShowInQueue(BuildQueueJobId buildQueueJobId, ICompositionHost host, DocumentEditSite site)
        {
            // The tool window is shown and a job selected on the UI thread. The call returns
            // without waiting, and errors from the UI activity are not seen by the caller.
            var activityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
            AsyncHelpers.IgnoreAwait(
                activityManager.RunUIActivityIfNecessaryAsync(
                    "Show build queue progress in tool window", () =>
            {
                // Show the build queue tool window
                var toolWindow = 
                    site.ShowToolWindow(Guid, true);
                (toolWindow.DataContext as BuildQueueViewModel)?.SelectJob(buildQueueJobId);
            }));
        }

        /// <summary>
        /// Clears the specified job from the queue.
        /// </summary>
        /// <param name="buildQueueJobId">The build queue job ID.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The document edit site which displays the tool window.</param>
        public static void ClearJob(BuildQueueJobId buildQueueJobId, ICompositionHost host, DocumentEditSite site)
        {
            host.BeginInvokeIfNecessary(() =>
            {
                // Delete the item in the build queue window
                var toolWindow = site.ShowToolWindow(Guid, false);
                (toolWindow.DataContext as BuildQueueViewModel)?.ClearJob(buildQueueJobId);
            }, nameof(ClearJob));
        }

        /// <summary>
        /// Retries the specified job from the queue.
        /// </summary>
        /// <param name="buildQueueJobId">The build queue job ID to retry.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The document edit site which displays the tool window.</param>
        public static void RetryJob(BuildQueueJobId buildQueueJobId, ICompositionHost host, DocumentEditSite site)
        {
            host.BeginInvokeIfNecessary(() =>
            {
                // Retry the item in the build queue window
                var toolWindow = site.ShowToolWindow(Guid, false);
                (toolWindow.DataContext as BuildQueueViewModel)?.RetryJob(buildQueueJobId);
            }, nameof(RetryJob));
        }

        /// <inheritdoc />
        public override IToolWindowViewModel CreateToolWindow(ToolWindowEditSite editSite)
        {
            // EditSite is set before Initialize runs, so that initialization can use the site.
            var viewModel = new BuildQueueViewModel {EditSite = editSite};
            viewModel.Initialize(Host);
            return viewModel;
        }
    }
}
