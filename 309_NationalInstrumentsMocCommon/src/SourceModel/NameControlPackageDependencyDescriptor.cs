/*
 * Computes the packages that an INameElement depends on. It looks up the element's name control
 * provider in two ways: first the composition export whose metadata identifier matches the
 * instance data's ProviderIdentifier, then the provider found through NameControlProviderHelper,
 * which is mapped to the manifest of its assembly's directory. Packages from both lookups are
 * returned. An error message is added only when neither lookup yields a package.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Exports an <see cref="IElementPackageDependencyDescriptor"/> for <see cref="INameElement"/> instances.
    /// </summary>
    [ExportElementPackageDependencyDescriptor(typeof(INameElement))]
    public class NameControlPackageDependencyDescriptor : IElementPackageDependencyDescriptor
    {
        /// <summary>
        /// The composition host is imported and used for both the export lookup and the manifest
        /// lookup.
        /// </summary>
        [Import]
        private ICompositionHost Host { get; set; }

        /// <inheritdoc/>
        public Task<PackageDependencyCalculationResult> GetPackageDependenciesOfElementAsync(Element element, CancellationToken cancellationToken)
        {
            // An element that is not an INameElement gets an empty package list and no errors.
            var nameControl = element as INameElement;
            var errors = Enumerable.Empty<PackageDependencyMessage>();
            var packages = Enumerable.Empty<Package>();
            if (nameControl != null)
            {
                var fromExport = FindNameControlProviderExport(nameControl);
                var fromService = FindNameControlProviderService(nameControl);

                if ((fromExport == null) && (fromService == null))
                {
                    // The error names the element by the last part of its referencing envoy's
                    // name.
                    errors = new PackageDependencyMessage(PackageDependencyMessageSeverity.Error, element.ElementServices.ReferencingEnvoy.Name.Last, LocalizedStrings.PackageDependencyCalculation_FailedToFindNameControlProvider).ToEnumerable();
                }

                if (fromExport != null)
                {
                    packages = fromExport.ToEnumerable();
                }

                // The service package is skipped when it equals the export package, so the same
                // package is not listed twice.
                if (fromService != null && fromService != fromExport)
                {
                    packages = packages.Append(fromService);
                }
            }

            // The work is synchronous; the result is wrapped in an already completed task.
            return Task.FromResult(new PackageDependencyCalculationResult(packages, errors));
        }
        private Package FindNameControlProviderExport(INameElement nameControl)
        {
            Package package = null;
            var identifier = nameControl.InstanceData.ProviderIdentifier;
            // The first export whose Identifier matches is used. If none matches, the method
            // returns null.
            var nameControlProviderExport =
                Host.GetExports<INameControlProvider, INameControlProviderMetadata>()
                    .FirstOrDefault(provider => provider.Metadata.Identifier == identifier);
            var manifest = nameControlProviderExport?.Metadata.QueryService<NIManifestMetadataView>().FirstOrDefault();
            // A manifest without an NIManifestName yields no package.
            if (manifest?.NIManifestName != null)
            {
                package = manifest.ToPackage();
            }

            return package;
        }

        private Package FindNameControlProviderService(INameElement nameControl)
        {
            Package package = null;
            var nameControlProvider = NameControlProviderHelper.FindINameControlProvider(nameControl);
            if (nameControlProvider != null)
            {
                // The manifest is looked up from the directory that contains the provider's
                // assembly file.
                var accessorDirectory = LongPath.GetDirectoryName(nameControlProvider.GetType().Assembly.Location);
                var manifest = Host.GetManifestForDirectory(accessorDirectory);
                if (manifest != null)
                {
                    package = manifest.ToPackage();
                }
            }

            return package;
        }
    }
}
