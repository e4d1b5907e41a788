using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Text;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Restricted.Conversion.Classic.VI;
using NationalInstruments.Restricted.Conversion.Classic.VI.Parsers;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.RuntimeMenu;
using NationalInstruments.Conversion.Classic.FileTypes.Common;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    /// <summary>
    /// A cache to store file types by path.
    /// </summary>
    [Export(typeof(FileHeaderTypeCache))]
    [Export(typeof(IResetState))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class FileHeaderTypeCache : IResetState
    {
        /// <summary>
        /// Keyed by path only, so a file's detected type is fixed for the life of this shared part
        /// until ResetState clears it.
        /// </summary>
        private readonly Dictionary<LVPath, ClassicFileType> _cache;

        /// <summary>
        /// Gets or sets the <see cref="ICompositionHost"/>.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileHeaderTypeCache"/> class.
        /// </summary>
        public FileHeaderTypeCache()
        {
            _cache = new Dictionary<LVPath, ClassicFileType>();
        }

        /// <summary>
        /// Gets the <see cref="ClassicFileType"/> based on the input <paramref name="path"/>.
        /// </summary>
        /// <param name="path"><see cref="LVPath"/>.</param>
        /// <param name="fileType">The <see cref="ClassicFileType"/> corresponding to the input <paramref name="path"/>.</param>
        /// <returns>Return true if the type might be determined.</returns>
        public bool TryGetFileHeaderType(LVPath path, out ClassicFileType fileType)
        {
            return _cache.TryGetValue(path, out fileType);
        }

        /// <summary>
        /// Gets the type of the classic file.
        /// </summary>
        /// <param name="path">The file path.</param>
        /// <returns>the <see cref="ClassicFileType"/> for the path.</returns>
        internal ClassicFileType GetFileHeaderType(LVPath path)
        {
            ClassicFileType fileType;
            // A null result from ComputeFileHeaderType is cached too, so an unreadable file is not
            // reopened on every later call.
            if (!_cache.TryGetValue(path, out fileType))
            {
                fileType = ComputeFileHeaderType(path);
                _cache[path] = fileType;
            }

            return fileType;
        }

        /// <summary>
        /// Uses the file header to figure out the <see cref="ClassicFileType"/>.
        /// </summary>
        /// <param name="path">The <see cref="LVPath"/>.</param>
        /// <returns>Returns <see cref="ClassicFileType"/> indicating what type the input file is.</returns>
        private ClassicFileType ComputeFileHeaderType(LVPath path)
        {
            // Taken before the stream is opened so it can serve as the fallback when the header
            // gives no resource type.
            var fileTypeFromExtension = FileHelper.DetermineClassicFileTypeBasedOnExtension(path, Host);
            using (var stream = FileLoader.LoadFile(path, Host))
            {
                if (stream == null)
                {
                    // Null means the file could not be loaded; callers must handle a null type.
                    return null;
                }

                try
                {
                    var runtimeMenuParser = Host.GetSharedExportedValue<RuntimeMenuParser>();
                    // The runtime menu check runs first, on the raw stream, before any resource
                    // parsing.
                    if (runtimeMenuParser.IsValidRuntimeMenu(stream))
                    {
                        return Host.GetSharedExportedValue<ClassicRuntimeMenuType>();
                    }

                    // IsValidRuntimeMenu has moved the stream position; the resource store must
                    // read from the start of the file.
                    stream.Seek(0, SeekOrigin.Begin);
                    using (var resourceStore = new ResourceStore(Host))
                    {
                        resourceStore.Load(stream, Encoding.Default);
                        if (resourceStore.FileType == ResourceFileType.VirtualInstrument)
                        {
                            var saveRecord = VirtualInstrumentBaseParser.ParseSaveRecordResource(resourceStore, Encoding.Default);
                            if (saveRecord == null)
                            {
                                // A file whose header says it is a VI but has no readable save
                                // record is reported as invalid rather than by extension.
                                return Host.GetSharedExportedValue<InvalidType>();
                            }

                            // Only versions with the supported feature get their specific VI kind;
                            // older ones fall back to the generic VI type.
                            return saveRecord.Version.HasFeature(v => v.IsSupportedVersion) ? saveRecord.VIType.ToClassicFileType(Host) : Host.GetSharedExportedValue<ClassicVIType>();
                        }

                        // ResourceStore might fail to load a file depending on what's the file content. It's possible
                        // that ResourceStore has null FileType after Load completes. We should not overwrite the actual file type by
                        // ResourceFileType in this case. I.e. some files are not resource-based files.
                        return resourceStore.FileType == ResourceFileType.Invalid ? fileTypeFromExtension : resourceStore.FileType.ToClassicFileType(Host);
                    }
                }
                catch (IOException)
                {
                    // An I/O failure while reading the header yields null, which is then cached
                    // like a missing file.
                    return null;
                }
            }
        }

        /// <summary>
        /// Resets the internal state to a default value, flushing any existing caches.
        /// </summary>
        void IResetState.ResetState()
        {
            // Clearing lets files changed on disk between runs be detected again.
            _cache.Clear();
        }
    }
}
