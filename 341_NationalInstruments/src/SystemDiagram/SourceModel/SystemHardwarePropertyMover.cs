using NationalInstruments.DynamicProperties;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class SystemHardwarePropertyMover : IMoveSystemDesignerProperties
    {
        /// <inheritdoc />
        public void CopySystemDiagramProperties(ISystemDocumentContent[] newContentSet, ISystemDocumentContent[] removedContentSet, bool copyBounds)
        {
            // Content is paired by position, so the new set must be at least as long as the
            // removed set or indexing throws; pairs that are not both SystemHardware are skipped.
            int newContentIndex = 0;
            foreach (var removedContent in removedContentSet)
            {
                var newContent = newContentSet[newContentIndex++];

                if (removedContent is SystemHardware removedSystemHardware && newContent is SystemHardware newSystemHardware)
                {
                    CopyOverNodeAttributes(removedSystemHardware, newSystemHardware, copyBounds);
                    CopyOverStructureAttributes(removedSystemHardware, newSystemHardware);

                    // Keep this last so that the default SubLabel doesn't interrupt the copy process
                    newSystemHardware.SubLabel = removedSystemHardware.SubLabel;
                }
            }
        }

        private void CopyOverNodeAttributes(SystemHardware removedContent, SystemHardware newContent, bool copyBounds)
        {
            if (copyBounds)
            {
                // The layout manager is told about the new bounds, because it would otherwise keep
                // its old layout.
                newContent.Bounds = removedContent.Bounds;
                if (newContent.LayoutManager != null)
                {
                    // Because we are setting the layout manager's visuals before the view is fully loaded,
                    // the layout mananger won't be aware that it's bounds have changed. So, we manually
                    // tell the layout manager that a change has happened and that it needs to create a layout
                    // on the next pass.
                    newContent.LayoutManager.OnBoundsChanged();
                }
            }
        }
        
        private void CopyOverStructureAttributes(SystemDiagramStructure removedContent, SystemDiagramStructure newContent)
        {
            newContent.CopySystemDiagramFacades(removedContent);
            // The view facade is assigned after the facades are copied, so this assignment is the
            // value that stays.
            newContent.ViewFacade = removedContent.ViewFacade;
        }
    }
}
