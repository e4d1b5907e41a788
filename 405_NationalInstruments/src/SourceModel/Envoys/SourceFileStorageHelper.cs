using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The storage of a source file that its referenced-file service loads itself: the stream is opened
    /// (<see cref="OpenReadStreamCoreAsync"/>: the file at the envoy's storage path by default), the source file is read from
    /// it (<see cref="ReadFromStreamAsync"/>: parsed by default) and given to the envoy, which is then loaded. A service
    /// whose file is made rather than read (341's live system) overrides the two steps. Written new: declared in no part of
    /// this generation.
    /// </summary>
    public class SourceFileStorageHelper : DefaultReferencedFileStorageHelper
    {
        /// <summary>Initializes a new instance of the <see cref="SourceFileStorageHelper"/> class.</summary>
        /// <param name="envoy">The envoy of the file.</param>
        public SourceFileStorageHelper(Envoy envoy)
            : base(envoy)
        {
        }

        /// <summary>Gets the composition host of the envoy.</summary>
        protected ICompositionHost Host => Envoy?.Host;

        /// <inheritdoc />
        public override bool ReferencedFileLoaded => (Envoy as SourceFileReference)?.ReferencedFileLoaded ?? base.ReferencedFileLoaded;

        /// <inheritdoc />
        public override async Task<ILockedSourceFile> LoadAsync(EnvoyLoadOptions options)
        {
            if (ReferencedFileLoaded)
            {
                return new EnvoyLockedSourceFile(Envoy);
            }
            options = options ?? new EnvoyLoadOptions();
            using (var wrapper = await OpenReadStreamCoreAsync(options, Envoy?.Project?.IsClosingToken ?? default(CancellationToken)).ConfigureAwait(true))
            {
                return await LoadFromStreamAsync(wrapper.Stream, options).ConfigureAwait(true);
            }
        }

        /// <inheritdoc />
        public override async Task<ILockedSourceFile> LoadFromStreamAsync(Stream stream, EnvoyLoadOptions options)
        {
            var reference = Envoy as SourceFileReference;
            if (reference == null)
            {
                return await base.LoadFromStreamAsync(stream, options).ConfigureAwait(true);
            }
            SetLoading(true);
            try
            {
                var file = await ReadFromStreamAsync(stream, options ?? new EnvoyLoadOptions()).ConfigureAwait(true);
                reference.SetReferencedFile(file);
                foreach (var element in file.GetDescendantsBreadthFirst().ToList())
                {
                    element.OnSourceFileBackgroundLoadComplete();
                }
                reference.NotifyModelLoaded();
                return new EnvoyLockedSourceFile(reference);
            }
            finally
            {
                SetLoading(false);
            }
        }

        /// <summary>Opens the stream the file is read from: the file at the envoy's storage path.</summary>
        /// <param name="loadOptions">How the file is loaded.</param>
        /// <param name="cancellationToken">Cancels the opening.</param>
        /// <returns>The task of the stream.</returns>
        protected virtual async Task<RevisionedStreamWrapper> OpenReadStreamCoreAsync(EnvoyLoadOptions loadOptions, CancellationToken cancellationToken)
        {
            var storageManager = Envoy?.GetOverridingStorageManager(Envoy.Project?.StorageManager);
            var path = (Envoy as SourceFileReference)?.StoragePath;
            if (storageManager == null || string.IsNullOrEmpty(path))
            {
                throw new EnvoyLoadException("The file of " + Envoy?.Name + " has no storage to be loaded from.");
            }
            var stream = await storageManager.OpenReadStreamAsync(storageManager.MakeFullStoragePath(path), loadOptions.OpenPriority.Priority, cancellationToken).ConfigureAwait(true);
            return new RevisionedStreamWrapper(Envoy, stream);
        }

        /// <summary>Reads the source file from a stream: parsed as a source file of the envoy.</summary>
        /// <param name="stream">The stream.</param>
        /// <param name="loadOptions">How the file is loaded.</param>
        /// <returns>The task of the file.</returns>
        protected virtual Task<SourceFile> ReadFromStreamAsync(Stream stream, EnvoyLoadOptions loadOptions)
        {
            var file = new SourceFile(Host, Envoy);
            using (file.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                SourceModelFeatureSet featureSet;
                new SourceFileParser(Host, stream, (Envoy as SourceFileReference)?.StoragePath, false).ParseSourceFile(file, out featureSet);
            }
            return Task.FromResult(file);
        }
    }
}
