using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.CoreRuntime;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// The Search 1D Array primitive finds the first index of an element with a value equal to element.
    /// </summary>
    public class Search1DArray : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the Search1DArray class.
        /// </summary>
        /// <param name="parent">The Element to which the Node is matched.</param>
        /// <param name="id">Numerical identifier used to map the Node to its corresponding Node.</param>
        public Search1DArray(Element parent, int id) : base(parent, id, "Search1DArray")
        {
        }

        /// <summary>
        /// Compiles the node.
        /// </summary>
        /// <param name="generator">Used to generate the Intermediate Language code.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            // Inputs are array, value to search for, start index; the output is the found index.
            LogicException.Assert(InputTerminals.Count() == 3);
            LogicException.Assert(OutputTerminals.Count() == 1);

            Terminal output = OutputTerminals.First();

            // Nothing is emitted when the index output is unwired.
            if (output.IsOutputWired)
            {
                Terminal inputArray = InputTerminals.First();

                Terminal inputValueToSearchFor = InputTerminals.ElementAt(1);
                Terminal startIndex = InputTerminals.ElementAt(2);
                Boolean useStartIndex = startIndex.IsInputWired;

                // Make sure we don't search on an empty array
                Label emptyArrayLabel = generator.DefineLabel();

                inputArray.LoadOnStack(generator);
                // A null array branches to the -1 result, avoiding a null reference in IndexOf.
                generator.Emit(OpCodes.Brfalse, emptyArrayLabel);

                LocalStackObject startPos = new LocalStackObject(BuiltinDataType.Int32);

                if (useStartIndex)
                {
                    Label negativeStartPositionLabel = generator.DefineLabel();
                    Label exitStartPosAssignmentLabel = generator.DefineLabel();

                    // This will determine if the start position is out of bounds and clamp it to the
                    // closest valid value (it also handles negative indexes)
                    startIndex.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_0);
                    // A negative start is clamped to 0, e.g. -3 searches from the first element.
                    generator.EmitTypedOp(OpCodes.Blt_S, negativeStartPositionLabel, startIndex.TerminalType);
                    startIndex.LoadOnStack(generator);
                    generator.EmitGetLength(inputArray, 0, false);
                    // A start at or past the length skips the search and returns -1, e.g. start 5
                    // on a 5-element array.
                    generator.EmitTypedOp(OpCodes.Bge, emptyArrayLabel, startIndex.TerminalType);
                    startIndex.LoadOnStack(generator);
                    generator.Emit(OpCodes.Br_S, exitStartPosAssignmentLabel);

                    generator.MarkLabel(negativeStartPositionLabel);
                    generator.Emit(OpCodes.Ldc_I4_0);

                    generator.MarkLabel(exitStartPosAssignmentLabel);
                    startPos.StoreFromStack(generator);
                }

                // Find the input searched for
                int numArguments = (useStartIndex) ? 3 : 2;
                // Picks the generic Array.IndexOf overload with 2 or 3 parameters depending on
                // whether a start index is used.
                MethodInfo indexOfMethod = typeof(Array).GetMethods(BindingFlags.Static | BindingFlags.Public)
                    .First(m => m.Name == "IndexOf"
                    && m.GetParameters().Count() == numArguments
                    && m.IsGenericMethodDefinition);
                // Closed over the sought value's type, so it must match the array's element type.
                indexOfMethod = indexOfMethod.MakeGenericMethod(inputValueToSearchFor.TerminalType.CompiledType);

                inputArray.LoadOnStack(generator);
                inputValueToSearchFor.LoadOnStack(generator);
                if (useStartIndex)
                {
                    startPos.LoadOnStack(generator);
                }
                generator.EmitCall(indexOfMethod);

                output.StoreFromStack(generator);

                Label doneLabel = generator.DefineLabel();
                generator.Emit(OpCodes.Br_S, doneLabel);

                generator.MarkLabel(emptyArrayLabel);

                // Not found and empty or skipped searches all report -1.
                generator.Emit(OpCodes.Ldc_I4_M1);
                output.StoreFromStack(generator);

                generator.MarkLabel(doneLabel);
            }

            Compiled = true;
        }
    }
}
