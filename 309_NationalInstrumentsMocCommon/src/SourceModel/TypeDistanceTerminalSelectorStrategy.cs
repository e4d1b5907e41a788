using System;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// <see cref="ITerminalSelectorStrategy"/> to return the terminal representing the smallest distance between
    /// its type and a given type.  Terminals that are connected or the wrong direction are ignored.  Type convertibility
    /// is treated according to <see cref="TypeDistance"/>.
    /// </summary>
    internal class TypeDistanceTerminalSelectorStrategy : TerminalSelectorBase
    {
        /// <inheritdoc/>
        public override bool TrySelectTerminal(Node node, ValriTor type, Direction direction, out NodeTerminal terminal)
        {
            // Lazy query; it is re-evaluated on each enumeration below, so connection changes in
            // between would be seen.
            var nodeTerminals = node.NodeTerminals.Where(t => t.Direction == direction && !t.Connected);

            terminal = null;
            // Without a compiler service reachable from the referencing envoy, type distance
            // cannot be computed and the first candidate is taken.
            var targetCompilerService = node.Definition.ReferencingEnvoy?.QueryInheritedService<ITargetCompilerServices>().FirstOrDefault();

            if (targetCompilerService != null)
            {
                Func<NodeTerminal, TypeDistance> distanceFunction =
                    t => new TypeDistance(targetCompilerService.Compiler, type, t.DataType);

                // The distance path returns true only when some candidate's distance beats
                // MaxDistance and a terminal is chosen.
                if (nodeTerminals.FirstOrDefault() != null)
                {
                    TypeDistance minDistance = TypeDistance.MaxDistance;
                    foreach (NodeTerminal nodeTerminal in nodeTerminals)
                    {
                        var currentDistance = distanceFunction(nodeTerminal);
                        // Strictly less than keeps the earliest terminal among equal distances.
                        if (currentDistance.CompareTo(minDistance) < 0)
                        {
                            minDistance = currentDistance;
                            terminal = nodeTerminal;
                        }
                    }
                    return terminal != null;
                }
            }

            // Fallback: first free terminal of the right direction, or null with false when there
            // is none.
            terminal = nodeTerminals.FirstOrDefault();
            return nodeTerminals.Any();
        }
    }
}
