using System.IO;

namespace NationalInstruments.Web.StorageServices.Project
{
    /// <summary>
    /// This class is used to contain the parameters when calling <see cref="IProjectProvider.CopyTo"/>.
    /// Because CopyTo can only Save a <see cref="Stream"/> with a unique identifier name, therefore,
    /// this class is used to attach the stream and name of a unique identifier to save to.
    /// </summary>
    public class ZipData
    {
        /// <summary>
        /// Constructs a new <see cref="ZipData"/>.
        /// </summary>
        /// <param name="name">The identifiier of the stream to save to.</param>
        /// <param name="stream">The <see cref="Stream"/> to save.</param>
        public ZipData(string name, Stream stream)
        {
            // The name and stream are stored without validation. Checking the name, for example
            // with IsValidItemIdentifier, is left to the caller.
            Name = name;
            // The stream is held by reference; ZipData neither reads nor disposes it.
            Stream = stream;
        }

        /// <summary>
        /// The stream to save.
        /// </summary>
        public Stream Stream { get; private set; }

        /// <summary>
        /// The identifier of the stream to save to.
        /// </summary>
        public string Name { get; private set; }
    }
}
