/*
 * Tells the project explorer how to show component definitions. The factory binds to the
 * "ComponentDefinition" and "ReferencedComponentDefinition" model types and hands each envoy a new
 * service. The service then answers the explorer's questions from its AssociatedEnvoy: whether to
 * hide the item, which envoy holds its children, whether children exist, which icon to show and
 * which context menu commands to offer. The answers are computed each time a property is read and
 * are not cached.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;


namespace NationalInstruments.ComponentEditor.Design
{
    [ExportEnvoyServiceFactory(typeof(ComponentProjectItemInfoService))]
    [BindsToModelDefinitionType("ComponentDefinition")]
    [BindsToModelDefinitionType("ReferencedComponentDefinition")]
    public class ComponentProjectItemInfoServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// <see cref="EnvoyServiceFactory.CreateService"/>
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new ComponentProjectItemInfoService();
        }
    }

    /// <summary>
    /// A class to give information about how component definitions should be displayed in the project explorer.
    /// </summary>
    public class ComponentProjectItemInfoService : ProjectItemContainerInfoDefaultService
    {
        #region Properties

        /// <summary>
        /// <see cref="ProjectItemInfoDefaultService.Hidden"/>
        /// </summary>
        public override bool Hidden
        {
            get
            {
                // The item is hidden when its envoy is an embedded definition reference. When the
                // add-by-reference feature toggle is off, it is also hidden when its envoy manager
                // references a package interface definition. With the toggle on, only the first
                // test applies.
                return AssociatedEnvoy.IsEmbeddedDefinitionReferenceEnvoy() ||
                    (!FeatureToggles.PlatformFrameworkFeatureToggles.IsUserAddByReferenceAddonsEnabled &&
                    AssociatedEnvoy.EnvoyManager.ReferencesPackageInterfaceDefinition());
            }
        }

        /// <summary>
        /// <see cref="ProjectItemInfoDefaultService.ParentEnvoyForChildItems"/>
        /// </summary>
        public override Envoy ParentEnvoyForChildItems
        {
            // Child items are placed under the root namespace of the associated component
            // definition. The result is null when no definition can be found.
            get { return AssociatedEnvoy.GetAssociatedComponentDefinition()?.RootNamespace; }
        }

        /// <summary>
        /// <see cref="ProjectItemInfoDefaultService.MightHaveChildren"/>
        /// </summary>
        public override bool MightHaveChildren
        {
            get
            {
                // An unrooted envoy is not asked for its definition. When no definition is
                // available, the getter answers true so the item stays expandable, and the exact
                // check waits until the definition can be read.
                ComponentDefinition definition = AssociatedEnvoy.Rooted ? AssociatedEnvoy.GetAssociatedComponentDefinition() : null;
                if (definition == null)
                {
                    return true;
                }

                // The locker is disposed once the check is done. Any() stops at the first
                // descendant source file envoy, so the whole hierarchy is not walked.
                using (var locker = new SourceModelHierarchyLockingManager())
                {
                    return definition.GetDescendantSourceFileEnvoys(locker).Any();
                }
            }
        }

        /// <summary>
        /// Gets whether or not to allow "Duplicate" as an option in the project tree context menu.
        /// </summary>
        public override bool CanDuplicate
        {
            // Duplicate is never offered for component definitions.
            get { return false; }
        }

        /// <summary>
        /// <see cref="ProjectItemInfoDefaultService.Icon"/>
        /// </summary>
        public override PlatformImage Icon
        {
            get
            {
                // With no resource path, the base icon is used. Otherwise the 16-pixel variant is
                // loaded from this assembly's resources, so a path "Foo" loads "Foo_16x16.png".
                string iconResourcePath = AssociatedEnvoy.GetComponentIconResourcePath();
                return string.IsNullOrEmpty(iconResourcePath) ? base.Icon :
                    ResourceHelpers.LoadBitmapImage(typeof(ComponentProjectItemInfoService), iconResourcePath + LocalizationHelpers.NotLocalized("_16x16.png"));
            }
        }

        /// <summary>
        /// Gets a collection of all commands appropriate for the context menu of this envoy. 
        /// </summary>
        public override IEnumerable<ShellCommandInstance> ContextMenuItems
        {
            get
            {
                // Items come in a fixed order: the base items first, then a separator weighted
                // 0.95. The create-distribution command comes last and appears only when the
                // distribution document type is available; its parameter is this envoy.
                foreach (var cmdInstance in base.ContextMenuItems)
                    yield return cmdInstance;

                yield return CommandHelpers.SeparatorItem.SetWeight(0.95);
                if (Host.IsDistributionDocumentTypeAvailable())
                {
                    var createDistributionCommand = new ShellCommandInstance(DistributionCommands.CreateDistributionFromComponentCommand);
                    createDistributionCommand.SetParameter(AssociatedEnvoy);
                    yield return createDistributionCommand;
                }
            }
        }
        #endregion
    }
}
