/*
 * Adapts a QuaneniaSoftware snapshot reader to the ITextCodeTokenReader interface. Movement and
 * character reads are forwarded unchanged. Every token returned passes through
 * CreateTextCodeToken, which hands back TextCodeToken instances as they are and wraps any others.
 * On top of this it adds predicate-driven token scans forward and backward, and it clamps offsets
 * set beyond the end.
 */
namespace NationalInstruments.Restricted.TextCode.Text
{
    internal sealed class TextCodeTokenReader : NationalInstruments.TextCode.Text.ITextCodeTokenReader
    {
        readonly QuaneniaSoftware.Text.ITextSnapshotReader _quaneniaReader;

        public TextCodeTokenReader(QuaneniaSoftware.Text.ITextSnapshotReader reader)
        {
            _quaneniaReader = reader;
        }

        public NationalInstruments.TextCode.Text.ITextCodeBufferReader BufferReader
        {
            // Each read makes a new buffer reader over the same snapshot at the current offset, so
            // moving it does not move this reader; because it is built from the snapshot, its last
            // visible offset is known.
            get { return new TextCodeBufferReader(_quaneniaReader.Snapshot, Offset); }
        }

        public bool IsAtSnapshotEnd
        {
            get { return _quaneniaReader.IsAtSnapshotEnd; }
        }

        public bool IsAtSnapshotStart
        {
            get { return _quaneniaReader.IsAtSnapshotStart; }
        }

        public bool IsAtTokenStart
        {
            get { return _quaneniaReader.IsAtTokenStart; }
        }

        public int Length
        {
            get { return _quaneniaReader.Length; }
        }

        public int Offset
        {
            get { return _quaneniaReader.Offset; }
            set
            {
                // Offsets beyond Length are clamped to Length, e.g. setting 50 on a 40-character
                // text puts the reader at 40; values at or below Length pass through unchanged.
                if (value > _quaneniaReader.Length)
                {
                    _quaneniaReader.Offset = _quaneniaReader.Length;
                }
                else
                {
                    _quaneniaReader.Offset = value;
                }
            }
        }

        public NationalInstruments.TextCode.Text.ITextCodeToken Token
        {
            get { return CreateTextCodeToken(_quaneniaReader.Token); }
        }

        public string TokenText
        {
            get { return _quaneniaReader.TokenText; }
        }

        internal QuaneniaSoftware.Text.ITextSnapshot Snapshot
        {
            get { return _quaneniaReader.Snapshot; }
        }

        public void GoToCurrentSnapshotLineEnd()
        {
            _quaneniaReader.GoToCurrentSnapshotLineEnd();
        }

        public void GoToCurrentSnapshotLineStart()
        {
            _quaneniaReader.GoToCurrentSnapshotLineStart();
        }

        public void GoToCurrentTokenStart()
        {
            _quaneniaReader.GoToCurrentTokenStart();
        }

        public bool GoToCurrentWordEnd()
        {
            return _quaneniaReader.GoToCurrentWordEnd();
        }

        public bool GoToCurrentWordStart()
        {
            return _quaneniaReader.GoToCurrentWordStart();
        }

        public bool GoToNextMatchingTokenById(int startTokenId, int endTokenId)
        {
            return _quaneniaReader.GoToNextMatchingTokenById(startTokenId, endTokenId);
        }

        public void GoToNextSnapshotLineStart()
        {
            _quaneniaReader.GoToNextSnapshotLineStart();
        }

        public bool GoToNextToken()
        {
            return _quaneniaReader.GoToNextToken();
        }

        public bool GoToNextTokenWithId(int id)
        {
            return _quaneniaReader.GoToNextTokenWithId(id);
        }

        public bool GoToPreviousMatchingTokenById(int endTokenId, int startTokenId)
        {
            return _quaneniaReader.GoToPreviousMatchingTokenById(endTokenId, startTokenId);
        }

        public bool GoToPreviousToken()
        {
            return _quaneniaReader.GoToPreviousToken();
        }

        public void GoToSnapshotEnd()
        {
            _quaneniaReader.GoToSnapshotEnd();
        }

        public void GoToSnapshotStart()
        {
            _quaneniaReader.GoToSnapshotStart();
        }

        public void MoveOffset(int delta)
        {
            _quaneniaReader.SeekCharacter(delta);
        }

        public char PeekCharacter()
        {
            return _quaneniaReader.PeekCharacter();
        }

        public char PeekCharacterReverse()
        {
            return _quaneniaReader.PeekCharacterReverse();
        }

        public string PeekText(int maxCharCount)
        {
            return _quaneniaReader.PeekText(maxCharCount);
        }

        public NationalInstruments.TextCode.Text.ITextCodeToken PeekToken()
        {
            return CreateTextCodeToken(_quaneniaReader.PeekToken());
        }

        public NationalInstruments.TextCode.Text.ITextCodeToken PeekTokenReverse()
        {
            return CreateTextCodeToken(_quaneniaReader.PeekTokenReverse());
        }

        public char ReadCharacter()
        {
            return _quaneniaReader.ReadCharacter();
        }

        public char ReadCharacterReverse()
        {
            return _quaneniaReader.ReadCharacterReverse();
        }

        public NationalInstruments.TextCode.Text.ITextCodeToken ReadToken()
        {
            return CreateTextCodeToken(_quaneniaReader.ReadToken());
        }

        public NationalInstruments.TextCode.Text.ITextCodeToken ReadTokenReverse()
        {
            return CreateTextCodeToken(_quaneniaReader.ReadTokenReverse());
        }

        /// <summary>
        /// Returns false at once if the reader is already at the end. Otherwise it reads tokens
        /// while the test holds. When a token fails, it is read back so the reader sits just before
        /// it, and the result is true. If the end is reached with every token passing, the result
        /// is false and the reader stays at the end. For example, with tokens A, B, C and the test
        /// true only for A, the reader ends before B and the result is true.
        /// </summary>
        public bool ReadUntilFalse(System.Predicate<NationalInstruments.TextCode.Text.ITextCodeToken> test)
        {
            if (IsAtSnapshotEnd)
            {
                return false;
            }

            bool retval;
            do
            {
                var token = ReadToken();
                retval = test(token);
            }
            while (!IsAtSnapshotEnd & retval);

            if (!retval)
            {
                ReadTokenReverse();
            }

            return !retval;
        }

        public bool ReadUntilTrue(System.Predicate<NationalInstruments.TextCode.Text.ITextCodeToken> test)
        {
            // Negates the test, so the scan stops before the first token that satisfies it.
            return ReadUntilFalse(t => !test(t));
        }

        /// <summary>
        /// Mirrors ReadUntilFalse in reverse, but the failing token is not read back, so it stays
        /// consumed; e.g. reading back over C, B, A with the test false for B returns true with B
        /// already read.
        /// </summary>
        public bool ReadReverseUntilFalse(System.Predicate<NationalInstruments.TextCode.Text.ITextCodeToken> test)
        {
            if (IsAtSnapshotStart)
            {
                return false;
            }

            bool retval;
            do
            {
                var token = ReadTokenReverse();
                retval = test(token);
            }
            while (!IsAtSnapshotStart & retval);

            return !retval;
        }

        public bool ReadReverseUntilTrue(System.Predicate<NationalInstruments.TextCode.Text.ITextCodeToken> test)
        {
            return ReadReverseUntilFalse(t => !test(t));
        }

        /// <summary>
        /// A TextCodeToken is returned as is and null stays null; any other token is copied into a
        /// new TextCodeToken tied to this reader's snapshot, with a lexical state that holds only
        /// its state id and no name.
        /// </summary>
        NationalInstruments.TextCode.Text.ITextCodeToken CreateTextCodeToken(QuaneniaSoftware.Text.Lexing.IToken quaneniaToken)
        {
            if (!Equals(quaneniaToken as TextCodeToken, null))
            {
                return quaneniaToken as TextCodeToken;
            }
            else if (Equals(quaneniaToken, null))
            {
                return null;
            }
            var lexicalState = new NationalInstruments.TextCode.Text.TextCodeLexicalState(quaneniaToken.LexicalStateId, null);
            var tctoken = new TextCodeToken(quaneniaToken.StartOffset, quaneniaToken.EndOffset, 
                quaneniaToken.StartPosition, quaneniaToken.EndPosition, _quaneniaReader.Snapshot, quaneniaToken.Id, lexicalState);
            return tctoken;
        }
    }
}
