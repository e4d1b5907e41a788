namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Reflection;
    using System.Reflection.Emit;
    using NationalInstruments.SourceModel.DataTypes;

    /// <summary>
    /// Represents the YthRootOfX
    /// primitive.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Yth", Justification = "TODO")]
    public class YthRootOfX : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="YthRootOfX"/> class.
        /// </summary>
        /// <param name="parent">Parent of this node.</param>
        /// <param name="id">ID of this node.</param>
        public YthRootOfX(Element parent, int id) : base(parent, id, "YthRootOfX")
        {
        }

        /// <summary>
        /// Compiles the primitive specific Element
        /// into the method being built by the generator.
        /// </summary>
        /// <param name="generator">wrapper for ILGenerator to use to emit the IL</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

			LogicException.Assert(InputTerminals.Count() == 2);
			LogicException.Assert(OutputTerminals.Count() == 1);

			// The result is Last raised to the power 1 divided by First. For example, inputs 3 and
			// 8 give 8^(1/3), which is 2.
			Terminal radi = InputTerminals.Last();
			Terminal xi = InputTerminals.First();
			Terminal uRadix = OutputTerminals.First();

			// An unwired output emits nothing, so neither input is read.
			if (uRadix.IsOutputWired)
			{
			    // invoke Math.Pow()                
			    MethodInfo pow = typeof(Math).GetMethod("Pow", new Type[] { typeof(double), typeof(double) });
			    // store it on the stack
			    radi.LoadOnStack(generator);
			    generator.ConvertStackValue(radi.GetStackType(), BuiltinDataType.Double);
			    // load up 1.0 and the input terminal on the stack
			    generator.LoadConstantOnTheStack(1.0);
			    xi.LoadOnStack(generator);
			    generator.ConvertStackValue(xi.GetStackType(), BuiltinDataType.Double);
			    // divide 1.0 and the input terminal
			    generator.EmitTypedOp(OpCodes.Div, BuiltinDataType.Double);
			    // and perform the power operation
			    generator.EmitCall(pow);
			    // convert it to the right type
			    generator.ConvertStackValue(BuiltinDataType.Double, uRadix.GetStackType());
			    // store it in the output terminal
			    uRadix.StoreFromStack(generator);
			}
			
			// mark this node as compiled
			Compiled = true;
        }
    }
}
