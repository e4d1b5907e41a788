/*
 * Emits IL that reports whether the single input is a printable ASCII character, from space to '~'
 * inclusive, and stores the answer on the return terminal only when that output is wired. A string
 * input is judged by its first character, and a null or empty string gives false. Other inputs are
 * converted to char. The character is saved in a local and checked against both bounds, and every
 * failure shares one false branch.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// This primitve determines if the input char is a printable character.
    /// </summary>
    public class IsPrintable : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="id">SourceModel element Id</param>
        public IsPrintable(Element parent, int id)
            : base(parent, id, "IsPrintable")
        {
        }

        /// <summary>
        /// Generates IL code for the associated SourceModel element that this object
        /// holds compilation state for.
        /// </summary>
        /// <param name="generator">.Net IL generator instance</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);
            LogicException.Assert(ReturnTerminal != null);

            // No IL is produced for an unwired result, but Compiled is still set.
            if (ReturnTerminal.IsOutputWired)
            {
                Terminal inputTerminal = InputTerminals.First();
                IDataType outputDataType = BuiltinDataType.FromType(typeof(char));

                Label nullTerminalLabel = generator.DefineLabel();
                Label finalLabel = generator.DefineLabel();

                MethodInfo nullTest;
                MethodInfo getCharMethod;
                // Emptiness is checked before reading character 0, since the Chars getter would
                // throw on an empty string.
                if (inputTerminal.TerminalType == BuiltinDataType.String)
                {
                    nullTest = typeof(string).GetMethod("IsNullOrEmpty");
                    inputTerminal.LoadOnStack(generator);
                    generator.EmitCall(nullTest);
                    generator.Emit(OpCodes.Brtrue_S, nullTerminalLabel);
                    getCharMethod = typeof(string).GetProperty("Chars").GetGetMethod();
                    inputTerminal.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_0);
                    generator.EmitCall(getCharMethod);
                }
                else
                {
                    inputTerminal.LoadOnStack(generator);
                    generator.ConvertStackValue(inputTerminal.TerminalType, outputDataType);
                }
                // A local holds the character so the input is evaluated only once for the two
                // comparisons.
                LocalStackObject inputChar = new LocalStackObject(outputDataType);
                inputChar.StoreFromStack(generator);
                inputChar.LoadOnStack(generator);
                generator.LoadConstantOnTheStack(' ');
                // Control characters below the space, such as tab or newline, jump to the false
                // branch, which also handles the empty string.
                generator.EmitTypedOp(OpCodes.Blt_S, nullTerminalLabel, outputDataType);
                inputChar.LoadOnStack(generator);
                generator.LoadConstantOnTheStack('~');
                // Anything above '~', such as DEL or a non-ASCII letter like 'é', is also
                // rejected. So 'A' gives true while 'é' gives false.
                generator.EmitTypedOp(OpCodes.Bgt_S, nullTerminalLabel, outputDataType);
                generator.Emit(OpCodes.Ldc_I4_1);
                generator.Emit(OpCodes.Br_S, finalLabel);
                generator.MarkLabel(nullTerminalLabel);
                // Both outcomes leave a single boolean on the stack for the store after
                // finalLabel.
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.MarkLabel(finalLabel);
                ReturnTerminal.StoreFromStack(generator);
            }
            Compiled = true;
        }
    }
}
