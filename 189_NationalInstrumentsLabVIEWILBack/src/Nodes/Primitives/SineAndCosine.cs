using System;
using System.Linq;
using System.Reflection;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// The Sine and Cosine primitive computes the sine and cosine of x.
    /// </summary>
    public class SineAndCosine : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the SineAndCosine class.
        /// </summary>
        /// <param name="parent">The Element to which the Node is matched.</param>
        /// <param name="id">Numerical identifier used to map the Node to its corresponding Node.</param>
        public SineAndCosine(Element parent, int id) : base(parent, id, "SineAndCosine")
        {
        }

        /// <summary>
        /// Compiles the node.
        /// </summary>
        /// <param name="generator">Used to generate the Intermediate Language code.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 2);

            Terminal inputX = this.InputTerminals.First();
            // Outputs are ordered cosine then sine.
            Terminal outputSin = this.OutputTerminals.ElementAt(1);
            Terminal outputCos = this.OutputTerminals.ElementAt(0);

            if (outputSin.IsOutputWired)
            {
                MethodInfo sinMethod = typeof(System.Math).GetMethod("Sin",
                    new Type[] { typeof(double) });

                inputX.LoadOnStack(generator);
                // Any numeric input is widened to double because only the double overloads are
                // used.
                generator.ConvertStackValue(inputX.GetStackType(), BuiltinDataType.Double);
                generator.EmitCall(sinMethod);
                // Narrowed back to the output type after the call.
                generator.ConvertStackValue(BuiltinDataType.Double, outputSin.GetStackType());
                outputSin.StoreFromStack(generator);
            }

            if (outputCos.IsOutputWired)
            {
                MethodInfo cosMethod = typeof(System.Math).GetMethod("Cos",
                    new Type[] { typeof(double) });
                inputX.LoadOnStack(generator);
                generator.ConvertStackValue(inputX.GetStackType(), BuiltinDataType.Double);
                generator.EmitCall(cosMethod);
                generator.ConvertStackValue(BuiltinDataType.Double, outputCos.GetStackType());
                outputCos.StoreFromStack(generator);
            }

            Compiled = true;
        }
    }
}
