/*
 * Adapts a QuaneniaSoftware text buffer reader to the ITextCodeBufferReader interface, forwarding
 * most calls unchanged. The snapshot constructor records the last visible offset and starts a
 * merged reader at a given offset. The constructor that wraps an existing reader leaves that
 * offset unknown. A few members add logic of their own: reading the whole buffer without net
 * movement, peeking several characters backward, and reading one line.
 */
namespace NationalInstruments.Restricted.TextCode.Text
{
    internal sealed class TextCodeBufferReader : NationalInstruments.TextCode.Text.ITextCodeBufferReader
    {
        readonly QuaneniaSoftware.Text.ITextBufferReader _quaneniaReader;
        /// <summary>
        /// Set only by the snapshot constructor, as snapshot length minus one; for an empty
        /// snapshot it is -1, so offset 0 already counts as past it.
        /// </summary>
        readonly int _lastVisibleOffset;
        readonly bool _lastVisibleOffsetIsKnown;

        public TextCodeBufferReader(QuaneniaSoftware.Text.ITextSnapshot snapshot, int offset)
        {
            _lastVisibleOffset = snapshot.Length - 1;
            _lastVisibleOffsetIsKnown = true;
            _quaneniaReader = snapshot.GetMergedBufferReader();
            _quaneniaReader.Offset = offset;
        }

        /// <summary>
        /// Leaves _lastVisibleOffsetIsKnown false, so LastVisibleOffset and IsPastLastVisibleOffset
        /// throw on readers made here.
        /// </summary>
        public TextCodeBufferReader(QuaneniaSoftware.Text.ITextBufferReader reader)
        {
            _quaneniaReader = reader;
        }

        public bool HasStackEntries
        {
            get { return _quaneniaReader.HasStackEntries; }
        }

        public bool IsAtEnd
        {
            get { return _quaneniaReader.IsAtEnd; }
        }

        public bool IsAtStart
        {
            get { return _quaneniaReader.IsAtStart; }
        }

        public bool IsWhiteSpaceOnlyAfterOnLine
        {
            get { return _quaneniaReader.IsWhitespaceOnlyAfterOnLine; }
        }

        public bool IsWhiteSpaceOnlyBeforeOnLine
        {
            get { return _quaneniaReader.IsWhitespaceOnlyBeforeOnLine; }
        }

        public int Length
        {
            get { return _quaneniaReader.Length; }
        }

        public int Offset
        {
            get { return _quaneniaReader.Offset; }
            set { _quaneniaReader.Offset = value; }
        }

        public int OffsetDelta
        {
            get { return _quaneniaReader.OffsetDelta; }
        }

        /// <summary>
        /// An empty underlying position maps to TextPosition.Invalid; otherwise its line and
        /// character are copied.
        /// </summary>
        public NationalInstruments.Core.TextPosition TextPosition
        {
            get
            {
                if (_quaneniaReader.Position.IsEmpty)
                {
                    return NationalInstruments.Core.TextPosition.Invalid;
                }

                return new NationalInstruments.Core.TextPosition(_quaneniaReader.Position.Line, _quaneniaReader.Position.Character);
            }
        }

        public int LastVisibleOffset
        {
            get 
            {
                if (!_lastVisibleOffsetIsKnown)
                {
                    throw new System.InvalidOperationException("The last visible offset position is not known");
                }

                return _lastVisibleOffset;
            }
        }

        public bool IsPastLastVisibleOffset
        {
            get 
            {
                // Goes through LastVisibleOffset, so it throws InvalidOperationException when that
                // offset is unknown; with a snapshot of length 5 the last visible offset is 4, so
                // this is true from offset 5 on.
                return Offset > LastVisibleOffset;
            }
        }

        internal QuaneniaSoftware.Text.ITextBufferReader QuaneniaReader
        {
            get { return _quaneniaReader; }
        }

        /// <summary>
        /// Remembers the current offset, rewinds to the start, reads from there, then restores the
        /// offset so callers see no movement. The length passed is the reader's Length plus the
        /// absolute value of the offset reached after rewinding.
        /// </summary>
        public string GetFullBufferText()
        {
            var startOffset = _quaneniaReader.Offset;
            MoveToBeginning();
            var offset = System.Math.Abs(_quaneniaReader.Offset);
            var text = _quaneniaReader.GetSubstring(_quaneniaReader.Offset, _quaneniaReader.Length + offset);
            _quaneniaReader.Offset = startOffset;
            return text;
        }

        /// <summary>
        /// Steps back one character at a time until the underlying reader reports it is at its
        /// start.
        /// </summary>
        public void MoveToBeginning()
        {
            while (!_quaneniaReader.IsAtStart)
            {
                _quaneniaReader.ReadReverse();
            }
        }

        public System.IO.TextReader AsTextReader()
        {
            return _quaneniaReader.AsTextReader();
        }

        public string GetSubstring(int offset, int length)
        {
            return _quaneniaReader.GetSubstring(offset, length);
        }

        public char Peek(int count)
        {
            return _quaneniaReader.Peek(count);
        }

        public char Peek()
        {
            return _quaneniaReader.Peek();
        }

        public char PeekReverse()
        {
            return _quaneniaReader.PeekReverse();
        }

        /// <summary>
        /// A count of 1 is the plain PeekReverse. Larger counts push the position, step back count
        /// - 1 characters and read one more, then pop in finally so the position is unchanged even
        /// if reading throws. For example, count 3 steps back twice and returns the third character
        /// before the offset.
        /// </summary>
        public char PeekReverse(int count)
        {
            if (count <= 0)
            {
                throw new System.ArgumentOutOfRangeException("count", "must be greater than 0");
            }

            if (count == 1)
            {
                return PeekReverse();
            }

            try
            {
                _quaneniaReader.Push();
                for (int i = 0;
                     i < count - 1 && _quaneniaReader.Offset != 1; // not the zeroeth offset (gets us out before reading invalid character)
                    i++)
                {
                    _quaneniaReader.ReadReverse();
                }
                return _quaneniaReader.ReadReverse();
            }
            finally
            {
                _quaneniaReader.Pop();
            }
        }

        public bool Pop()
        {
            return _quaneniaReader.Pop();
        }

        public bool PopAll()
        {
            return _quaneniaReader.PopAll();
        }

        public void Push()
        {
            _quaneniaReader.Push();
        }

        public char Read()
        {
            return _quaneniaReader.Read();
        }

        public char ReadReverse()
        {
            return _quaneniaReader.ReadReverse();
        }

        public bool ReadReverseThrough(char character, int minOffset)
        {
            return _quaneniaReader.ReadReverseThrough(character, minOffset);
        }

        public bool ReadReverseThrough(char character)
        {
            return _quaneniaReader.ReadReverseThrough(character);
        }

        public bool ReadThrough(char character, int maxOffset)
        {
            return _quaneniaReader.ReadThrough(character, maxOffset);
        }

        public bool ReadThrough(char character)
        {
            return _quaneniaReader.ReadThrough(character);
        }

        /// <summary>
        /// Reads until a '\n' or a '\0' character; the newline is consumed but not included, and
        /// any '\r' before it stays in the result.
        /// </summary>
        public string ReadLine()
        {
            char ch;
            var builder = new System.Text.StringBuilder();
            while ((ch = _quaneniaReader.Read()) > char.MinValue && ch != '\n') builder.Append(ch);
            return builder.ToString();
        }
    }
}
