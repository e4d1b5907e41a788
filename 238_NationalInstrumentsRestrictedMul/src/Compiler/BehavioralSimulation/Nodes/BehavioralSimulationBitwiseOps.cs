/*
 * Builds bit-level operations out of array primitives for behavioral simulation. Each builder
 * turns a number into a boolean array, reshapes that array by subset, rotation, or single-element
 * index and replace, and converts it back with BooleanArrayToNumberPrimitive. New nodes go on the
 * parent diagram of the associated node. The caller receives the final number terminal, typed as a
 * fixed-point value sized by a bit count, and wires it in place of the node being replaced.
 */
using System;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    public static class BehavioralSimulationBitwiseOps
    {
        /// <summary>
        /// Returns the Constant node itself rather than a terminal, so callers use its
        /// OutputTerminal. The value 0 is typed with the same fixed-point shape the builders below
        /// create from a bit count.
        /// </summary>
        public static Node CreateZeroBits(Diagram diagram, int numberOfBits)
        {
            var negatorType = PFTypes.Factory.MakeFixedPoint(false, (short)numberOfBits, (short)0);
            return Constant.Create(diagram, 0, negatorType);
        }

        /// <summary>
        /// Example: leastSignificantPosition 2 and numberOfBits 4 keep boolean elements 2 through 5
        /// and return them as a 4-bit-wide number. Both the subset index and the length come from
        /// Int32 constants, so they are fixed when the graph is built.
        /// </summary>
        public static Terminal CreateBitSlice(DfirRoot dfirRoot, Node associatedNode, int leastSignificantPosition, int numberOfBits, Terminal inputTerminal)
        {
            // Bit slicing operations create A boolean array, index into it and group it.
            Diagram dataflowImplementationDiagram = associatedNode.ParentDiagram;
            // The result type depends only on numberOfBits, not on the input type, so the slice
            // width decides the result size.
            ValriTor outputType = PFTypes.Factory.MakeFixedPoint(false, (short)numberOfBits, (short)0);

            // numberToBool Array
            NumberToBooleanArrayPrimitive numberToBool =
                BehavioralSimulationUtilities.CreateNode<NumberToBooleanArrayPrimitive>(dataflowImplementationDiagram,
                    associatedNode, null, NumberToBooleanArrayPrimitive.Create);
            BehavioralSimulationUtilities.ConnectTerminals(inputTerminal, numberToBool.NumberTerminal);

            // ArraySubset
            ArraySubsetNode subsetNode = ArraySubsetNode.Create(dataflowImplementationDiagram, 1);
            BehavioralSimulationUtilities.ConnectTerminals(numberToBool.BooleanArrayTerminal, subsetNode.ArrayInTerminal);
            BehavioralSimulationUtilities.CreateAndConnectConstant(dataflowImplementationDiagram, leastSignificantPosition,
                PFTypes.Int32, subsetNode.GetIndexTerminal(0));
            BehavioralSimulationUtilities.CreateAndConnectConstant(dataflowImplementationDiagram, numberOfBits, PFTypes.Int32,
                subsetNode.GetLengthTerminal(0));

            // boolArrayToNumber
            BooleanArrayToNumberPrimitive boolArrayToNumber =
                BehavioralSimulationUtilities.CreateNode<BooleanArrayToNumberPrimitive>(dataflowImplementationDiagram,
                    associatedNode, null, BooleanArrayToNumberPrimitive.Create);
            BehavioralSimulationUtilities.ConnectTerminals(subsetNode.ArrayOutTerminal, boolArrayToNumber.BooleanArrayTerminal);

            // Set the output type and return it
            Terminal numberTerminal = boolArrayToNumber.NumberTerminal;
            // The override is applied to the terminal that is returned, so callers see the slice
            // width. BehavioralSimulationBitSlice overrides it again with the node's own output
            // type.
            numberTerminal.OverrideUnsafe(outputType);
            return numberTerminal;
        }

        /// <summary>
        /// Rotates the boolean array of inputTerminal by the run-time amount on countTerminal. The
        /// result keeps the input's width from GetSizeOfTypeInBits, so an 8-bit input comes back 8
        /// bits wide.
        /// </summary>
        public static Terminal CreateRotate(DfirRoot dfirRoot, Node associatedNode, Terminal countTerminal, Terminal inputTerminal)
        {
            // Both of these are lossless conversions.
            Diagram dataflowImplementationDiagram = associatedNode.ParentDiagram;
            int numInputBits = inputTerminal.DataType.GetSizeOfTypeInBits();
            ValriTor outputType = PFTypes.Factory.MakeFixedPoint(false, (short)numInputBits, (short)0);

            // numberToBool Array for the In parameter. 
            NumberToBooleanArrayPrimitive numberToBoolInput =
                BehavioralSimulationUtilities.CreateNode<NumberToBooleanArrayPrimitive>(dataflowImplementationDiagram, associatedNode, null, NumberToBooleanArrayPrimitive.Create);
            BehavioralSimulationUtilities.ConnectTerminals(inputTerminal, numberToBoolInput.NumberTerminal);

            Rotate1DArrayPrimitive rotator1D =
                BehavioralSimulationUtilities.CreateNode<Rotate1DArrayPrimitive>(dataflowImplementationDiagram, associatedNode, null, Rotate1DArrayPrimitive.Create);
            BehavioralSimulationUtilities.ConnectTerminals(countTerminal, rotator1D.NTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(numberToBoolInput.BooleanArrayTerminal, rotator1D.InputArrayTerminal);

            BooleanArrayToNumberPrimitive boolArrayToNumber =
                BehavioralSimulationUtilities.CreateNode<BooleanArrayToNumberPrimitive>(dataflowImplementationDiagram,
                    associatedNode, null, BooleanArrayToNumberPrimitive.Create);
            BehavioralSimulationUtilities.ConnectTerminals(rotator1D.OutputArrayTerminal, boolArrayToNumber.BooleanArrayTerminal);

            // Set the output type and return it
            Terminal numberTerminal = boolArrayToNumber.NumberTerminal;
            numberTerminal.OverrideUnsafe(outputType);
            return numberTerminal;
        }

        /// <summary>
        /// Rotates by exactly one position through a carry bit. Left rotates by +1 and uses index 0
        /// as the carry slot; Right rotates by -1 and uses the top index. For an 8-bit Right
        /// rotation, the old element 0 wraps to index 7, is read out as carryoutTerminal, and is
        /// then overwritten with carryInTerminal before the array becomes a number again.
        /// </summary>
        public static Terminal CreateRotateWithCarry(DfirRoot dfirRoot, Node associatedNode, BehavioralSimulationBitShiftDirection direction, 
            Terminal inputTerminal, Terminal carryInTerminal, out Terminal carryoutTerminal)
        {
            // Both of these are lossless conversions.
            Diagram dataflowImplementationDiagram = associatedNode.ParentDiagram;
            int numInputBits = inputTerminal.DataType.GetSizeOfTypeInBits();
            ValriTor outputType = PFTypes.Factory.MakeFixedPoint(false, (short)numInputBits, (short)0);
            Terminal shiftValueTerminal = null;
            int carryPortIndex = -1;

            // carryPortIndex is where the wrapped-around element lands after the one-step
            // rotation, so reading and then replacing that index exchanges it with the carry.
            switch (direction)
            {
                case BehavioralSimulationBitShiftDirection.Left:
                    shiftValueTerminal = Constant.Create(dataflowImplementationDiagram, 1, PFTypes.Int32).OutputTerminal;
                    carryPortIndex = 0;
                    break;
                case BehavioralSimulationBitShiftDirection.Right:
                    shiftValueTerminal = Constant.Create(dataflowImplementationDiagram, -1, PFTypes.Int32).OutputTerminal;
                    carryPortIndex = numInputBits - 1;
                    break;
            }

            // numberToBool Array for the In parameter. 
            NumberToBooleanArrayPrimitive numberToBoolInput =
                BehavioralSimulationUtilities.CreateNode<NumberToBooleanArrayPrimitive>(dataflowImplementationDiagram, associatedNode, null, NumberToBooleanArrayPrimitive.Create);
            BehavioralSimulationUtilities.ConnectTerminals(inputTerminal, numberToBoolInput.NumberTerminal);

            Rotate1DArrayPrimitive rotator1D =
                BehavioralSimulationUtilities.CreateNode<Rotate1DArrayPrimitive>(dataflowImplementationDiagram, associatedNode, null, Rotate1DArrayPrimitive.Create);
            BehavioralSimulationUtilities.ConnectTerminals(shiftValueTerminal, rotator1D.NTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(numberToBoolInput.BooleanArrayTerminal, rotator1D.InputArrayTerminal);

            // Bring the carry bit out out:
            ArrayIndexNode arrayIndexCarryOut = ArrayIndexNode.Create( dataflowImplementationDiagram, 1,1 );
            BehavioralSimulationUtilities.CreateAndConnectConstant(dataflowImplementationDiagram, carryPortIndex, PFTypes.Int32,
                arrayIndexCarryOut.GetIndexTerminal(0, 0));
            // The index node and the replace node both take the rotator's output array as their
            // source, so carryoutTerminal holds the wrapped bit as it was before carry-in replaced
            // it.
            BehavioralSimulationUtilities.ConnectTerminals(rotator1D.OutputArrayTerminal, arrayIndexCarryOut.ArrayInTerminal);
            carryoutTerminal = arrayIndexCarryOut.GetElementOutTerminal(0);

            // Set carry bit:
            ReplaceArraySubsetNode replaceArraySubsetNode = ReplaceArraySubsetNode.Create(dataflowImplementationDiagram, 1, 1);
            BehavioralSimulationUtilities.ConnectTerminals(rotator1D.OutputArrayTerminal, replaceArraySubsetNode.ArrayInTerminal);
            // The same index value is used here as for the carry-out read, so only the wrapped
            // element is changed.
            BehavioralSimulationUtilities.CreateAndConnectConstant(dataflowImplementationDiagram, carryPortIndex, PFTypes.Int32,
                replaceArraySubsetNode.GetIndexTerminal(0, 0));
            BehavioralSimulationUtilities.ConnectTerminals(carryInTerminal, replaceArraySubsetNode.GetElementInTerminal(0));

            BooleanArrayToNumberPrimitive boolArrayToNumber =
                BehavioralSimulationUtilities.CreateNode<BooleanArrayToNumberPrimitive>(dataflowImplementationDiagram, associatedNode, null, BooleanArrayToNumberPrimitive.Create);
            BehavioralSimulationUtilities.ConnectTerminals(replaceArraySubsetNode.ArrayOutTerminal, boolArrayToNumber.BooleanArrayTerminal);

            // Set the output type and return it
            Terminal numberTerminal = boolArrayToNumber.NumberTerminal;
            // The output width equals the input width, so rotating through the carry never grows
            // the number.
            numberTerminal.OverrideUnsafe(outputType);
            return numberTerminal;
        }
    }
}
