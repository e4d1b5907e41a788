/*
 * Supplies the envoy index keys that group a shared library's entry points by overload group. The
 * factory only creates the service. For a source file whose main definition is a shared library,
 * the service walks the loaded entry points and emits one overload-kind key for each entry point
 * that names a group.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Resctricted.ExternalCode.SharedLibrary.SourceModel
{
    [ExportEnvoyIndexUpdateServiceFactory(typeof(SharedLibraryOverloadGroupEnvoyIndexUpdateService))]
    internal class SharedLibraryOverloadGroupEnvoyIndexUpdateServiceFactory : ProjectEnvoyServiceFactory
    {
       protected override EnvoyService CreateService() => new SharedLibraryOverloadGroupEnvoyIndexUpdateService();
    }

    internal class SharedLibraryOverloadGroupEnvoyIndexUpdateService
        : FunctionSignatureEnvoyIndexUpdateService
    {
        protected override IEnumerable<KindAndKey> GetEnvoyIndexesFromSourceFile(Envoy envoy, SourceFile sourceFile)
        {
            // A file whose main definition is not a shared library contributes no keys.
            if (!(sourceFile.MainDefinition is NationalInstruments.ExternalCode.SourceModel.SharedLibraryDefinition sharedLibrary))
            {
                return Enumerable.Empty<KindAndKey>();
            }

            List<KindAndKey> updatedKeys = null;
            foreach (NationalInstruments.ExternalCode.SourceModel.SharedLibraryEntryPoint sharedLibraryEntryPoint in sharedLibrary.LoadedEntryPoints)
            {
                string overloadGroup = sharedLibraryEntryPoint.OverloadGroup;
                if (!string.IsNullOrEmpty(overloadGroup))
                {
                    KindAndKey changedIndex = new KindAndKey(EnvoyIndexesUserSettingExtension.OverloadKind, overloadGroup);
                    // The list is only allocated once a key is found; entry points sharing a group
                    // each add an equal key, so duplicates are kept.
                    updatedKeys = updatedKeys ?? new List<KindAndKey>();
                    updatedKeys.Add(changedIndex);
                }
            }

            return updatedKeys ?? Enumerable.Empty<KindAndKey>();
        }
    }
}
