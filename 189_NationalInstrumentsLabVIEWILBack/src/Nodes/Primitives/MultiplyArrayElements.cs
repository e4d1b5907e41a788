/*
 * Emits IL that multiplies every element of the single input array into a running product and
 * stores the product to the one output. The product starts at 1 in the element type, and a null
 * array skips the loop entirely. Per-dimension lengths gathered before the loop bound the loop
 * built by EmitArrayLoopBegin and EmitArrayLoopEnd.
 */
using System;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Primitive node representing the multiply array elements primitive
    /// </summary>
    public class MultiplyArrayElements : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MultiplyArrayElements"/> class.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="id">The element ID.</param>
        public MultiplyArrayElements(Element parent, int id)
            : base(parent, id, "MultiplyArrayElements")
        {
        }

        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);
            var inputArrayType = InputTerminals.ElementAt(0).TerminalType;
            var elementType = inputArrayType.GetElementType();

            var product = generator.DeclareLocal(elementType.CompiledType);
            var emptyArray = generator.DefineLabel();
            // Seeding with 1 makes a null input yield 1, because the final store after emptyArray
            // reads this local unchanged.
            generator.LoadConstantOnTheStack(1, elementType);
            generator.StoreLocal(product);

            InputTerminals.ElementAt(0).LoadOnStack(generator);
            // A null input array jumps straight to the final store.
            generator.Emit(OpCodes.Brfalse, emptyArray);

            var rank = inputArrayType.GetArrayRank();
            Label[] loopStarts;
            Label[] loopEnds;
            LocalStackObject[] loopIndices;
            var loopLengths = new LocalStackObject[rank];
            // Each dimension's length is read once before the loop and held in a local that
            // EmitArrayLoopEnd uses as that dimension's bound.
            for (var i = 0; i < rank; i++)
            {
                loopLengths[i] = new LocalStackObject(BuiltinDataType.Int32);
                generator.EmitGetLength(InputTerminals.ElementAt(0), i, checkForNull: false);
                loopLengths[i].StoreFromStack(generator);
            }

            generator.EmitArrayLoopBegin(inputArrayType, out loopStarts, out loopEnds, out loopIndices);

            // Example: elements 2, 3, 4 give 1*2=2, then 2*3=6, then 6*4=24. OpCodes.Mul is
            // unchecked, so integer products wrap on overflow instead of throwing.
            generator.EmitArrayLoadAndIndex(InputTerminals.ElementAt(0), loopIndices);
            generator.LoadLocal(product);
            generator.Emit(OpCodes.Mul);
            generator.StoreLocal(product);

            generator.EmitArrayLoopEnd(inputArrayType, loopLengths, loopStarts, loopEnds, loopIndices);

            generator.MarkLabel(emptyArray);
            generator.LoadLocal(product);
            OutputTerminals.ElementAt(0).OutputWire.StoreFromStack(generator);
            Compiled = true;
        }
    }
}
