/*
 * Two services shape how GPIB interface hardware appears on the configuration pane. The command
 * content service always hides the vertical parts-view size and always offers the Ibic utility,
 * plus the Analyzer for the two Plus kinds. For hardware flagged as not genuine, it also removes
 * the driver details, use-hardware and documentation entries and the hardware reset. In their
 * place it shows the counterfeit message in the identity group. The alias display service shows
 * the interface id as read-only text when no driver is installed or the hardware is not genuine.
 * Otherwise it shows a board-number combo box with the current alias selected.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using ResourcesLocal = NationalInstruments.Gpib.Resources.LocalizedStrings;
using NationalInstruments.Design;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.Gpib.SystemModel;

namespace NationalInstruments.Gpib.Design
{
    /// <summary>
    /// A command content service which contributes parts to displaying the configuration of the GPIB port.
    /// </summary>
    public class GpibInterfaceCommandContentService : CommandContentService
    {
        /// <inheritdoc />
        protected override void CreateConfigurationPaneCommandContentCore(
            ICommandPresentationContext context,
            ISystemModelContent content)
        {
            using (context.AddConfigurationPaneContent())
            {
                // Non-genuine hardware loses the entries that depend on working genuine hardware
                // and shows the wrapped error message instead.
                if (GpibCommandHelpers.IsDiscoveryContentGpibHardwareNotGenuine(content))
                {
                    context.Remove(DriverDetailsCommands.Group);
                    context.Remove(UseHardwareCommands.Group);
                    context.Remove(ConfigurationPaneCommands.DocumentationGroupCommand);
                    using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
                    {
                        // With no label, the message spans the row, and wrapping keeps long
                        // translated text visible.
                        StaticTextFactory counterfeitMessageFactory = new StaticTextFactory
                        {
                            CreateLabel = false,
                            TextWrapping = System.Windows.TextWrapping.Wrap
                        };
                        context.Add(GpibCounterfeitErrorCommands.Message, counterfeitMessageFactory);
                    }
                }
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    context.Remove(VisualStyleCommands.PartsViewVerticalSize);
                }
                // This is the same check as above, made again so that the troubleshooting group is
                // only touched for non-genuine hardware.
                if (GpibCommandHelpers.IsDiscoveryContentGpibHardwareNotGenuine(content))
                {
                    using (context.AddGroup(TroubleshootingCommands.Group, WrapPanelLayoutFactory.ForConfigurationPaneCollapsed))
                    {
                        context.Remove(TroubleshootingCommands.ResetHardware);
                    }
                }
                using (context.AddGroup(GpibUtilityCommands.Group, WrapPanelLayoutFactory.ForConfigurationPaneCollapsed))
                {
                    // The Analyzer is added only for the desktop and USB Plus kinds, while Ibic is
                    // added for every interface kind.
                    if (KindUtilities.IsKind<GpibPlusDesktopModuleKind>(content) ||
                        KindUtilities.IsKind<GpibUsbPlusDeviceKind>(content))
                    {
                        context.Add(GpibUtilityCommands.Analyzer);
                    }
                    context.Add(GpibUtilityCommands.Ibic);
                }
            }
        }

        /// <inheritdoc />
        protected override string GetUserFacingHardwareAliasStringCore(ISystemModelContent content)
        {
            // Every content gets the same interface-id label, whatever its kind.
            return ResourcesLocal.GpibInterfaceId;
        }
    }

    /// <summary>
    /// The alias settings of the GPIB interfaces, registered beside <see cref="GpibInterfaceCommandContentService"/>:
    /// 341's hardware alias command reads them here.
    /// </summary>
    internal sealed class GpibInterfaceHardwareAliasDisplayService : HardwareAliasDisplayService
    {
        /// <inheritdoc />
        protected override void GetHardwareAliasDisplaySettingsCore(
            ISystemModelContent content,
            HardwareAliasDisplaySettings settings)
        {
            // The base settings are applied first, and DisplayType is then always overwritten
            // below.
            base.GetHardwareAliasDisplaySettingsCore(content, settings);
            // When no matching discovery content exists, the condition is false and the editable
            // combo box is used.
            ISystemModelContent? matchingDiscoveryContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content);
            // With no driver or with non-genuine hardware, the alias is shown read-only rather than
            // as an editable dropdown.
            if (matchingDiscoveryContent is not null
                && (matchingDiscoveryContent.CheckValueIsTrue(DiscoverySymbols.DriverNotInstalled)
                || matchingDiscoveryContent.CheckValueIsTrue(GpibSymbols.GpibHardwareNotGenuine)))
            {
                settings.DisplayType = SystemDocumentCommandHardwareNameDisplayType.ReadOnlyTextBox;
            }
            else
            {
                settings.DisplayType = SystemDocumentCommandHardwareNameDisplayType.ComboBox;

                // A new choice list and parameter are built on every call rather than reused.
                var gpibNumberChoices = GpibCommandHelpers.GenerateNumericRangeChoices(GpibSymbolLabelPattern.GpibBoardNumber);
                ChoiceCommandParameter choiceParameter = new ChoiceCommandParameter
                {
                    Choices = gpibNumberChoices
                };
                settings.ChoiceCommandParameter = choiceParameter;
                // When the content has no alias, SelectedChoice keeps the parameter's default.
                if (content.TryGetValue(DiscoverySymbols.HardwareAlias, out string? currentAlias))
                {
                    // Choices are matched by label, so an alias with no equal label gives a null
                    // selection.
                    settings.ChoiceCommandParameter.SelectedChoice = choiceParameter.Choices.FirstOrDefault(x => x.Label == currentAlias);
                }
            }
        }
    }
}
