/*
 * Emits IL that deals the elements of one input array out to N output arrays, N being the number
 * of output terminals: output k receives input elements k, k+N, k+2N and so on. Each output's
 * length is the input length divided by N using integer division, so trailing elements are
 * dropped. For example, length 7 with N = 3 gives three 2-element outputs holding input elements
 * [0,3], [1,4] and [2,5], and element 6 is lost. Unwired outputs get no code, and when the
 * computed length is zero every wired output is set to null.
 */
using System;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.ILBackEndCompiler;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Implements the compilation for the decimate 1d array primitives
    /// </summary>
    public class DecimateArray : Primitive
    {
        #region Constructor
        /// <summary>
        /// Constructs a DecimateArray primitive with the given parent and id
        /// </summary>
        /// <param name="parent">the parent of this primitive</param>
        /// <param name="id">the id of this primitive</param>
        public DecimateArray(Element parent, int id)
            : base(parent, id, @"DecimateArray")
        {
        }
        #endregion
              
        /// <summary>
        /// Implements the compilation for the decimate array primitive
        /// </summary>
        /// <param name="generator">the IL generator</param>
        /// <exception cref="ArgumentNullException">when the generator is null</exception>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() >= 1);

            Terminal inputTerminal = InputTerminals.First();
            IDataType type = inputTerminal.TerminalType.GetElementType();

            int numberOfDecimates = OutputTerminals.Count();
            LocalStackObject newLength = new LocalStackObject(BuiltinDataType.Int32);

            // The common output length is computed once at run time, while N is a compile-time
            // constant taken from the terminal count; an input shorter than N therefore yields a
            // length of zero.
            generator.EmitGetLength(inputTerminal, 0, true);
            generator.LoadConstantOnTheStack(numberOfDecimates);
            generator.EmitTypedOp(OpCodes.Div, BuiltinDataType.Int32);
            newLength.StoreFromStack(generator);

            int loop = 0;
            // One counter local is reused by every output's loop, and each loop resets it to zero
            // before it starts.
            LocalStackObject subLoop = new LocalStackObject(BuiltinDataType.Int32);
            Label breakLabel0 = generator.DefineLabel();
            Label breakLabel1 = generator.DefineLabel();
            newLength.LoadOnStack(generator);
            // A zero length skips all the copying loops and jumps to the block that writes null to
            // the wired outputs.
            generator.Emit(OpCodes.Brfalse, breakLabel0);
            foreach (Terminal outputTerminal in OutputTerminals)
            {
                if (outputTerminal.IsOutputWired)
                {
                    newLength.LoadOnStack(generator);
                    generator.Emit(OpCodes.Newarr, type.CompiledType);
                    outputTerminal.StoreFromStack(generator);

                    Label innerLoopBreak = generator.DefineLabel();
                    Label innerLoopContinue = generator.DefineLabel();

                    generator.Emit(OpCodes.Ldc_I4_0);
                    subLoop.StoreFromStack(generator);
                    // Jumps straight to the loop condition, so the body only runs while the
                    // counter is below the length.
                    generator.Emit(OpCodes.Br_S, innerLoopBreak);
                    generator.MarkLabel(innerLoopContinue);

                    // The output array and destination index are pushed first, so the source
                    // element pushed after them completes the three operands the array store
                    // needs.
                    outputTerminal.LoadOnStack(generator);
                    subLoop.LoadOnStack(generator);

                    inputTerminal.LoadOnStack(generator);
                    subLoop.LoadOnStack(generator);
                    generator.LoadConstantOnTheStack(numberOfDecimates);
                    generator.Emit(OpCodes.Mul);
                    // loop is this output's position, fixed at compile time; position 0 needs no
                    // offset, so the add is left out.
                    if (loop != 0)
                    {
                        generator.LoadConstantOnTheStack(loop);
                        generator.Emit(OpCodes.Add);
                    }
                    generator.EmitArrayIndex(inputTerminal.TerminalType);

                    generator.EmitArrayStore(outputTerminal.TerminalType);
                    //increment the loop variable
                    subLoop.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_1);
                    generator.Emit(OpCodes.Add);
                    subLoop.StoreFromStack(generator);

                    generator.MarkLabel(innerLoopBreak);
                    subLoop.LoadOnStack(generator);
                    newLength.LoadOnStack(generator);
                    generator.EmitTypedOp(OpCodes.Blt_S, innerLoopContinue,
                        BuiltinDataType.Int32);
                }

                // Counted for unwired outputs too, so each wired output's offset still matches its
                // position among the outputs.
                loop++;
            }
            // Once all copies are done, this jumps over the null-assignment block.
            generator.Emit(OpCodes.Br_S, breakLabel1);
            generator.MarkLabel(breakLabel0);
            foreach (Terminal outputTerminal in OutputTerminals)
            {
                if (outputTerminal.IsOutputWired)
                {
                    // A zero length gives wired outputs null, not an empty array.
                    generator.Emit(OpCodes.Ldnull);
                    outputTerminal.StoreFromStack(generator);
                }
            }
            generator.MarkLabel(breakLabel1);
            Compiled = true;
        }
    }
}
