using System.IO;

namespace NationalInstruments.Web.StorageServices.Project
{
    /// <summary>
    /// Encapsulates the name and data associated with a <see cref="NationalInstruments.Web.StorageServices.Project.ProjectItemMetadata"/> to be included
    /// in a <see cref="NationalInstruments.Web.StorageServices.Project.IReadOnlyProjectProvider"/> zip.
    /// </summary>
    public class ZipData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ZipData"/> class.
        /// </summary>
        /// <param name="name">Includes the path and name of the item to be added.</param>
        /// <param name="stream">Binary data to be added.</param>
        public ZipData(string name, Stream stream)
        {
            // Both values are stored as given, without any null checks.
            Name = name;
            // The stream itself is kept rather than a copy, so the reader is responsible for its
            // position and lifetime.
            Stream = stream;
        }

        /// <summary>
        /// Gets the binary decompressed data.
        /// </summary>
        public Stream Stream { get; private set; }

        /// <summary>
        /// Gets the zip entry name.
        /// </summary>
        public string Name { get; private set; }
    }
}
