using System.IO;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.Common
{
    /// <summary>
    /// Represents a file with a file type we can't load.
    /// </summary>
    public class UnknownFileType : ClassicFile
    {
        /// <summary>
        /// Kept from construction because the type cannot be worked out from content that is never
        /// loaded.
        /// </summary>
        private readonly ClassicFileType _fileType;

        /// <summary>
        /// Constructor
        /// </summary>
        public UnknownFileType(ICompositionHost host, LVPath path, ClassicFileType fileType)
            : base(host, path)
        {
            _fileType = fileType;
        }

        /// <summary>
        /// Gets the file type.
        /// </summary>
        public override ClassicFileType FileType
        {
            get
            {
                return _fileType;
            }
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        protected override Task<LoadResult> LoadInternal(Stream stream)
        {
            // The stream is never read, so every file of this type reports Unknown no matter what
            // it contains.
            return Task.FromResult(LoadResult.Unknown);
        }

        /// <summary>
        /// Last step of unloading state.
        /// </summary>
        protected override void UnloadInternal()
        {
        }
    }
}
