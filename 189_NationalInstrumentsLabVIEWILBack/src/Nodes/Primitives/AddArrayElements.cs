using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection.Emit;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// LifeCycle: Single-Thread only
    /// </summary>
    public class AddArrayElements : Primitive
    {
        /// <summary>
        /// Simple constructor
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="id">Identifier</param>
        public AddArrayElements(Element parent, int id)
            : base(parent, id, "AddArrayElements")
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

            IDataType inputArrayType = InputTerminals.ElementAt(0).TerminalType;
            IDataType elementType = inputArrayType.GetElementType();

            // The accumulator has the element type, so the sum keeps the element width and wraps
            // on overflow instead of widening.
            LocalBuilder loopAccumulatorIndex = generator.DeclareLocal(elementType.CompiledType);
            Label arrayLengthNotZeroLabel = generator.DefineLabel();

            // Intialize the output.
            generator.LoadConstantOnTheStack(0, elementType);
            // The accumulator is zeroed before the null test, so a null input array outputs 0.
            generator.StoreLocal(loopAccumulatorIndex);

            // Check if the input has a zero length.
            InputTerminals.ElementAt(0).LoadOnStack(generator);
            // The branch is taken when the array reference is null and skips the whole loop. The
            // label name says zero length, but an empty array is non-null and gives 0 only because
            // the loop runs no iterations.
            generator.Emit(OpCodes.Brfalse, arrayLengthNotZeroLabel);

            // Find out the bounds of the array on all dimensions.
            int numberOfDimensions = inputArrayType.GetArrayRank();
            LocalStackObject[] arrayUpperBound = new LocalStackObject[numberOfDimensions];
            // Each dimension length is cached in a local, so the loop bounds are read once instead
            // of on every iteration.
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

            // Initialize inputs to load onto the stack as temporaries.
            generator.EmitArrayLoopBegin(inputArrayType, out beginLabels, out checkBoundsLabel, out loopIndices);

            // Load the value of the array at arrayIndex onto the stack.
            generator.EmitArrayLoadAndIndex(InputTerminals.ElementAt(0), loopIndices);

            // Add the elements.
            generator.LoadLocal(loopAccumulatorIndex, false);
            // The element was loaded first and the accumulator second; addition is commutative, so
            // the order does not matter.
            generator.Emit(OpCodes.Add);
            generator.StoreLocal(loopAccumulatorIndex);

            // Code that retains the indices of the for loop.
            generator.EmitArrayLoopEnd(inputArrayType, arrayUpperBound, beginLabels, checkBoundsLabel, loopIndices);

            // if the array has a zero length we'll just return it as is.
            generator.MarkLabel(arrayLengthNotZeroLabel);

            // Set the final result
            generator.LoadLocal(loopAccumulatorIndex, false);
            OutputTerminals.ElementAt(0).OutputWire.StoreFromStack(generator);

            Compiled = true;
        }
    }
}
