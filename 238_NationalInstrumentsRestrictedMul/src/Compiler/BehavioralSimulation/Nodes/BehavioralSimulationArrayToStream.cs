/*
 * Replaces every ArrayToStreamNode with a direct wire from whatever feeds its array input to the
 * consumers of its stream output, then deletes the node. When the stream output carries one
 * element per firing, element 0 of the array is extracted first, so consumers get a single element
 * rather than the whole array.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    public static class BehavioralSimulationArrayToStream
    {
        public static void TransformArrayToStreamNodes(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes)
        {
            foreach (ArrayToStreamNode arrayToStreamNode in allNodes.OfType<ArrayToStreamNode>())
            {
                TransformArrayToStreamNode(arrayToStreamNode);
            }
        }

        private static void TransformArrayToStreamNode(ArrayToStreamNode arrayToStreamNode)
        {
            Diagram diagram = arrayToStreamNode.ParentDiagram;
            Terminal inTerm = arrayToStreamNode.ArrayInTerminal;

            Terminal inputSourceTerminal = inTerm.GetImmediateSourceTerminal();

            // With one element per firing, an ArrayIndexNode reads element 0 using a UInt8
            // constant as the index; any other count passes the array source through unchanged.
            if (BehavioralSimulationUtilities.GetElementsPerFiring(arrayToStreamNode.StreamOutTerminal) == 1)
            {
                // LabVIEW-style Actors have implicit mapping between port rate and function behavior.
                ArrayIndexNode element0 = ArrayIndexNode.Create(diagram, 1, 1);
                BehavioralSimulationUtilities.ConnectTerminals(inputSourceTerminal, element0.ArrayInTerminal);
                BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, (byte)0, PFTypes.UInt8, element0.GetIndexTerminal(0, 0));
                inputSourceTerminal = element0.GetElementOutTerminal(0);
            }

            // Consumers are moved to the new source before the node is unwired and removed, so the
            // data path is never left disconnected.
            BehavioralSimulationUtilities.ReplaceOutputTerminal(arrayToStreamNode.StreamOutTerminal, inputSourceTerminal);
            arrayToStreamNode.RemoveFromGraphWithUnwire();
        }
    }
}
