/*
 * Exports a shared provider for the rebuild distribution member content type and limits its envoy
 * items to Application components.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Distributions.Design;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Design
{
    [ExportDistributionMemberContentTypeContentProvider(
            "http://www.ni.com/GComponent.xsd",
            "Component_Rebuild",  
            "FilesDistributionGroupViewModel", typeof(RebuildComponentDistributionMemberContentType),
            "RebuildComponentDistributionMemberContentType_DisplayName", null,
            @"Resources/Application_16x16.xml",
            @"Resources/Application_32x32.xml")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class RebuildComponentDistributionMemberContentTypeContentProvider :
        ComponentDistributionMemberContentTypeContentProvider
    {
        /// <inheritdoc/>
        public override XName MemberContentTypeId => RebuildComponentDistributionMemberContentType.Identifier;

        /// <inheritdoc/>
        protected override bool ShouldAddEnvoyItem([DisallowNull] Envoy envoy)
        {
            // The base check runs first; an envoy it rejects is never inspected for its component
            // type.
            if (base.ShouldAddEnvoyItem(envoy))
            {
                // An envoy whose component type cannot be read is rejected here, as is any type
                // other than Application.
                return ComponentEnvoyExtensions.TryGetComponentTypeUnsafe(envoy, out var componentType) && 
                                                          componentType == SourceModel.ComponentType.Application;
            }

            return false;
        }
    }
}
