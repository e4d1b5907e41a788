using System;
using System.Linq;
using System.Reflection;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// LabVIEW 'LogarithmBaseX' primitive.
    /// </summary>
    public class LogarithmBaseX : Primitive
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The node's parent element</param>
        /// <param name="id">The ID of the node to be created</param>
        public LogarithmBaseX(Element parent, int id)
            : base(parent, id, "LogarithmBaseX")
        {
        }

        /// <summary>
        /// Compile the primitive into IL.
        /// </summary>
        /// <param name="generator">Input parameter. The IL generator for the current method, provided by the owning VI.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            LogicException.Assert(InputTerminals.Count() == 2);
            LogicException.Assert(OutputTerminals.Count() == 1);

            // The base is the last input and x the first; they are pushed x then base because
            // Math.Log takes (value, base), e.g. x 81 base 3 gives 4.
            Terminal baseInput = InputTerminals.Last();
            Terminal xInput = InputTerminals.First();
            Terminal yOutput = OutputTerminals.First();

            if (yOutput.IsOutputWired)
            {
                IDataType primitiveDoubleType = BuiltinDataType.Double;
                MethodInfo logMethodInfo = typeof(System.Math).GetMethod("Log", new[] { typeof(double), typeof(double) });
                xInput.LoadOnStack(generator);
                generator.ConvertStackValue(xInput.GetStackType(), primitiveDoubleType);
                baseInput.LoadOnStack(generator);
                // Both operands must be doubles before the call, since the overload chosen above
                // is Log(double, double).
                generator.ConvertStackValue(baseInput.GetStackType(), primitiveDoubleType);
                generator.EmitCall(logMethodInfo);
                generator.ConvertStackValue(primitiveDoubleType, yOutput.GetStackType());
                yOutput.StoreFromStack(generator);
            }

            Compiled = true;
        }
    }
}
