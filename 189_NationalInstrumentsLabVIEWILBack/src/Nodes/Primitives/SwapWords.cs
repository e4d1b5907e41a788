using System;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes;
using System.Linq;
using NationalInstruments.LabVIEW.ILBackEndCompiler;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.DataTypes;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Swaps the words around for the input number. (Swaps the least significant word with the most significant word)
    /// </summary>
    public class SwapWords : Primitive
    {
        #region Constructor
        /// <summary>
        /// Constructs a SwapWords primitive with the given parent and id
        /// </summary>
        /// <param name="parent">the parent of this primitive</param>
        /// <param name="id">the id of this primitive</param>
        public SwapWords(Element parent, int id)
            : base(parent, id, @"SwapWords")
        {
        }
        #endregion

        /// <summary>
        /// Emits the byte level operations for the SwapWords
        /// </summary>
        /// <param name="generator">the IL generator</param>
        /// <param name="inputTerminal">the input terminal</param>
        /// <param name="himask">the high mask</param>
        /// <param name="lomask">the low mask</param>
        /// <param name="type">the data type</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "type",
        Justification = @"TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
        Justification = "TODO")]
        private void SwapTheWords(ILGeneratorWrapper generator, Terminal inputTerminal, Object himask, Object lomask, IDataType type)
        {
            // This expects the input on the stack. The left shift by 16 moves each low 16-bit word
            // into the high word position.
            generator.LoadConstantOnTheStack((Int32)16);
            generator.Emit(OpCodes.Shl);
            // The high mask clears the bits that spill out of each word. For 32 bits, 0x12345678
            // << 16 masked gives 0x56780000.
            generator.LoadConstantOnTheStack(himask);
            generator.Emit(OpCodes.And);
            inputTerminal.LoadOnStack(generator);
            // The logical right shift by 16 brings down each high word without sign extension.
            // 0x12345678 gives 0x00001234 after masking, and OR gives 0x56781234.
            generator.LoadConstantOnTheStack((Int32)16);
            generator.Emit(OpCodes.Shr_Un);
            generator.LoadConstantOnTheStack(lomask);
            generator.Emit(OpCodes.And);
            generator.Emit(OpCodes.Or);
        }
        
        /// <summary>
        /// Implements the compilation for SwapWords primitives
        /// </summary>
        /// <param name="generator">the IL generator</param>
        /// <exception cref="ArgumentNullException">when generator is null</exception>
        /// <exception cref="ArgumentOutOfRangeException">when an unexpected datatype is encountered</exception>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);
            Terminal inputTerminal = InputTerminals.First();
            Terminal outputTerminal = OutputTerminals.First();

            if (outputTerminal.IsOutputWired)
            {
                inputTerminal.LoadOnStack(generator);
                Int32 size = NumericDataTypeHelper.SizeOfNumericType(inputTerminal.TerminalType);
                if (size == 8)
                {
                    // For 64 bits the masks select alternating 16-bit words, so words swap within
                    // each 32-bit half rather than the two halves exchanging.
                    SwapTheWords(generator, inputTerminal, (UInt64)18446462603027742720, (UInt64)281470681808895, BuiltinDataType.UInt64);
                }
                else if (size == 4)
                {
                    SwapTheWords(generator, inputTerminal, (UInt32)4294901760, (UInt32)65535, BuiltinDataType.UInt32);
                }
                else
                {
                    // Values of two bytes or one byte have no word pair, so the loaded value
                    // passes through unchanged.
                    LogicException.Assert(size == 2 || size == 1);
                }
                outputTerminal.StoreFromStack(generator);
            }
            Compiled = true;
        }
    }
}
