using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Extension methods for the <see cref="CommonPluginNodeTerminalInfo"/> class.
    /// </summary>
    public static class CommonPluginNodeTerminalInfoExtensions
    {
        /// <summary>
        /// Create a list of <see cref="NodeTerminal"/> objects from an ordered list of <see cref="CommonPluginNodeTerminalInfo"/> items.
        /// </summary>
        public static IEnumerable<NodeTerminal> CreateSourceModelTerminals(this IReadOnlyList<CommonPluginNodeTerminalInfo> info)
        {
            // The result keeps the order of the input list, one terminal per item; an empty list
            // gives an empty result.
            List<NodeTerminal> terminals = new List<NodeTerminal>();
            foreach (var terminal in info)
            {
                var terminalWithInfoUsage = new NodeTerminal(NationalInstruments.Dfir.DirectionExtensions.ToSourceModelDirection(terminal.Direction), terminal.DataType, terminal.Name);
                // Usage is not a constructor argument, so it is copied separately or every
                // terminal would keep the default usage.
                terminalWithInfoUsage.Usage = NationalInstruments.Compiler.MocReflector.TranslateTerminalUsage(terminal.Usage);
                terminals.Add(terminalWithInfoUsage);
            }
            return terminals;
        }
    }
}
