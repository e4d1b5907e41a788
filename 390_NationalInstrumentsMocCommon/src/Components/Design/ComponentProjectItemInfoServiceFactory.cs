/*
 * Supplies the project-explorer item behaviour for envoys bound to component definitions and
 * referenced component definitions, excluding embedded definition references. The service lists a
 * component's children under its root namespace and reports possible children from its source
 * files. It disallows duplication and uses a component-specific small icon when a resource path is
 * available. Its context menu is the base menu plus a separator and, when the distribution
 * document type exists, a create-distribution command.
 */
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.MocCommon.Distributions.Design;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.MocCommon.Components.Design
{
    [ExportEnvoyServiceFactory(typeof(ComponentProjectItemInfoService))]
    [BindsToModelDefinitionType("ComponentDefinition")]
    [BindsToModelDefinitionType("ReferencedComponentDefinition")]
    internal class ComponentProjectItemInfoServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new ComponentProjectItemInfoService();
        }

        /// <summary>
        /// Embedded definition reference envoys get no service from this factory.
        /// </summary>
        protected override bool VerifyBinding(Envoy envoy)
        {
            return !envoy.IsEmbeddedDefinitionReferenceEnvoy();
        }
    }

    internal class ComponentProjectItemInfoService : ProjectItemContainerInfoDefaultService
    {
        public override bool Hidden
        {
            get
            {
                return AssociatedEnvoy.IsEmbeddedDefinitionReferenceEnvoy();
            }
        }

        public override Envoy ParentEnvoyForChildItems
        {
            get
            {
                // When no component definition is found, the parent for child items is null.
                var component = AssociatedEnvoy.GetAssociatedComponentDefinition();
                return component?.RootNamespace;
            }
        }

        public override bool MightHaveChildren
        {
            get
            {
                // An envoy that is not rooted skips the lookup and is treated as possibly having
                // children. A rooted one reports children only when its component has any
                // descendant source file envoys.
                var component = AssociatedEnvoy.Rooted ? AssociatedEnvoy.GetAssociatedComponentDefinition() : null;
                return component == null || (component.GetDescendantSourceFileEnvoys().Any());
            }
        }

        public override bool CanDuplicate
        {
            get
            {
                return false;
            }
        }

        public override PlatformImage Icon
        {
            get
            {
                var smallIconResourcePath = ComponentIconPathProvider.GetSmallComponentIconResourcePath(AssociatedEnvoy);
                // Falls back to the base icon when the path is null or empty.
                return string.IsNullOrEmpty(smallIconResourcePath) ? base.Icon : ResourceHelpers.LoadImage(typeof(ComponentProjectItemInfoService), smallIconResourcePath);
            }
        }

        public override IEnumerable<ICommandEx> GetContextMenuItems(ProjectItemViewModel projectItemViewModel)
        {
            foreach (var command in base.GetContextMenuItems(projectItemViewModel))
            {
                yield return command;
            }

            // The separator is placed after all base items with weight 0.95 and is yielded even
            // when the distribution command is not.
            yield return CommandHelpers.SeparatorItem.SetWeight(0.95);
            if (Host.IsDistributionDocumentTypeAvailable())
            {
                yield return new ShellCommandInstance(ComponentCommands.CreateDistributionFromComponentCommand)
                    .SetParameter(AssociatedEnvoy);
            }
        }
    }
}
