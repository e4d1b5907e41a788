/*
 * Resolves the package that owns an envoy, a namespace or a name-control provider, and is shared
 * as a single exported instance. Namespaces are resolved from their manifest metadata view, and
 * providers from the manifest found in the directory of the assembly that defines their type; both
 * return null when no manifest is found.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    [Export(typeof(IOwningPackageProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class OwningPackageProvider : IOwningPackageProvider
    {
        [Import]
        private ICompositionHost Host { get; set; }

        public Package GetOwningPackageOfEnvoy(Envoy envoy)
        {
            return envoy.GetOwningPackage();
        }

        public Package GetOwningPackageOfNamespace(INamespaceSchemaInfo namespaceSchemaInfo)
        {
            // A null namespace info short-circuits here, so the method returns null for it too.
            var manifestView = namespaceSchemaInfo?.QueryService<NIManifestMetadataView>().FirstOrDefault();
            if (manifestView == null)
            {
                return null;
            }
            return manifestView.ToPackage();
        }

        public Package GetOwningPackageOfNameControlProvider(ExecutionFramework.INameControlProvider nameControlProvider)
        {
            var assemblyDirectory = LongPath.GetDirectoryName(nameControlProvider.GetType().Assembly.Location);
            // Only the first manifest the host returns for that directory is used.
            var manifest = Host.GetManifestsForDirectory(assemblyDirectory, false).FirstOrDefault();
            if (manifest != null)
            {
                return manifest.ToPackage();
            }
            return null;
        }
    }
}
