/*
 * Emits IL that turns the numeric input into fixed-point text with a .NET "F" format string and
 * can then left-pad it with spaces. The format string is "F" joined with the precision's text when
 * precision is wired, and "F6" otherwise. The input is then formatted with ToString(format,
 * invariant NumberFormatInfo), or with ToString(format) when the truncate input is wired and true
 * at run time. The text is stored to the output terminal and reloaded from there for padding. When
 * the output is unwired, only Compiled is set.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;


namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Number To Fractional String primitive.
    /// </summary>
    public class NumberToFractionalString : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The container element parent in the hierarchy.</param>
        /// <param name="id">The unique identifier.</param>
        public NumberToFractionalString(Element parent, int id)
            : base(parent, id, "NumberToFractionalString")
        { }

        /// <summary>
        /// Creates the compiled code for this primitive.
        /// </summary>
        /// <param name="generator">A compiler context associated with this primitive instance</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 4);
            LogicException.Assert(OutputTerminals.Count() == 1);

            // Terminal order is value, digits, precision, truncate option, so index 1 is digits
            // and index 2 is precision.
            Terminal inputTerminal = InputTerminals.ElementAt(0);
            Terminal precisionTerminal = InputTerminals.ElementAt(2);
            Terminal digitsTerminal = InputTerminals.ElementAt(1);
            Terminal truncateOptionTerminal = InputTerminals.ElementAt(3);
            Terminal outputTerminal = OutputTerminals.First();

            // No IL is emitted for an unwired output.
            if (outputTerminal.IsOutputWired)
            {
                // Get the reflection info
                MethodInfo toStringSimpleMethodInfo = inputTerminal.TerminalType.CompiledType.GetMethod("ToString", 
                    BindingFlags.Instance | BindingFlags.Public,
                    null,
                    new Type[] { typeof(String) },
                    null);
                // Both overloads are resolved on the input's compiled type, which must therefore
                // offer ToString(string) and ToString(string, IFormatProvider).
                MethodInfo toStringComplexMethodInfo = inputTerminal.TerminalType.CompiledType.GetMethod("ToString", 
                    BindingFlags.Instance | BindingFlags.Public,
                    null,
                    new Type[] { typeof(String), typeof(IFormatProvider) },
                    null);

                // For use later in the IFormatProvider variant of ToString
                MethodInfo cultureInfoInvariantMethodInfo = typeof(System.Globalization.CultureInfo)
                    .GetProperty("InvariantCulture")
                    .GetGetMethod();
                // This getter yields the invariant culture's NumberFormatInfo, so the output does
                // not vary with the machine's culture settings.
                MethodInfo cultureInfoNumberFormatInfoMethodInfo = typeof(System.Globalization.CultureInfo)
                    .GetProperty("NumberFormat")
                    .GetGetMethod();

                // An address is loaded because an instance call on a value type in IL needs a
                // managed pointer.
                inputTerminal.LoadReferenceOnStack(generator);                
                if (precisionTerminal.IsInputWired)
                {
                    // Concat the precision with the "F"
                    MethodInfo concatMethodInfo = typeof(string).GetMethod("Concat",
                        BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy,
                        null,
                        new Type[] { typeof(string), typeof(string) },
                        null);

                    // Convert the precision to a string
                    MethodInfo convertPrecisionMethodInfo = precisionTerminal.TerminalType.CompiledType.GetMethod("ToString", 
                        BindingFlags.Instance | BindingFlags.Public,
                        null,
                        Type.EmptyTypes,
                        null);
                    // "F" is pushed before the precision's text because Concat takes its arguments
                    // in stack order, so a precision of 2 gives "F2" and 3.14159 formats as
                    // "3.14".
                    generator.LoadConstantOnTheStack("F");
                    
                    // The precision's parameterless ToString turns the precision value into the
                    // digit-count text.
                    precisionTerminal.LoadReferenceOnStack(generator);
                    generator.EmitCall(convertPrecisionMethodInfo);
                    generator.EmitCall(concatMethodInfo);
                }
                else
                {
                    // With precision unwired, the explicit "F6" format gives six decimals, as in 2
                    // becoming "2.000000".
                    generator.LoadConstantOnTheStack("F6");
                }
                
                // The input address and the format string stay on the stack across this branch,
                // and each path must consume both.
                Label stringNotEmptyLabel = generator.DefineLabel();
                if (truncateOptionTerminal.IsInputWired)
                {
                    truncateOptionTerminal.LoadOnStack(generator);
                    // Brtrue pops the truncate value, and a true value selects the
                    // ToString(string) call below.
                    generator.Emit(OpCodes.Brtrue_S, stringNotEmptyLabel);
                }
                // This path runs when truncate is unwired or false, and it adds the provider as
                // the third ToString argument.
                generator.EmitCall(cultureInfoInvariantMethodInfo);
                generator.EmitCall(cultureInfoNumberFormatInfoMethodInfo);
                generator.EmitCall(toStringComplexMethodInfo);
                if (truncateOptionTerminal.IsInputWired)
                {
                    Label endLabel = generator.DefineLabel();
                    // This jump skips the ToString(string) path so that one string reaches the
                    // store on either path.
                    generator.Emit(OpCodes.Br_S, endLabel);

                    generator.MarkLabel(stringNotEmptyLabel);
                    generator.EmitCall(toStringSimpleMethodInfo);
                    generator.MarkLabel(endLabel);
                }

                // The output terminal holds the unpadded text, which the padding step reloads.
                outputTerminal.StoreFromStack(generator);
            
                if (digitsTerminal.IsInputWired)
                {
                    digitsTerminal.LoadOnStack(generator);
                    // Ble skips the padding when digits is zero or negative.
                    generator.Emit(OpCodes.Ldc_I4_0);
                    Label endLabel = generator.DefineLabel();
                    generator.EmitTypedOp(OpCodes.Ble_S, endLabel, digitsTerminal.GetStackType());

                    MethodInfo padLeftMethodInfo = typeof(string).GetMethod(
                        "PadLeft",
                        BindingFlags.Instance | BindingFlags.Public,
                        null,
                        new Type[] { typeof(int), typeof(char) },
                        null);

                    // PadLeft pads with spaces up to the digits width, so "3.14" with digits 6
                    // becomes "  3.14"; a width at or below the length leaves the text unchanged.
                    outputTerminal.LoadOnStack(generator);
                    digitsTerminal.LoadOnStack(generator);
                    generator.LoadConstantOnTheStack(' ');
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
