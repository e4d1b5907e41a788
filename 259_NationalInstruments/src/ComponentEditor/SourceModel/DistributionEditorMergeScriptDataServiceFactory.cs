/*
 * Supplies merge script data for envoys that represent component definitions, package
 * dependencies, or embedded definition references with an ExternalFileType component. Each
 * enumeration of the service's data builds a new merge script holding one distribution member
 * dependency. That dependency points at the envoy's absolute qualified name and is yielded in the
 * distribution document editor's clipboard format. Filtered requests run the filter over that same
 * enumeration.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.ExternalFileSupport.SourceModel;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(IProvideMergeScriptData))]
    public class DistributionEditorMergeScriptDataServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Decides which envoys get this service. An embedded definition reference qualifies only
        /// when its components include an ExternalFileType.
        /// </summary>
        protected override bool VerifyBinding(Envoy envoy)
        {
            return envoy.IsComponentDefinitionEnvoy() || envoy.IsPackageDependenciesEnvoy() ||
                (envoy.IsEmbeddedDefinitionReferenceEnvoy() && envoy.Components.OfType<ExternalFileType>().Any());
        }

        protected override EnvoyService CreateService()
        {
            return new DistributionEditorMergeScriptDataService();
        }

        private class DistributionEditorMergeScriptDataService : EnvoyService, IProvideMergeScriptData
        {
            public IEnumerable<MergeScriptData> MergeScriptData
            {
                // This is an iterator, so the script is rebuilt on each enumeration. It yields
                // nothing when the envoy is null or not rooted, and exactly one item otherwise.
                get
                {
                    var mergeScriptBuilder = new MergeScriptBuilder(Host);

                    if (AssociatedEnvoy != null && AssociatedEnvoy.Rooted)
                    {
                        var dependencyContent = DistributionMemberDependencySource.CreateDistributionMemberDependencySource(ElementCreateInfo.ForNew);
                        dependencyContent.Target = AssociatedEnvoy.MakeAbsoluteQualifiedName();
                        // Component definition envoys are tagged "Component"; package dependency
                        // and external-file reference envoys are tagged "SupportFile".
                        dependencyContent.MemberContentTypeId = AssociatedEnvoy.IsComponentDefinitionEnvoy() ? "Component" : "SupportFile";
                        mergeScriptBuilder.AddElement(new MergeElementInfo(dependencyContent));
                        yield return new MergeScriptData(mergeScriptBuilder.ToString(), Design.DistributionDocumentEditControl.ClipboardDataFormat, @"DistributionEditor");
                    }
                }
            }
            
            public Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter)
            {
                return MergeScriptData.GetFilteredMergeScriptsAsync(filter);
            }
        }
    }
}
