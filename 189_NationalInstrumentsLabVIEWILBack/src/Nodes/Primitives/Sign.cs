using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// The Sign primitive returns a 1 if the value of its input is positive, 
    /// a 0 if the value of its input is 0, and a -1 if the value of its input is negative.
    /// </summary>
    public class Sign : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the Sign class.
        /// </summary>
        /// <param name="parent">The Element to which the Node is matched.</param>
        /// <param name="id">Numerical identifier used to map the Node to its corresponding Node.</param>
        public Sign(Element parent, int id) : base(parent, id, "Sign")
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
            LogicException.Assert(OutputTerminals.Count() == 1);
            LogicException.Assert(ReturnTerminal != null);

            // Input x
            Terminal inputX = this.InputTerminals.ElementAt(0);
            IDataType dataType = inputX.TerminalType;

            // An unsigned value can't be negative, so the sign is reduced to comparing it with
            // zero: 0 gives 0, anything else gives 1.
            if (dataType.IsUnsignedInteger())
            {
                // Return 0 or 1
                inputX.LoadOnStack(generator);
                generator.LoadConstantOnTheStack(0, dataType);
                // Cgt_Un yields 0 or 1 directly.
                generator.EmitTypedOp(OpCodes.Cgt_Un, dataType);
                generator.ConvertStackValue(BuiltinDataType.Int32, dataType);
                this.ReturnTerminal.OutputWire.StoreFromStack(generator);
            }
            else
            {
                MethodInfo signMethod = typeof(System.Math).GetMethod("Sign", new Type[] { dataType.CompiledType });
                // Unused placeholder unless the type is floating point, where it is defined below.
                Label zeroLabel = new Label();

                if (dataType.IsFloatingPoint())
                {
                    MethodInfo isNanMethod = dataType.CompiledType.GetMethod("IsNaN");
                    Label notNanLabel = generator.DefineLabel();
                    zeroLabel = generator.DefineLabel();

                    // Check if NaN
                    inputX.LoadOnStack(generator);
                    generator.EmitCall(isNanMethod);
                    // NaN is tested first and passed through unchanged, so the Math.Sign call is
                    // never reached with NaN.
                    generator.Emit(OpCodes.Brfalse, notNanLabel);

                    // Return NaN if NaN
                    inputX.LoadOnStack(generator);
                    this.ReturnTerminal.OutputWire.StoreFromStack(generator);

                    // Skips the Sign call after storing NaN.
                    generator.Emit(OpCodes.Br, zeroLabel);
                    generator.MarkLabel(notNanLabel);
                }

                // Else return sign.
                inputX.LoadOnStack(generator);
                generator.EmitCall(signMethod);
                // Math.Sign returns an int, which is converted back to the input's type, e.g. -2.5
                // gives -1.0.
                generator.ConvertStackValue(BuiltinDataType.Int32, dataType);
                this.ReturnTerminal.OutputWire.StoreFromStack(generator);

                // Labels the jump to the end
                if (dataType.IsFloatingPoint())
                {
                    generator.MarkLabel(zeroLabel);
                }
            }

            Compiled = true;
        }
    }
}
