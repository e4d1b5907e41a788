namespace NationalInstruments.TextCode.Design
{
    /// <summary>
    /// Marks the view model of a text-code document; an editor view keeps it in its properties under this type
    /// (TextCodeNodeDocumentViewModel stores it, EditorViewHelpers reads it back).
    /// </summary>
    public interface ITextCodeDocumentViewModel
    {
    }
}
