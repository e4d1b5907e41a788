/*
 * Declares a single entry point that runs an IEditorCommand.
 */
namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public interface ICommandManager
    {
        void Invoke(IEditorCommand command);
    }
}
