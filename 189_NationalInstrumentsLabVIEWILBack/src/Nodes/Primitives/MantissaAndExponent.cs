using System;
using System.Linq;
using System.Reflection;
using NationalInstruments.LabVIEW.Math;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// LabVIEW 'MantissaAndExponent' primitive.
    /// </summary>
    public class MantissaAndExponent : Primitive
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The node's parent element</param>
        /// <param name="id">The ID of the node to be created</param>
        public MantissaAndExponent(Element parent, int id)
            : base(parent, id, "MantissaAndExponent")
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
            LogicException.Assert(OutputTerminals.Count() == 2);
            LogicException.Assert(ReturnTerminal != null);

            Terminal inputTerminal = InputTerminals.ElementAt(0);
            // Output order is mantissa at index 0 and exponent at index 1.
            Terminal exponentOutputTerminal = OutputTerminals.ElementAt(1);
            Terminal mantissaOutputTerminal = OutputTerminals.ElementAt(0);
            IDataType inputType = inputTerminal.TerminalType;
            // Any input other than Double uses the single-precision converter.
            string converterFunctionName = (inputType == BuiltinDataType.Double) ? "FromDouble" : "FromSingle";

            MethodInfo COnvertMethodInfo = typeof(MantissaExponent).GetMethod(converterFunctionName);
            inputTerminal.LoadOnStack(generator);
            // The mantissa output wire is passed by reference so the converter writes the mantissa
            // into it while returning the exponent.
            mantissaOutputTerminal.OutputWire.LoadValueOrReference(generator, true);

            generator.EmitCall(COnvertMethodInfo);
            // The returned exponent goes to the second output terminal; the mantissa was already
            // written through the reference.
            exponentOutputTerminal.StoreFromStack(generator);
            Compiled = true;
        }
    }
}
