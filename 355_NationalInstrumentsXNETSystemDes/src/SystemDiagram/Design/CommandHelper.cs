/*
 * Fills the XNET configuration pane and hardware alias editor for ports, dongles and devices. A
 * static helper writes a symbol's value into a text command parameter, and it reads that value
 * from matching discovered hardware before the design model. The port base service puts PortNumber
 * and Protocol into the Identity group. The dongle service calls that base first and then removes
 * SerialNumber from the same group. Alias display services decide whether the alias is shown as a
 * combo box, a writable text box or a read-only text box.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram.Design
{
    /// <summary>
    /// This class has helper methods to facilitate updation of XNET command text.
    /// </summary>
    public static class XNETCommandHelpers
    {
        #region Weights
        /// <summary>Number weight for the port number</summary>
        public const double PortNumberWeight = 0.11;

        /// <summary>Weight for the protocol</summary>
        public const double ProtocolWeight = 0.12;
        #endregion
        #region Private Methods
        #region Symbol command helpers

        /// <summary>
        /// Uses the first selected item and reads the symbol from its discovered counterpart if one
        /// exists, otherwise from the item itself. For example, a port whose discovered match holds
        /// the value 2 shows "2". If nothing is selected or the value is missing, the text becomes
        /// Value_not_available.
        /// </summary>
        internal static void UpdateCommandTextWithSymbol<TValue>(DynamicPropertySymbol<TValue> symbol, ICommandParameter parameter,
            IEnumerable<IViewModel> selection)
        {
            // Only the first selected item counts, and this is null when the selection holds no
            // system model content.
            ISystemModelContent content = SystemDiagramCommandHelpers.GetSelectedSystemModelContents(selection).FirstOrDefault();
            ISystemModelContent discoveryContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content);

            // Discovered hardware wins over the design model, so the pane shows the live value
            // whenever a match was found.
            ISystemModelContent retrieveFrom = discoveryContent ?? content;
            if (retrieveFrom != null)
            {
                TValue modelSymbolValue;
                // A failed lookup gives the localized placeholder instead of a default value's
                // ToString.
                var modelValString = retrieveFrom.TryGetValue(symbol, out modelSymbolValue)
                    ? modelSymbolValue.ToString()
                    : LocalizedStrings.Value_not_available;
                TextCommandParameter.SetText(parameter, modelValString);
            }
            else
            {
                TextCommandParameter.SetText(parameter, LocalizedStrings.Value_not_available);
            }
        }
        #endregion

        /// <summary>
        /// Adds a choice command to the configuration pane: as a combo box where it may be edited,
        /// else as static text that shows its current value.
        /// </summary>
        internal static void AddEnumCommandConditionally(ICommandPresentationContext context, ICommandEx command, bool editable)
        {
            // The cast gives both branches of the conditional one common type, which the two
            // factory fields do not share on their own.
            context.Add(command, editable ? ChoiceComboBoxFactory.ForConfigurationPane : (ICommandVisualFactory)StaticTextFactory.ForConfigurationPane);
        }

        /// <summary>
        /// Whether the module that owns the port takes more than one link speed (only the PXIe-8523's catalog item sets it).
        /// </summary>
        internal static bool PortSupportsMultipleLinkSpeeds(ISystemModelContent content)
        {
            // This reads the flag from the owning parent, not from the port. A null content or a
            // missing parent makes the result false.
            return content?.Parent?.CheckValueIsTrue(XNETSymbols.XNET_EnetSupportsMultipleLinkSpeeds) ?? false;
        }
        #endregion

    }

    /// <summary>
    /// Shared by the port and dongle services, whose overrides call this method to get the
    /// read-only PortNumber and Protocol entries.
    /// </summary>
    internal class XNETPortBaseCommandContentService : CommandContentService
    {
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(IdentityCommands.Group))
                {
                    context.Add(XNETCommands.PortNumber, StaticTextFactory.ForConfigurationPane);
                    context.Add(XNETCommands.Protocol, StaticTextFactory.ForConfigurationPane);
                }
            }
        }
    }

    /// <summary>
    /// The alias settings of port-like content (dongles and ports), registered beside
    /// <see cref="XNETPortBaseCommandContentService"/>: 341's hardware alias command reads them here.
    /// </summary>
    internal class XNETPortBaseHardwareAliasDisplayService : HardwareAliasDisplayService
    {
        protected override void GetHardwareAliasDisplaySettingsCore(ISystemModelContent content, HardwareAliasDisplaySettings settings)
        {
            base.GetHardwareAliasDisplaySettingsCore(content, settings);

            // ComboBox is set first and then replaced by WritableTextBox when no interface list
            // exists.
            settings.DisplayType = SystemDocumentCommandHardwareNameDisplayType.ComboBox;
            string interfaceList;
            content.TryGetValue(XNETSymbols.XNET_interfaceList, out interfaceList);
            // The branch is chosen on null, so a missing interface list falls back to free text
            // entry.
            if (interfaceList != null)
            {
                const string isDefault = "*";
                // Every "*" default marker is removed and the list is then split on commas without
                // trimming. For example, "CAN1*,CAN2" gives the choices "CAN1" and "CAN2", while
                // "CAN1, CAN2" gives "CAN1" and " CAN2".
                List<string> interfaceChoices =
                    interfaceList.Replace(isDefault, string.Empty).Split(',').ToList();
                // Each choice uses the same string as both its value and its label, with no image.
                ChoiceCommandParameter choiceParameter = new ChoiceCommandParameter
                {
                    Choices =
                        interfaceChoices.Select(
                            val =>
                                new ChoiceCommandParameterChoice(val, PlatformImage.NullImage, val.ToString()))
                };
                settings.ChoiceCommandParameter = choiceParameter;
                string currentAlias;
                if (content.TryGetValue(DiscoverySymbols.HardwareAlias, out currentAlias))
                {
                    // The match is made on the exact label. An alias that equals no listed name
                    // leaves the selection null.
                    settings.ChoiceCommandParameter.SelectedChoice =
                        choiceParameter.Choices.FirstOrDefault(x => x.Label == currentAlias);
                }
            }
            else
            {
                settings.DisplayType = SystemDocumentCommandHardwareNameDisplayType.WritableTextBox;
            }
        }
    }

    internal sealed class XNETDeviceCommandContentService : CommandContentService
    {
        protected override string GetUserFacingHardwareAliasStringCore(ISystemModelContent content)
        {
            return LocalizedStrings.SystemDiagramCommands_DeviceName;
        }
    }

    /// <summary>
    /// The alias settings of XNET devices, registered beside <see cref="XNETDeviceCommandContentService"/>.
    /// </summary>
    internal sealed class XNETDeviceHardwareAliasDisplayService : HardwareAliasDisplayService
    {
        protected override void GetHardwareAliasDisplaySettingsCore(ISystemModelContent content, HardwareAliasDisplaySettings settings)
        {
            // Devices always get a read-only alias box, whatever the content holds.
            settings.DisplayType = SystemDocumentCommandHardwareNameDisplayType.ReadOnlyTextBox;
        }
    }

    /// <summary>
    /// Dongle and Port have different ConfigurationPane requirements.
    /// Base class XNETPortBaseCommandContentService has their Identity commands.
    /// </summary>
    internal sealed class XNETDongleCommandContentService : XNETPortBaseCommandContentService
    {
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // The base runs first, so PortNumber and Protocol are added before the same Identity
            // group is reopened to remove SerialNumber.
            base.CreateConfigurationPaneCommandContentCore(context, content);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(IdentityCommands.Group))
                {
                    context.Remove(IdentityCommands.SerialNumber);
                }
            }
        }
    }
}
