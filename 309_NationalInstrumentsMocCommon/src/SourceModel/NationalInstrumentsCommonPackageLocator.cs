using System.ComponentModel.Composition;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core.IO;
using NationalInstruments.PackageManagement;

namespace NationalInstruments.MocCommon.SourceModel
{
    // Written new (declared in no part): DataItemPackageDependencyDescriptor imports it. The tree names no package, so
    // the package is found as NameControlPackageDependencyDescriptor finds a provider's: by the manifest of the
    // directory that holds the assembly of the common data types (timestamp, waveform, complex).

    /// <summary>
    /// Finds the package that installs the common data types a data item's type may need.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class NationalInstrumentsCommonPackageLocator
    {
        [Import]
        private ICompositionHost Host { get; set; }

        /// <summary>
        /// Finds the package whose manifest covers the common data types' assembly.
        /// </summary>
        /// <param name="cancellationToken">Cancels the search.</param>
        /// <returns>The package; null when no manifest covers the assembly.</returns>
        public Task<Package> FindNationalInstrumentsCommonPackageAsync(CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var directory = LongPath.GetDirectoryName(typeof(PrecisionDateTime).Assembly.Location);
            return Task.FromResult(Host.GetManifestForDirectory(directory)?.ToPackage());
        }
    }
}
