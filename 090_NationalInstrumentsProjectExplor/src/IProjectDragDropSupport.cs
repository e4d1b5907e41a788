/*
 * Drag-drop contract for a project item: CanDrag gates dragging, OnDrag receives the drag data,
 * CanDrop and OnDrop handle incoming data.
 */
using System.Windows;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ProjectExplorer.Modeling;

namespace NationalInstruments.ProjectExplorer
{
    public interface IProjectDragDropSupport
    {
        bool CanDrag();

        void OnDrag(IDataObject dragData);

        bool CanDrop(IDataObject dropItemData);

        void OnDrop(IDataObject dropItemData);
    }
}
