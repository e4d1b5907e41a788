using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// Behavioral Simulation Lookup Table transforms
    /// </summary>
    public static class BehavioralSimulationLookupTable
    {
        /// <summary>
        /// Finds LookupTableNodes and turns into array index nodes
        /// </summary>
        /// <param name="dfirRoot">DFIR diagram to work with</param>
        /// <param name="allNodes">Complete collection of nodes, including nested nodes</param>
        public static void TransformLookupTables(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes)
        {
            foreach (var lookupTableNode in allNodes.OfType<LookupTableNode>())
            {
                TransformLookupTable(lookupTableNode);
            }
        }

        /// <summary>
        /// Only tables with parsed data are lowered to a constant array plus an array index.
        /// Otherwise the node is left in place.
        /// </summary>
        private static void TransformLookupTable(LookupTableNode lookupTableNode)
        {
            var parsedData = lookupTableNode.ParsedDataValues;
            // If the parsed data values are available, we generate
            // an Array Index with an index and a constant array generated from ParsedDataValues
            // Else, the data needs to be burned when there is code generation, and we do nothing at the moment.
            if (parsedData != null)
            {
                var parentDiagram = lookupTableNode.ParentDiagram;

                // create 1D or 2D Constant node based on data type
                var dataNumberOfDimensions = parsedData.DataType.IsArray() ? 2 : 1;
                // Array-valued table entries need a 2D constant, and scalar entries need a 1D
                // constant.
                var dataConstantType = PFTypes.GetElementTypeIfArrayUsingEphemeral(parsedData.DataType)
                    .MakeArray(dataNumberOfDimensions);

                var data = parsedData.DataForDfirConstant(dataConstantType);
                var constantNode = Constant.Create(parentDiagram, data, dataConstantType);

                // Index range check
                var upperLimit = (uint)(parsedData.NumberOfTokens - 1);
                var addressTerminal = lookupTableNode.AddressTerminal.GetInputTerminalElement();

                Terminal inBoundsIndex, inBounds;
                // The address is coerced into [0, upperLimit], and inBounds reports whether it was
                // already in range. With 8 tokens the range is [0, 7].
                parentDiagram.CoerceTerminalValue(addressTerminal, upperLimit, out inBoundsIndex, out inBounds);

                // Array Index
                var arrayIndexNode = ArrayIndexNode.Create(parentDiagram);
                BehavioralSimulationUtilities.ConnectTerminals(constantNode.OutputTerminal, arrayIndexNode.ArrayInTerminal);
                BehavioralSimulationUtilities.ConnectTerminals(inBoundsIndex, arrayIndexNode.GetIndexTerminal(0, 0));

                BehavioralSimulationUtilities.ReplaceOutputTerminal(
                    lookupTableNode.ValueTerminal,
                    arrayIndexNode.GetElementOutTerminal(0));

                // The message shows the original address, not the coerced one. The upper limit is
                // fixed into the format string when this transform runs.
                var errorMessageStringTerminal = parentDiagram.FormatIntoString(
                    string.Concat("Invalid Lookup Table address: %d Valid range: [0, ", upperLimit, "]"),
                    addressTerminal);

                BehavioralSimulationUtilities.CreateStatusCheck(
                    parentDiagram,
                    lookupTableNode,
                    inBounds,
                    errorMessageStringTerminal,
                    true);

                // Removal comes last, after the value output has been handed to the array index.
                lookupTableNode.RemoveFromGraphWithUnwire();
            }
        }
    }
}
