/*
 * Emits IL that turns the numeric input into exponential text with a .NET "e" format string and
 * can then left-pad it with spaces. The format is built on the evaluation stack, either "e" alone
 * or "e" joined with the precision's text. The input is then formatted with ToString(format,
 * invariant NumberFormatInfo), or with ToString(format) when the truncate input is wired and true
 * at run time. The text is stored to the output terminal, which then serves as the source for the
 * padding step. When the output is unwired, only Compiled is set.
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
    /// Number To Exponential String primitive.
    /// </summary>
    public class NumberToExponentialString : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The container element parent in the hierarchy.</param>
        /// <param name="id">The unique identifier.</param>
        public NumberToExponentialString(Element parent, int id)
            : base(parent, id, "NumberToExponentialString")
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

            // Terminal order is value, digits, precision, truncate option, so index 1 is the
            // digits input and index 2 is the precision input.
            Terminal inputTerminal = InputTerminals.ElementAt(0);
            Terminal precisionTerminal = InputTerminals.ElementAt(2);
            Terminal digitsTerminal = InputTerminals.ElementAt(1);
            Terminal truncateOptionTerminal = InputTerminals.ElementAt(3);
            Terminal outputTerminal = OutputTerminals.First();

            // No IL is emitted for an unwired output, because the formatted text would have no
            // consumer.
            if (outputTerminal.IsOutputWired)
            {
                // Get the reflection info
                MethodInfo toStringSimpleMethodInfo = inputTerminal.TerminalType.CompiledType.GetMethod("ToString", 
                    BindingFlags.Instance | BindingFlags.Public,
                    null,
                    new Type[] { typeof(String) },
                    null);
                // Both overloads are looked up on the input's compiled type, so that type must
                // expose ToString(string) and ToString(string, IFormatProvider).
                MethodInfo toStringComplexMethodInfo = inputTerminal.TerminalType.CompiledType.GetMethod("ToString", 
                    BindingFlags.Instance | BindingFlags.Public,
                    null,
                    new Type[] { typeof(String), typeof(IFormatProvider) },
                    null);

                // For use later in the IFormatProvider variant of ToString
                MethodInfo cultureInfoInvariantMethodInfo = typeof(System.Globalization.CultureInfo)
                    .GetProperty("InvariantCulture")
                    .GetGetMethod();
                // The NumberFormatInfo of the invariant culture is passed as the IFormatProvider,
                // so the decimal separator does not depend on the machine's culture.
                MethodInfo cultureInfoNumberFormatInfoMethodInfo = typeof(System.Globalization.CultureInfo)
                    .GetProperty("NumberFormat")
                    .GetGetMethod();

                // An address is loaded rather than a value because calling an instance method on a
                // value type in IL needs a managed pointer.
                inputTerminal.LoadReferenceOnStack(generator);
                // With no precision wired, "e" alone uses the .NET default of six fractional
                // digits, as in 1.5 giving "1.500000e+000".
                generator.LoadConstantOnTheStack("e");                
                if (precisionTerminal.IsInputWired)
                {
                    // Convert the precision to a string
                    MethodInfo doubleToStringMethodInfo = precisionTerminal.TerminalType.CompiledType.GetMethod("ToString", 
                        BindingFlags.Instance | BindingFlags.Public,
                        null,
                        Type.EmptyTypes,
                        null);

                    // Concat the precision with the "e"
                    MethodInfo concatMethodInfo = typeof(string).GetMethod("Concat",
                        BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy,
                        null,
                        new Type[] { typeof(string), typeof(string) },
                        null);

                    // The precision's parameterless ToString supplies the digit count, so a
                    // precision of 3 yields the format "e3" once Concat joins it to the "e" below
                    // it.
                    precisionTerminal.LoadReferenceOnStack(generator);
                    generator.EmitCall(doubleToStringMethodInfo);
                    generator.EmitCall(concatMethodInfo);
                }
                
                // The input address and the format string stay on the stack across this branch,
                // and both paths must consume exactly those two values.
                Label stringNotEmptyLabel = generator.DefineLabel();
                if (truncateOptionTerminal.IsInputWired)
                {
                    // Brtrue pops the truncate value, and a true value jumps to the
                    // ToString(string) call below.
                    truncateOptionTerminal.LoadOnStack(generator);
                    generator.Emit(OpCodes.Brtrue_S, stringNotEmptyLabel);
                }
                // Reached when truncate is unwired or false, this path pushes the provider as the
                // third argument of the two-argument ToString.
                generator.EmitCall(cultureInfoInvariantMethodInfo);
                generator.EmitCall(cultureInfoNumberFormatInfoMethodInfo);
                generator.EmitCall(toStringComplexMethodInfo);               
                if (truncateOptionTerminal.IsInputWired)
                {
                    Label endLabel = generator.DefineLabel();
                    // This jump skips the ToString(string) path so that only one formatted string
                    // is left for the store.
                    generator.Emit(OpCodes.Br_S, endLabel);

                    generator.MarkLabel(stringNotEmptyLabel);
                    generator.EmitCall(toStringSimpleMethodInfo);
                    generator.MarkLabel(endLabel);
                }

                // The output terminal now holds the unpadded text, and the padding step reloads it
                // from there.
                outputTerminal.StoreFromStack(generator);

                if (digitsTerminal.IsInputWired)
                {
                    digitsTerminal.LoadOnStack(generator);
                    // Ble jumps past the padding when digits is zero or negative, so only a
                    // positive width pads.
                    generator.Emit(OpCodes.Ldc_I4_0);
                    Label endLabel = generator.DefineLabel();
                    generator.EmitTypedOp(OpCodes.Ble_S, endLabel, digitsTerminal.GetStackType());

                    MethodInfo padLeftMethodInfo = typeof(string).GetMethod(
                        "PadLeft",
                        BindingFlags.Instance | BindingFlags.Public,
                        null,
                        new Type[] { typeof(int), typeof(char) },
                        null);

                    // PadLeft adds spaces only up to the width, so "1.500000e+000" (13 characters)
                    // with digits 16 gains 3 leading spaces, and a width at or below the length
                    // leaves the text unchanged.
                    outputTerminal.LoadOnStack(generator);
                    digitsTerminal.LoadOnStack(generator);
                    generator.LoadConstantOnTheStack(' ');
                    generator.EmitCall(padLeftMethodInfo);
                    outputTerminal.StoreFromStack(generator);

                    generator.MarkLabel(endLabel);
                }
            }

            // Compiled is set on every path, including the one where nothing was emitted.
            Compiled = true;
        }
    }
}
