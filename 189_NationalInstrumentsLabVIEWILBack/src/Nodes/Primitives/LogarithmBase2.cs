using System;
using System.Linq;
using System.Reflection;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// LabVIEW 'LogarithmBase2' primitive.
    /// </summary>
    public class LogarithmBase2 : Primitive
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The node's parent element</param>
        /// <param name="id">The ID of the node to be created</param>
        public LogarithmBase2(Element parent, int id)
            : base(parent, id, "LogarithmBase2")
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

            Terminal xInput = InputTerminals.First();
            Terminal yOutput = OutputTerminals.First();
            if (yOutput.IsOutputWired)
            {
                IDataType primitiveDoubleType = BuiltinDataType.Double;
                MethodInfo logMethodInfo = typeof(System.Math).GetMethod("Log", new[] { typeof(double), typeof(double) });
                xInput.LoadOnStack(generator);
                generator.ConvertStackValue(xInput.GetStackType(), primitiveDoubleType);
                // Math.Log(x, 2.0) gives the base-2 logarithm, e.g. 8 gives 3; x is pushed before
                // the base to match the parameter order.
                generator.LoadConstantOnTheStack(2.0);
                generator.EmitCall(logMethodInfo);
                generator.ConvertStackValue(primitiveDoubleType, yOutput.GetStackType());
                yOutput.StoreFromStack(generator);
            }

            Compiled = true;
        }
    }
}
