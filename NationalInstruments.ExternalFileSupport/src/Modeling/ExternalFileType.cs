using System.ComponentModel.Composition;
using System.IO;
using NationalInstruments.SourceModel.Modeling;

// Written new (see the project file).
namespace NationalInstruments.ExternalFileSupport.Modeling
{
    /// <summary>
    /// A file of any kind in a project (an image, a sound, a media archive): the definition of its envoy, holding the
    /// file's contents.
    /// </summary>
    [ModelDefinitionType(ModelDefinitionTypeString)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(Definition))]
    public class ExternalFileType : Definition
    {
        /// <summary>
        /// The model definition type of external files (the zip storage deletes items of this type from its archive).
        /// </summary>
        public const string ModelDefinitionTypeString = "NationalInstruments.ExternalFileSupport.Modeling.ExternalFileType";

        private byte[] _contents = new byte[0];

        /// <summary>
        /// Gets a new stream over the file's contents, at its start; the caller owns it.
        /// </summary>
        public MemoryStream GetReadableStream()
        {
            return new MemoryStream(_contents, false);
        }

        /// <summary>
        /// Replaces the file's contents with those of <paramref name="stream"/>, from its start.
        /// </summary>
        public void UpdateTemporaryStorageStream(Stream stream)
        {
            using (var copy = new MemoryStream())
            {
                stream.Position = 0;
                stream.CopyTo(copy);
                _contents = copy.ToArray();
            }
        }
    }
}
