using QuaneniaSoftware.Text;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Text
{
    /// <summary>
    /// Wraps an Quanenia text change so language services can build edits without Quanenia types.
    /// Each call forwards unchanged, and the edits reach the document only when Apply commits them.
    /// </summary>
    internal sealed class TextCodeTextChange : ITextCodeTextChange
    {
        private readonly ITextChange _quaneniaTextChange;

        public TextCodeTextChange(ITextChange textChange)
        {
            _quaneniaTextChange = textChange;
        }

        public bool Apply()
        {
            return _quaneniaTextChange.Apply();
        }

        public void AppendText(string text)
        {
            _quaneniaTextChange.AppendText(text);
        }

        public void DeleteText(int offset, int deleteLength)
        {
            _quaneniaTextChange.DeleteText(offset, deleteLength);
        }

        public void InsertText(int offset, string text)
        {
            _quaneniaTextChange.InsertText(offset, text);
        }

        public void SetText(string text)
        {
            _quaneniaTextChange.SetText(text);
        }

        public void ReplaceText(int offset, int deleteLength, string text)
        {
            _quaneniaTextChange.ReplaceText(offset, deleteLength, text);
        }
    }
}
