/*
 * Defines how the project explorer treats the system diagram item. Editing starts an unawaited
 * task that logs a start trace event, opens the diagram through an activator built on the host's
 * shared document manager, and then logs a stop event. The item never reports itself as dirty or
 * unsaved, and it refuses delete, remove, rename and duplicate.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted.EventTracing;
using NationalInstruments.Shell;

namespace NationalInstruments.SystemDiagram.Design
{
    internal abstract class SystemDiagramProjectItemInfoService : ProjectItemInfoDefaultService
    {
        #region Public Methods

        /// <summary>
        /// Both arguments are ignored, and the task is not awaited, so this returns before the
        /// diagram is open.
        /// </summary>
        public override void EditDocument(ProjectItemViewModel projectItemViewModel, EditDocumentInfo info)
        {
            this.EditDocumentAsync().IgnoreAwait();
        }

        /// <summary>
        /// Handles the double-click operation on the project explorer item.
        /// </summary>
        private async Task EditDocumentAsync()
        {
            // There is no try/finally, so an exception while opening skips the stop event.
            SystemDesignEventSource.Log.SystemDiagramEditStart();
            // The document manager is looked up from the envoy's host on every edit rather than
            // cached.
            var documentManager = this.AssociatedEnvoy.Host.GetSharedExportedValue<IDocumentManager>();

            var activator = new SystemDiagramActivator(documentManager);
            await activator.OpenExistingOrDefaultAsync();

            SystemDesignEventSource.Log.SystemDiagramEditStop();
        }
        #endregion

        #region Project System Services
        public override double Weight => 0;
        #endregion
        /// <summary>
        /// This returns false, and IsDirty is false too, so the item never shows as unsaved.
        /// </summary>
        public override bool IsMarkedAsUnsaved(ProjectItemViewModel projectItemViewModel)
        { return false; }
        public override bool IsDirty => false;
        /// <summary>
        /// This returns null, the default for string, so no tooltip text is supplied.
        /// </summary>
        public override string GetToolTip(ProjectItemViewModel projectItemViewModel)
        { return default; }
        /// <summary>
        /// These four flags all return false, so the explorer offers no delete, remove, rename or
        /// duplicate.
        /// </summary>
        public override bool CanDelete => false;
        public override bool CanRemoveFromProject => false;
        public override bool CanRename => false;
        public override bool CanDuplicate => false;
    }
}
