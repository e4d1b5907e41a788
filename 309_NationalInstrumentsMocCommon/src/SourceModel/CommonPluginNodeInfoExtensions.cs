using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Extension methods over CommonPluginNodeInfo
    /// </summary>
    public static class CommonPluginNodeInfoExtensions
    {
        /// <summary>
        /// Create source model terminals based on the terminal information in plugin info.
        /// </summary>
        /// <param name="info">Plugin info whose terminals are converted.</param>
        /// <returns>The source model terminals created from the plugin's terminals.</returns>
        public static IEnumerable<NodeTerminal> CreateSourceModelTerminals(this CommonPluginNodeInfo info)
        {
            // Built eagerly into a list, so later changes to info.Terminals do not affect the
            // result; an empty Terminals list yields an empty sequence.
            var terminals = new List<NodeTerminal>();
            foreach (var terminal in info.Terminals)
            {
                // Each plugin terminal maps one-to-one, in the same order, to a new NodeTerminal;
                // Usage is set afterwards because the constructor takes only direction, data type
                // and name.
                var newTerminal = new NodeTerminal(NationalInstruments.Dfir.DirectionExtensions.ToSourceModelDirection(terminal.Direction), terminal.DataType, terminal.Name) { Usage = NationalInstruments.Compiler.MocReflector.TranslateTerminalUsage(terminal.Usage) };
                terminals.Add(newTerminal);
            }

            return terminals;
        }
    }
}
