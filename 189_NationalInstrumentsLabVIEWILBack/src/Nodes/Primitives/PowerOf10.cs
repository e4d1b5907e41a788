/*
 * Emits IL for a ten-to-the-power node. It calls Math.Pow with 10.0 as the base and the input,
 * converted to double, as the exponent. The double result is converted to the output's stack type
 * and stored in the output.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    public class PowerOf10 : Primitive
    {
        public PowerOf10(Element parent, int id) : base(parent, id, "PowerOf10")
        {
        }

        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);

            var input = InputTerminals.First();
            var result = OutputTerminals.First();

            // When the output is unwired, no IL is emitted, but the node is still marked compiled.
            if (result.IsOutputWired)
            {
                MethodInfo powMethod = typeof(System.Math).GetMethod("Pow", new Type[] { typeof(Double), typeof(Double) });
                // 10.0 is pushed before the input, so it is Pow's first argument, the base. An
                // input of 3 gives 1000.
                generator.LoadConstantOnTheStack(10.0);
                input.LoadOnStack(generator);
                generator.ConvertStackValue(input.GetStackType(), BuiltinDataType.Double);
                generator.EmitCall(powMethod);
                generator.ConvertStackValue(BuiltinDataType.Double, result.GetStackType());
                result.StoreFromStack(generator);                
            }

            Compiled = true;
        }
    }
}
