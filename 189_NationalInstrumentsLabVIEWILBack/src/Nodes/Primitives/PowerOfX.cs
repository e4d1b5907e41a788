/*
 * Emits IL for a power node with two inputs. It converts both inputs to double, calls Math.Pow and
 * converts the double result to the output's stack type. The last input is the base and the first
 * is the exponent.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    public class PowerOfX : Primitive
    {
        public PowerOfX(Element parent, int id) : base(parent, id, "PowerOfX")
        {
        }

        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 2);
            LogicException.Assert(OutputTerminals.Count() == 1);

            // y is the last input terminal and x the first. Their push order below decides which
            // one is the base.
            var y = InputTerminals.Last();
            var x = InputTerminals.First();
            var result = OutputTerminals.First();

            // Nothing is emitted for an unwired output, but the node still counts as compiled.
            if (result.IsOutputWired)
            {                
                MethodInfo powMethod = typeof(System.Math).GetMethod("Pow", new Type[] { typeof(Double), typeof(Double) });
                // y is pushed first and becomes Pow's base, and x becomes the exponent. With x = 3
                // and y = 2 the stored result is 8.
                y.LoadOnStack(generator);
                generator.ConvertStackValue(y.GetStackType(), BuiltinDataType.Double);
                x.LoadOnStack(generator);
                generator.ConvertStackValue(x.GetStackType(), BuiltinDataType.Double);
                generator.EmitCall(powMethod);
                generator.ConvertStackValue(BuiltinDataType.Double, result.GetStackType());
                result.StoreFromStack(generator);                
            }
            
            Compiled = true;
        }
    }
}
