using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.Localization;
using NationalInstruments.Shell;
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Build queue window.
    /// </summary>
    [Export(typeof(IToolWindowType))]
    [ExportMetadata("UniqueID", WindowGuidText)]
    [ExportMetadata("SmallImagePath", "Resources/Build_16x16.png")]
    [ExportMetadata("LargeImagePath", "")]
    [ExportMetadata("DefaultCreationTime", ToolWindowCreationTime.OnDemand)]
    [ExportMetadata("DefaultCreationMode", ToolWindowCreationMode.Pinned)]
    [ExportMetadata("DefaultLocation", ToolWindowLocation.BottomCenter)]
    [ExportMetadata("AssociatedDocumentType", "")]
    [ExportMetadata("Weight", 0.75)]
    [ExportMetadata("ForceOpenPinned", true)]
    [Name(typeof(BuildQueueStrings))]
    [ExportMetadata("VisibleInApplicationMenu", VisibilityOption.Visible)]
    public class BuildQueueType : ToolWindowType
    {
        /// <summary>
        /// Guid for build queue global tool window (instance).
        /// </summary>
        public const string WindowGuidText = "{F5DB0FA5-6425-4B68-BFC5-E7DADC0FB2B8}";
        /// <summary>
        /// Guid for build queue global tool window (type).
        /// </summary>
        public static readonly Guid Guid = new Guid(WindowGuidText);

        /// <summary>
        /// Selects an item in the build queue.
        /// </summary>
        /// <param name="buildQueueJobId">The ID of the build queue's job.</param>
        /// <param name="host">Host used to marshal.</param>
        /// <param name="site">Site used to locate the build queue window.</param>
        public static void ShowInQueue(BuildQueueJobId buildQueueJobId, ICompositionHost host, DocumentEditSite site)
        {
            // The window is created and selected on the host's thread; the call may return before
            // that happens.
            host.BeginInvokeIfNecessary(() =>
            {
                // Passing true brings the window forward so the selected job is visible; ClearJob
                // and RetryJob pass false.
                var window = site.ShowToolWindow(BuildQueueType.Guid, true);
                (window.DataContext as BuildQueueViewModel)?.SelectJob(buildQueueJobId);
            }, nameof(ShowInQueue));
        }

        /// <summary>
        /// Clears an item in the build queue.
        /// </summary>
        /// <param name="buildQueueJobId">The ID of the build queue's job.</param>
        /// <param name="host">Host used to marshal.</param>
        /// <param name="site">Site used to locate the build queue window.</param>
        public static void ClearJob(BuildQueueJobId buildQueueJobId, ICompositionHost host, DocumentEditSite site)
        {
            host.BeginInvokeIfNecessary(() =>
            {
                // Opens the window without bringing it forward; clearing still needs its view
                // model, which exists only once the window is created.
                var window = site.ShowToolWindow(BuildQueueType.Guid, false);
                (window.DataContext as BuildQueueViewModel)?.ClearJob(buildQueueJobId);
            }, nameof(ClearJob));
        }

        /// <summary>
        /// Retry a job.
        /// </summary>
        /// <param name="buildQueueJobId">The ID of the build queue's job.</param>
        /// <param name="host">Host used to marshal.</param>
        /// <param name="site">Site used to locate the build queue window.</param>
        public static void RetryJob(BuildQueueJobId buildQueueJobId, ICompositionHost host, DocumentEditSite site)
        {
            host.BeginInvokeIfNecessary(() =>
            {
                // Retry goes through the window's view model, so it also creates the window if it
                // has not been opened yet.
                var window = site.ShowToolWindow(BuildQueueType.Guid, false);
                (window.DataContext as BuildQueueViewModel)?.RetryJob(buildQueueJobId);
            }, nameof(RetryJob));
        }

        /// <summary>
        /// Creates the tool window based build queue tool window.
        /// </summary>
        public override IToolWindowViewModel CreateToolWindow(ToolWindowEditSite editSite)
        {
            var viewModel = new BuildQueueViewModel()
            {
                EditSite = editSite
            };
            // The view model is initialized with the host only after EditSite is assigned, so
            // Initialize can rely on the site.
            viewModel.Initialize(Host);
            return viewModel;
        }
    }
}
