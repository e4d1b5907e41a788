using System;
using System.Linq;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{   
    /// <summary>
    /// The Exponential primitive.
    /// </summary>
    public class Exponential : Primitive
    {
        #region Constructor
        /// <summary>
        /// Constructor of the node.
        /// </summary>
        /// <param name="parent">The parent element of the Primitive.</param>
        /// <param name="id">The id of the Primitive.</param>
        public Exponential(Element parent, int id)
            : base(parent, id, "Exponential")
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
                // The input is converted to double for Math.Exp, then the result is converted to
                // the output type, so integer outputs lose the fraction.
                System.Reflection.MethodInfo expMethod = typeof(System.Math).GetMethod("Exp", new System.Type[] { typeof(double) });
                x.LoadOnStack(generator);
                generator.ConvertStackValue(x.GetStackType(), NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double);
                generator.EmitCall(expMethod);
                generator.ConvertStackValue(NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double, ret.GetStackType());
                ret.StoreFromStack(generator);
            }
            Compiled = true;
        }
    }
}
