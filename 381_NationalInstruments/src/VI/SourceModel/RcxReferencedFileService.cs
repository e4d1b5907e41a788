/*
 * Finds and loads the UDR definition behind an envoy in an RCX namespace. LoadAsync yields to the
 * UI, pins the referenced file in memory, asks the first registered IRcxParserService to parse
 * when no definition exists yet, and then tells every active service that the model loaded; on any
 * failure it releases the pin and rethrows. Stream loading, saving and refresh all throw
 * NotSupportedException, and the service reports itself as hidden and not persistent. StoragePath
 * resolves to the assembly location of the RCX provider serving the envoy's namespace.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.LabVIEW.VI;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.VI.SourceModel;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Service that locates an .rcx file for an Envoy that is using the RCX namespace.
    /// </summary>
    internal sealed class RcxReferencedFileService : SourceFileReferencedFileService
    {
        /// <summary>
        /// This is set by the source provider to indicate the library that created this envoy
        /// </summary>
        public static readonly PropertySymbol AssemblyStoragePathSymbol =
            new PropertySymbol(XName.Get("RcxReferencedFileServiceAssemblyStoragePathSymbol", LabVIEWConstants.LabVIEWNamespaceString), null, typeof(string), typeof(RcxReferencedFileService),
                PropertySymbolAttributes.TransitorySymbol | PropertySymbolAttributes.NeverSerialize | PropertySymbolAttributes.RequiresClear);

        /// <inheritdoc cref="ReferencedFileService"/>
        public override async Task<ILockedSourceFile> LoadAsync(EnvoyLoadOptions loadOptions)
        {
            // yield so that we don't do work under the transaction
            // that's trying to add us
            await AssociatedEnvoy.Host.ContinueOnUI("LoadAsync");

            // After the yield the service may have been detached, so the load is canceled instead
            // of touching an envoy it no longer belongs to.
            if (AssociatedEnvoy == null)
            {
                throw new OperationCanceledException("Referenced file service detached.");
            }

            // The returned handle keeps the file in memory; on success it passes to the caller,
            // who owns its disposal.
            var lockedFile = this.KeepReferencedFileInMemory();

            try
            {
                // Parsing runs only when no definition exists, so later loads reuse the first
                // parse; First throws if no parser service is registered, and the catch below then
                // releases the pin and rethrows.
                if (AssociatedEnvoy.ReferenceDefinition == null)
                {
                    AssociatedEnvoy.QueryService<IRcxParserService>().First().ParseUdrDefinition();
                }
                // Parsing can still leave no definition, and that case is reported as a missing
                // file naming the envoy.
                if (AssociatedEnvoy.ReferenceDefinition == null)
                {
                    throw new FileNotFoundException("Could not find UDR: " + AssociatedEnvoy.MakeDebugAbsoluteQualifiedName());
                }

                DoSignalEnvoyServicesThatModelWasLoaded();
            }
            catch (Exception)
            {
                // Releasing the pin before rethrowing keeps a failed load from holding the file in
                // memory.
                lockedFile.Dispose();
                throw;
            }

            return lockedFile;
        }

        private void DoSignalEnvoyServicesThatModelWasLoaded()
        {
            try
            {
                AssociatedEnvoy.QueryService<IBindOnLoadedService>();
            }
            catch (InvalidCastException)
            {
                // ignore
            }

            // Services are notified under a model read lock so the model does not change while
            // each ModelLoaded call runs.
            using (AssociatedEnvoy.AcquireModelReadLock(ReadLockType.AllowPendingTransactions))
            {
                foreach (var service in AssociatedEnvoy.ActiveServices)
                {
                    service.ModelLoaded(AssociatedEnvoy);
                }
            }
        }

        /// <inheritdoc cref="ReferencedFileService"/>
        public override Task<ILockedSourceFile> LoadFromStreamAsync(Stream stream, EnvoyLoadOptions loadOptions)
        {
            // Content comes only from the parse in LoadAsync, so stream-based loading is not
            // offered.
            throw new NotSupportedException();
        }

        /// <inheritdoc cref="ReferencedFileService"/>
        public override Stream SaveReferencedFileToStream()
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc cref="ReferencedFileService"/>
        public override Task WriteToStorageAsync(EnvoySaveOptions options)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc cref="ReferencedFileService"/>
        public override Task<ILockedSourceFile> RefreshReferencedFileAsync()
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc cref="ReferencedFileService"/>
        public override bool Refreshing => false;

        /// <inheritdoc cref="ReferencedFileService"/>
        public override bool Hidden => true;

        /// <inheritdoc cref="ReferencedFileService"/>
        public override bool Persistent => false;

        /// <inheritdoc cref="ReferencedFileService"/>
        public override bool HasSetLocation()
        {
            // A location is always reported because StoragePath is derived from the provider
            // assembly, not from a set path.
            return true;
        }

        /// <inheritdoc cref="ReferencedFileService"/>
        public override string StoragePath
        {
            get
            {
                // Providers are filtered by UdrNamespace equal to the last segment of the envoy's
                // name; sorting IsPrimary descending puts true first, so with two providers for
                // one namespace the primary one wins.
                var rcxProvider = AssociatedEnvoy?.Host.GetExports<IRcxProvider, IRcxProviderInfo>()
                    .OrderByDescending(e => e.Metadata.IsPrimary).FirstOrDefault(e => e.Metadata.UdrNamespace == AssociatedEnvoy.Name.Last);

                // With a detached envoy or no matching provider, the base class path is used
                // instead.
                return rcxProvider?.Value.GetType().Assembly.GetAssemblyLocation() ?? base.StoragePath;
            }
            set
            {
                // intentionally overridden to be no-op, we keep track of our default assembly that was used
            }
        }
    }
}
