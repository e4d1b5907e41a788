/*
 * Shows, in the configuration pane, the hardware alias of the device that a piece of content is
 * associated with as its parent. GetParentDevice starts from the content's connected system
 * controller and asks that controller's hardware association tracker for the parent address of the
 * content's own hardware alias. It then resolves that address through the shared discovery catalog
 * and reads the parent's alias. The ParentDevice command uses GetParentDevice as its value source,
 * and AddParentDeviceCommand places that command inside Group with the wrapping static text
 * factory.
 */
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// The <see cref="HardwareAssociationCommands"/> provides additional Hardware Alias commands.
    /// </summary>
    public static class HardwareAssociationCommands
    {
        /// <summary>
        /// Shared prefix for the help ids of Group and ParentDevice, so both live in the same help
        /// domain.
        /// </summary>
        private const string DomainId = "HardwareAssociationCommands";

        /// <summary>
        /// Factory for labeled static text commands.
        /// </summary>
        public static readonly StaticTextFactory WrappedStaticTextFactory = new StaticTextFactory
        {
            CreateLabel = true,
            LabelVerticalAlignment = VerticalAlignment.Top,
            TextWrapping = TextWrapping.WrapWithOverflow
        };

        /// <summary>
        /// Identification of group that holds hardware association commands.
        /// </summary>
        public static readonly ICommandEx Group = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.HardwareAssocations_Group,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "HardwareAssociationsGroup"),
            Weight = 2.2
        };

        /// <summary>
        /// Command containing string of device name.
        /// </summary>
        public static readonly ICommandEx ParentDevice = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.ParentDevice)
            .WithUniqueId(DomainId, nameof(ParentDevice))
            .WithCustomGetValue(GetParentDevice)
            .AsHiddenWhenValueNotFound()
            .ToCommand();

        /// <summary>
        /// The flag tells the command builder whether a parent was found; when it is false, the
        /// returned string is not meaningful.
        /// </summary>
        private static (bool valueFound, string returnVal) GetParentDevice(ISystemModelContent content)
        {
            var systemController = DiagramDiscoveryUtilities.FindConnectedSystemController(content);

            // Each check needs the output of the one before it. A missing controller, tracker,
            // alias or parent address falls through to the not-found result.
            if (systemController != null &&
                systemController.TryGetValue<IHardwareAssociationTracker>(SystemControllerSymbols.HardwareAssociationTracker, out var hardwareAssociationTracker) &&
                content.TryGetValue<string>(DiscoverySymbols.HardwareAlias, out var hardwareAlias) &&
                hardwareAssociationTracker.TryGetParent(hardwareAlias, out var parentAddress))
            {
                var catalog = systemController.Curator.Host.GetSharedExportedValue<IDiscoveryCatalog>();

                var discoveredContent = catalog.FindDiscoveredContent(parentAddress);
                // A parent address with no discovered content, or with content that has no alias,
                // also counts as not found.
                if (discoveredContent != null && discoveredContent.TryGetValue(DiscoverySymbols.HardwareAlias, out string parentHardwareAlias))
                {
                    return new (true, parentHardwareAlias);
                }
            }

            return new ( false, string.Empty );
        }

        /// <summary>
        /// Adds commands for associated hardware to the context.
        /// </summary>
        public static void AddParentDeviceCommand(ICommandPresentationContext context)
        {
            // The command must be added while the group scope is open so it appears under the
            // Hardware Associations group.
            using (context.AddGroup(Group, CategoryLayoutFactory.ForConfigurationPane))
            {
                context.Add(ParentDevice, WrappedStaticTextFactory);
            }
        }
    }
}
