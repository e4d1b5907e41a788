using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using System.Collections;
using NationalInstruments.LabVIEW.ILBackEndCompiler;
using System.Diagnostics.CodeAnalysis;


namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Implements the LabVIEW Reshape Array Function.
    /// </summary>
    public class ReshapeArray : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Diagram Containing this node.</param>
        /// <param name="id">Unique ID assigned to this node within the diagram.</param>
        public ReshapeArray(Element parent, int id)
            : base(parent, id, "ReshapeArray")
        {
        }

        /// <summary>
        ///  Generates the IL Code for Reshape Array by copying the elements of the input array into a new array with the requested dimensions.
        /// - return null if input array is null or a dimension size is not positive, else return reshaped array with the new dimensions.
        /// </summary>
        /// <param name="generator">The IL Code writing utility to be used</param>
        /// <exception cref="System.ArgumentNullException">if generator is null</exception>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.Labview.ILBackEndCompiler.ConstantStackObject", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.LabVIEW.ILBackEndCompiler.ConstantStackObject", Justification = "TODO")]
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            Terminal outTerm = this.OutputTerminals.First();
            Terminal inArray = this.InputTerminals.First();
            // The output rank sets how many dimension-size inputs follow the array input.
            int dimension = outTerm.TerminalType.GetArrayRank();
            const int startAtIndex = 1;
            LogicException.Assert(OutputTerminals.Count() == 1);
            // The array comes first, followed by one size input per output dimension.
            LogicException.Assert(InputTerminals.Count() == dimension + 1);
            
            if (outTerm.IsOutputWired)
            {
                Label emptyArray = generator.DefineLabel();
                Label emptyDimension = generator.DefineLabel();
                Label end = generator.DefineLabel();

                //if array is null return null
                inArray.LoadOnStack(generator);
                // The label names are reversed: the branch is taken when the array is non-null,
                // and falling through handles the null case.
                generator.Emit(OpCodes.Brtrue_S, emptyArray);

                // The check for a dimension size of zero or less jumps back here, so both a null
                // array and a non-positive size produce a null output.
                generator.MarkLabel(emptyDimension);
                generator.Emit(OpCodes.Ldnull);
                outTerm.StoreFromStack(generator);
                generator.Emit(OpCodes.Br, end);
                generator.MarkLabel(emptyArray);

                ConstantStackObject zero = new ConstantStackObject(0);

                IStackObject[] dimensionSizes = new IStackObject[dimension];
                for (int i = 0; i < dimension; i++)
                {
                    Terminal specificDimension = InputTerminals.ElementAt(i + startAtIndex);
                    dimensionSizes[i] = new LocalStackObject(BuiltinDataType.Int32);
                    specificDimension.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_0);
                    // Each size is checked before the allocation below. A zero or negative
                    // dimension therefore returns null instead of allocating.
                    generator.EmitTypedOp(OpCodes.Ble, emptyDimension, BuiltinDataType.Int32);
                    specificDimension.LoadOnStack(generator);
                    dimensionSizes[i].StoreFromStack(generator);
                }
                // The new array has the requested shape no matter how many elements the input
                // holds.
                generator.EmitAllocateArray(outTerm, dimensionSizes);

                //fill the array
                MethodInfo arrayEnumerator = typeof(Array).GetMethod("GetEnumerator");
                MethodInfo currentProperty = typeof(IEnumerator).GetProperty("Current").GetGetMethod();
                MethodInfo moveNext = typeof(IEnumerator).GetMethod("MoveNext");
                LocalStackObject enumerator = new LocalStackObject(BuiltinDataType.FromType(typeof(IEnumerator)));


                inArray.LoadOnStack(generator);
                // The input is walked in Array's own enumeration order. For multi-dimensional
                // input this is row-major, so elements keep their linear order.
                generator.EmitCall(arrayEnumerator);
                enumerator.StoreFromStack(generator);

                Label[] loopStarts, loopDones;
                LocalStackObject[] indicies;
                //do the enumeration
                generator.EmitArrayLoopBegin(outTerm.TerminalType, out loopStarts, out loopDones, out indicies);

                enumerator.LoadOnStack(generator);
                generator.EmitCall(moveNext);
                // When the input runs out before the output is full, the code leaves the loop
                // early. The remaining output elements keep their default values.
                generator.Emit(OpCodes.Brfalse, end);
                outTerm.LoadOnStack(generator);
                for (int i = 0; i < dimension; i++)
                {
                    indicies[i].LoadOnStack(generator);
                }
                enumerator.LoadOnStack(generator);
                generator.EmitCall(currentProperty);
                // Current returns object, so each element is converted to the output element type
                // before it is stored.
                generator.ConvertStackValue(BuiltinDataType.Object, outTerm.TerminalType.GetElementType());
                generator.EmitArrayStore(outTerm.TerminalType);

                // The output loop ends after the last output index. Any input elements beyond the
                // output's size are never read.
                generator.EmitArrayLoopEnd(outTerm.TerminalType, dimensionSizes, loopStarts, loopDones, indicies);
                generator.MarkLabel(end);
            }
            Compiled = true;
        }

    }
}
