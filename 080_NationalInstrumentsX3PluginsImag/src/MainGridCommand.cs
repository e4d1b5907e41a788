/*
 * Replaces the model's main grid with a given grid and remembers, at Execute, the grid it replaced
 * so that Revert can put that one back.
 */
namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public class MainGridCommand : IEditorCommand
    {
        private PixelGrid oldGrid;
        private PixelGrid newGrid;

        public MainGridCommand(PixelGrid newMainGrid)
        {
            newGrid = newMainGrid;
        }

        public void Execute(IEditorModel model)
        {
            oldGrid = model.MainGrid;
            model.MainGrid = newGrid;
        }

        public void Revert(IEditorModel model)
        {
            model.MainGrid = oldGrid;
        }
    }
}
