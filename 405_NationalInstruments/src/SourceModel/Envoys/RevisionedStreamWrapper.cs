using System;
using System.IO;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A stream read for an envoy's file, with the envoy it was read for and the revision of the file it holds (the file's
    /// last write time when the stream is a file's, else none): the storage helpers hand it from opening to reading.
    /// Written new: declared in no part of this generation (341's live system storage gives an empty one).
    /// </summary>
    public sealed class RevisionedStreamWrapper : IDisposable
    {
        /// <summary>Initializes a new instance of the <see cref="RevisionedStreamWrapper"/> class.</summary>
        /// <param name="envoy">The envoy the stream was read for.</param>
        /// <param name="stream">The stream.</param>
        public RevisionedStreamWrapper(Envoy envoy, Stream stream)
        {
            Envoy = envoy;
            Stream = stream;
            Revision = stream is FileStream file ? File.GetLastWriteTimeUtc(file.Name).Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture) : string.Empty;
        }

        /// <summary>Gets the envoy the stream was read for.</summary>
        public Envoy Envoy { get; }

        /// <summary>Gets the stream.</summary>
        public Stream Stream { get; }

        /// <summary>Gets the revision of the file the stream holds, or an empty string when it is not known.</summary>
        public string Revision { get; }

        /// <inheritdoc />
        public void Dispose()
        {
            Stream?.Dispose();
        }
    }
}
