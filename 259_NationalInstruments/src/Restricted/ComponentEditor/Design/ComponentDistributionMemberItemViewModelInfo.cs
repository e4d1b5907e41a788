using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// Components can be added to distributions.  This class provides some information about
    /// component distribution member items.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportDistributionMemberItemGroupBinding("Component",
        FilesDistributionGroupViewModel.UniqueId, ".gcomp")]
    internal class ComponentDistributionMemberItemViewModelInfo : DistributionMemberItemViewModelInfo
    {
        /// <inheritdoc />
        public override string GroupId => FilesDistributionGroupViewModel.UniqueId;

        /// <inheritdoc />
        public override string MemberContentTypeId => "Component";

        /// <inheritdoc />
        public override ResourceUri GetIcon(Envoy componentEnvoy, bool large)
        {
            // The path is either the component type's icon path or the generic
            // "Resources/Component" path, and the size suffix is appended to it. The icon is
            // resolved against the ComponentType assembly.
            string resourcePath = GetResourcePathFromComponent(componentEnvoy);
            string iconSuffix = GetStandardPngSuffix(large);
            return new ResourceUri(typeof(ComponentType), resourcePath + iconSuffix);
        }

        /// <inheritdoc />
        public override bool CanChangeMemberContentType => false;

        private string GetResourcePathFromComponent(Envoy selectedQualifiedTarget)
        {
            // If this is not a component definition, certain risky methods to get the component
            // type should not be run that could attempt the loading of a VI or type.  If it isn't
            // resolvable just fall back to the default generic icon
            string resourcePath = @"Resources/Component";
            // && short-circuits, so TryGetComponentTypeUnsafe only runs for component definition
            // envoys. If the type cannot be resolved, the generic path is kept.
            if (ComponentExtensions.IsComponentDefinitionEnvoy(selectedQualifiedTarget) &&
                ComponentExtensions.TryGetComponentTypeUnsafe(selectedQualifiedTarget, out ComponentType type))
            {
                resourcePath = type.GetComponentIconResourcePath();
            }

            return resourcePath;
        }

        /// <inheritdoc />
        public override IEnumerable<ChoiceCommandParameterChoice> GetRootLocationChoices(
            DistributionDefinition distributionDefinition)
        {
            // Every distribution has the default (source) content: the schema dropped the content type at 7.0.0d4,
            // after turning each stored one into Source. It offers exactly one root location, Add-ons/AllUsers.
            return EnumerableHelper.ToEnumerable(new ChoiceCommandParameterChoice(VelleviaRootLocation.AddonsAllUsers,
                null, VelleviaRootLocationExtensions.VelleviaRootLocationToLocalizedString(VelleviaRootLocation.AddonsAllUsers)));
        }

        /// <inheritdoc />
        public override IEnumerable<ChoiceCommandParameterChoice> GetContentTypeChoices(
            DistributionMemberDependencySource associatedMemberItem)
        {
            // For a component definition whose type does not resolve, nothing is yielded and the
            // sequence is empty.
            if (ComponentExtensions.IsComponentDefinitionEnvoy(associatedMemberItem.SelectedQualifiedTarget))
            {
                if (ComponentExtensions.TryGetComponentTypeUnsafe(associatedMemberItem.SelectedQualifiedTarget, out ComponentType type))
                {
                    // The label comes from the resolved component type, not the generic localized
                    // string.
                    yield return new ChoiceCommandParameterChoice("Component", 
                        null, ComponentExtensions.GetComponentDisplayName(type));
                }
            }
            else
            {
                // Envoys that are not component definitions always get the generic Component
                // label.
                yield return new ChoiceCommandParameterChoice("Component", null, 
                    LocalizedStrings.DistributionMember_ContentType_Component);
            }
        }
    }
}
