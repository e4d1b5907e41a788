/*
 * Emits IL that writes the absolute value of the node's single numeric input to its return
 * terminal's wire. The code depends on the input type: an unsigned integer is copied unchanged,
 * and a signed integer is compared with zero and negated when below it. Any other type is passed
 * to the System.Math.Abs overload whose parameter matches the input's compiled type. The node is
 * marked compiled once one of these paths has been emitted.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.Core;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// LifeCycle: Single-Thread only
    /// </summary>
    public class AbsoluteValue : Primitive
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="id">Identifier</param>
        public AbsoluteValue(Element parent, int id)
            : base(parent, id, "AbsoluteValue")
        {
        }

        /// <summary>
        /// Generates Common Intermediate Language (CIL)
        /// </summary>
        /// <param name="generator">Generator owner</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            // The node must have exactly one input, one output and a return terminal, and the
            // result is written through the return terminal's wire.
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);
            LogicException.Assert(ReturnTerminal != null);

            Terminal absInputTerminal = InputTerminals.ElementAt(0);
            IDataType inputTerminalIDataType  = absInputTerminal.TerminalType;

            if (NumericDataTypeHelper.IsUnsignedInteger(inputTerminalIDataType))
            {
                // An unsigned value is never negative, so it goes straight from input to output.
                absInputTerminal.LoadOnStack(generator);
                ReturnTerminal.OutputWire.StoreFromStack(generator);
                // The result is already on the stack.
            }
            else if (NumericDataTypeHelper.IsSignedInteger(inputTerminalIDataType))
            {
                Label storeInOutputLabel = generator.DefineLabel();

                absInputTerminal.LoadOnStack(generator);
                // Dup keeps a copy under the one the comparison consumes, so the value is still on
                // the stack after the branch. For example, -5 fails Bge 0 and Neg turns it into 5,
                // while 7 jumps straight to the store.
                generator.Emit(OpCodes.Dup);

                // Negate if the number is negative so we get the absValue
                generator.LoadConstantOnTheStack(0, inputTerminalIDataType);
                generator.EmitTypedOp(OpCodes.Bge, storeInOutputLabel, inputTerminalIDataType);
                generator.Emit(OpCodes.Neg);

                generator.MarkLabel(storeInOutputLabel);
                ReturnTerminal.OutputWire.StoreFromStack(generator);
            }
            else
            {
                // use the exposed Math.Abs.
                MethodInfo absMethod = typeof(System.Math).GetMethod("Abs", new Type[] { inputTerminalIDataType.CompiledType });
                // The overload was looked up by the input's CompiledType, so the loaded value
                // matches its parameter type.
                absInputTerminal.LoadOnStack(generator);
                generator.EmitCall(absMethod);
                ReturnTerminal.OutputWire.StoreFromStack(generator);
            }

            // Reached after any of the three branches, so every input type ends with the node
            // marked compiled.
            Compiled = true;
        }
    }
}
