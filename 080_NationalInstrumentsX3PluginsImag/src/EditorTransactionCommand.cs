/*
 * Records the model's grid and selection before and after an edit made outside this command, so
 * the whole edit can be undone and redone as one command.
 */
using System.Collections.Generic;

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public class EditorTransactionCommand : IEditorTransaction, IEditorCommand
    {
        private PixelGrid oldGrid;
        private PixelGrid newGrid;

        private IEnumerable<PointInt> oldSelection;
        private IEnumerable<PointInt> newSelection;

        public void Execute(IEditorModel model)
        {
            model.MainGrid = newGrid;
            model.Selection = newSelection;
        }

        public void Revert(IEditorModel model)
        {
            model.MainGrid = oldGrid;
            model.Selection = oldSelection;
        }

        /// <summary>
        /// Call this before the edit and Commit after it; Commit captures the result that Execute
        /// reapplies.
        /// </summary>
        public void Begin(IEditorModel model)
        {
            oldGrid = model.MainGrid;
            oldSelection = model.Selection;
        }

        public void Commit(IEditorModel model)
        {
            newGrid = model.MainGrid;
            newSelection = model.Selection;
        }
    }
}
