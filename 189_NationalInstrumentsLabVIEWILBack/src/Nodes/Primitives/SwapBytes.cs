using System;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes;
using System.Linq;
using NationalInstruments.LabVIEW.ILBackEndCompiler;
using NationalInstruments.SourceModel.DataTypes;
using System.Reflection.Emit;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Swaps the byte order of the input value.
    /// </summary>
    public class SwapBytes : Primitive
    {
        #region Constructor
        /// <summary>
        /// Constructs a swap bytes primitive with the given parent and id
        /// </summary>
        /// <param name="parent">the parent of this primitive</param>
        /// <param name="id">the id of this primitive</param>
        public SwapBytes(Element parent, int id)
            : base(parent, id, @"SwapBytes")
        {
        }
        #endregion

        /// <summary>
        /// Loads the value from local variable, emits the high bytes and low bytes mask and the OR operation for
        /// swapping bytes
        /// </summary>
        /// <param name="generator">IL generator</param>
        /// <param name="inputTerminal">terminal to load the value from</param>
        /// <param name="himask">bit mask for high bits</param>
        /// <param name="lomask">bit mask for low bits</param>
        /// <param name="type">type to emit</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "type",
        Justification = @"TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
        Justification = "TODO")]
        private void SwapTheBytes(ILGeneratorWrapper generator, Terminal inputTerminal, Object himask, Object lomask, IDataType type)
        {
            // The input value must already be on the stack. Compile loads it before this call, and
            // this shift uses that copy.
            generator.LoadConstantOnTheStack((Int32)8);
            generator.Emit(OpCodes.Shl);
            // This mask keeps the high byte of each pair after the left shift moved the low bytes
            // up. For 16 bits, 0x1234 << 8 masked gives 0x3400.
            generator.LoadConstantOnTheStack(himask);
            generator.Emit(OpCodes.And);
            // The input is loaded again because the first copy has been used up by the shift and
            // mask.
            inputTerminal.LoadOnStack(generator);
            generator.LoadConstantOnTheStack((Int32)8);
            // The shift is logical, so no sign bits move into the top byte.
            generator.Emit(OpCodes.Shr_Un);
            // This mask keeps the low byte of each pair after the right shift. 0x1234 >> 8 masked
            // gives 0x0012, and OR with 0x3400 gives 0x3412.
            generator.LoadConstantOnTheStack(lomask);
            generator.Emit(OpCodes.And);
            generator.Emit(OpCodes.Or);
        }
        
        /// <summary>
        /// Implements the compilation
        /// </summary>
        /// <param name="generator">IL generator</param>
        /// <exception cref="ArgumentNullException">when the generator is null</exception>
        /// <exception cref="ArgumentOutOfRangeException">when an unexpected data type is encountered</exception>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);
            Terminal inputTerminal = InputTerminals.First();
            Terminal outputTerminal = OutputTerminals.First();

            // Nothing is emitted when the output is unwired, but the node is still marked
            // compiled.
            if (outputTerminal.IsOutputWired)
            {
                inputTerminal.LoadOnStack(generator);
                // The byte size selects the masks, so signed and unsigned types of the same size
                // share one path.
                Int32 size = NumericDataTypeHelper.SizeOfNumericType(inputTerminal.TerminalType);
                if (size == 8)
                {
                    SwapTheBytes(generator, inputTerminal, (UInt64)18374966859414961920, (UInt64)71777214294589695, BuiltinDataType.UInt64);
                }
                else if (size == 4)
                {
                    SwapTheBytes(generator, inputTerminal, (UInt32)4278255360, (UInt32)16711935, BuiltinDataType.UInt32);
                }
                else if (size == 2)
                {
                    SwapTheBytes(generator, inputTerminal, (UInt16)65280, (UInt16)255, BuiltinDataType.UInt16);
                }
                else
                {
                    // A one-byte value has nothing to swap, so the loaded value is stored
                    // unchanged.
                    LogicException.Assert(size == 1);
                }
                outputTerminal.StoreFromStack(generator);
            }
            Compiled = true;
        }
    }
}
