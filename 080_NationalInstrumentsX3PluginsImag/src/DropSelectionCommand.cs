/*
 * Turns each selected pixel on in the main grid and then clears the selection; Revert puts back
 * the saved selection and the saved grid.
 */
using System.Collections.Generic;

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public class DropSelectionCommand : IEditorCommand
    {
        private IEnumerable<PointInt> oldSelection;
        private PixelGrid oldGrid;

        public void Execute(IEditorModel model)
        {
            oldSelection = model.Selection;
            // A clone is kept because the loop below edits this same grid object in place.
            oldGrid = model.MainGrid.Clone();
            using (model.MainGrid.Suspend())
            {
                foreach (var p in model.Selection)
                {
                    model.MainGrid[p] = PixelState.On;
                }
            }
            model.Selection = null;
        }

        public void Revert(IEditorModel model)
        {
            model.Selection = oldSelection;
            model.MainGrid = oldGrid;
        }
    }
}
