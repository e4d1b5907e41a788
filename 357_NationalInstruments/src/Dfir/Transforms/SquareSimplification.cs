using System.Collections.Generic;

using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Contains methods that perform simplification tasks on <see cref="SquarePrimitive"/> 
    /// </summary>
    public static class SquareSimplification
    {
        /// <summary>
        /// Replaces the square with a mathematically equivalent diagram that uses the multiply node. This
        /// is useful to perform on targets such as FPGAs that have arithmetic technology mapping passes
        /// that can theoretically merge the simplifed proprogation of quantization, overflow, and output types 
        /// through the DAG.
        /// </summary>
        /// <param name="square">Square to be decomposed into a multiply</param>
        public static IEnumerable<Node> Decompose(SquarePrimitive square)
        {
            var nodesToReturn = new List<Node>();
            var associator = DecompositionAssociator.Create();
            
            // This null check runs only after the associator is created, but before the primitive
            // is used.
            Verifier.VerifyArgumentIsNotNull(square, "square");

            // If the terminal is not connected we should get out
            if (!square.OutputTerminal.IsConnected)
            {
                return nodesToReturn;
            }

            // check for polymorphic structure, we only decompose if inputTerminal.DataType is scalar
            var structure = PolymorphicDecomposition.DecomposeArrayOperation(square);
            if (structure != null)
            {
                nodesToReturn.Add(structure);
            }

            var xDataType = square.InputTerminal.DataType;
            var outDataType = square.OutputTerminal.DataType;

            MultiplyPrimitive multiply = MultiplyPrimitive.Create(square.ParentDiagram);

            // The single input is fanned out to both multiply operands, so its consumers now
            // include the multiply twice.
            associator.UpdateConnections(square.InputTerminal, multiply.YTerminal);
            associator.UpdateConnections(square.InputTerminal, multiply.XTerminal);
            associator.UpdateConnections(square.OutputTerminal, multiply.OutputTerminal);

            // we want to have same datatype on if integer
            multiply.XTerminal.DataType = xDataType;
            multiply.YTerminal.DataType = xDataType;
            multiply.OutputTerminal.DataType = outDataType;
            
            // The attributes are copied before OverrideUnsafe so that the explicit output type
            // takes precedence.
            OverrideAttributes.CopyAttributes(square.OutputTerminal, multiply.OutputTerminal);

            multiply.OutputTerminal.OverrideUnsafe(outDataType);
            nodesToReturn.Add(multiply);

            associator.UpdateNodes(square, nodesToReturn);
            
            // remove the decomposed square primitive
            square.RemoveFromGraphWithUnwire();

            return nodesToReturn;
        }
    }
}
