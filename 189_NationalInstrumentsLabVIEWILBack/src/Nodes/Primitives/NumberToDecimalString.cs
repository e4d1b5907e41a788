using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Represents the LabVIEW Decimal String Conversion primitive (numbers with no format or mantissa string).
    /// </summary>
    /// <remarks>
    /// When the second input is wired and positive, the result is padded on the left to that width.
    /// </remarks>
    public class NumberToDecimalString : Primitive
    {
        /// <summary>
        /// Creates a new instance of the NumberToDecimalString primitive.
        /// </summary>
        /// <param name="parent">Parent of this element</param>
        /// <param name="id">SourceModel Id of the primitive.</param>
        public NumberToDecimalString(Element parent, int id)
            : base(parent, id, "NumberToDecimalString")
        {
        }

        /// <summary>
        /// Emits the MSIL code for this primitive.
        /// </summary>
        /// <param name="generator">The generator in which to emit the code.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 2);
            LogicException.Assert(OutputTerminals.Count() == 1);

            Terminal inputValue = InputTerminals.ElementAt(0);
            Terminal inputMantissa = InputTerminals.ElementAt(1);
            Terminal result = OutputTerminals.First();

            if (result.IsOutputWired)
            {
                // ToString is an instance call on a value type, so the value's address is pushed
                // rather than the value.
                inputValue.LoadReferenceOnStack(generator);
                // The "D" format produces plain decimal digits with a leading '-' for negatives.
                // It is defined only for integer types, so GetMethod must find ToString(string) on
                // the compiled type.
                generator.LoadConstantOnTheStack("D");
                MethodInfo toStringMethod = inputValue.TerminalType.CompiledType.GetMethod("ToString", BindingFlags.Public | BindingFlags.Instance, null, new[] { typeof(string) }, null);
                generator.EmitCall(toStringMethod);
                result.StoreFromStack(generator);

                // Perform mantissa padding if the mantissa is wired
                if (inputMantissa.IsInputWired)
                {
                    inputMantissa.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_0);
                    Label doPadding = generator.DefineLabel();
                    // A zero or negative width skips padding and keeps the unpadded string.
                    generator.EmitTypedOp(OpCodes.Ble_S, doPadding, inputMantissa.GetStackType());
                    // PadLeft pads with spaces and never truncates, so a width smaller than the
                    // text leaves it unchanged. For example, 42 with width 5 gives "   42".
                    MethodInfo padLeftMethod = typeof(string).GetMethod("PadLeft", BindingFlags.Public | BindingFlags.Instance, null, new[] { typeof(int) }, null);
                    result.LoadOnStack(generator);
                    inputMantissa.LoadOnStack(generator);
                    generator.EmitCall(padLeftMethod);
                    result.StoreFromStack(generator);
                    generator.MarkLabel(doPadding);
                }
            }
            Compiled = true;
        }
    }
}
