/*
 * Emits IL for e raised to the input, minus one. The input is converted to double and passed to
 * Math.Exp, the constant 1.0 is subtracted, and the result is converted to the output terminal's
 * type and stored. Nothing is emitted unless the output is wired, but the node is marked compiled
 * either way.
 */
using System;
using System.Linq;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{    
    /// <summary>
    /// The ExponentialArgMinus1 primitive.
    /// </summary>
    public class ExponentialArgMinus1 : Primitive
    {          
        #region Constructor
        /// <summary>
        /// Constructor of the node.
        /// </summary>
        /// <param name="parent">The parent element of the Primitive.</param>
        /// <param name="id">The id of the Primitive.</param>
        public ExponentialArgMinus1(Element parent, int id)
            : base(parent, id, "ExponentialArgMinus1")
        {
        }
        #endregion

        /// <summary>
        /// Generates the code. 
        /// </summary>
        /// <param name="generator">The CIL generator.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            LogicException.Assert((InputTerminals.Count() == 1));
            LogicException.Assert((OutputTerminals.Count() == 1));

            Terminal x = InputTerminals.First();
            Terminal ret = OutputTerminals.First();
            if (ret.IsOutputWired)
            {

                // The double overload is requested explicitly, so every input type is first
                // converted to double.
                System.Reflection.MethodInfo expMethod = typeof(System.Math).GetMethod("Exp", new System.Type[] { typeof(double) });
                x.LoadOnStack(generator);
                generator.ConvertStackValue(x.GetStackType(), NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double);

                generator.EmitCall(expMethod);
                generator.LoadConstantOnTheStack(1.0);
                // The subtraction is done in double before conversion to the output type, e.g. x =
                // 0 gives 0.0 and x = 1 gives about 1.718 before any narrowing.
                generator.Emit(OpCodes.Sub);
                generator.ConvertStackValue(NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double, ret.GetStackType());
                ret.StoreFromStack(generator);
            }
            Compiled = true;
        }
    }
}
