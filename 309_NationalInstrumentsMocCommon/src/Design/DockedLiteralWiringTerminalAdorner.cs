using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// This class provides a <see cref="WiringTerminalAdorner"/> with capabilities to display the values and not the terminals
    /// </summary>
    internal sealed class DockedLiteralWiringTerminalAdorner : WiringTerminalAdorner
    {
        public DockedLiteralWiringTerminalAdorner(PlatformVisual adornedElement, WiringTool tool, UIPosition hackMousePosition)
            : base(adornedElement, tool, hackMousePosition)
        {
        }

        protected override string GetTooltipText(Element element)
        {
            if (element is Literal constant && constant.IsDocked)
            {
                // The tooltip names the node input the docked constant feeds, not the constant's
                // own terminal. Any missing link along the wire gives an empty string.
                var wireTerminals = constant.OutputTerminal?.ConnectedWire?.OutputTerminals;
                var connectedNodeTerminal = wireTerminals?.FirstOrDefault()?.ConnectedWireableTerminal;
                if (connectedNodeTerminal != null)
                {
                    var name = connectedNodeTerminal.Documentation.InstanceName;
                    var owner = connectedNodeTerminal.Owner;
                    var editSite = Designer.TryGetViewModelForModel(owner);
                    var customizeTerminalVisuals = editSite?.QueryService<ICustomizeTerminalVisuals>()
                        .FirstOrDefault();
                    // The default value is appended only for optional inputs that have a named
                    // default and whose node does not suppress it. Otherwise just the name is
                    // shown.
                    if ((customizeTerminalVisuals == null || customizeTerminalVisuals.ShouldShowDefaultValue(connectedNodeTerminal)) &&
                        !connectedNodeTerminal.Required && connectedNodeTerminal.Direction == Direction.Input && connectedNodeTerminal.DefaultValue != null && !string.IsNullOrEmpty(name))
                    {
                        return name + GetTerminalDefaultValueText(connectedNodeTerminal);
                    }

                    return name;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the text that follows an optional input's name in the tooltip: the default value its node gives the
        /// terminal, in parentheses; empty when the node gives none.
        /// </summary>
        /// <param name="terminal">The node's input terminal the docked constant feeds.</param>
        /// <returns>The text.</returns>
        private static string GetTerminalDefaultValueText(WireableTerminal terminal)
        {
            var defaultValueText = (terminal.Owner as Node)?.GetDefaultValueTextForTerminal(terminal);
            return string.IsNullOrEmpty(defaultValueText) ? string.Empty : " (" + defaultValueText + ")";
        }
    }
}
