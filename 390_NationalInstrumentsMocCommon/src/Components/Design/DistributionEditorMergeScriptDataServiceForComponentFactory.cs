using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Distributions.Design;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Design
{
    [ExportEnvoyServiceFactory(typeof(IProvideMergeScriptData))]
    [BindsToKeyword("ComponentDefinition")]
    [Weight(0.9)]
    internal sealed class DistributionEditorMergeScriptDataServiceForComponentFactory :
        DistributionEditorMergeScriptDataServiceFactory<DistributionEditorMergeScriptDataServiceForComponentFactory.MergeScriptDataService>
    {
        /// <summary>
        /// Evaluates whether or not this factory applies to the provided envoy.
        /// </summary>
        /// <param name="envoy">Envoy.</param>
        protected override bool VerifyBindingCore(Envoy envoy)
        {
            // This factory binds only to component definition envoys, which narrows the keyword
            // binding declared on the class.
            return ComponentEnvoyExtensions.IsComponentDefinitionEnvoy(envoy);
        }

        /// <summary>
        /// Implements DistributionEditorMergeScriptDataService for the Components builder.
        /// </summary>
        internal class MergeScriptDataService : DistributionEditorMergeScriptDataService
        {
            /// <summary>
            /// Overridden to only consider component distribution member content types.
            /// </summary>
            /// <returns>The XName of the first <see cref="IDistributionMemberContentType"/> valid for the <see cref="Element"/>.</returns>
            protected override XName GetMemberContentTypeId(IDistributionMemberContentTypeInitializationInfo initializationInfo, Envoy envoy)
            {
                // Only component content types are considered, and they are visited in the order
                // the host returns them, so that order decides which suitable type wins when
                // several apply.
                foreach (var distributionMemberContentType in envoy.Host.GetCompatibleDistributionMemberContentTypes(initializationInfo.FileExtension, initializationInfo.BindingKeywords).Where(t => t.Value is ComponentDistributionMemberContentType))
                {
                    // The cast cannot fail because the Where filter above admits only
                    // ComponentDistributionMemberContentType values.
                    if (((ComponentDistributionMemberContentType)distributionMemberContentType.Value).IsSuitableDefaultMemberContentType(envoy))
                    {
                        return distributionMemberContentType.Metadata.MemberContentTypeId;
                    }
                }

                // Null means no component content type is suitable for this envoy; callers must
                // handle having no default.
                return null;
            }
        }
    }
}
