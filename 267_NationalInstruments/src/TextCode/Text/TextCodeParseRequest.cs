using QuaneniaSoftware.Text;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.TextCode.Text;
using TextPosition = NationalInstruments.Core.TextPosition;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Base class for parse requests.
    /// </summary>
    public class TextCodeParseRequest : ITextCodeParseRequest
    {
        private readonly ITextCodeTokenReader _tokenReader;
        private readonly ITextCodeSemanticAnalysis _parseElement;
        private string _fullDocumentText;
        private readonly int _lastVisibleOffset;
        private readonly ITextSnapshot _snapshot;
        private readonly NationalInstruments.Compiler.CompileCancellationToken _token;

        /// <summary>
        /// Creates an TextCodeParseRequest.  Initializes many of the common members required for
        /// parse requests.
        /// </summary>
        /// <param name="cancellationToken">This can be passed null, and internally it creates a dummy cancellation token.</param>
        /// <param name="reader">Implements ITextCodeTokenReader, <see cref="ITextCodeTokenReader"/>.</param>
        /// <param name="parseElement">Implements ITextCodeSemanticAnalysis, <see cref="ITextCodeSemanticAnalysis"/></param>
        public TextCodeParseRequest(ITextCodeTokenReader reader, ITextCodeSemanticAnalysis parseElement, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            _tokenReader = reader;
            _token = cancellationToken;
            _parseElement = parseElement;
            // Must follow the assignment of _tokenReader, since TokenReader reads that field. The
            // value is captured once, so later buffer changes do not update it. A null reader
            // throws here.
            _lastVisibleOffset = TokenReader.BufferReader.LastVisibleOffset;

            // Only a TextCodeTokenReader supplies a snapshot. With any other reader _snapshot
            // stays null, so FullDocumentText and the offset and position conversions throw
            // NullReferenceException, and GetSnapshot returns null.
            var textCodeTokenReader = reader as TextCodeTokenReader;
            if (textCodeTokenReader != null)
            {
                _snapshot = textCodeTokenReader.Snapshot;
            }
        }

        /// <summary>
        /// The Compiler.CompileCancellationToken that allows us to cancell a long running parse mid-way.
        /// </summary>
        public NationalInstruments.Compiler.CompileCancellationToken CancellationToken
        {
            get { return _token; }
        }

        /// <summary>
        /// An instance of an IBufferReader.
        /// </summary>
        public ITextCodeTokenReader TokenReader
        {
            get { return _tokenReader; }
        }

        /// <summary>
        /// Property that will return the value of LastVisibleOffset from the result of TokenReader.BufferReader.
        /// </summary>
        public int LastVisibleOffset
        {
            get { return _lastVisibleOffset; }
        }

        /// <summary>
        /// A property that will return the full text in the underlying buffer in equivalent form as
        /// TokenReader.BufferReader.GetText() was returning.  Please be aware that the buffer
        /// and what is contained even in the full text is open/changeable by others and can change
        /// at ANYTIME.
        /// </summary>
        public string FullDocumentText
        {
            // Header, body with line ends normalized to newline, and footer. Built on first read
            // and cached, so later reads return the same string.
            get { return _fullDocumentText ??= _snapshot.HeaderText + _snapshot.GetText(LineTerminator.Newline) + _snapshot.FooterText; }
        }

        /// <summary>
        /// Returns the ParseElement that this Parse Request was created from.
        /// </summary>
        public ITextCodeSemanticAnalysis ParseElement
        {
            get { return _parseElement; }
        }

        internal ITextSnapshot Snapshot
        {
            get { return _snapshot; }
        }

        /// <summary>
        /// Given a text position, return the offset.
        /// Returns -1 for invalid positions.
        /// </summary>
        /// <param name="position">The position to convert.</param>
        public int PositionToOffset(TextPosition position)
        {
            return _snapshot.PositionToOffset(position.ToQuaneniaPosition());
        }

        /// <summary>
        /// Given an offset, return the position.
        /// A negative offset will return the Invalid position.
        /// </summary>
        /// <param name="offset">Offset requested</param>
        public TextPosition OffsetToPosition(int offset)
        {
            var position = _snapshot.OffsetToPosition(offset);
            // Copies line and character into the Core TextPosition type.
            return new TextPosition(position.Line, position.Character);
        }
    }

    /// <summary>
    /// Extension methods for TextCodeParseRequests.
    /// </summary>
    public static class ParseRequestExtensions
    {
        /// <summary>
        /// Extension method to allow us to gather the snapshot cleanly from really anything.
        /// </summary>
        public static ITextSnapshot GetSnapshot(this ITextCodeParseRequest parseRequest)
        {
            // Null for a null request or for any other ITextCodeParseRequest implementation.
            return (parseRequest as TextCodeParseRequest)?.Snapshot;
        }
    }
}
