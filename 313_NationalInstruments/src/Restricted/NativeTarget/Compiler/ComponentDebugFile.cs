using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Runtime;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.NativeTarget.Compiler
{
    /// <summary>
    /// Stores the debug information of a native compiled component in a zip archive.
    /// </summary>
    public sealed class ComponentDebugFile : Disposable
    {
        /// <summary>
        /// The default file format exteneion used for the component debug file (native compiled).
        /// </summary>
        public const string Extension = ".gdbg";
        /// <summary>
        /// The current file format version supported by this API.
        /// </summary>
        /// <remarks>
        /// The current format version is 3.
        /// A <see cref="ComponentDebugFile"/> created in <see cref="ComponentDebugFileMode.Create"/> mode
        /// is written with the format version <see cref="CurrentFormatVersion"/>.
        /// The file format version is only incremented on a breaking change to the 
        /// contents of the debug file.
        /// </remarks>
        public const uint CurrentFormatVersion = 3;
        private const string VersionItemName = "version";
        private const string SignatureItemName = "signature";
        private const string ExecutableInfosItemName = "executableinfos";
        private const string ComponentNameItemName = "componentname";
        private const string FormatVersionItemName = "formatversion";
        private const string TargetNameItemName = "targetname";

        private readonly ZipArchive _fileArchive;
        private readonly ComponentDebugFileMode _mode;

        private uint _compilerVersion;
        private Guid _signature = Guid.Empty;
        private IEnumerable<INativeExecutableInfo> _executableInfos = Enumerable.Empty<INativeExecutableInfo>();
        private string? _componentName;
        private uint _formatVersion;
        private QualifiedName _targetName = QualifiedName.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentDebugFile"/> class.
        /// </summary>
        /// <param name="stream">The <see cref="Stream"/> containing the debug file.</param>
        public ComponentDebugFile(Stream stream)
            : this(stream, ComponentDebugFileMode.Read)
        {
        }

        internal ComponentDebugFile(Stream stream, ComponentDebugFileMode mode)
        {
            _mode = mode;
            switch (mode)
            {
                case ComponentDebugFileMode.Read:
                    _fileArchive = new ZipArchive(stream, ZipArchiveMode.Read);
                    break;
                case ComponentDebugFileMode.Create:
                    _fileArchive = new ZipArchive(stream, ZipArchiveMode.Create);
                    // When creating, set the constant itmes that won't be modified
                    using (var writer = new StreamWriter(_fileArchive.CreateEntry(FormatVersionItemName).Open()))
                    {
                        writer.Write(CurrentFormatVersion);
                    }
                    break;
                default:
                    Log.ReportError(Log.CreateSourceLocation(), $"Invalid {nameof(ComponentDebugFile)} mode: {mode}.");
                    break;
            }
        }

        /// <inheritdoc/>
        protected override void DisposeManagedResources()
        {
            _fileArchive.Dispose();
        }

        /// <summary>
        /// Gets the version of the compiler needed to read the debug file.
        /// </summary>
        public uint CompilerVersion
        {
            get
            {
                ThrowIfDisposed();

                if (_compilerVersion == 0)
                {
                    var entry = _fileArchive.GetEntry(VersionItemName);
                    if (entry is null)
                    {
                        throw new InvalidOperationException("CompilerVersion does not exist.");
                    }
                    using var reader = new StreamReader(entry.Open());
                    if (!uint.TryParse(reader.ReadLine(), out _compilerVersion))
                    {
                        throw new InvalidOperationException("Fail to parse CompilerVersion.");
                    }
                }

                return _compilerVersion;
            }
            internal set
            {
                ThrowIfDisposed();
                AssertInCreationMode(nameof(CompilerVersion));

                _compilerVersion = value;
                using var writer = new StreamWriter(_fileArchive.CreateEntry(VersionItemName).Open());
                writer.Write(_compilerVersion);
            }
        }

        /// <summary>
        /// Gets the version of the file format used by the file.
        /// </summary>
        public uint FormatVersion
        {
            get
            {
                ThrowIfDisposed();

                if (_formatVersion == 0)
                {
                    var entry = _fileArchive.GetEntry(FormatVersionItemName);
                    if (entry is null)
                    {
                        throw new InvalidOperationException(nameof(FormatVersionItemName) + " does not exist.");
                    }
                    using var reader = new StreamReader(entry.Open());
                    if (!uint.TryParse(reader.ReadLine(), out _formatVersion))
                    {
                        throw new InvalidOperationException(
                            "Fail to parse " + nameof(FormatVersionItemName) + ".");
                    }
                }

                return _formatVersion;
            }
        }

        /// <summary>
        /// The qualified name of the component whose debug information is stored in this debug file.
        /// </summary>
        public QualifiedName TargetName
        {
            get
            {
                ThrowIfDisposed();

                if (_targetName.IsEmpty)
                {
                    var entry = _fileArchive.GetEntry(TargetNameItemName);
                    if (entry is null)
                    {
                        throw new InvalidOperationException("TargetName does not exist.");
                    }
                    using var reader = new StreamReader(entry.Open());
                    if (!QualifiedName.TryParse(reader.ReadLine(), out _targetName))
                    {
                        throw new InvalidOperationException("Fail to parse " + nameof(TargetNameItemName) + ".");
                    }
                }

                return _targetName;

            }
            internal set
            {
                ThrowIfDisposed();
                AssertInCreationMode(nameof(TargetName));

                _targetName = value;
                using var writer = new StreamWriter(_fileArchive.CreateEntry(TargetNameItemName).Open());
                writer.Write(_targetName.ToUserVisibleString());
            }
        }

        /// <summary>
        /// Gets the signature that associates an executable with debug information stored in this debug file.
        /// </summary>
        public Guid Signature
        {
            get
            {
                ThrowIfDisposed();

                if (_signature == Guid.Empty)
                {
                    var entry = _fileArchive.GetEntry(SignatureItemName);
                    if (entry is null)
                    {
                        throw new InvalidOperationException(nameof(Signature) + " does not exist.");
                    }
                    using var reader = new StreamReader(entry.Open());
                    var sigStr = reader.ReadLine();
                    if (!Guid.TryParse(sigStr, out _signature))
                    {
                        throw new InvalidOperationException(
                                $"Fail to parse {nameof(Signature)} {sigStr}.");
                    }
                }

                return _signature;
            }
            internal set
            {
                ThrowIfDisposed();
                AssertInCreationMode(nameof(Signature));

                _signature = value;
                using var writer = new StreamWriter(_fileArchive.CreateEntry(SignatureItemName).Open());
                writer.Write(_signature);
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="INativeExecutableInfo"/> items corresponding
        /// to packages in the target components whose debug information
        /// is stored in this debug file.
        /// </summary>
        public IEnumerable<INativeExecutableInfo> ExecutableInfos
        {
            get
            {
                ThrowIfDisposed();

                if (!_executableInfos.Any())
                {
                    var entry = _fileArchive.GetEntry(ExecutableInfosItemName);
                    if (entry is null)
                    {
                        throw new InvalidOperationException(nameof(ExecutableInfos) + " does not exist.");
                    }
                    using var stream = entry.Open();
                    _executableInfos = (List<INativeExecutableInfo>)(new
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter { Binder = new ExecutableInfosBinder() }.Deserialize(stream));
                }

                return _executableInfos;
            }
            internal set
            {
                ThrowIfDisposed();
                AssertInCreationMode(nameof(ExecutableInfos));

                _executableInfos = value;
                using var stream = _fileArchive.CreateEntry(ExecutableInfosItemName).Open();
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, _executableInfos.ToList());
            }
        }

        /// <summary>
        /// Gets the name of the component whose debug information is stored in this debug file.
        /// </summary>
        public string ComponentName
        {
            get
            {
                ThrowIfDisposed();
                if (_componentName is null)
                {
                    var entry = _fileArchive.GetEntry(ComponentNameItemName);
                    if (entry is null)
                    {
                        throw new InvalidOperationException(
                            nameof(ComponentName) + " does not exist.");
                    }

                    using var reader = new StreamReader(entry.Open());
                    _componentName = reader.ReadLine();
                }

                return _componentName;
            }
            internal set
            {
                ThrowIfDisposed();
                AssertInCreationMode(nameof(ComponentName));

                _componentName = value;
                using var writer = new StreamWriter(_fileArchive.CreateEntry(ComponentNameItemName).Open());
                writer.Write(_componentName);
            }
        }

        /// <summary>
        /// Get the collection of <see cref="SourceFileEntry"/> stored in the debug file.
        /// Each entry holds an item, for example a translated c source, in the original debug file.
        /// </summary>
        public IEnumerable<SourceFileEntry> SourceFileEntries
        {
            get
            {
                ThrowIfDisposed();

                foreach (var item in _fileArchive.Entries.Where(e => e.FullName.StartsWith(SourceFileFolderName)))
                {
                    yield return new SourceFileEntry(item);
                }
            }
        }

        private string AddExtension(string fileNameWithoutExtension, string extension)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(extension, nameof(extension));

            if (extension[0] != '.')
            {
                extension = '.' + extension;
            }

            return fileNameWithoutExtension + extension;
        }

        internal async Task SetSourceFileEntriesAsync(
            IEnumerable<DebugSource> debugSource,
            CompileCancellationToken cancellationToken)
        {
            ThrowIfDisposed();
            AssertInCreationMode(nameof(SourceFileEntries));

            foreach (var source in debugSource)
            {
                await CreateSourceFileEntryAsync(source, cancellationToken);
            }
        }

        private async Task CreateSourceFileEntryAsync(DebugSource debugSource, CompileCancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCanceled();
            string sourceFilePath = LongPath.Combine(SourceFileFolderName, debugSource.RelativeStoragePath);
            var entry = _fileArchive.CreateEntry(sourceFilePath);
            using var writer = new StreamWriter(entry.Open());
            await writer.WriteAsync(debugSource.SourceString);
        }

        private void AssertInCreationMode(string propertyName)
        {
            Log.Assert(_mode == ComponentDebugFileMode.Create,
                $"Must set {propertyName} in {ComponentDebugFileMode.Create} mode.");
        }

        private const string SourceFileFolderName = "source";

        /// <summary>
        /// Binds only the types that the <see cref="ExecutableInfos"/> setter writes, so reading a debug file makes no other type.
        /// </summary>
        private sealed class ExecutableInfosBinder : SerializationBinder
        {
            private static readonly Type[] WrittenTypes =
            {
                typeof(List<INativeExecutableInfo>), typeof(INativeExecutableInfo), typeof(NativeVIExecutableInfo),
                typeof(NativeTypeExecutableInfo), typeof(CompilableDefinitionName), typeof(QualifiedName),
                typeof(ObjectTypeInExecutionSystem), typeof(KeyValuePair<string, int>), typeof(INativeDataItemStorage),
                typeof(BasicNativeDataItemStorage), typeof(BufferedNativeDataItemStorage),
                // The holder a data item storage's CLR type is written as.
                Type.GetType("System.UnitySerializationHolder")
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type is null || !WrittenTypes.Contains(type))
                {
                    throw new SerializationException($"{typeName} is not a type of {nameof(ExecutableInfos)}.");
                }
                return type;
            }
        }
    }
}
