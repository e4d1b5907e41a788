/*
 * Represents one token in a snapshot, carrying its id and lexical state alongside the offsets and
 * positions held by the base token; its text is read from the snapshot only when first requested
 * and then kept.
 */
namespace NationalInstruments.Restricted.TextCode.Text
{
    internal class TextCodeToken : QuaneniaSoftware.Text.Lexing.Implementation.TokenBase, NationalInstruments.TextCode.Text.ITextCodeToken
    {
        readonly int _id;
        readonly QuaneniaSoftware.Text.ITextSnapshot _snapshot;
        readonly NationalInstruments.TextCode.Text.ITextCodeLexicalState _state;
        string _tokenText;

        /// <summary>
        /// The base class receives a length computed as end offset minus start offset, e.g. offsets
        /// 4 and 9 give length 5.
        /// </summary>
        public TextCodeToken(int startOffset, int endOffset, QuaneniaSoftware.Text.TextPosition startPosition,
            QuaneniaSoftware.Text.TextPosition endPosition, QuaneniaSoftware.Text.ITextSnapshot snapshot,
            int id, NationalInstruments.TextCode.Text.ITextCodeLexicalState state)
            : base(startOffset, endOffset - startOffset, startPosition, endPosition)
        {
            _id = id;
            _state = state;
            _snapshot = snapshot;
        }

        public override int Id
        {
            get { return _id; }
        }
        
        public override int LexicalStateId
        {
            // Delegates to the stored lexical state, which must be non-null for this to work.
            get { return LexicalState.LexicalStateId; }
        }

        public NationalInstruments.TextCode.Text.ITextCodeLexicalState LexicalState
        {
            get { return _state; }
        }
        public string TokenText
        {
            // The first read fetches the substring from the snapshot and caches it for later
            // reads.
            get { return _tokenText ?? (_tokenText = _snapshot.GetSubstring(StartOffset, Length)); }
        }
    }
}
