/*
 * Emits IL computing the natural logarithm of the input plus one. The value is converted to
 * double, 1.0 is added, Math.Log is called, and the result is converted to the output terminal's
 * type. Nothing is emitted when the output is unwired, but Compiled is still set.
 */
using System;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Primitive node representing the natural log of arg plus 1 primitive
    /// </summary>
    public class NaturalLogArgPlus1 : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NaturalLogArgPlus1"/> class.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="id">The element ID.</param>
        public NaturalLogArgPlus1(Element parent, int id)
            : base(parent, id, "NaturalLogArgPlus1")
        {
        }

        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);

            var inputTerminal = InputTerminals.First();
            var outputTerminal = OutputTerminals.First();

            if (outputTerminal.IsOutputWired)
            {
                // The explicit parameter-type array selects the one-argument overload; Math.Log
                // also has a two-argument form, so the name alone would be ambiguous.
                var mathLogDoubleMethod = typeof(System.Math).GetMethod("Log", new[] { typeof(double) });
                inputTerminal.LoadOnStack(generator);
                generator.ConvertStackValue(inputTerminal.GetStackType(), BuiltinDataType.Double);
                // The addition happens in double, so an integer 3 becomes 3.0 + 1.0 = 4.0. Input 0
                // gives Log(1) = 0, input -1 gives negative infinity, and anything below -1 gives
                // NaN.
                generator.LoadConstantOnTheStack(1d);
                generator.Emit(OpCodes.Add);
                generator.EmitCall(mathLogDoubleMethod);
                generator.ConvertStackValue(BuiltinDataType.Double, outputTerminal.GetStackType());
                outputTerminal.StoreFromStack(generator);
            }

            Compiled = true;
        }
    }
}
