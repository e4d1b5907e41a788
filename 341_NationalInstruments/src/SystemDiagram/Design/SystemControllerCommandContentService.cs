/*
 * Builds the configuration pane for a system controller. It shows identity, system details and
 * troubleshooting sections for a single selection, and defines the hostname command whose
 * availability also fills in its displayed text. `CreateConfigurationPaneCommandContentCore` picks
 * the system controller inside the content and resolves its discovery row for display. It then
 * calls the section builders in a fixed order, so the pane order follows the call order. Static
 * fields are set in the static constructor, and the hostname command's can-execute callback reads
 * `ValueNotAvailable` each time it is evaluated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Shell;
using static NationalInstruments.SystemDiagram.Design.SystemDiagramCommandHelpers;
using NationalInstruments.SystemModel;
using NationalInstruments.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using System.Windows;

namespace NationalInstruments.SystemDiagram.Design;

public sealed class SystemControllerCommandContentService : CommandContentService
{
    /// <summary>
    /// This layout is used for the operating system block in the system details section.
    /// </summary>
    public static readonly PanelContentLayoutFactory MultiLineTextWithMarginLayout;
    public static readonly string ValueNotAvailable;
    public const double HostnameWeight = 0.11;

    public static readonly ICommandEx HostnameCommand;

    /// <summary>
    /// Besides answering whether the hostname can be edited, this also writes the hostname text
    /// into the command parameter, so the displayed value refreshes on every evaluation. It returns
    /// false, with no text set, when the selection contains no `IProcess`.
    /// </summary>
    private static bool CanEditHostname(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
        IProcess? diagram = Enumerable.OfType<IProcess>(SystemDiagramCommandHelpers.GetSelectedSystemModelContents(selection)).FirstOrDefault();
        if (diagram is null)
        {
            return false;
        }

        // The first system controller found in the selection takes precedence; otherwise the alias
        // is read from the diagram.
        ISystemModelContent? content = TryGetFirstSystemControllerFromSelection(selection) ?? diagram;
        string value = DiagramDiscoveryUtilities.GetDiscoveryContentHardwareAlias(content);
        // An empty or null alias is shown as the localized "not available" string.
        value = string.IsNullOrEmpty(value) ? ValueNotAvailable : value;
        TextCommandParameter.SetText(parameter, value);

        // Allow the edit of the controller hostname if the diagram is not matched
        // (i.e. matching the state isn't possible)
        if (!diagram.GetMatchState().IsMatchedAny())
        {
            return true;
        }

        // For a matched diagram, editing depends on whether deployment operations are currently
        // allowed for it.
        return diagram.CanPerformDeploymentOperationForContent();
    }

    /// <summary>
    /// Searches each selected item and all of its descendants, returning the first system
    /// controller or null.
    /// </summary>
    private static ISystemModelContent? TryGetFirstSystemControllerFromSelection(IEnumerable<IViewModel> selection)
        => SystemDiagramCommandHelpers.GetSelectedSystemModelContents(selection)
            .SelectMany(selected => selected.SelfAndDescendantContent)
            .FirstOrDefault(DiscoveryUtilities.IsSystemController);

    protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
    {
        // When the content contains no system controller, the content itself is used.
        ISystemModelContent systemController = content.SelfAndDescendantContent
            .FirstOrDefault(DiscoveryUtilities.IsSystemController) ?? content;

        using (context.AddConfigurationPaneContent())
        {
            // Nothing is added for an empty or multiple selection, so the pane stays blank in
            // those cases.
            if (context.Selection.HasExactly(1))
            {
                // Identity and details are read from the matching discovery content, or from the
                // controller itself when there is no match. Troubleshooting receives the
                // controller from the model instead.
                ISystemModelContent discoveryRow = DiagramDiscoveryUtilities.GetMatchingDiscoveryContentOrSelf(systemController);
                AddIdentityConfigurationContent(context, discoveryRow);
                AddSystemDetailConfigurationContent(context, discoveryRow);
                AddTroubleshootingContent(context, systemController);
            }
        }
    }

    private void AddIdentityConfigurationContent(ICommandPresentationContext context, ISystemModelContent content)
    {
        using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
        {
            AddHostnameCommandConfigurationContent(context, content);
            // A labelled static text factory is used so that the full DNS name shows with its
            // caption.
            StaticTextFactory DisplayCommand = new()
            {
                CreateLabel = true,
            };
            context.Add(IdentityCommands.FullDnsName, DisplayCommand);
        }
    }

    private void AddSystemDetailConfigurationContent(ICommandPresentationContext context, ISystemModelContent content)
    {
        using (context.AddGroup(DeviceDetailsCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
        {
            StaticTextFactory DisplayCommand = new()
            {
                CreateLabel = true,
            };

            // The operating system header uses the tighter multi-line layout. The boot safe status
            // line appears only when the content reports safe mode.
            using (context.AddGroup(DeviceDetailsCommands.OperatingSystemHeader, MultiLineTextWithMarginLayout))
            {
                context.Add(DeviceDetailsCommands.OperatingSystem, DisplayCommand);
                if (content.CheckValueIsTrue(SystemControllerSymbols.IsSystemBootSafeMode))
                {
                    context.Add(DeviceDetailsCommands.BootSafeStatus, DisplayCommand);
                }
            }

            context.Add(DeviceDetailsCommands.SystemBootDate, DisplayCommand);

            // The CPU details are nested under a spacing group with a single sub-section layout,
            // inside the CPU header group.
            using (context.AddGroup(DeviceDetailsCommands.CpuDetailsHeader))
            using (context.AddGroup(DeviceDetailsCommands.SpacingGroup, DeviceDetailsCommands.SingleSubSectionLayout))
            {
                context.Add(DeviceDetailsCommands.CpuModelName, DisplayCommand);
                context.Add(DeviceDetailsCommands.CpuCoreCount, DisplayCommand);
                context.Add(DeviceDetailsCommands.CpuProcessorCount, DisplayCommand);
            }
        }
    }

    /// <summary>
    /// A read-only alias shows only the labelled hostname text. Otherwise the text appears inside
    /// the hostname group alongside the change and update buttons, without a label of its own,
    /// because the group carries the title.
    /// </summary>
    private void AddHostnameCommandConfigurationContent(ICommandPresentationContext context, ISystemModelContent content)
    {
        if (content.IsHardwareAliasReadOnly())
        {
            ShellCommandInstance readOnlyHostnameCommand = HostnameCommand.SetLabelTitle(LocalizedStrings.SystemDiagramCommands_Hostname);
            context.Add(readOnlyHostnameCommand, StaticTextFactory.ForConfigurationPane);
            return;
        }

        ShellCommandInstance hostnameCommandGroup = IdentityCommands.HardwareAliasGroup.SetLabelTitle(LocalizedStrings.SystemDiagramCommands_Hostname);
        using (context.AddGroup(hostnameCommandGroup, IdentityCommands.HostnameLayoutFactory))
        {
            context.Add(HostnameCommand, new StaticTextFactory() { CreateLabel = false });
            context.Add(RemoteSystemManagementCommands.HostnameChangeButton, ButtonFactory.ForConfigurationPane);
            context.Add(RemoteSystemManagementCommands.HostnameUpdateButton, ButtonFactory.ForConfigurationPane);
        }
    }

    private void AddTroubleshootingContent(ICommandPresentationContext context, ISystemModelContent systemController)
    {
        using (context.AddGroup(TroubleshootingCommands.Group, WrapPanelLayoutFactory.ForConfigurationPaneCollapsed))
        {
            // The technical support report is parameterized with a filter option built from the
            // model's system controller.
            SystemFilterOption option = SystemFilterOption.FromContent(systemController);
            context.Add(TroubleshootingCommands.TechnicalSupportReport.SetParameter(option));
        }
    }

    static SystemControllerCommandContentService()
    {
        // The top margin is reduced by 9 from the standard margin, while children keep the full
        // standard top margin.
        MultiLineTextWithMarginLayout = new PanelContentLayoutFactory()
        {
            // Reduce the spacing up a bit to create more space between display lines
            Margin = new(0, ConfigurationPaneExtensions.StandardMargin.Top - 9, 0, 0),
            MarginForChildren = new(0, ConfigurationPaneExtensions.StandardMargin.Top, 0, 0)
        };
        ValueNotAvailable = LocalizedStrings.SystemDiagramCommands_NotAvailable;
        // There is no execute action, so the command only displays the hostname and reports,
        // through `CanEditHostname`, whether editing is allowed. Multiple selection disables it.
        HostnameCommand = new ShellSelectionRelayCommand(null, CanEditHostname)
        {
            LabelTitle = LocalizedStrings.SystemDiagramCommands_Hostname,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(IdentityCommands), "Hostname"),
            MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
            Weight = HostnameWeight,
        };
    }
}
