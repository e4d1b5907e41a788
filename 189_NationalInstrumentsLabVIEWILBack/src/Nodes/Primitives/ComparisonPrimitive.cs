/*
 * Generates IL for two-input comparison nodes, with each subclass supplying only the scalar
 * comparison through EmitCompareScalar. When both inputs are scalars, Compile makes a single
 * EmitCompareScalar call. When either input is an array, Compile reads each array's length and
 * shortens every dimension to the extent both arrays share. It then loops over those positions,
 * and with aggregate comparison enabled the first differing element decides the one output. If
 * every compared element matches, or an array is empty, the element counts are compared instead;
 * InitializeArrayLength supplies those counts and leaves them at zero when no length is produced.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Linq;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// SDD Class Primitive
    /// </summary>
    public abstract class ComparisonPrimitive : Primitive
    {
        #region Private Fields

        /// <summary>
        /// When true, Compile folds an array comparison into the single output value rather than
        /// producing a result per element.
        /// </summary>
        private readonly bool _compareAggregates;

        #endregion

        #region Construction/Disposal

        /// <summary>Constructor for SDD Class</summary>
        /// <param name="parent">Diagram object.</param>
        /// <param name="id">ID string.</param>
        /// <param name="name">PDA node name.</param>
        /// <param name="compareAggregates">Compare aggregates or not</param>
        protected ComparisonPrimitive(Element parent, int id, string name, bool compareAggregates) :
            base(parent, id, name)
        {
            _compareAggregates = compareAggregates;
        }

        #endregion

        #region Abstract Methods

        /// <summary>
        /// Implementations store the comparison into output. When needNotEqual is set they also
        /// return a stack object that is nonzero when the two inputs differ, and Compile branches
        /// on it to leave the element loop early. Compile asks for it only with non-primitive
        /// elements.
        /// </summary>
        internal abstract IStackObject EmitCompareScalar(ILGeneratorWrapper generator, IStackObject firstInput,
                                                       IStackObject secondInput, IStackObject output,
                                                       bool needNotEqual);

        #endregion

        #region Primitive Member Functions

        /// <summary>
        /// Function for compiling the primitive.
        /// </summary>
        /// <param name="generator">IL Generator.</param>
        internal sealed override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            // Make sure we have two inputs and one output.

            LogicException.Assert(InputTerminals.Count() == 2);
            LogicException.Assert(OutputTerminals.Count() == 1);

            Terminal input1 = InputTerminals.ElementAt(0);
            Terminal input2 = InputTerminals.ElementAt(1);

            var isInput1Array = input1.TerminalType.IsArray;
            var isInput2Array = input2.TerminalType.IsArray;

            // When the output is unwired no IL is emitted at all, but the node is still marked
            // compiled below.
            Terminal output = OutputTerminals.First();
            if (output.IsOutputWired)
            {
                // One array input is enough; a scalar on the other side is compared against every
                // element position.
                bool aggregateInputs = isInput1Array || isInput2Array;

                if (aggregateInputs)
                {
                    var doneLabel = generator.DefineLabel();
                    var outOfExtentsLabel = generator.DefineLabel();

                    // Compare every element position.
                    var input1Count = new LocalStackObject(BuiltinDataType.Int32);
                    var input2Count = new LocalStackObject(BuiltinDataType.Int32);
                    int terminalRank = 0;
                    IDataType terminalType = null;
                    if (isInput1Array)
                    {
                        // When both inputs are arrays, the second assignment wins, so input2's
                        // type sets the rank and the shape of the generated loops.
                        terminalType = input1.GetStackType();
                        // The count stays 0 if no length is produced, so the zero test below
                        // routes the array to the count-only comparison.
                        InitializeArrayLength(generator, input1, input1Count);
                    }

                    if (isInput2Array)
                    {
                        terminalType = input2.GetStackType();
                        InitializeArrayLength(generator, input2, input2Count);
                    }

                    terminalRank = terminalType.GetArrayRank();

                    // A zero count on either array skips the element loop and jumps straight to
                    // comparing the counts.
                    if (isInput1Array)
                    {
                        input1Count.LoadOnStack(generator);
                        generator.Emit(OpCodes.Brfalse, outOfExtentsLabel);
                    }
                    if (isInput2Array)
                    {
                        input2Count.LoadOnStack(generator);
                        generator.Emit(OpCodes.Brfalse, outOfExtentsLabel);
                    }

                    // Math.Min(int, int), used to shorten each dimension to the length both arrays
                    // share.
                    var minMethod = typeof(System.Math).GetMethod("Min", new Type[] { typeof(int), typeof(int) });
                    var dimensions = new LocalStackObject[terminalRank];

                    // Each dimension's extent is stored in its own local; for example, 3x4 against
                    // 2x5 loops over 2x4 positions.
                    for (int i = 0; i < terminalRank; ++i)
                    {
                        dimensions[i] = new LocalStackObject(BuiltinDataType.Int32);

                        if (isInput1Array)
                        {
                            generator.EmitGetLength(input1, i, false);
                        }
                        if (isInput2Array)
                        {
                            generator.EmitGetLength(input2, i, false);
                        }
                        // With both inputs as arrays two lengths are on the stack and Min reduces
                        // them to one; with a single array its length is stored directly.
                        if (isInput1Array && isInput2Array)
                        {
                            // Select the minimum
                            generator.EmitCall(minMethod);
                        }

                        dimensions[i].StoreFromStack(generator);
                    }

                    if (!_compareAggregates)
                    {
                        // Allocate the output array
                        generator.EmitAllocateArray(output, dimensions);
                    }

                    Label[] loops;
                    Label[] loopEnds;
                    LocalStackObject[] indices;
                    // Opens one nested loop per dimension and hands back the labels and index
                    // locals that EmitArrayLoopEnd must receive unchanged.
                    generator.EmitArrayLoopBegin(terminalType, out loops, out loopEnds, out indices);

                    IStackObject tempElement1;
                    // Array elements are copied into a temporary at the current indices, while a
                    // scalar input is used as is at every position.
                    if (isInput1Array)
                    {
                        tempElement1 = new LocalStackObject(input1.TerminalType.GetElementType());
                        generator.EmitArrayLoadAndIndex(input1, indices);
                        tempElement1.StoreFromStack(generator);
                    }
                    else
                    {
                        tempElement1 = input1;
                    }

                    IStackObject tempElement2;
                    if (isInput2Array)
                    {
                        tempElement2 = new LocalStackObject(input2.TerminalType.GetElementType());
                        generator.EmitArrayLoadAndIndex(input2, indices);
                        tempElement2.StoreFromStack(generator);
                    }
                    else
                    {
                        tempElement2 = input2;
                    }

                    // The not-equal flag is requested only for non-primitive elements; the
                    // subclasses throw if it is requested for primitives.
                    if (_compareAggregates)
                    {
                        // Assign the output is needed here, because:
                        // - the element may be a aggregate type, and if so we need the result just after EmitCompareScalar
                        // - the output is a bool
                        var result = EmitCompareScalar(generator, tempElement1, tempElement2, output,
                                                        false == tempElement1.GetStackType().IsPrimitive);

                        // Unequal elements decide the output.
                        if (tempElement1.GetStackType().IsPrimitive)
                        {
                            // For primitives the raw values are compared again, and Bne_Un leaves
                            // the loop at the first unequal pair with output already holding that
                            // pair's result; being unordered, it also treats NaN as unequal.
                            tempElement1.LoadOnStack(generator);
                            tempElement2.LoadOnStack(generator);
                            generator.Emit(OpCodes.Bne_Un, doneLabel);
                        }
                        else
                        {
                            // For non-primitive elements the returned flag is nonzero when the
                            // elements differ, which ends the loop the same way.
                            result.LoadOnStack(generator);
                            generator.Emit(OpCodes.Brtrue, doneLabel);
                        }
                    }
                    else
                    {
                        throw new NotImplementedException(@"Comparing elements not implemented.");
                    }

                    generator.EmitArrayLoopEnd(terminalType, dimensions, loops, loopEnds, indices);

                    // Every shared position matched, so the counts decide the result: [1,2]
                    // against [1,2,3] compares 2 with 3, giving true for IsLess and false for
                    // IsEqual. A scalar side takes the array's own count, so the two counts are
                    // equal.
                    if (_compareAggregates)
                    {
                        // All elements are equal... bind output appropriately.
                        EmitCompareScalar(generator, isInput1Array ? input1Count : input2Count,
                                          isInput2Array ? input2Count : input1Count, output, false);
                    }

                    // Skips the empty-array block, because the output is already bound.
                    generator.Emit(OpCodes.Br, doneLabel);

                    generator.MarkLabel(outOfExtentsLabel);

                    // One of the arrays is empty.
                    if (_compareAggregates)
                    {
                        // Bind output from the array lengths.
                        EmitCompareScalar(generator, input1Count, input2Count, output, false);
                    }
                    else
                    {
                        generator.Emit(OpCodes.Ldnull);
                        output.StoreFromStack(generator);
                    }

                    generator.MarkLabel(doneLabel);
                }
                else
                {
                    // Two scalars need only one comparison, with no loop or length handling.
                    EmitCompareScalar(generator, input1, input2, output, false);
                }
            }
            Compiled = true;
        }

        /// <summary>
        /// Zero is stored first. If EmitArrayLength branches to emptyArray, the second store is
        /// skipped and the count stays 0; otherwise the length it leaves on the stack is stored.
        /// </summary>
        private static void InitializeArrayLength(ILGeneratorWrapper ilGenerator, IStackObject arrayInput, IStackObject arrayLength)
        {
            var emptyArray = ilGenerator.DefineLabel();

            ilGenerator.Emit(OpCodes.Ldc_I4_0);
            arrayLength.StoreFromStack(ilGenerator);
            ilGenerator.EmitArrayLength(arrayInput, emptyArray);
            arrayLength.StoreFromStack(ilGenerator);
            ilGenerator.MarkLabel(emptyArray);
        }
        #endregion
    }
}
