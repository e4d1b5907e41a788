/*
 * Supplies configuration pane content for a switch block card: it removes three standard identity
 * rows, adds read-only Topology and Location text rows to the identity group, and then adds IVI
 * configuration content. Topology and Location are static command definitions whose values are
 * computed on demand from the shown content by the two helper methods. Both helpers handle missing
 * data: topology falls back to the not-available text, while location returns a flag marking its
 * value invalid.
 */
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;
using System.Globalization;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using static NationalInstruments.Switch.SystemDesign.SystemModel.SwitchSymbols;
using NationalInstruments.Shell;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    internal sealed class SwitchBlockCardCommandContentService : CommandContentService
    {
        /// <summary>
        /// These static commands are shared by every instance; referencing the weight constants
        /// declared below is fine because const values are fixed at compile time, not initialized
        /// in declaration order.
        /// </summary>
        internal static readonly ICommandEx Topology = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.Topology)
            .WithUniqueId(nameof(SwitchBlockCardCommandContentService), nameof(Topology))
            .WithWeight(TopologyWeight)
            .WithCustomGetValue((c) => GetTopologyName(c))
            .ToCommand();

        internal static readonly ICommandEx Location = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.Location)
            .WithUniqueId(nameof(SwitchBlockCardCommandContentService), nameof(Location))
            .WithWeight(LocationWeight)
            .WithCustomGetValue((c) => GetLocationText(c))
            .ToCommand();

        /// <summary>
        /// The weights set each row's position relative to the other commands in its group.
        /// </summary>
        private const double TopologyWeight = 0.305;
        private const double LocationWeight = 0.415;

        /// <summary>
        /// Null content, a missing topology value, or a topology whose text is empty all fall back
        /// to IdentityCommands.ValueNotAvailable.
        /// </summary>
        internal static string GetTopologyName(ISystemModelContent content)
        {
            string text = null;
            if (content != null)
            {
                content.TryGetValue<SystemModel.MatrixTopologyInfo>(MatrixTopologyInfo, out var value);
                text = value?.ToString();
            }
            if (string.IsNullOrEmpty(text))
            {
                text = IdentityCommands.ValueNotAvailable;
            }
            return text;
        }

        /// <summary>
        /// A location exists only when the content's grandparent is a process with a non-empty
        /// hardware alias and the content has a slot number; for alias A and slot 3 the localized
        /// pattern receives A as argument 0 and 3 as argument 1. Otherwise the result is (false,
        /// null), marking the value invalid.
        /// </summary>
        private static (bool isValueValid, string locationText) GetLocationText(ISystemModelContent content)
        {
            string locationText = null;
            if (content != null)
            {
                string hardwareAlias = null;
                if (content.Parent?.Parent is IProcess matrixProcess)
                {
                    matrixProcess.TryGetValue(DiscoverySymbols.HardwareAlias, out hardwareAlias);
                }
                if (!string.IsNullOrEmpty(hardwareAlias)
                    && content.TryGetValue(Symbols.SlotNumber, out int slot))
                {
                    // Invariant culture keeps the slot number's formatting independent of the
                    // user's locale, while the pattern text itself stays localized.
                    locationText = string.Format(
                        CultureInfo.InvariantCulture,
                        LocalizedStrings.SwitchBlockModuleLocation,
                        hardwareAlias,
                        slot);
                }
            }
            return (!string.IsNullOrEmpty(locationText), locationText);
        }

        protected override void CreateConfigurationPaneCommandContentCore(
            ICommandPresentationContext context,
            ISystemModelContent content)
        {
            // The base content is created first so that the removals below act on what it has
            // already added, instead of running before those rows exist.
            base.CreateConfigurationPaneCommandContentCore(context, content);
            using (context.AddConfigurationPaneContent())
            {
                context.Remove(IdentityCommands.ProductFamily);
                context.Remove(IdentityCommands.VendorName);
                context.Remove(IdentityCommands.SlotNumber);
                // The two computed rows go into the identity group as static, non-editable text.
                using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
                {
                    context.Add(Topology, StaticTextFactory.ForConfigurationPane);
                    context.Add(Location, StaticTextFactory.ForConfigurationPane);
                }
                // IVI configuration content is added within the same configuration pane scope,
                // after the identity group is closed.
                AdvancedCommands.AddIviConfigurationContent(context, content, SwitchCommands.IviConfigurationUniqueId);
            }
        }
    }
}
