/*
 * Replaces the model's selection with a given set of points and restores the earlier selection on
 * Revert.
 */
using System.Collections.Generic;

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public class SelectionCommand : IEditorCommand
    {
        private IEnumerable<PointInt> oldSelection;
        private IEnumerable<PointInt> newSelection;

        public SelectionCommand(IEnumerable<PointInt> newSelection)
        {
            this.newSelection = newSelection;
        }

        public void Execute(IEditorModel model)
        {
            // The old selection is captured at Execute rather than at construction, so Revert
            // returns to whatever selection was current when the command ran.
            this.oldSelection = model.Selection;
            model.Selection = newSelection;
        }

        public void Revert(IEditorModel model)
        {
            model.Selection = oldSelection;
        }
    }
}
