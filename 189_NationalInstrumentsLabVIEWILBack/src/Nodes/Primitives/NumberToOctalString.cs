/*
 * Emits IL that converts the numeric input to base-8 text with Convert.ToString(value, 8) and,
 * when digits is wired and positive, left-pads the text with zeros. The Convert overload matching
 * the input's compiled type is used when one exists; otherwise the Int64 overload is used and the
 * stack value is converted to Int64 first. The text is stored to the output terminal and reloaded
 * from there for padding. When the output is unwired, only Compiled is set.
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
    /// Number To OctalString primitive.
    /// </summary>
    public class NumberToOctalString : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The container element parent in the hierarchy.</param>
        /// <param name="id">The unique identifier.</param>
        public NumberToOctalString(Element parent, int id)
            : base(parent, id, "NumberToOctalString")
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

            Terminal inputTerminal = InputTerminals.ElementAt(0);
            Terminal digitsTerminal = InputTerminals.ElementAt(1);
            Terminal outputTerminal = OutputTerminals.First();

            if (outputTerminal.IsOutputWired)
            {
                // Convert.ToString has (value, toBase) overloads only for some integer types, so
                // for other input types the exact-type lookup returns null and the Int64 overload
                // is taken instead.
                MethodInfo convertMethodInfo = typeof(Convert).GetMethod("ToString", 
                    BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public,
                    null,
                    new Type[] { inputTerminal.TerminalType.CompiledType, typeof(Int32) },
                    null)
                    ?? typeof(Convert).GetMethod("ToString", new Type[] { typeof(Int64), typeof(Int32) });

                // The chosen overload's first parameter type decides whether the loaded value must
                // be converted before the call.
                ParameterInfo[] typeInfoArray = convertMethodInfo.GetParameters();
                // A plain value is loaded because Convert.ToString is static and takes the number
                // by value.
                inputTerminal.LoadOnStack(generator);
                if (typeInfoArray[0].ParameterType != inputTerminal.GetStackType().CompiledType) // the signature of toString takes a type
                {
                    // This step widens or converts the stack value to the parameter type, so an
                    // input with no matching overload arrives as Int64.
                    generator.ConvertStackValue(inputTerminal.GetStackType(), BuiltinDataType.FromType(typeInfoArray[0].ParameterType));
                }

                // The constant 8 is the toBase argument, so 8 becomes "10" and 64 becomes "100".
                generator.LoadConstantOnTheStack(8);                
                generator.EmitCall(convertMethodInfo);
                // The output terminal holds the unpadded text until the padding step reloads it.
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
                    // PadLeft pads with '0', so "10" with digits 4 becomes "0010"; a width at or
                    // below the length leaves the text unchanged.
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
