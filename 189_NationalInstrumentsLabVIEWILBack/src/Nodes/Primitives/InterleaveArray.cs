/*
 * Emits IL that interleaves several one-dimensional arrays element by element into a new array.
 * The generated code finds the shortest input length and allocates a result of that length times
 * the number of inputs. It then loops over positions w and writes element w of input k to result
 * index w * count + k. Elements past the shortest length are dropped, and a total of 0 stores null
 * instead of an array; for example, inputs [a0, a1, a2] and [b0, b1] give [a0, b0, a1, b1].
 */
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    public class InterleaveArray : Primitive
    {
        #region Constructors
        /// <summary>
        /// InterleaveArray constructor
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="id">The element's id.</param>
        public InterleaveArray(Element parent, int id)
            : base(parent, id, "InterleaveArray")
        {
        }
        #endregion

        #region Internal Members
        /// <summary>
        /// Compilation method
        /// </summary>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            LogicException.Assert((this.InputTerminals.Count() >= 1));
            LogicException.Assert(this.OutputTerminals.Count() == 1);

            Terminal resultTerminal = OutputTerminals.First();
            // The result's element type picks the newarr type, while each input is read using its
            // own terminal type.
            IDataType elementTerminal = resultTerminal.TerminalType.GetElementType();
            int terminalCount = this.InputTerminals.Count();

            Label finish = generator.DefineLabel();
            Label nullExit = generator.DefineLabel();
            // limit is reused three ways: as each input's length during the minimum search, then
            // as the total result length, then as the base index w * terminalCount inside the
            // loop.
            LocalStackObject smallest = new LocalStackObject(BuiltinDataType.Int32);
            LocalStackObject limit = new LocalStackObject(BuiltinDataType.Int32);
            int iteration = 0;
            foreach (Terminal t in InputTerminals)
            {
                // smallest starts at the first input's length and is replaced when a later length
                // is smaller; Bge_S skips the replacement otherwise. For example, lengths 3, 5 and
                // 2 leave 2.
                generator.EmitGetLength(t, 0, true);
                if (iteration == 0)
                {
                    smallest.StoreFromStack(generator);
                }
                else
                {
                    limit.StoreFromStack(generator);
                    limit.LoadOnStack(generator);
                    smallest.LoadOnStack(generator);
                    Label labelLimit = generator.DefineLabel();
                    generator.EmitTypedOp(OpCodes.Bge_S, labelLimit, BuiltinDataType.Int32);
                    limit.LoadOnStack(generator);
                    smallest.StoreFromStack(generator);
                    generator.MarkLabel(labelLimit);
                }

                iteration++;
            }

            // Non-Pass-through pre-allocate storage.
            smallest.LoadOnStack(generator);
            // The total length is the minimum times the input count; for example, 2 with 3 inputs
            // gives 6.
            generator.LoadConstantOnTheStack(terminalCount);
            generator.Emit(OpCodes.Mul);
            limit.StoreFromStack(generator);

            // terminalCount * minimumDimension = 0.
            limit.LoadOnStack(generator);
            // An empty input makes the product 0, so the result is set to null and nothing is
            // allocated.
            generator.Emit(OpCodes.Brfalse, nullExit);

            // Allocate result.
            limit.LoadOnStack(generator);
            generator.Emit(OpCodes.Newarr, elementTerminal.CompiledType);
            resultTerminal.StoreFromStack(generator);

            Label copyLoop = generator.DefineLabel();
            Label copyLoopEntry = generator.DefineLabel();
            LocalStackObject w = new LocalStackObject(BuiltinDataType.Int32);

            // W = 0;
            generator.Emit(OpCodes.Ldc_I4_0);
            w.StoreFromStack(generator);

            // Goto Entry
            generator.Emit(OpCodes.Br, copyLoopEntry);

            generator.MarkLabel(copyLoop);

            iteration = 0;
            // Each pass computes the base w * terminalCount once; input k then writes at base + k,
            // and the add is left out for k = 0.
            w.LoadOnStack(generator);
            generator.LoadConstantOnTheStack(terminalCount);
            generator.Emit(OpCodes.Mul);
            limit.StoreFromStack(generator);

            foreach (Terminal t in InputTerminals)
            {
                resultTerminal.LoadOnStack(generator);
                // W * TerminalCount
                limit.LoadOnStack(generator);

                if (iteration != 0)
                {
                    generator.LoadConstantOnTheStack(iteration);
                    generator.Emit(OpCodes.Add);
                }

                t.LoadOnStack(generator);
                w.LoadOnStack(generator);
                generator.EmitArrayIndex(t.TerminalType);
                generator.EmitArrayStore(resultTerminal.TerminalType);

                ++iteration;
            }

            // Increment Counter.
            w.LoadOnStack(generator);
            generator.Emit(OpCodes.Ldc_I4_1);
            generator.Emit(OpCodes.Add);
            w.StoreFromStack(generator);

            generator.MarkLabel(copyLoopEntry); // Entry:
            w.LoadOnStack(generator);
            smallest.LoadOnStack(generator);
            // The loop continues while w < smallest, so every input is read only at indexes below
            // its own length.
            generator.EmitTypedOp(OpCodes.Blt, copyLoop, BuiltinDataType.Int32);

            // Skips the null store so the filled array stays in the result.
            generator.Emit(OpCodes.Br_S, finish);

            generator.MarkLabel(nullExit);
            generator.Emit(OpCodes.Ldnull);
            resultTerminal.StoreFromStack(generator);

            generator.MarkLabel(finish);
            this.Compiled = true;
        }
        #endregion
    }
}
