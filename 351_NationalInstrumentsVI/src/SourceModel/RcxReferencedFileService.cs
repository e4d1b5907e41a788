/*
 * Loads the UDR definition behind an envoy bound to the RCX namespace keyword by asking its
 * IRcxParserService to parse it, then tells the active services of that envoy and of each
 * associated class envoy that the model has loaded. Loading is the only working operation: stream
 * loading, saving, writing and refresh throw NotSupportedException. The storage path comes from
 * the assembly of an exported RCX provider whose single UDR namespace equals the envoy's last name
 * segment, with primary providers tried first.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>Loads and saves references to .rcx files for LabVIEW.</summary>
    internal sealed class RcxReferencedFileService : SourceFileReferencedFileService
    {
        /// <summary>
        /// This symbol is browsable but read-only and non-transactable, so it exposes a value
        /// without being edited or recorded in undo history; the rcx parser attaches it to each class it reads.
        /// </summary>
        public static readonly PropertySymbol AssemblyStoragePathSymbol = new PropertySymbol(
            XName.Get("RcxReferencedFileServiceAssemblyStoragePathSymbol", "http://www.ni.com/LabVIEW.VI"),
            null,
            typeof(string),
            typeof(RcxReferencedFileService),
            PropertySymbolAttributes.Browsable | PropertySymbolAttributes.NonTransactable | PropertySymbolAttributes.ReadOnly | PropertySymbolAttributes.SupportsAttachment);

        protected override DefaultReferencedFileStorageHelper CreateFileStorageHelper()
        {
            return new RcxFileStorageHelper(AssociatedEnvoy);
        }

        public override async Task<ILockedSourceFile> LoadAsync(EnvoyLoadOptions loadOptions)
        {
            await AssociatedEnvoy.Host.ContinueOnUI($"{nameof(LoadAsync)}");

            // The service can be detached while waiting for the UI thread, and loading then ends
            // as a cancellation.
            if (AssociatedEnvoy == null)
                throw new OperationCanceledException("Referenced file service detached.");

            // The caller receives this in-memory hold on success; any failure below disposes it
            // before rethrowing, so a failed load does not leave the file held.
            var sourceFile = KeepReferencedFileInMemory();
            try
            {
                if (AssociatedEnvoy.ReferenceDefinition == null)
                {
                    // If we don't have a ReferenceDefinition, then we haven't loaded, so lets load now.
                    var storageHelper = (RcxFileStorageHelper)FileStorageHelper;
                    // The loading flag is set only around parsing and is cleared in the finally
                    // block even when parsing or the notifications throw.
                    storageHelper.UpdateLoadingState(true);
                    try
                    {
                        // Parsing is expected to fill ReferenceDefinition; First throws if the
                        // envoy offers no parser service.
                        AssociatedEnvoy.QueryService<IRcxParserService>().First().ParseUdrDefinition();
                        DoSignalEnvoyServicesThatModelWasLoaded();
                    }
                    finally
                    {
                        storageHelper.UpdateLoadingState(false);
                    }
                }

                // Checked again because parsing can run and still leave no definition; the helper
                // decides whether this becomes a thrown load exception.
                if (AssociatedEnvoy.ReferenceDefinition == null)
                {
                    // This could happen if Definition Parser wasn't properly exported
                    EnvoyLoadExceptionHelpers.ThrowEnvoyLoadExceptionIfAppropriate(new FileNotFoundException("Could not find UDR: " + EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(AssociatedEnvoy)), AssociatedEnvoy);
                }
            }
            catch (Exception)
            {
                sourceFile.Dispose();
                throw;
            }

            return sourceFile;
        }

        /// <summary>
        /// Notifications go out only when ReferencedFileLoaded is true, first for the UDR envoy and
        /// then for each of its class envoys.
        /// </summary>
        private void DoSignalEnvoyServicesThatModelWasLoaded()
        {
            // We need to dispatch for the UDR and its class(es)
            if (ReferencedFileLoaded)
            {
                DoSignalEnvoyServicesThatModelWasLoaded(AssociatedEnvoy);
                foreach (var d in ((UdrDefinition)AssociatedEnvoy.ReferenceDefinition).AssociatedClassEnvoys)
                    DoSignalEnvoyServicesThatModelWasLoaded(d);
            }
        }

        /// <summary>
        /// Queries both services on the envoy before ModelLoaded is sent; an InvalidCastException
        /// from the queries is swallowed so the notification still runs.
        /// </summary>
        private static void DoSignalEnvoyServicesThatModelWasLoaded(Envoy envoy)
        {
            // Have to do an explicit query for one of the services, because they are bound to the VIType.Control keyword.
            try
            {
                envoy.QueryService<IBindOnResolveService>();
                envoy.QueryService<IBindOnLoadedService>();
            }
            catch (InvalidCastException)
            {
                // do nothing
            }

            // ModelLoaded is called on every active service while a shared model read lock is
            // held.
            using (envoy.AcquireModelReadLock(ReadLockType.Shared))
            {
                foreach (var service in envoy.ActiveServices)
                    service.ModelLoaded();
            }
        }

        public override Task<ILockedSourceFile> LoadFromStreamAsync(Stream stream, EnvoyLoadOptions loadOptions)
        {
            throw new NotSupportedException();
        }

        public override Stream SaveReferencedFileToStream()
        {
            throw new NotSupportedException();
        }

        public override Task WriteToStorageAsync(EnvoySaveOptions options)
        {
            throw new NotSupportedException();
        }

        public override Task<ILockedSourceFile> RefreshReferencedFileAsync(RefreshMode refreshMode)
            => throw new NotSupportedException();
        public override void AddRefreshObserver(IReferencedFileRefreshedObserver observer) { }
        public override void RemoveRefreshObserver(IReferencedFileRefreshedObserver observer) { }

        public override bool Hidden => true;

        public override bool Persistent => false;

        public override bool HasSetLocation() => true;

        public override string StoragePath
        {
            get
            {
                // OrderByDescending on the boolean puts primary providers first, so a matching
                // primary provider wins over a matching non-primary one.
                var provider = AssociatedEnvoy?.Host.GetExports<IRcxProvider, IRcxProviderInfo>()
                    .OrderByDescending(e => e.Metadata.IsPrimary)
                    .FirstOrDefault(e =>
                    {
                        // Taking two namespaces is enough to tell one from many: a provider
                        // declaring two or more never matches, while one declaring exactly "A"
                        // matches an envoy whose last name segment is "A".
                        var namespaces = e.Metadata.UdrNamespace.ToSafeEnumerable().Take(2).ToList();
                        return namespaces.Count <= 1 && namespaces.FirstOrDefault() == this.AssociatedEnvoy.Name.Last;
                    });
                // With no matching provider, or a detached service, the base storage path is
                // returned.
                return provider != null
                    ? provider.Value.GetType().Assembly.GetAssemblyLocation()
                    : base.StoragePath;
            }

            // Assignments are discarded; the getter computes the path on each read.
            set { }
        }

        /// <summary>
        /// Its only added role is exposing the protected Loading flag; every stream read and write
        /// throws NotSupportedException.
        /// </summary>
        private sealed class RcxFileStorageHelper : ReferencedFileStorageHelper<SourceFile>
        {
            public RcxFileStorageHelper(Envoy envoy) : base(envoy)
            {
            }

            // Exposes the protected Loading property.
            public void UpdateLoadingState(bool loading) => Loading = loading;

            protected override Task<SourceFile> ReadFromStreamAsync(Stream stream, EnvoyLoadOptions loadOptions)
                => throw new NotSupportedException();

            protected override Stream SaveFileDataToStream(SourceFile data)
                => throw new NotSupportedException();

            protected override Task WriteToStreamAsync(Stream stream, EnvoySaveOptions options)
                => throw new NotSupportedException();
        }
    }
}
