/*
 * Exports a shared provider for the source distribution member content type. It limits its envoy
 * items to Library components and to component definition envoys whose type cannot be read.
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
        "Component_Source",  
        "FilesDistributionGroupViewModel", typeof(SourceComponentDistributionMemberContentType),
        "SourceComponentDistributionMemberContentType_DisplayName", null,
        @"Resources/Component_16x16.png", //Source Component Small Icon
        @"Resources/Component_32x32.png")] //Source Component Large Icon
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class SourceComponentDistributionMemberContentTypeContentProvider :
        ComponentDistributionMemberContentTypeContentProvider
    {
        /// <inheritdoc/>
        public override XName MemberContentTypeId => SourceComponentDistributionMemberContentType.Identifier;

        /// <inheritdoc/>
        protected override bool ShouldAddEnvoyItem([DisallowNull] Envoy envoy)
        {
            if (base.ShouldAddEnvoyItem(envoy))
            {
                if (ComponentEnvoyExtensions.TryGetComponentTypeUnsafe(envoy, out var componentType))
                {
                    // An Application envoy is rejected here and accepted by the rebuild provider,
                    // so for any envoy whose type can be read, at most one of the two providers
                    // accepts it.
                    return componentType == SourceModel.ComponentType.Library;
                }
                else
                {
                    // When no component type can be read, the envoy is still accepted if it is a
                    // component definition envoy.
                    return ComponentEnvoyExtensions.IsComponentDefinitionEnvoy(envoy);
                }
            }

            return false;
        }
    }
}
