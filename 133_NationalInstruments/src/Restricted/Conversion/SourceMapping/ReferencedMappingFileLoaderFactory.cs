/*
 * Binds the mapping-file loader only to external-file envoys whose relative path has the
 * .gconversion extension, and creates a ReferencedMappingFileLoader through Host for each envoy
 * that matches.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Core.IO;
using NationalInstruments.ExternalFileSupport.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
    [ExportEnvoyServiceFactory(typeof(IPackageExternalFileTypeLoader))]
    [PartNotDiscoverable]

    [BindsToModelDefinitionType("NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType")]
    internal class ReferencedMappingFileLoaderFactory : EnvoyServiceFactory
    {
        protected override bool VerifyBinding(Envoy envoy)
        {
            ExternalFileType eft = envoy.Components.OfType<ExternalFileType>().FirstOrDefault();
            // The check reads RelativePath while the loader reads StoragePath; string equality
            // here is case-sensitive, so an extension such as .GConversion does not bind.
            return eft != null && LongPath.GetExtension(eft.RelativePath) == ".gconversion";
        }

        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<ReferencedMappingFileLoader>();
        }
    }
}
