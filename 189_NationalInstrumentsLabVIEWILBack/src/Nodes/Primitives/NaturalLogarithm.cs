/*
 * Emits IL for the natural logarithm. The input is converted to double, passed to
 * Math.Log(double), and the result is converted back to the output terminal's type. Code is
 * emitted only for a wired output, but Compiled is set either way.
 */
using System;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Primitive node representing the Natural Logarithm primitive
    /// </summary>
    public class NaturalLogarithm : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NaturalLogarithm"/> class.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="id">The element ID.</param>
        public NaturalLogarithm(Element parent, int id)
            : base(parent, id, "NaturalLogarithm")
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
                // The parameter-type array picks the one-argument overload; Math.Log also has a
                // two-argument form, so looking it up by name alone would be ambiguous.
                var mathLogDoubleMethod = typeof(System.Math).GetMethod("Log", new[] { typeof(double) });
                inputTerminal.LoadOnStack(generator);
                generator.ConvertStackValue(inputTerminal.GetStackType(), BuiltinDataType.Double);
                // Example: e gives 1 and 1 gives 0; 0 gives negative infinity, and a negative
                // input gives NaN.
                generator.EmitCall(mathLogDoubleMethod);
                generator.ConvertStackValue(BuiltinDataType.Double, outputTerminal.GetStackType());
                outputTerminal.StoreFromStack(generator);
            }

            Compiled = true;
        }
    }
}
