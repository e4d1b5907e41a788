/*
 * Emits IL that tests one input for whitespace and stores the Boolean in the return terminal's
 * wire, but only when that output is wired. A string input is judged by its first character, and a
 * null or empty string gives false; any other input is converted to a char on the stack before
 * char.IsWhiteSpace is called. Both paths meet at one label with exactly one Boolean on the stack,
 * so a single store serves every case.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// LabVIEW 'IsWhiteSpace?' primitive.
    /// </summary>
    public class IsWhiteSpace : Primitive
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The node's parent element</param>
        /// <param name="id">The ID of the node to be created</param>
        public IsWhiteSpace(Element parent, int id)
            : base(parent, id, "IsWhiteSpace")
        {
        }

        /// <summary>
        /// Compile the primitive into IL.
        /// </summary>
        /// <param name="generator">Input parameter. The IL generator for the current method, provided by the owning VI.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);
            LogicException.Assert(ReturnTerminal != null);

            // When the result is unwired nothing is emitted, yet the node is still marked
            // compiled.
            if (ReturnTerminal.IsOutputWired)
            {
                Terminal inputTerminal = InputTerminals.ElementAt(0);
                IDataType localCharDataType = BuiltinDataType.FromType(typeof(char));

                Label substringLabel = generator.DefineLabel();
                if (inputTerminal.TerminalType == BuiltinDataType.String)
                {
                    // This check comes before indexing because reading character 0 of an empty
                    // string throws; null or empty strings jump to the code that pushes false.
                    MethodInfo isNullOrEmptyMethodInfo = typeof(string).GetMethod("IsNullOrEmpty");
                    inputTerminal.LoadOnStack(generator);
                    generator.EmitCall(isNullOrEmptyMethodInfo);
                    generator.Emit(OpCodes.Brtrue_S, substringLabel);

                    // Only the first character is tested, so " a" gives true and "a " gives false.
                    MethodInfo getCharMethodInfo = typeof(string).GetProperty("Chars").GetGetMethod();
                    inputTerminal.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_0);
                    generator.EmitCall(getCharMethodInfo);
                }
                else
                {
                    inputTerminal.LoadOnStack(generator);
                    generator.ConvertStackValue(inputTerminal.TerminalType, localCharDataType);
                }

                MethodInfo charIsWhiteSpaceMethodInfo = typeof(char).GetMethod("IsWhiteSpace", new[] { typeof(char) });
                generator.EmitCall(charIsWhiteSpaceMethodInfo);

                // jump over isWhiteSpace = false overwrite.
                Label jumpOverLabel = generator.DefineLabel();
                // Without this branch the IsWhiteSpace result would be followed by a pushed 0,
                // leaving two values on the stack and storing false.
                generator.Emit(OpCodes.Br_S, jumpOverLabel);

                generator.MarkLabel(substringLabel);
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.MarkLabel(jumpOverLabel);
                ReturnTerminal.OutputWire.StoreFromStack(generator);
            }

            Compiled = true;
        }
    }
}
