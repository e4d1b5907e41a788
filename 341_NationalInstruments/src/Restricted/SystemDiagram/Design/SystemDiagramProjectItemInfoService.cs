/*
 * Base for project-tree items that stand for the system diagram. Opening one ignores the passed
 * EditDocumentInfo and uses SystemDiagramActivator, which is built from the host's shared document
 * manager, to open or activate the diagram. The item never reports unsaved changes, has no
 * tooltip, and cannot be deleted, removed, renamed or duplicated.
 */
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal abstract class SystemDiagramProjectItemInfoService : ProjectItemInfoDefaultService
    {
        public override void EditDocument(EditDocumentInfo info)
        {
            var activator = new SystemDiagramActivator(AssociatedEnvoy.Host.GetSharedExportedValue<IDocumentManager>());
            // The returned task is discarded, so EditDocument returns before the document has
            // finished opening, and any failure in that task does not reach the caller.
            activator.OpenExistingOrDefaultAsync();
        }

        public override double Weight
        {
            get
            {
                //When used with these envoy service factories, these project item infos will have the highest priorities.
                return 0;
            }
        }

        public override bool IsDirty
        {
            get
            {
                // Always false, so project saves never treat this item as needing a save.
                return false;
            }
        }

        public override bool MarkAsUnsaved
        {
            get
            {
                return false;
            }
        }

        public override string ToolTip
        {
            get
            {
                return null;
            }
        }

        public override bool CanDelete
        {
            get
            {
                return false;
            }
        }

        public override bool CanRemoveFromProject
        {
            get
            {
                return false;
            }
        }

        public override bool CanRename
        {
            get
            {
                return false;
            }
        }

        public override bool CanDuplicate
        {
            get
            {
                return false;
            }
        }
    }
}
