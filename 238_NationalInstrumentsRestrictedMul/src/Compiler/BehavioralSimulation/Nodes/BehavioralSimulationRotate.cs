using System.Linq;
using System.Collections.Generic;
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// A class to perform the Rotate (Left, Right or Barrel) transform operation.
    /// </summary>
    public static class BehavioralSimulationRotate
    {
        /// <summary>
        /// Transform the node to DFIR nodes that can be compiled for behavioral simulation
        /// </summary>
        /// <param name="dfirRoot">Dfir root</param>
        /// <param name="allNodes">Complete collection of nodes, including nested nodes</param>
        public static void TransformRotateNodes(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes)
        {
            foreach (var rotateNode in allNodes.OfType<RotatePrimitive>())
            {
                TransformRotateNode(dfirRoot, rotateNode);
            }
        }

        /// <summary>
        /// Replaces a RotatePrimitive with the bitwise rotate built from the input elements of X
        /// and Y.
        /// </summary>
        private static void TransformRotateNode(DfirRoot dfirRoot, RotatePrimitive rotateNode)
        {
            // X's type is read before rewiring because the built rotate result is forced to that
            // type.
            var dataType = rotateNode.XTerminal.DataType;
            var inputTerminal = rotateNode.XTerminal.GetInputTerminalElement();
            var rotateLengthTerminal = rotateNode.YTerminal.GetInputTerminalElement();

            var rotateOutputTerminal = BehavioralSimulationBitwiseOps.CreateRotate(
                dfirRoot,
                rotateNode,
                rotateLengthTerminal,
                inputTerminal);
            rotateOutputTerminal.OverrideUnsafe(dataType);

            BehavioralSimulationUtilities.ReplaceOutputTerminal(
                rotateNode.XRotatedLeftByYTerminal,
                rotateOutputTerminal);

            // Removal comes only after the rotated output has been rehomed.
            rotateNode.RemoveFromGraphWithUnwire();
        }
    }
}
