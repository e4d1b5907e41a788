/*
 * Emits IL that creates an array of the output's rank with every element set to the first input,
 * taking one dimension size from each following input. For more than one dimension, an unwired or
 * negative size becomes 0, and a loop built by EmitArrayLoopBegin and EmitArrayLoopEnd stores the
 * element at every index. For one dimension, an unwired size or a size of 0 or less skips
 * allocation and the output is set to null. Nothing is emitted when the output is unwired.
 */
using System.Linq;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// The initialize array primitive.
    /// </summary>
    public class InitializeArray : Primitive
    {
        #region Constructor
        /// <summary>
        /// Constructor of the node.
        /// </summary>
        /// <param name="parent">The parent element of the Primitive.</param>
        /// <param name="id">The id of the Primitive.</param>
        public InitializeArray(Element parent, int id)
            : base(parent, id, "InitializeArray")
        {
        }
        #endregion
        
        /// <summary>
        /// Generates the code. 
        /// </summary>
        /// <param name="generator">The CIL generator.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert((InputTerminals.Count() >= 2));
            LogicException.Assert((OutputTerminals.Count() == 1));
            Terminal ret = OutputTerminals.First();
            Label end = generator.DefineLabel();
            Label ok = generator.DefineLabel();

            if (ret.IsOutputWired)
            {
                int rank = ret.TerminalType.GetArrayRank();
                bool hasInputSizeTerminal = InputTerminals.ElementAt(1).IsInputWired;
                // When rank is 1 and the size is unwired this block is skipped and control falls
                // into ok, which stores null.
                if (rank > 1 || hasInputSizeTerminal)
                {

                    IStackObject zero = new ConstantStackObject(0);
                    IStackObject[] lengths = new IStackObject[rank];
                    for (int i = 0; i < rank; ++i)
                    {
                        Terminal curTerminal = InputTerminals.ElementAt(i + 1);
                        if (curTerminal.IsInputWired)
                        {
                            lengths[i] = new LocalStackObject(NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32);
                            Label negativeLengthLabel = generator.DefineLabel();
                            Label lengthLoop = generator.DefineLabel();
                            curTerminal.LoadOnStack(generator);
                            generator.Emit(OpCodes.Ldc_I4_0);
                            // Rank 1: a size of 0 or less jumps to ok with both compared values
                            // popped, so the output is null rather than an empty array. Higher
                            // ranks: a negative size is replaced by 0, e.g. sizes 3 and -2 give a
                            // 3x0 array.
                            if (rank == 1)
                            {
                                generator.EmitTypedOp(OpCodes.Ble, ok, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32);
                            }
                            else
                            {
                                generator.EmitTypedOp(System.Reflection.Emit.OpCodes.Blt_S, negativeLengthLabel, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32);
                            }
                            curTerminal.LoadOnStack(generator);
                            generator.Emit(OpCodes.Br_S, lengthLoop);
                            generator.MarkLabel(negativeLengthLabel);
                            generator.Emit(OpCodes.Ldc_I4_0);
                            generator.MarkLabel(lengthLoop);
                            lengths[i].StoreFromStack(generator);
                        }
                        else
                        {
                            // An unwired size for a higher-rank dimension counts as 0, so the
                            // array is empty along that dimension.
                            lengths[i] = zero;
                        }
                    }
                    // The lengths hold the clamped sizes at run time; the same objects later bound
                    // the fill loops.
                    generator.EmitAllocateArray(ret, lengths);
                    LocalStackObject[] index;
                    Label[] loopBegin;
                    Label[] loopEnd;
                    generator.EmitArrayLoopBegin(ret.TerminalType, out loopBegin, out loopEnd, out index);
                    Terminal scalarInit = InputTerminals.First();
                    // The array reference, one index per dimension and then the value give the
                    // operand order the array store takes.
                    ret.LoadOnStack(generator);

                    for (int i = 0; i < rank; ++i)
                    {
                        index[i].LoadOnStack(generator);
                    }
                    scalarInit.LoadOnStack(generator);
                    generator.EmitArrayStore(ret.TerminalType);
                    generator.EmitArrayLoopEnd(ret.TerminalType, lengths, loopBegin, loopEnd, index);
                    // Jumps over the null store once the array is filled.
                    generator.Emit(System.Reflection.Emit.OpCodes.Br_S, end);
                }

                // Reached when the one-dimensional size is unwired or 0 or less.
                generator.MarkLabel(ok);
                generator.Emit(OpCodes.Ldnull);

                ret.StoreFromStack(generator);

                generator.MarkLabel(end);
            }

            Compiled = true;
        }
    }
}
