using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

using System.Reflection.Emit;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// LifeCycle: Single-Thread only
    /// </summary>
    public class AndArrayElements : Primitive
    {
        /// <summary>
        /// Simple constructor
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="id">Identifier</param>
        public AndArrayElements(Element parent, int id)
            : base(parent, id, "AndArrayElements")
        {
        }

        /// <summary>
        /// Generates Common Intermediate Language (CIL)
        /// </summary>
        /// <param name="generator">Generator owner</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);
            LogicException.Assert(ReturnTerminal != null);

            IDataType inputArrayType = InputTerminals.ElementAt(0).TerminalType;
            IDataType elementType = inputArrayType.GetElementType();

            LocalBuilder loopAccumulatorIndex = generator.DeclareLocal(elementType.CompiledType);
            Label arrayLengthNotZeroLabel = generator.DefineLabel();

            // Intialize the output.
            if(elementType == BuiltinDataType.Boolean)
            {
                generator.Emit(OpCodes.Ldc_I4_1);
            }
            else
            {
                generator.LoadConstantOnTheStack(0, elementType);
                // Not acts on the widened stack value, which is truncated back to the element
                // width when it is stored.
                generator.Emit(OpCodes.Not);
            }
            
            generator.StoreLocal(loopAccumulatorIndex);

            // Check if the input has a zero length.
            InputTerminals.ElementAt(0).LoadOnStack(generator);
            // A null array skips the loop and outputs the identity seed. An empty array reaches
            // the same result because the loop runs no iterations.
            generator.Emit(OpCodes.Brfalse, arrayLengthNotZeroLabel);

            // Find out the bounds of the array on all dimensions.
            int numberOfDimensions = inputArrayType.GetArrayRank();
            LocalStackObject[] arrayUpperBound = new LocalStackObject[numberOfDimensions];
            for (int dimension = 0; dimension < numberOfDimensions; dimension++)
            {
                arrayUpperBound[dimension] = new LocalStackObject(BuiltinDataType.Int32);

                generator.EmitGetLength(InputTerminals.ElementAt(0), dimension);
                arrayUpperBound[dimension].StoreFromStack(generator);
            }

            // Labels for the loop
            Label[] beginLabels;
            Label[] checkBoundsLabel;
            LocalStackObject[] loopIndices;
            generator.EmitArrayLoopBegin(inputArrayType, out beginLabels, out checkBoundsLabel, out loopIndices);
            generator.EmitArrayLoadAndIndex(InputTerminals.ElementAt(0), loopIndices);
            
            generator.LoadLocal(loopAccumulatorIndex, false);
            // Each element is ANDed into the running value in place.
            generator.Emit(OpCodes.And);
            generator.StoreLocal(loopAccumulatorIndex);

            // Code that retains the indices of the for loop.
            generator.EmitArrayLoopEnd(inputArrayType, arrayUpperBound, beginLabels, checkBoundsLabel, loopIndices);

            // if the array has a zero length we'll just return it as is.
            generator.MarkLabel(arrayLengthNotZeroLabel);

            generator.LoadLocal(loopAccumulatorIndex, false);
            OutputTerminals.ElementAt(0).OutputWire.StoreFromStack(generator);

            Compiled = true;
        }
    }
}
