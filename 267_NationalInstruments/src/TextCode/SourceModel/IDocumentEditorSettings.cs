namespace NationalInstruments.TextCode.SourceModel
{
    /// <summary>
    /// Marks an object that holds a text-code document's editor settings (the definition, its document view model
    /// and its edit control implement it; nothing reads a member through it).
    /// </summary>
    public interface IDocumentEditorSettings
    {
    }
}
