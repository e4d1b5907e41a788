/*
 * Emits IL that reports an array's dimension sizes to the output terminal, but only when that
 * output is wired. A 1-D input yields a single length value. A higher-rank input yields a new
 * int[] with one entry per dimension, which stays all zeros when the input is null.
 */
namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    using System.Linq;
    using System.Reflection.Emit;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.DataTypes;

    /// <summary>
    /// The primitive that returns the size of an array
    /// </summary>
    public class ArraySize : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the ArraySize class
        /// </summary>
        /// <param name="parent">The owner of this node.</param>
        /// <param name="id">The ID of the node</param>
        public ArraySize(Element parent, int id)
            : base(parent, id, "ArraySize")
        {
        }

        /// <inheritdoc />
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            Terminal dimensionSizesTerminal = InputTerminals.ElementAt(0);
            Terminal terminal = OutputTerminals.ElementAt(0);

            if (terminal.IsOutputWired)
            {
                IDataType array = dimensionSizesTerminal.TerminalType;
                int rank = array.GetArrayRank();

                // For rank 1 the length goes straight to the output as a scalar, and no array is
                // allocated.
                if (rank == 1)
                {
                    generator.EmitGetLength(dimensionSizesTerminal, 0, true);
                    terminal.StoreFromStack(generator);
                }
                else
                {
                    // The result array is allocated and stored before the null check. A null input
                    // of rank 2 therefore still produces [0, 0] rather than a null output.
                    generator.LoadConstantOnTheStack(rank);
                    generator.Emit(OpCodes.Newarr, typeof(int));
                    terminal.StoreFromStack(generator);
                    Label emptyArrayLabel = generator.DefineLabel();
                    dimensionSizesTerminal.LoadOnStack(generator);
                    generator.Emit(OpCodes.Brfalse, emptyArrayLabel);

                    // Each slot n receives the length of dimension n; a 3x4 array gives [3, 4].
                    for (int n = 0; n < rank; n++)
                    {
                        terminal.LoadOnStack(generator);
                        generator.LoadConstantOnTheStack(n);
                        generator.EmitGetLength(dimensionSizesTerminal, n, false);
                        generator.Emit(OpCodes.Stelem, typeof(int));
                    }

                    generator.MarkLabel(emptyArrayLabel);
                }
            }

            this.Compiled = true;
        }
    }
}
