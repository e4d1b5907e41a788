using System.ComponentModel.Composition;
using System.IO;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{
    /// <summary>
    /// Allows a stream to be forwarded to match a given alignment boundary
    /// </summary>
    public class StreamPaddingContext : IStreamPaddingContext
    {
        private Stream _stream;
        private int _byteBoundary;
        /// <summary>
        /// Begin sets this value. Calling End without Begin measures from position 0.
        /// </summary>
        private long _start;

        /// <summary>
        /// ctor
        /// </summary>
        private StreamPaddingContext(Stream stream, int byteBoundary)
        {
            _stream = stream;
            _byteBoundary = byteBoundary;
        }

        /// <summary>
        /// Begins the padding context - ie saves the current stream position
        /// </summary>
        public void Begin()
        {
            _start = _stream.Position;
        }

        /// <summary>
        /// Ends the padding context - i.e. ensures the stream is aligned by progressing the stream if necessary
        /// </summary>
        public void End()
        {
            // A boundary of zero or less disables padding.
            if (_byteBoundary > 0)
            {
                long currentDistanceFromStart = _stream.Position - _start;
                // The distance is rounded up with a mask, which holds only for powers of two. With
                // boundary 4, a distance of 5 rounds to 8, so the seek is 3. A distance of 8 needs
                // no seek.
                long amountToSeek = (((currentDistanceFromStart + _byteBoundary - 1) & ~(_byteBoundary - 1)) - currentDistanceFromStart); // Align parameter must be a power of 2
                if (amountToSeek > 0)
                {
                    // This seeks rather than reads, so the stream must support seeking.
                    _stream.Seek(amountToSeek, SeekOrigin.Current);
                }
            }
        }

        /// <summary>
        /// Creates a new instance of the StreamPaddingContext.
        /// </summary>
        /// <returns>Fully initialized instance of the class.</returns>
        internal static StreamPaddingContext CreateInstance(Stream stream, int byteBoundary)
        {
            return new StreamPaddingContext(stream, byteBoundary);
        }
    }

    /// <summary>
    /// Factory to export a StreamPaddingContext instance.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class StreamPaddingContextFactory : ComposingFactory
    {
        /// <summary>
        /// Creates an instance of the StreamPaddingContext.
        /// </summary>
        public virtual IStreamPaddingContext CreateInstance(Stream stream, int alignment)
        {
            // The alignment is stored as given, and End relies on it being a power of two.
            StreamPaddingContext paddingContext = StreamPaddingContext.CreateInstance(stream, alignment);
            SatisfyImportsOnce(paddingContext);
            return paddingContext;
        }
    }
}
