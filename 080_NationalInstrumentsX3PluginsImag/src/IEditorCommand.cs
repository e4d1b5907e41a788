/*
 * Declares an editor command with paired Execute and Revert steps, each acting on an IEditorModel.
 */
namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public interface IEditorCommand
    {
        void Execute(IEditorModel model);

        void Revert(IEditorModel model);
    }
}
