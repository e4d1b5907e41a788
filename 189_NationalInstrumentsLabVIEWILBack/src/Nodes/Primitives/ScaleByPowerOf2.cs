/*
 * Emits IL that multiplies a number by two raised to an integer exponent. Single and Double
 * significands keep a running result and a counter. The result is halved or doubled once per step
 * until the counter reaches the exponent, and the final value is stored into the return wire.
 * Every other significand type is treated as an integer and shifted left or right. Run-time range
 * checks send exponents at or beyond the significand's bit width to fixed results instead of
 * shifting.
 */
using System;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.ILBackEndCompiler;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Implements the LabVIEW Scale By Power Of 2 Primitive.
    /// </summary>
    public class ScaleByPowerOf2 : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Diagram Containing this node.</param>
        /// <param name="id">Unique ID assigned to this node within the diagram.</param>
        public ScaleByPowerOf2(Element parent, int id)
            : base(parent, id, "ScaleByPowerOf2")
        {
        }

        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert((this.InputTerminals.Count() == 2) && (this.OutputTerminals.Count() == 1));
            LogicException.Assert(this.ReturnTerminal != null);

            // Input 0 is the exponent and input 1 is the significand.
            Terminal exponentTerm = this.InputTerminals.ElementAt(0);
            Terminal significandTerm = this.InputTerminals.ElementAt(1);
            
            IDataType sigType = significandTerm.TerminalType;
            // Only these two types take the stepwise path; any other significand type goes to the
            // shift-based path.
            if ((sigType == BuiltinDataType.Single) || (sigType == BuiltinDataType.Double))
            {
                // Labview's ScaleByPowerOf2 rounds the intermidiate computation on underflow
                // but not on overflow.  Instead of specializing on the two floating point types,
                // the value is scaled by two one step at a time.
                // Look at the IEEE standard for detail.

                Label natLogES = generator.DefineLabel();
                Label computeFF = generator.DefineLabel();

                //Create Local Objects
                LocalBuilder exponentIntermidiate = generator.DeclareLocal(exponentTerm.TerminalType.CompiledType);
                LocalBuilder result = generator.DeclareLocal(sigType.CompiledType);

                //Declare intermidiate vars for loop
                generator.LoadConstantOnTheStack(0, exponentTerm.GetStackType());
                // The counter starts at 0 in the exponent's own type and the result starts as the
                // significand.
                generator.Emit(OpCodes.Stloc, exponentIntermidiate);
                significandTerm.LoadOnStack(generator);
                generator.Emit(OpCodes.Stloc, result);

                //If exponent is an unsigned integer, logic is simpler
                if (!exponentTerm.TerminalType.IsUnsignedInteger())
                {
                    //if exponentTerm < 0
                    Label boundExponent = generator.DefineLabel();
                    // A non-negative exponent skips the halving loop and goes straight to the
                    // doubling loop.
                    exponentTerm.LoadOnStack(generator);
                    generator.LoadConstantOnTheStack(0, exponentTerm.GetStackType());
                    generator.EmitTypedOp(OpCodes.Bge, computeFF, exponentTerm.GetStackType());
                    //i must be less than zero
                    generator.MarkLabel(boundExponent);
                    //while (exponentIntermidiate > exponent)
                    generator.Emit(OpCodes.Ldloc, exponentIntermidiate);
                    exponentTerm.LoadOnStack(generator);
                    // Halving loop: for a significand of 3.0 and an exponent of -2, the result
                    // goes 1.5, then 0.75, and the loop exits when the counter reaches -2.
                    generator.EmitTypedOp(OpCodes.Ble, natLogES, exponentTerm.GetStackType());

                    //result = result / 2.0
                    generator.Emit(OpCodes.Ldloc, result);
                    generator.Emit(OpCodes.Ldc_R8, 2.0);
                    generator.EmitTypedOp(OpCodes.Div, BuiltinDataType.Double);
                    generator.Emit(OpCodes.Stloc, result);

                    //exponentIntermidiate = exponentIntermidiate - 1
                    generator.Emit(OpCodes.Ldloc, exponentIntermidiate);
                    generator.LoadConstantOnTheStack(1, exponentTerm.GetStackType());
                    generator.Emit(OpCodes.Sub);
                    generator.Emit(OpCodes.Stloc, exponentIntermidiate);
                    generator.Emit(OpCodes.Br, boundExponent);
                }
                generator.MarkLabel(computeFF);
                //while (exponentIntermidiate < exponent)
                generator.Emit(OpCodes.Ldloc, exponentIntermidiate);
                exponentTerm.LoadOnStack(generator);
                // Doubling loop: for 3.0 and exponent 3 the result goes 6, 12, 24; after the
                // halving loop the counter already equals the exponent, so this loop exits at
                // once.
                generator.EmitTypedOp(OpCodes.Bge, natLogES, exponentTerm.GetStackType());

                //result = result * 2.0
                generator.Emit(OpCodes.Ldloc, result);
                generator.Emit(OpCodes.Ldc_R8, 2.0);
                generator.Emit(OpCodes.Mul);
                generator.Emit(OpCodes.Stloc, result);

                //exponentIntermidiate = exponentIntermidiate + 1
                generator.Emit(OpCodes.Ldloc, exponentIntermidiate);
                generator.LoadConstantOnTheStack(1, exponentTerm.GetStackType());
                generator.Emit(OpCodes.Add);
                generator.Emit(OpCodes.Stloc, exponentIntermidiate);
                generator.Emit(OpCodes.Br, computeFF);

                // Both loops run as many iterations as the exponent's magnitude, so the emitted
                // code's run time grows with the exponent.
                generator.MarkLabel(natLogES);
                generator.Emit(OpCodes.Ldloc, result);
                ReturnTerminal.OutputWire.StoreFromStack(generator);
            }
            else // Is Integer
            {
                Label natLog = generator.DefineLabel();
                Label inf = generator.DefineLabel();
                // Bit width of the significand, for example 16 for a 2-byte integer; it bounds the
                // shift counts used below.
                int bitsInSignificand = (sigType.SizeOfNumericType() * 8);


                if (!exponentTerm.TerminalType.IsUnsignedInteger())
                {
                    Label inBounds = generator.DefineLabel();
                    Label underLowerBound = generator.DefineLabel();
                    //Need to check that we don't shift by negative amounts, our max is num bytes in significand * 8
                    exponentTerm.LoadOnStack(generator);
                    generator.LoadConstantOnTheStack(0, exponentTerm.GetStackType());
                    // Unsigned exponents never reach this block because they cannot be negative.
                    generator.EmitTypedOp(OpCodes.Bge, inBounds, exponentTerm.GetStackType());
                    //exponent < 0
                    exponentTerm.LoadOnStack(generator);
                    generator.LoadConstantOnTheStack(-bitsInSignificand, exponentTerm.GetStackType());
                    // An exponent at or below minus the bit width would shift every bit out, so it
                    // takes a separate path.
                    generator.EmitTypedOp(OpCodes.Ble, underLowerBound, exponentTerm.GetStackType());
                    //-bitsInSignificand < exponent < 0
                    significandTerm.LoadOnStack(generator);
                    exponentTerm.LoadOnStack(generator);
                    generator.ConvertStackValue(exponentTerm.GetStackType(), BuiltinDataType.Int32);
                    // The exponent is negated to get a right-shift count; for a 16-bit significand
                    // of -64 and an exponent of -3, the shift by 3 yields -8.
                    generator.Emit(OpCodes.Neg);
                    generator.EmitTypedOp(OpCodes.Shr, sigType);
                    ReturnTerminal.OutputWire.StoreFromStack(generator);
                    generator.Emit(OpCodes.Br, natLog);
                    //exponent <= - bitSize
                    generator.MarkLabel(underLowerBound);
                    if (sigType.IsUnsignedInteger())
                    {
                        // An unsigned significand shifted right by its whole width becomes 0.
                        generator.LoadConstantOnTheStack(0, sigType);
                    }
                    else
                    {
                        significandTerm.LoadOnStack(generator);
                        generator.Emit(OpCodes.Ldc_I4, bitsInSignificand - 1);
                        // Shifting a signed value right by width minus one keeps only its sign,
                        // giving 0 for non-negative values and -1 for negative ones.
                        generator.EmitTypedOp(OpCodes.Shr, sigType);
                    }
                    ReturnTerminal.OutputWire.StoreFromStack(generator);
                    generator.Emit(OpCodes.Br, natLog);

                    generator.MarkLabel(inBounds);
                }
                //Exponent >=0
                exponentTerm.LoadOnStack(generator);
                generator.LoadConstantOnTheStack(bitsInSignificand, exponentTerm.GetStackType());
                // Shift counts at or above the bit width are routed away because IL leaves such
                // shifts unspecified.
                generator.EmitTypedOp(OpCodes.Bge, inf, exponentTerm.GetStackType());
                significandTerm.LoadOnStack(generator);
                exponentTerm.LoadOnStack(generator);
                generator.ConvertStackValue(exponentTerm.GetStackType(), BuiltinDataType.Int32);
                // The count is converted to Int32 as IL shifts require; for example, 5 shifted by
                // 3 gives 40.
                generator.Emit(OpCodes.Shl);
                ReturnTerminal.OutputWire.StoreFromStack(generator);
                generator.Emit(OpCodes.Br, natLog);

                generator.MarkLabel(inf);
                // An exponent at or above the bit width yields 0.
                generator.LoadConstantOnTheStack(0, sigType);
                ReturnTerminal.OutputWire.StoreFromStack(generator);
                // Every integer path stores into the return wire exactly once before reaching this
                // label.
                generator.MarkLabel(natLog);
            }

            Compiled = true;
        }
    }
}
