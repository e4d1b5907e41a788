using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// Behavioral Simulation Stream Max/Min transforms
    /// </summary>
    internal static class BehavioralSimulationStreamMaxMin
    {
        /// <summary>
        /// Finds Stream Max/Min Nodes and replaces with ArrayMax and ArrayMin primitives.
        /// </summary>
        /// <param name="dfirRoot">Dfir root</param>
        /// <param name="allNodes">Complete collection of nodes, including nested nodes</param>
        public static void TransformStreamMaxMinNodes(
            this DfirRoot dfirRoot,
            IReadOnlyCollection<Node> allNodes)
        {
            foreach (var streamMaxMinNode in allNodes.OfType<StreamMaxAndMinNode>())
            {
                TransformStreamMaxMinNode(streamMaxMinNode);
            }
        }

        /// <summary>
        /// Finds and transforms the inputted StreamMaxAndMinNode to an ArrayMaxAndMinPrimitive primitive,
        /// connecting terminals from original node to minimumX, maximumX, minimumIndex, and maximumIndex terminals
        /// on new node.
        /// Boolean inputs are converted to 0 or 1, and the min and max outputs are converted back to booleans.
        /// This function will also remove the old node from the diagram and replace with the new node.
        /// </summary>
        /// <param name="streamMaxMinNode">A Node that is the StreamMaxAndMinNode, and will be transformed.</param>
        private static void TransformStreamMaxMinNode(StreamMaxAndMinNode streamMaxMinNode)
        {
            var dfirDiagram = streamMaxMinNode.ParentDiagram;
            var inputTerminal = streamMaxMinNode.InputX;
            // A single ArrayMaxAndMinPrimitive replaces the node in the same diagram.
            var maxMinArrayPrimitive = ArrayMaxAndMinPrimitive.Create(dfirDiagram);

            // Boolean streams are mapped to 0/1 so the numeric max/min applies, and the min and
            // max values are turned back into booleans. For example, [true, false, true] becomes
            // [1, 0, 1], giving min false and max true.
            if (inputTerminal.DataType.GetElementDataType().IsBoolean())
            {
                var to01Primitive = BooleanTo0Or1Primitive.Create(dfirDiagram);
                BehavioralSimulationUtilities.ReplaceInputTerminal(
                    inputTerminal,
                    to01Primitive.BooleanTerminal);

                BehavioralSimulationUtilities.ConnectTerminals(
                    to01Primitive.ZeroOrOneTerminal,
                    maxMinArrayPrimitive.ArrayTerminal);

                BehavioralSimulationUtilities.InsertNumericToBooleanConversion(
                    dfirDiagram,
                    maxMinArrayPrimitive.MinValueTerminal,
                    streamMaxMinNode.MinimumX);

                BehavioralSimulationUtilities.InsertNumericToBooleanConversion(
                    dfirDiagram,
                    maxMinArrayPrimitive.MaxValueTerminal,
                    streamMaxMinNode.MaximumX);
            }
            else
            {
                // Numeric streams are wired straight through with no conversion.
                BehavioralSimulationUtilities.ReplaceInputTerminal(
                    inputTerminal,
                    maxMinArrayPrimitive.ArrayTerminal);

                BehavioralSimulationUtilities.ReplaceOutputTerminal(
                    streamMaxMinNode.MinimumX,
                    maxMinArrayPrimitive.MinValueTerminal);

                BehavioralSimulationUtilities.ReplaceOutputTerminal(
                    streamMaxMinNode.MaximumX,
                    maxMinArrayPrimitive.MaxValueTerminal);
            }

            // Index outputs are numeric for any element type, so they are rewired directly in both
            // branches.
            BehavioralSimulationUtilities.ReplaceOutputTerminal(
                streamMaxMinNode.MinimumIndexX,
                maxMinArrayPrimitive.MinIndexTerminal);

            BehavioralSimulationUtilities.ReplaceOutputTerminal(
                streamMaxMinNode.MaximumIndexX,
                maxMinArrayPrimitive.MaxIndexTerminal);

            // All four outputs have been rehomed by this point, so the old node can be removed.
            streamMaxMinNode.RemoveFromGraphWithUnwire();
        }
    }
}
