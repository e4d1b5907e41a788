/*
 * Decodes a byte image of RXE code into instructions one at a time and renders each as a line of
 * text. Instruction is a cursor over the bytes: Advance moves to the address saved by the previous
 * decode, decodes the 16-bit opcode word there and stores opcode, condition code, size and the
 * first arguments. InstructionDecoder wraps one Instruction and yields it repeatedly until a
 * return opcode. InstrucionFormatter reads the decoded fields, plus words read straight from the
 * bytes, to build a line per instruction. Every address passed in is a byte offset relative to the
 * code base; the formatter shows word addresses.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.CompilerVisualizations.Rxe
{
    /// <summary>
    /// Mutable decoding state for the current instruction; the fields hold the last decode, so
    /// reading them is only meaningful after Advance.
    /// </summary>
    public class Instruction
    {

        private RxeOpCode _opcode;
        private RxeConditionCode _conditionCode;
        private int _offset;
        /// <summary>
        /// Byte address, relative to _offset, of the instruction now decoded; _nextPc is where the
        /// next Advance will decode.
        /// </summary>
        private int _pc;
        private int _opcodeSize;
        private int _arg0;
        private int _arg1;
        private int _argCount;
        private int _nextPc;
        private byte[] _ram;
        private bool _shortInstruction;

        /// <summary>
        /// Opcode table for the short form, indexed by the same three bits that the long form reads
        /// as the condition code.
        /// </summary>
        private static readonly RxeOpCode[] _smallOpcodeMap = { RxeOpCode.CopyRef, RxeOpCode.TriggerSourceRef, RxeOpCode.TriggerSourceSource, RxeOpCode.CallSubroutine };

        public RxeOpCode OpCode
        {
            get
            {
                return _opcode;
            }
        }

        public RxeConditionCode CCode
        {
            get
            {
                return _conditionCode;
            }
        }

        public int ByteAddress
        {
            get
            {
                return _pc;
            }
        }

        /// <summary>
        /// Word index of the instruction, e.g. byte address 10 gives word 5; the formatter prints
        /// this and adds jump offsets to it.
        /// </summary>
        public int WordAddress
        {
            get
            {
                return _pc / 2;
            }
        }

        public int InstructionSize
        {
            get
            {
                return _opcodeSize;
            }
        }

        public int Arg0
        {
            get
            {
                return _arg0;
            }
        }

        public int Arg1
        {
            get
            {
                return _arg1;
            }
        }

        /// <summary>
        /// Read straight from the bytes at the third word after the opcode word, whatever ArgCount
        /// says.
        /// </summary>
        public int Arg2
        {
            get
            {
                return PeekWord(_pc + 6);
            }
        }

        public int ArgCount
        {
            get
            {
                return _argCount;
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "n", Justification = "TODO")]
        public int ArgN(int n)
        {
            // ArgN(0) is the word right after the opcode word, so ArgN(1) and ArgN(2) fall where
            // Arg1 (long form) and Arg2 are read; checked makes a huge n throw OverflowException
            // rather than wrap.
            return PeekWord(checked(_pc + 2 + (n * 2)));
        }

        public bool IsHalt()
        {
            // Either return opcode ends the iteration in InstructionDecoder.Instructions.
            return (_opcode == RxeOpCode.ReturnFromVI) || (_opcode == RxeOpCode.ReturnFromSubroutine);
        }

        public Instruction(byte[] ram, int offset, int firstAddress)
        {
            _ram = ram;
            _offset = offset;
            // Nothing is decoded yet; the first Advance decodes firstAddress.
            _nextPc = firstAddress;
        }

        public void Advance()
        {
            _pc = _nextPc;
            // Decode fills the fields and returns the following address, so plain Advance calls
            // walk the code in order.
            _nextPc = Decode(_pc);
        }

        public void JumpTo(int address)
        {
            // Only changes where the next Advance decodes; the current instruction's fields stay
            // as they are.
            _nextPc = address;
        }

        private short PeekWord(int address)
        {
            int absoluteAddress = _offset + (int)address;

            // Little-endian: bytes 0x34, 0x12 give 0x1234; the cast to short makes words of 0x8000
            // and above negative.
            return (short)((_ram[absoluteAddress + 1] << 8) + _ram[absoluteAddress]);
        }

        private int Decode(int address)
        {
            int word = PeekWord(address);

            // Top nibble is the instruction size in bytes, 0 to 15; 14 is a marker for a variable
            // size read from the next word.
            _opcodeSize = (word & 0xf000) >> 12;

            if (_opcodeSize == 0)
            {

                System.Console.WriteLine("_OpSize == 0?>???");

            }

            // In the short form these same bits select the opcode from _smallOpcodeMap instead.
            _conditionCode = (RxeConditionCode)((word & 0x0700) >> 8);

            // Bit 11 set marks the short form, where the opcode comes from the table and the low
            // byte carries an argument.
            _shortInstruction = !((word & 0x0800) == 0);

            if (_shortInstruction)
            {
                _shortInstruction = true;

                _opcode = _smallOpcodeMap[(word & 0x700) >> 8];

                if (_opcodeSize == 2)
                {
                    // Two-byte short form: the low byte is an unsigned argument, 0 to 255.
                    _arg0 = (word & 0xff);
                    _argCount = 1;
                }
                else
                {
                    _arg1 = PeekWord(address + 2);

                    // Arg0 is Arg1 plus the signed low byte, e.g. low byte 0xFE (-2) and Arg1 100
                    // give Arg0 98.
                    _arg0 = _arg1 + (sbyte)(word & 0xff);

                    _argCount = 2;
                }
            }
            else
            {
                // Long form: the low byte is the opcode.
                _opcode = (RxeOpCode)(word & 0xff);

                if (_opcodeSize == 14) // var sized
                {
                    _opcodeSize = PeekWord(address + 2);
                    // For a size word of 10, ArgCount and Arg0 are both 4 (the size word itself
                    // counts as one argument), and Arg1 is the word after it.
                    _arg0 = _argCount = (_opcodeSize / 2) - 1;
                    _arg1 = PeekWord(address + 4);
                }
                else
                {
                    // Fixed size 6 gives two arguments, at +2 and +4; Arg0 and Arg1 are not
                    // cleared when fewer are read, so they keep values from an earlier decode.
                    _argCount = (_opcodeSize / 2) - 1;
                    if (_argCount >= 1)
                    {
                        _arg0 = PeekWord(address + 2);
                        if (_argCount >= 2)
                        {
                            _arg1 = PeekWord(address + 4);
                        }
                    }
                }
            }

            // Next instruction's byte address; for the variable form this uses the size from the
            // second word, not the marker 14.
            return address + _opcodeSize;
        }
    }

    /// <summary>
    /// Iterates a single shared Instruction, so each yielded item is the same object, overwritten
    /// by the next step.
    /// </summary>
    public class InstructionDecoder
    {
        private Instruction _currentInstruction;

        public InstructionDecoder(byte[] buffer, int codeBase, int firstInstructionAddress)
        {
            _currentInstruction = new Instruction(buffer, codeBase, firstInstructionAddress);
        }

        public void JumpTo(int address)
        {
            _currentInstruction.JumpTo(address);
        }

        public IEnumerable<Instruction> Instructions()
        {
            // Do-while, so at least one instruction is decoded and yielded, and the halting
            // instruction itself is yielded before the loop stops.
            do
            {
                _currentInstruction.Advance();
                // A caller may call JumpTo here; it takes effect on the next step, which is how
                // branches can be followed.
                yield return _currentInstruction;
            } while (!_currentInstruction.IsHalt());
        }
    }

    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Instrucion", Justification = "TODO")]
    public static class InstrucionFormatter
    {
        public static string ToString(Instruction inst)
        {
            string opStr = null;

            switch (inst.OpCode)
            {
                case RxeOpCode.CopyRef:
                    opStr = string.Format(CultureInfo.InvariantCulture, "{0,-10}  [{1}] <- [{2}]", inst.OpCode, inst.Arg0, inst.Arg1);
                    break;
                case RxeOpCode.JumpIfNotIndexedTo:
                    // Jump offsets are relative to the word address, e.g. WordAddress 20 and Arg0
                    // -4 print "Goto 16".
                    opStr = string.Format(CultureInfo.InvariantCulture, "{0,-10}  [{2}] {3} #0?  Goto {1}", inst.OpCode, inst.WordAddress + inst.Arg0, inst.Arg1, inst.CCode);
                    break;
                case RxeOpCode.JumpIfEqualTo:
                    opStr = string.Format(CultureInfo.InvariantCulture, "{0,-10}  [{2}] {4} [{3}]? Goto {1}", inst.OpCode, inst.WordAddress + inst.Arg0, inst.Arg1, inst.Arg2, inst.CCode);
                    break;
                case RxeOpCode.SelectCase:
                    // Arg1 and Arg2 are the compared operands and Arg0 the destination.
                    opStr = string.Format(CultureInfo.InvariantCulture, "{0,-10}  [{1}] {2} [{3}] => [{4}]", inst.OpCode, inst.Arg1, inst.CCode, inst.Arg2, inst.Arg0);
                    break;
                case RxeOpCode.OperationOnRef:
                    opStr = string.Format(CultureInfo.InvariantCulture, "{0,-10}  {1}", inst.OpCode, inst.WordAddress + inst.Arg0);
                    break;
                case RxeOpCode.Operation:
                case RxeOpCode.CastFromDouble:
                case RxeOpCode.PositionWordType:
                case RxeOpCode.PositionByteType:
                case RxeOpCode.Division:
                case RxeOpCode.ValueAtIndexValue:
                case RxeOpCode.ValueAtIndexRef:
                    opStr = string.Format(CultureInfo.InvariantCulture, "{0,-10}  [{1}] <- [{2}], [{3}]", inst.OpCode, inst.Arg0, inst.Arg1, inst.Arg2);
                    break;
                case RxeOpCode.NewArrayRef:
                    opStr = string.Format(CultureInfo.InvariantCulture, "{0,-10}  [{1}] <- [{2}]", inst.OpCode, inst.Arg0, inst.Arg1);
                    break;
                case RxeOpCode.CopyConstant:
                    opStr = string.Format(CultureInfo.InvariantCulture, "{0,-10}  [{1}] <- {2}Args", inst.OpCode, inst.Arg0, inst.ArgCount);
                    break;
                case RxeOpCode.CallSubroutine:
                    opStr = string.Format(CultureInfo.InvariantCulture, "{0,-10} Call SubroutineClump @{1} return[{2}]", inst.OpCode, inst.Arg0, inst.Arg1);
                    break;
                case RxeOpCode.MultiLoopControl:
                case RxeOpCode.MultiForControl:
                case RxeOpCode.MultiCaseSelector:
                    opStr = string.Format(CultureInfo.InvariantCulture, "{0,-10} port[{2}] ( {3}:[{1}] )", inst.OpCode, inst.Arg0, inst.Arg1, inst.Arg2);
                    break;
                case RxeOpCode.MultiLoopCopyRefToOutSetRef:
                    opStr = OpCodeSetOutToString(inst);
                    break;
                case RxeOpCode.SubVI:
                    // Arg0 is cast to RxeSysCall so its enum name is printed.
                    opStr = string.Format(CultureInfo.InvariantCulture, "{0,-10} Sys_{1}([{2}])", inst.OpCode, (RxeSysCall)inst.Arg0, inst.Arg1);
                    break;
                case RxeOpCode.TriggerSourceRef:
                case RxeOpCode.TriggerSourceSource:
                    opStr = string.Format(CultureInfo.InvariantCulture, "{0,-10} [{1}]", inst.OpCode, inst.Arg0);
                    break;
                case RxeOpCode.ReturnFromVI:
                    opStr = string.Format(CultureInfo.InvariantCulture, "{0,-10} [{1}..{2}]", inst.OpCode, inst.Arg0, inst.Arg1);
                    break;
                case RxeOpCode.Enqueue:
                    opStr = string.Format(CultureInfo.InvariantCulture, "{0,-10} enqueue({1})", inst.OpCode, inst.Arg0);
                    break;
                case RxeOpCode.OutArgCopy:
                    opStr = string.Format(CultureInfo.InvariantCulture, "{0,-10}  [{1}], [{2}]", inst.OpCode, inst.Arg0, inst.Arg1);
                    break;
                case RxeOpCode.ReturnFromSubroutine:
                    opStr = string.Format(CultureInfo.InvariantCulture, "{0,-10} return [{1}]", inst.OpCode, inst.Arg0);
                    break;
                default:
                    opStr = string.Format(CultureInfo.InvariantCulture, "{0,-10} ", inst.OpCode);
                    break;
            }

            // Word address padded to four digits, e.g. 7 prints as "0007"; the opcode name is
            // left-aligned to 10 characters.
            string s = string.Format(CultureInfo.InvariantCulture, "{0:0000} : {1}", inst.WordAddress, opStr);
            return s;
        }

        /// <summary>
        /// Prints the port and then word pairs read from ArgN(2) up to ArgN(ArgCount - 1).
        /// </summary>
        public static string OpCodeSetOutToString(Instruction inst)
        {
            int port = inst.Arg1;
            int lastarg = inst.ArgCount - 2;
            var s = string.Format(CultureInfo.InvariantCulture, "{0,-10} port[{1}] ( ", inst.OpCode, port);

            // With ArgCount 6, lastarg is 4, so pairs (2,3) and (4,5) are printed; an odd ArgCount
            // of 5 prints only (2,3).
            for (int i = 2; i <= lastarg; )
            {
                int r = inst.ArgN(i++);
                int l = inst.ArgN(i++);

                s += string.Format(CultureInfo.InvariantCulture, "{0}:[{1}] ", r, l);
            }

            s += ")";

            return s;
        }
    }
}
