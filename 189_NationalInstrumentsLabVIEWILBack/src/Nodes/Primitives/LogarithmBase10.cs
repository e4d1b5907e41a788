using System;
using System.Linq;
using System.Reflection;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// LabVIEW 'LogarithmBase10' primitive.
    /// </summary>
    public class LogarithmBase10 : Primitive
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The node's parent element</param>
        /// <param name="id">The ID of the node to be created</param>
        public LogarithmBase10(Element parent, int id)
            : base(parent, id, "LogarithmBase10")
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
                MethodInfo log10MethodInfo = typeof(System.Math).GetMethod("Log10", new[] { typeof(double) });
                xInput.LoadOnStack(generator);
                // Math.Log10 only takes a double, so any numeric input is widened first and
                // converted back to the output type, e.g. 100 gives 2.
                generator.ConvertStackValue(xInput.GetStackType(), primitiveDoubleType);
                generator.EmitCall(log10MethodInfo);
                // Zero yields negative infinity and a negative input yields NaN; the conversion to
                // the output type receives those values unchanged.
                generator.ConvertStackValue(primitiveDoubleType, yOutput.GetStackType());
                yOutput.StoreFromStack(generator);
            }

            Compiled = true;
        }
    }
}
