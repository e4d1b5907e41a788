/*
 * Decodes one PBrick instruction from the reader's current position. It records the byte offset,
 * reads a one-byte opcode, and then reads the fixed arguments named by the opcode's argument-type
 * list. For opcodes whose argument count depends on a leading subcommand or count, it then hands
 * off to a helper that reads the extra arguments. Each helper switches on Parameters[0] as its
 * subcommand, so the fixed arguments must be read first. Each call leaves the reader just past the
 * instruction it read, so repeated calls walk the instruction stream in order.
 */
using System;
using System.IO;
using System.Collections.Generic;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.CompilerVisualizations.PBrick
{
    /// <summary>
    /// Convience methods to decode C RTEngine data structers
    /// </summary>
    public static class InstructionExtensions
    {
        /// <summary>
        /// Creates an instruction with parameters from a PBrick bin file
        /// </summary>
        /// <param name="stream">A binary reader supplying the PBrick.bin file reference</param>
        /// <returns>A PBrick instruction instance</returns>
        public static Instruction ReadPBrickInstruction(this BinaryReader stream)
        {
            // The offset is taken before the opcode byte is consumed, so Address is the position
            // of the opcode itself rather than of its first argument.
            var address = (int)stream.BaseStream.Position;
            // The opcode is exactly one byte; the cast does not check that the byte matches a
            // defined PBrickOpCode member.
            var opcode = (PBrickOpCode)stream.ReadByte();

            var instruction = new Instruction(opcode, address);
            var argTypes = opcode.GetArgTypes();
            instruction.Parameters = new List<PolyArgument>();
            // Fixed arguments are read in the order GetArgTypes lists them, and each ReadArg
            // consumes that argument's encoding, so the order here must match the byte layout.
            foreach (var type in argTypes)
            {
                instruction.Parameters.Add(stream.ReadArg(type));
            }

            // Only the opcodes below carry arguments beyond the fixed list; the chosen case
            // decides how many more bytes belong to this instruction.
            switch (instruction.OpCode)
            {
                case PBrickOpCode.Branch:
                case PBrickOpCode.NotABranch:
                    // For branch opcodes, the second fixed argument is a count of trailing StackKB
                    // arguments. For example, a value of 3 appends three more, giving the fixed
                    // count plus three parameters. The code needs GetArgTypes to yield at least
                    // two types for these opcodes.
                    var stringCount = instruction.Parameters[1].IntValue;
                    for (int i = 0; i < stringCount; i++)
                        instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    break;
                case PBrickOpCode.UiWrite:
                    AddUIWriteArguments(stream, instruction);
                    break;
                case PBrickOpCode.UiDraw:
                    AddUIDrawArguments(stream, instruction);
                    break;
                case PBrickOpCode.String:
                    AddStringArguments(stream, instruction);
                    break;
                case PBrickOpCode.Array:
                    AddArrayArguments(stream, instruction);
                    break;
                case PBrickOpCode.Strip:
                case PBrickOpCode.LineAndColumn:
                case PBrickOpCode.InitData:
                case PBrickOpCode.DataCopy:
                case PBrickOpCode.Zero:
                    // These opcodes throw only after their fixed arguments have been consumed, so
                    // the reader is left partway through the instruction.
                    throw new NotImplementedException("opcode not decoded" + instruction.OpCode);
                default:
                    // Every other opcode is complete once its fixed arguments are read.
                    break;
            }
            return instruction;
        }

        private static void AddArrayArguments(this BinaryReader stream, Instruction instruction)
        {
            // The first fixed argument selects the array subcommand, which fixes how many extra
            // arguments follow and of which types.
            switch ((ArrayCommand)instruction.Parameters[0].IntValue)
            {
                case ArrayCommand.IndexError:
                case ArrayCommand.CopySubArray:
                case ArrayCommand.AppendSubArray:
                case ArrayCommand.InitSubArray:
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.Handle));
                    break;
                case ArrayCommand.CopyElementWithDims:
                case ArrayCommand.CopyElementWithoutDims:
                case ArrayCommand.InitializeElementWithoutDims:
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    break;
                case ArrayCommand.ApppendElementWithDims:
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    break;
                case ArrayCommand.ReplaceElementWithDims:
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    break;
                case ArrayCommand.ReshapeArray:
                case ArrayCommand.ResizeArray:
                case ArrayCommand.ReserveMemoryForArray:
                case ArrayCommand.ReplaceSubArray:
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    // The third StackKB argument is kept as a count of further StackKB arguments.
                    // For example, a count of 2 reads two more, so this case appends five
                    // parameters in all.
                    PolyArgument arg1 = stream.ReadArg(ArgType.StackKB);
                    instruction.Parameters.Add(arg1);
                    for (int k = 0; k < arg1.IntValue; k++)
                    {
                        instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    }
                    break;
                default:
                    // An unlisted subcommand throws after the fixed arguments were read, and no
                    // extra bytes are consumed for it.
                    throw new NotImplementedException("ArrayCommand not uspported"+ (ArrayCommand)instruction.Parameters[0].IntValue);
            }
        }

        private static void AddStringArguments(this BinaryReader stream, Instruction instruction)
        {
            // Format and Scan append two U16 values and then a Handle; Alloc and Free append one
            // U16 and a Handle. Any other subcommand throws.
            switch ((StringCommand)instruction.Parameters[0].IntValue)
            {
                case StringCommand.Format:
                case StringCommand.Scan:
                    instruction.Parameters.Add(stream.ReadArg(ArgType.U16));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.U16));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.Handle));
                    break;
                case StringCommand.Alloc:
                case StringCommand.Free:
                    instruction.Parameters.Add(stream.ReadArg(ArgType.U16));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.Handle));
                    break;
                default:
                    throw new NotImplementedException("StringCommand not uspported"+ (StringCommand)instruction.Parameters[0].IntValue);
            }
        }

        private static void AddUIDrawArguments(this BinaryReader stream, Instruction instruction)
        {
            // The subcommand fixes a constant number of extra arguments. DrawBuffer reads three
            // StackKB values and then a U16, the bitmap and string-block commands read five
            // StackKB, DrawIndexedBitmap reads four, and DrawText reads seven.
            switch ((UiDrawCommand)instruction.Parameters[0].IntValue)
            {
                case UiDrawCommand.DrawBuffer:
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.U16));
                    break;
                case UiDrawCommand.DrawRgbBitmap:
                case UiDrawCommand.DrawStringBlock:
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    break;
                case UiDrawCommand.DrawIndexedBitmap:
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    break;
                case UiDrawCommand.DrawText:
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    break;
                // Update and Clean carry nothing beyond the fixed arguments, so the instruction
                // ends here.
                case UiDrawCommand.Update:
                case UiDrawCommand.Clean:
                    break;
                default:
                    throw new NotImplementedException("UiDrawCommand not supported" + (UiDrawCommand)instruction.Parameters[0].IntValue);
            }
        }

        private static void AddUIWriteArguments(this BinaryReader stream, Instruction instruction)
        {
            // Checkpoint appends a single U16, while the three panel and display commands each
            // append a single StackKB. Any other subcommand throws.
            switch ((UiWriteCommand)instruction.Parameters[0].IntValue)
            {
                case UiWriteCommand.Checkpoint:
                    instruction.Parameters.Add(stream.ReadArg(ArgType.U16));
                    break;
                case UiWriteCommand.HandlePanels:
                case UiWriteCommand.ResumeDisplay:
                case UiWriteCommand.PauseSync:
                    instruction.Parameters.Add(stream.ReadArg(ArgType.StackKB));
                    break;
                default:
                    throw new NotImplementedException("UiWriteCommand not supported" + (UiWriteCommand)instruction.Parameters[0].IntValue);
            }
        }
    }
}
