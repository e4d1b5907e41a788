using System.Linq;
using System.Collections.Generic;
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// A class to perform the Rotate Left or Right With Carry transform operation.
    /// </summary>
    public static class BehavioralSimulationRotateWithCarry
    {
        /// <summary>
        /// Transform the node to DFIR nodes that can be compiled for behavioral simulation
        /// </summary>
        /// <param name="dfirRoot">Dfir root</param>
        /// <param name="allNodes">Complete collection of nodes, including nested nodes</param>
        public static void TransformRotateWithCarryNodes(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes)
        {
            // Left and right variants are collected separately, and the left ones are transformed
            // first.
            allNodes.OfType<RotateLeftWithCarryPrimitive>()
                .SafeForEach(rotateNode => TransformRotateWithCarryNode(dfirRoot, rotateNode));

            allNodes.OfType<RotateRightWithCarryPrimitive>()
                .SafeForEach(rotateNode => TransformRotateWithCarryNode(dfirRoot, rotateNode));
        }

        /// <summary>
        /// Left rotations report the MSB as carry out and right rotations report the LSB. Any other
        /// node is returned from untouched.
        /// </summary>
        private static void TransformRotateWithCarryNode(DfirRoot dfirRoot, Node node)
        {
            Terminal inputValueTerminal;
            Terminal outputValueTerminal;
            Terminal carryInTerminal;
            Terminal carryOutTerminal;
            BehavioralSimulationBitShiftDirection direction;

            // Get the input, output, and carry terminals and the direction to rotate
            if (node is RotateLeftWithCarryPrimitive)
            {
                var rotateNode = node as RotateLeftWithCarryPrimitive;
                inputValueTerminal = rotateNode.InputValueTerminal;
                outputValueTerminal = rotateNode.OutputValueTerminal;
                carryInTerminal = rotateNode.CarryTerminal;
                carryOutTerminal = rotateNode.MsbCarryOutTerminal;
                direction = BehavioralSimulationBitShiftDirection.Left;
            }
            else if (node is RotateRightWithCarryPrimitive)
            {
                var rotateNode = node as RotateRightWithCarryPrimitive;
                inputValueTerminal = rotateNode.InputValueTerminal;
                outputValueTerminal = rotateNode.OutputValueTerminal;
                carryInTerminal = rotateNode.CarryTerminal;
                carryOutTerminal = rotateNode.LsbCarryOutTerminal;
                direction = BehavioralSimulationBitShiftDirection.Right;
            }
            else
            {
                // Do not transform nodes that do not do RotateWithCarry
                return;
            }

            // Save the input's data type
            var dataType = inputValueTerminal.DataType;

            // Get the input terminal elements
            inputValueTerminal = inputValueTerminal.GetInputTerminalElement();
            carryInTerminal = carryInTerminal.GetInputTerminalElement();

            // Create the rotate with carry nodes and get the carry out terminal
            Terminal carryOutValue;
            // dataType was read before inputValueTerminal was replaced by its input element, so
            // the override below uses the node's original input type.
            var outputValue = BehavioralSimulationBitwiseOps.CreateRotateWithCarry(dfirRoot, node, direction, inputValueTerminal, carryInTerminal, out carryOutValue);

            // Override the data type (unsafe)
            outputValue.OverrideUnsafe(dataType);

            // Replace output terminals
            BehavioralSimulationUtilities.ReplaceOutputTerminal(carryOutTerminal, carryOutValue);
            // Both the carry out and the value output are replaced before removal, so no consumer
            // is still wired to the node when it goes.
            BehavioralSimulationUtilities.ReplaceOutputTerminal(outputValueTerminal, outputValue);
            node.RemoveFromGraphWithUnwire();
        }
    }
}
