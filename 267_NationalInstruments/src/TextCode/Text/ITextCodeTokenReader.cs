/*
 * Declares a cursor over a document snapshot's text, with a settable Offset, a current Token and
 * its text, and a BufferReader. Moves go by character offset, word, token, line and to the
 * snapshot's start or end. Peek and Read members come in forward and reverse pairs for characters
 * and tokens, and PeekText takes a maximum character count.
 */
using System;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Reads the tokens of a document's snapshot (written new: declared nowhere in the tree; its members are those
    /// its implementation, TextCodeTokenReader, provides and the parsers, providers and finders call).
    /// </summary>
    public interface ITextCodeTokenReader
    {
        ITextCodeBufferReader BufferReader { get; }

        bool IsAtSnapshotEnd { get; }

        bool IsAtSnapshotStart { get; }

        bool IsAtTokenStart { get; }

        int Length { get; }

        int Offset { get; set; }

        ITextCodeToken Token { get; }

        string TokenText { get; }

        void GoToCurrentSnapshotLineEnd();

        void GoToCurrentSnapshotLineStart();

        void GoToCurrentTokenStart();

        bool GoToCurrentWordEnd();

        bool GoToCurrentWordStart();

        /// <summary>
        /// Takes the opening token id first, while GoToPreviousMatchingTokenById takes the closing
        /// id first.
        /// </summary>
        bool GoToNextMatchingTokenById(int startTokenId, int endTokenId);

        void GoToNextSnapshotLineStart();

        bool GoToNextToken();

        bool GoToNextTokenWithId(int id);

        bool GoToPreviousMatchingTokenById(int endTokenId, int startTokenId);

        bool GoToPreviousToken();

        void GoToSnapshotEnd();

        void GoToSnapshotStart();

        void MoveOffset(int delta);

        char PeekCharacter();

        char PeekCharacterReverse();

        string PeekText(int maxCharCount);

        ITextCodeToken PeekToken();

        ITextCodeToken PeekTokenReverse();

        char ReadCharacter();

        char ReadCharacterReverse();

        ITextCodeToken ReadToken();

        ITextCodeToken ReadTokenReverse();

        /// <summary>
        /// The four ReadUntil members take the same token predicate and differ only by direction
        /// and by whether a true or a false result ends them.
        /// </summary>
        bool ReadUntilFalse(Predicate<ITextCodeToken> test);

        bool ReadUntilTrue(Predicate<ITextCodeToken> test);

        bool ReadReverseUntilFalse(Predicate<ITextCodeToken> test);

        bool ReadReverseUntilTrue(Predicate<ITextCodeToken> test);
    }
}
