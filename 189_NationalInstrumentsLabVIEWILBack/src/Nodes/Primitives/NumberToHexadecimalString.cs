/*
 * Emits IL that formats the numeric input as uppercase hexadecimal by calling its ToString("X")
 * and, when digits is wired and positive, left-pads the text with zeros to that width. The result
 * is first stored to the output terminal and then reloaded from there for padding. When the output
 * is unwired, only Compiled is set.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.Common;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;


namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Number To HexadecimalString primitive.
    /// </summary>
    public class NumberToHexadecimalString : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The container element parent in the hierarchy.</param>
        /// <param name="id">The unique identifier.</param>
        public NumberToHexadecimalString(Element parent, int id)
            : base(parent, id, "NumberToHexadecimalString")
        { }

        /// <summary>
        /// Creates the compiled code for this primitive.
        /// </summary>
        /// <param name="generator">A compiler context associated with this primitive instance</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 2);
            LogicException.Assert(OutputTerminals.Count() == 1);

            // Input 0 is the value and input 1 is the minimum digit count.
            Terminal inputTerminal = InputTerminals.ElementAt(0);
            Terminal digitsTerminal = InputTerminals.ElementAt(1);
            Terminal outputTerminal = OutputTerminals.First();

            if (outputTerminal.IsOutputWired)
            {
                // An address is loaded because ToString is an instance method, and an instance
                // call on a value type in IL needs a managed pointer.
                inputTerminal.LoadReferenceOnStack(generator);

                // For negative signed integers, the "X" format shows the two's-complement bits of
                // the type's own width.
                generator.LoadConstantOnTheStack("X");
                
                // The overload is resolved on the input's compiled type, which must therefore have
                // a public ToString(string).
                MethodInfo convertMethodInfo = inputTerminal.TerminalType.CompiledType.GetMethod("ToString", 
                    BindingFlags.Instance | BindingFlags.Public,
                    null,
                    new Type[] { typeof(string) },
                    null);
                generator.EmitCall(convertMethodInfo);
                // The output terminal now holds the unpadded text, and the padding step reads it
                // back.
                outputTerminal.StoreFromStack(generator);

                if (digitsTerminal.IsInputWired)
                {
                    digitsTerminal.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_0);
                    Label endLabel = generator.DefineLabel();
                    // Ble skips the padding when digits is zero or negative.
                    generator.EmitTypedOp(OpCodes.Ble_S, endLabel, digitsTerminal.GetStackType());

                    MethodInfo padLeftMethodInfo = typeof(string).GetMethod(
                        "PadLeft",
                        BindingFlags.Instance | BindingFlags.Public,
                        null,
                        new Type[] { typeof(int), typeof(char) },
                        null);

                    outputTerminal.LoadOnStack(generator);
                    digitsTerminal.LoadOnStack(generator);
                    // Padding with '0' keeps the value readable, so 255 gives "FF" and with digits
                    // 4 becomes "00FF"; a width at or below the length leaves the text unchanged.
                    generator.LoadConstantOnTheStack('0');
                    generator.EmitCall(padLeftMethodInfo);
                    outputTerminal.StoreFromStack(generator);

                    generator.MarkLabel(endLabel);
                }
            } 

            // Compiled is set whether or not any IL was emitted.
            Compiled = true;
        }
    }
}
