namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    using System;
    using System.Linq;
    using System.Reflection.Emit;
    using NationalInstruments.SourceModel.DataTypes;

    /// <summary>
    /// Represents the Transpose2DArray
    /// primitive.
    /// </summary>
    public class Transpose2DArray : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Transpose2DArray"/> class.
        /// </summary>
        /// <param name="parent">Parent of this node.</param>
        /// <param name="id">ID of this node.</param>
        public Transpose2DArray(Element parent, int id) : base(parent, id, "Transpose2DArray")
        {
        }

        /// <summary>
        /// Compiles the primitive specific Element
        /// into the method being built by the generator.
        /// </summary>
        /// <param name="generator">wrapper for ILGenerator to use to emit the IL</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
			LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);

            Terminal arrayTerminal = InputTerminals.First();
            Terminal transposedArrayTerminal = OutputTerminals.First();
            LocalStackObject[] indices = new LocalStackObject[] { new LocalStackObject(BuiltinDataType.Int32), new LocalStackObject(BuiltinDataType.Int32) };

            // Dimension 1 of the source becomes dimension 0 of the result. For example, a 2x3
            // input is allocated as 3x2.
            generator.EmitGetLength(arrayTerminal, 1, true);
            indices[0].StoreFromStack(generator);
            indices[0].LoadOnStack(generator);
            generator.EmitGetLength(arrayTerminal, 0, true);
            indices[1].StoreFromStack(generator);
            indices[1].LoadOnStack(generator);
            generator.EmitAllocateArray(transposedArrayTerminal, indices);
            // The two locals are swapped back to source order so that the loop end bounds match
            // the source array's dimensions.
            indices[0].LoadOnStack(generator);
            indices[1].LoadOnStack(generator);
            indices[0].StoreFromStack(generator);
            indices[1].StoreFromStack(generator);

            LocalStackObject[] loopIndices;
            Label[] loopBounds;
            Label[] loopConditionLabels;
            generator.EmitArrayLoopBegin(arrayTerminal.TerminalType, out loopBounds, out loopConditionLabels, out loopIndices);
            // get the array
            transposedArrayTerminal.LoadOnStack(generator);
            // with indices reversed
            loopIndices[1].LoadOnStack(generator);
            loopIndices[0].LoadOnStack(generator);
            generator.EmitArrayLoadAndIndex(arrayTerminal, loopIndices);
            generator.EmitArrayStore(transposedArrayTerminal.TerminalType);
            generator.EmitArrayLoopEnd(arrayTerminal.TerminalType, indices, loopBounds, loopConditionLabels, loopIndices);
            // mark this node as compiled
            Compiled = true;
        }
    }
}
