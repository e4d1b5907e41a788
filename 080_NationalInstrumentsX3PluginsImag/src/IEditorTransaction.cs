/*
 * Declares a transaction with Begin and Commit steps, both given the editor model.
 */
namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public interface IEditorTransaction
    {
        void Begin(IEditorModel model);

        void Commit(IEditorModel model);
    }
}
