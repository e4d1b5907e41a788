/*
 * Turns an editor hit-test result into a coarse area (text, background, margin or border). Only
 * for hits over a character, it keeps the document offset so the lexical token under it can be
 * looked up on demand. Both token getters share one lookup that fills the id and the text caches
 * together, so whichever getter runs first pays for the scan and the other reads the cache.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.TextCode.Design;

namespace NationalInstruments.Restricted.TextCode.Editor.ContextHelp.Internal
{
    internal class EditorLocation : IEditorLocation
    {
        public EditorLocation(IHitTestResult result)
        {
            switch (result.Type)
            {
                // Only a hit directly over a character counts as text. Spacers, line space and the
                // rest of the text area become background, and None or any unlisted type falls to
                // border.
                case HitTestResultType.ViewTextAreaOverCharacter:
                   _area = EditorArea.Text;
                    break;
                case HitTestResultType.ViewTextAreaOverIntraTextSpacer:
                case HitTestResultType.ViewTextAreaOverLine:
                case HitTestResultType.ViewTextArea:
                    _area = EditorArea.Background;
                    break;
                case HitTestResultType.ViewMargin:
                    _area = EditorArea.Margin;
                    break;
                case HitTestResultType.None:
                default:
                    _area = EditorArea.Border;
                    break;
            }

            // The offset is -1 outside the text area, and the token getters return -1 or empty
            // there before using it.
            _offset = _area == EditorArea.Text ? result.Offset : -1;
            _result = result;
        }

        public EditorArea EditorArea => _area;
        public int EditorOffset => _offset;

        public int GetLexicalTokenId()
        {
            if (EditorArea != EditorArea.Text)
                return -1;

            if (_lexicalTokenId != null)
                return _lexicalTokenId.Value;

            UpdateLexicalToken();
            _lexicalTokenId = _lexicalTokenId ?? -1;
            return _lexicalTokenId.Value;
        }

        public string GetLexicalTokenText()
        {
            if (EditorArea != EditorArea.Text)
                return string.Empty;

            if (_lexicalTokenText != null)
                return _lexicalTokenText;

            UpdateLexicalToken();
            _lexicalTokenText = _lexicalTokenText ?? string.Empty;
            return _lexicalTokenText;
        }

        private void UpdateLexicalToken()
        {
            var reader = _result.GetReader();
            reader.GoToSnapshotStart();
            // The scan starts at the snapshot start. The predicate also accepts null, so the walk
            // stops at the end when no token contains the offset, which leaves id -1 and empty
            // text.
            if (!reader.Token.Contains(EditorOffset))
                reader.GoToNextToken(t => t == null || t.Contains(EditorOffset));
            var token = reader.Token;

            _lexicalTokenId = token?.Id ?? -1;
            _lexicalTokenText = token == null ? string.Empty : reader.TokenText;
         }

        private readonly EditorArea _area;
        private readonly int _offset;
        private readonly IHitTestResult _result;
        private int? _lexicalTokenId;
        private string _lexicalTokenText;
    }
}
