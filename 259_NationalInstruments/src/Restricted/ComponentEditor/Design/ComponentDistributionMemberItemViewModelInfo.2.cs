/*
 * Describes how component members of a distribution are shown and edited. The export attribute
 * binds the "Component" content type and the ".gcomp" extension to the components group. The class
 * resolves each member's icon from its component type when the envoy is a component definition. It
 * limits application-software distributions to a single root location and offers one content-type
 * choice, labelled with the component's display name when that can be resolved.
 */
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Resources;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// Shared creation makes MEF hand one instance to every importer; the attribute's content type
    /// and group id match what MemberContentTypeId and GroupId return.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportDistributionMemberItemGroupBinding("Component", ComponentsDistributionGroupViewModel.UniqueId, ".gcomp")]
    internal class ComponentDistributionMemberItemViewModelInfo : DistributionMemberItemViewModelInfo
    {
        public override string GroupId
        {
            get { return ComponentsDistributionGroupViewModel.UniqueId; }
        }

        public override string MemberContentTypeId
        {
            get { return "Component"; }
        }

        /// <summary>
        /// The icon URI is the resource path plus the size suffix from the base class, resolved
        /// against ComponentType's assembly; for a non-component envoy the path is
        /// "Resources/Component" plus that suffix.
        /// </summary>
        public override ResourceUri GetIcon(Envoy componentEnvoy, bool large)
        {
            var iconResourcePath = GetResourcePathFromComponent(componentEnvoy);
            var pngSuffix = GetStandardPngSuffix(large);
            return new ResourceUri(typeof(ComponentType), iconResourcePath + pngSuffix);
        }

        /// <summary>
        /// Returning false keeps the member's content type fixed to Component.
        /// </summary>
        public override bool CanChangeMemberContentType
        {
            get { return false; }
        }

        /// <summary>
        /// Falls back to the generic component icon path when the envoy is not a component
        /// definition or its component type cannot be obtained.
        /// </summary>
        private string GetResourcePathFromComponent(Envoy selectedQualifiedTarget)
        {
            var iconResourcePath = "Resources/Component";
            ComponentType componentType;

            if (selectedQualifiedTarget.IsComponentDefinitionEnvoy() &&
                selectedQualifiedTarget.TryGetComponentTypeUnsafe(out componentType))
            {
                iconResourcePath = componentType.GetComponentIconResourcePath();
            }
            return iconResourcePath;
        }

        /// <summary>
        /// Application software distributions get exactly one choice, AddonsAllUsers; every other
        /// content type uses the base choices.
        /// </summary>
        public override IEnumerable<ChoiceCommandParameterChoice> GetRootLocationChoices(DistributionDefinition distributionDefinition)
        {
            if ((distributionDefinition.ContentType) != DistributionContentType.ApplicationSoftware)
            {
                return base.GetRootLocationChoices(distributionDefinition);
            }
            return new ChoiceCommandParameterChoice(VelleviaRootLocation.AddonsAllUsers, null, VelleviaRootLocationToLocalizedString(VelleviaRootLocation.AddonsAllUsers)).ToEnumerable();
        }

        /// <summary>
        /// An iterator: a component definition whose type cannot be resolved yields an empty
        /// sequence, while other targets get the generic localized Component label.
        /// </summary>
        public override IEnumerable<ChoiceCommandParameterChoice> GetContentTypeChoices(DistributionMemberDependencySource associatedMemberItem)
        {
            if (associatedMemberItem.SelectedQualifiedTarget.IsComponentDefinitionEnvoy())
            {
                ComponentType componentType;
                if (associatedMemberItem.SelectedQualifiedTarget.TryGetComponentTypeUnsafe(out componentType))
                {
                    yield return new ChoiceCommandParameterChoice(MemberContentTypeId, null, componentType.GetComponentDisplayName());
                }
            }
            else
            {
                yield return new ChoiceCommandParameterChoice(MemberContentTypeId, null, LocalizedStrings.DistributionMember_ContentType_Component);
            }
        }
    }
}
