/*
 * Emits IL that sends the larger of two inputs to the first output and the smaller to the second,
 * writing only the outputs that are wired. Scalar operands go through CompareElement, which emits
 * one comparison and passes the chosen pair to a CodeEmitter callback that does the stores. NaN
 * operands are settled by IsNaN calls before that comparison. When either operand is an array,
 * MinMaxArrays loops over the indices both share. It either fills new output arrays element by
 * element or, when _compareAggregates is set, ranks the whole arrays and assigns clones of the
 * inputs. _compareIgnoreNaN is recopied from _compareAggregates each time a floating point
 * comparison is emitted.
 */
using System;
using System.Linq;
using System.Reflection.Emit;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Primitive node representing the Max and Min primitive polymorphic VI.
    /// </summary>
    public class MaxAndMin : Primitive
    {
        /// <summary>
        /// Fixed at construction. When false, array operands are compared element by element into
        /// new arrays. When true, whole arrays are ranked, and a NaN scalar operand is kept in one
        /// output.
        /// </summary>
        private bool _compareAggregates;
        /// <summary>
        /// Written only in CompareElement's floating point branch, as a copy of _compareAggregates,
        /// and read right after to decide which operand a NaN comparison routes to each output.
        /// </summary>
        private bool _compareIgnoreNaN;

        /// <summary>
        /// Initializes a new instance of the <see cref="MaxAndMin"/> class.
        /// </summary>
        /// <param name="compareAggregates">Whether aggregates should be considered for determining min or max.</param>
        /// <param name="parent">The parent element.</param>
        /// <param name="id">The element ID.</param>
        public MaxAndMin(Element parent, int id, bool compareAggregates) : base(parent, id, "MaxAndMin")
        {
            _compareAggregates = compareAggregates;
        }

        /// <summary>
        /// If neither output is wired, no IL is emitted at all, but the node is still marked
        /// compiled.
        /// </summary>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 2);
            LogicException.Assert(OutputTerminals.Count() == 2);
            // Terminal order is fixed: inputs 0 and 1 are the operands, output 0 receives the
            // maximum and output 1 the minimum.
            var firstOperand = InputTerminals.ElementAt(0);
            var secondOperand = InputTerminals.ElementAt(1);
            var maxOutput = OutputTerminals.ElementAt(0);
            var minOutput = OutputTerminals.ElementAt(1);

            if (AnyOutputWired())
            {
                // One array operand is enough to take the array path; the other may be a scalar
                // that is then compared against each element.
                if (firstOperand.TerminalType.IsArray || secondOperand.TerminalType.IsArray)
                {
                    MinMaxArrays(generator, firstOperand, secondOperand, maxOutput, minOutput);
                }
                else
                {
                    // The callback receives the chosen maximum first and the minimum second, which
                    // is the order CompareElement passes them in.
                    CodeEmitter emitOutput = (maxInput, minInput) =>
                    {
                        if (maxOutput.IsOutputWired)
                        {
                            maxInput.LoadOnStack(generator);
                            maxOutput.StoreFromStack(generator);
                        }

                        if (minOutput.IsOutputWired)
                        {
                            minInput.LoadOnStack(generator);
                            minOutput.StoreFromStack(generator);
                        }
                    };
                    // Short branch forms are allowed here because the code they jump over holds
                    // only the scalar stores from emitOutput; the array path passes false instead.
                    CompareElement(generator, firstOperand, secondOperand, emitOutput, true);
                }
            }

            Compiled = true;
        }

        /// <summary>
        /// Emits one comparison and two emitOutput calls. The fall-through passes (first, second),
        /// the code at firstIsMinLabel passes (second, first), and both paths meet at done.
        /// Example: first 3 and second 5 take the branch, so max gets 5 and min gets 3. Equal
        /// values do not branch, so max gets first and min gets second. The _S opcodes carry a
        /// one-byte offset and only reach nearby targets.
        /// </summary>
        private void CompareElement(ILGeneratorWrapper generator, IStackObject firstInput, IStackObject secondInput, CodeEmitter emitOutput, bool safeToUseShortBranches)
        {
            var firstIsMinLabel = generator.DefineLabel();
            var done = generator.DefineLabel();

            if (firstInput.GetStackType().IsPrimitive)
            {
                // Special handling for float/double inputs
                if (NumericDataTypeHelper.IsFloatingPoint(firstInput.GetStackType()))
                {
                    // With aggregate comparison off, a NaN operand makes both outputs take the
                    // other operand. With it on, the NaN is kept in one output.
                    _compareIgnoreNaN = _compareAggregates;

                    // IsNaN is looked up on the operand's compiled CLR type, so the same emitted
                    // code serves both float and double.
                    var isNaNMethod = firstInput.GetStackType().CompiledType.GetMethod("IsNaN");
                    var comparisonDone = generator.DefineLabel();
                    var comparisonDone2 = generator.DefineLabel();

                    // When the first operand is NaN, the outputs are stored and control jumps to
                    // done, skipping the second test and the ordered comparison.
                    firstInput.LoadOnStack(generator);
                    generator.EmitCall(isNaNMethod);
                    generator.Emit(safeToUseShortBranches ? OpCodes.Brfalse_S : OpCodes.Brfalse, comparisonDone);
                    // Example: first NaN and second 2 give max 2 and min 2 when _compareIgnoreNaN
                    // is false, and max NaN and min 2 when it is true. If both operands are NaN,
                    // this test wins.
                    emitOutput(_compareIgnoreNaN ? firstInput : secondInput, secondInput);
                    generator.Emit(safeToUseShortBranches ? OpCodes.Br_S : OpCodes.Br, done);

                    generator.MarkLabel(comparisonDone);

                    secondInput.LoadOnStack(generator);
                    generator.EmitCall(isNaNMethod);
                    generator.Emit(safeToUseShortBranches ? OpCodes.Brfalse_S : OpCodes.Brfalse, comparisonDone2);
                    // Example: first 2 and second NaN give 2 in both outputs, unless
                    // _compareIgnoreNaN is true, in which case min gets NaN.
                    emitOutput(firstInput, _compareIgnoreNaN ? secondInput : firstInput);
                    generator.Emit(safeToUseShortBranches ? OpCodes.Br_S : OpCodes.Br, done);

                    generator.MarkLabel(comparisonDone2);
                }

                // The typed branch jumps to firstIsMinLabel when first < second.
                firstInput.LoadOnStack(generator);
                secondInput.LoadOnStack(generator);
                generator.EmitTypedOp(safeToUseShortBranches ? OpCodes.Blt_S : OpCodes.Blt, firstIsMinLabel, firstInput.GetStackType());
            }
            else
            {
                // Non-primitive operands go through EmitCompare, and its result local is tested
                // against zero; a negative result takes the first-is-minimum branch.
                var localObject = generator.EmitCompare(firstInput, secondInput);
                localObject.LoadOnStack(generator);
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.EmitTypedOp(safeToUseShortBranches ? OpCodes.Blt_S : OpCodes.Blt, firstIsMinLabel, BuiltinDataType.Int32);
            }

            // Reached when first is not less than second, ties included, so first becomes the
            // maximum.
            emitOutput(firstInput, secondInput);
            generator.Emit(safeToUseShortBranches ? OpCodes.Br_S : OpCodes.Br, done);

            // Reached only when first < second.
            generator.MarkLabel(firstIsMinLabel);
            emitOutput(secondInput, firstInput);

            generator.MarkLabel(done);
        }

        /// <summary>
        /// Emits a branch to firstIsMinLabel when firstInput &lt; secondInput and falls through
        /// otherwise, so equal values do not branch. It always uses long branch forms, because its
        /// targets lie after the whole array loop.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void CompareAggregateElement(ILGeneratorWrapper generator, IStackObject firstInput, IStackObject secondInput, Label firstIsMinLabel)
        {
            if (firstInput.GetStackType().IsPrimitive)
            {
                firstInput.LoadOnStack(generator);
                secondInput.LoadOnStack(generator);
                generator.EmitTypedOp(OpCodes.Blt, firstIsMinLabel, firstInput.GetStackType());
            }
            else
            {
                var localObject = generator.EmitCompare(firstInput, secondInput);
                localObject.LoadOnStack(generator);
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.EmitTypedOp(OpCodes.Blt, firstIsMinLabel, BuiltinDataType.Int32);
            }
        }

        /// <summary>
        /// Settles an aggregate comparison at the first pair that differs. A NaN in either operand,
        /// or second &lt; first, jumps to secondIsMinLabel. first &lt; second jumps to
        /// firstIsMinLabel. An equal pair falls through, so the caller moves on to the next pair.
        /// </summary>
        private void CompareAggregates(ILGeneratorWrapper generator, IStackObject firstInput, IStackObject secondInput, Label firstIsMinLabel, Label secondIsMinLabel)
        {
            // Special handling for float/double inputs
            if (NumericDataTypeHelper.IsFloatingPoint(firstInput.GetStackType()))
            {
                var isNaNMethod = firstInput.GetStackType().CompiledType.GetMethod("IsNaN");
                firstInput.LoadOnStack(generator);
                generator.EmitCall(isNaNMethod);
                // A NaN in either element ranks the second input as the minimum, so the first
                // input's clone becomes the maximum.
                generator.Emit(OpCodes.Brtrue, secondIsMinLabel);

                secondInput.LoadOnStack(generator);
                generator.EmitCall(isNaNMethod);
                generator.Emit(OpCodes.Brtrue, secondIsMinLabel);
            }

            CompareAggregateElement(generator, firstInput, secondInput, firstIsMinLabel);
            // This swapped call catches second < first; when both calls fall through, the pair is
            // equal.
            CompareAggregateElement(generator, secondInput, firstInput, secondIsMinLabel);
        }

        /// <summary>
        /// Handles null array inputs first, then computes per-dimension loop counts, then emits one
        /// loop over every index within those counts. Every exit path meets at returnLabel. In
        /// element-wise mode each output element is that index's max or min; in aggregate mode the
        /// outputs are clones of whole inputs.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private void MinMaxArrays(ILGeneratorWrapper generator, Terminal firstInput, Terminal secondInput, Terminal maxOutput, Terminal minOutput)
        {
            var returnLabel = generator.DefineLabel();
            var returnScalar = generator.DefineLabel();
            var returnNull = generator.DefineLabel();
            // aInt and bInt record which operands are arrays. array is the type of the first array
            // operand and supplies the element type and rank for the loop.
            var aInt = firstInput.TerminalType.IsArray;
            var bInt = secondInput.TerminalType.IsArray;
            var array = aInt ? firstInput.GetStackType() : secondInput.GetStackType();
            var element = array.GetElementType();
            var rank = array.GetArrayRank();

            // A null first array jumps to returnScalar and a null second array to returnNull; a
            // scalar operand is never null-tested.
            if (aInt)
            {
                firstInput.LoadOnStack(generator);
                generator.Emit(OpCodes.Brfalse, returnScalar);
            }

            if (bInt)
            {
                secondInput.LoadOnStack(generator);
                generator.Emit(OpCodes.Brfalse, returnNull);
            }

            var min_Int32_Int32 = typeof(System.Math).GetMethod("Min", new[] { typeof(int), typeof(int) });
            var loopCounts = new LocalStackObject[rank];
            var firstDimLengths = new LocalStackObject[rank];
            var secondDimLengths = new LocalStackObject[rank];
            for (var i = 0; i < rank; i++)
            {
                loopCounts[i] = new LocalStackObject(BuiltinDataType.Int32);
                firstDimLengths[i] = new LocalStackObject(BuiltinDataType.Int32);
                secondDimLengths[i] = new LocalStackObject(BuiltinDataType.Int32);
                if (aInt)
                {
                    generator.EmitGetLength(firstInput, i, checkForNull: false);
                    // Storing and then reloading keeps the length on the stack for the Min call or
                    // the loop count, while saving a copy for the later length comparison in
                    // aggregate mode.
                    if (_compareAggregates)
                    {
                        firstDimLengths[i].StoreFromStack(generator);
                        firstDimLengths[i].LoadOnStack(generator);
                    }
                }

                if (bInt)
                {
                    generator.EmitGetLength(secondInput, i, checkForNull: false);
                    if (_compareAggregates)
                    {
                        secondDimLengths[i].StoreFromStack(generator);
                        secondDimLengths[i].LoadOnStack(generator);
                    }
                }

                // Example: lengths 5 and 3 in one dimension give a loop count of 3, so only the
                // shared index range is visited. With a single array operand, its own length is
                // the count.
                if (aInt && bInt)
                {
                    generator.EmitCall(min_Int32_Int32);
                }

                loopCounts[i].StoreFromStack(generator);
            }

            // Element-wise outputs are sized by the loop counts; aggregate outputs are instead
            // clones assigned after the loop.
            if (!_compareAggregates)
            {
                if (maxOutput.IsOutputWired)
                {
                    generator.EmitAllocateArray(maxOutput, loopCounts);
                }

                if (minOutput.IsOutputWired)
                {
                    generator.EmitAllocateArray(minOutput, loopCounts);
                }
            }

            var firstAggregateInputIsMinimum = generator.DefineLabel();
            var secondAggregateInputIsMinimum = generator.DefineLabel();

            Label[] startLabels;
            Label[] endLabels;
            LocalStackObject[] indices;
            // indices holds one Int32 local per dimension and is used both to read the inputs and
            // to write the outputs.
            generator.EmitArrayLoopBegin(array, out startLabels, out endLabels, out indices);

            IStackObject firstElement;
            // A scalar operand is used unchanged on every iteration, so it is compared against
            // each element of the array operand.
            if (aInt)
            {
                firstElement = new LocalStackObject(element);
                EmitArrayLoadAndIndex(generator, firstInput, indices);
                firstElement.StoreFromStack(generator);
            }
            else
            {
                firstElement = firstInput;
            }

            IStackObject secondElement;
            if (bInt)
            {
                secondElement = new LocalStackObject(element);
                EmitArrayLoadAndIndex(generator, secondInput, indices);
                secondElement.StoreFromStack(generator);
            }
            else
            {
                secondElement = secondInput;
            }

            // Do the actual min/max operation
            if (_compareAggregates)
            {
                // Leaves the loop at the first unequal pair; equal pairs continue to the next
                // index.
                CompareAggregates(generator, firstElement, secondElement, firstAggregateInputIsMinimum, secondAggregateInputIsMinimum);
            }
            else
            {
                CodeEmitter emitOutput = (maxInput, minInput) =>
                {
                    if (maxOutput.IsOutputWired)
                    {
                        EmitArrayLoadAndStore(generator, maxOutput, indices, maxInput);
                    }

                    if (minOutput.IsOutputWired)
                    {
                        EmitArrayLoadAndStore(generator, minOutput, indices, minInput);
                    }
                };
                // Long branch forms are used because each emitOutput call stores into arrays,
                // loading the array and every index first, which lengthens the code jumped over.
                CompareElement(generator, firstElement, secondElement, emitOutput, false);
            }

            // The callback receives a dimension index and, in aggregate mode, compares that
            // dimension's stored lengths. Example: [1,2,3] against [1,2] matches on both shared
            // elements, then length 2 < 3 ranks the second as the minimum.
            generator.EmitArrayLoopEnd(array, loopCounts, startLabels, endLabels, indices, dimension =>
            {
                if (_compareAggregates)
                {
                    CompareAggregates(generator, firstDimLengths[dimension], secondDimLengths[dimension], firstAggregateInputIsMinimum, secondAggregateInputIsMinimum);
                }
            });

            if (_compareAggregates)
            {
                // Also reached by falling out of the loop when nothing differed, so fully equal
                // inputs give max = clone of first and min = clone of second.
                generator.MarkLabel(secondAggregateInputIsMinimum);
                if (maxOutput.IsOutputWired)
                {
                    generator.EmitArrayClone(firstInput);
                    maxOutput.StoreFromStack(generator);
                }

                if (minOutput.IsOutputWired)
                {
                    generator.EmitArrayClone(secondInput);
                    minOutput.StoreFromStack(generator);
                }

                generator.Emit(OpCodes.Br, returnLabel);

                // Example: [1,2,3] against [1,4] differs at index 1, where 2 < 4, and lands here:
                // max is a clone of [1,4] and min a clone of [1,2,3].
                generator.MarkLabel(firstAggregateInputIsMinimum);
                if (maxOutput.IsOutputWired)
                {
                    generator.EmitArrayClone(secondInput);
                    maxOutput.StoreFromStack(generator);
                }

                if (minOutput.IsOutputWired)
                {
                    generator.EmitArrayClone(firstInput);
                    minOutput.StoreFromStack(generator);
                }
            }

            // Element-wise results are already written, so this jumps past the null handlers to
            // returnLabel.
            generator.Emit(OpCodes.Br, returnLabel);

            // First array is null. In aggregate mode the null input ranks lowest: min becomes null
            // and max a clone of the second input. In element-wise mode control falls straight
            // into the returnNull block.
            generator.MarkLabel(returnScalar);
            if (_compareAggregates)
            {
                if (maxOutput.IsOutputWired)
                {
                    var label = generator.DefineLabel();
                    secondInput.LoadOnStack(generator);
                    // If the second input is also null, the max output is left unwritten.
                    generator.Emit(OpCodes.Brfalse, label);
                    generator.EmitArrayClone(secondInput);
                    maxOutput.StoreFromStack(generator);
                    generator.MarkLabel(label);
                }

                if (minOutput.IsOutputWired)
                {
                    generator.Emit(OpCodes.Ldnull);
                    minOutput.StoreFromStack(generator);
                }

                generator.Emit(OpCodes.Br_S, returnLabel);
            }

            // Second array is null, or the element-wise fall-through from returnScalar. Aggregate
            // mode keeps a clone of the first input as max and null as min; element-wise mode sets
            // both wired outputs to null.
            generator.MarkLabel(returnNull);
            if (_compareAggregates)
            {
                if (maxOutput.IsOutputWired)
                {
                    generator.EmitArrayClone(firstInput);
                    maxOutput.StoreFromStack(generator);
                }

                if (minOutput.IsOutputWired)
                {
                    generator.Emit(OpCodes.Ldnull);
                    minOutput.StoreFromStack(generator);
                }
            }
            else
            {
                if (maxOutput.IsOutputWired)
                {
                    generator.Emit(OpCodes.Ldnull);
                    maxOutput.StoreFromStack(generator);
                }

                if (minOutput.IsOutputWired)
                {
                    generator.Emit(OpCodes.Ldnull);
                    minOutput.StoreFromStack(generator);
                }
            }

            generator.MarkLabel(returnLabel);
        }

        /// <summary>
        /// Pushes the array reference, then each index in dimension order, which is the operand
        /// order the array access emitted afterwards expects.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void LoadArrayAndIndices(ILGeneratorWrapper generator, IStackObject array, IStackObject[] indices)
        {
            array.LoadOnStack(generator);
            foreach (var index in indices)
            {
                index.LoadOnStack(generator);
            }
        }
        /// <summary>
        /// Leaves the element at the given indices on the stack.
        /// </summary>
        private void EmitArrayLoadAndIndex(ILGeneratorWrapper generator, IStackObject array, IStackObject[] indices)
        {
            LoadArrayAndIndices(generator, array, indices);
            generator.EmitArrayIndex(array.GetStackType());
        }

        /// <summary>
        /// The element value is pushed last, after the array and its indices, which is the order
        /// the store expects.
        /// </summary>
        private void EmitArrayLoadAndStore(ILGeneratorWrapper generator, IStackObject array, IStackObject[] indices, IStackObject element)
        {
            LoadArrayAndIndices(generator, array, indices);
            element.LoadOnStack(generator);
            generator.EmitArrayStore(array.GetStackType());
        }

        /// <summary>
        /// Emits the code that stores the compared inputs to the wired outputs.
        /// </summary>
        /// <param name="minInput">One of the inputs being compared.</param>
        /// <param name="maxInput">One of the inputs being compared.</param>
        private delegate void CodeEmitter(IStackObject minInput, IStackObject maxInput);
    }
}
