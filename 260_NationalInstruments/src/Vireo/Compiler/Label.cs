/*
 * Marks a branch target inside one ByteCodeGenerator as an index into its instruction list, set by
 * MarkLabel.
 */
using System;

namespace NationalInstruments.Vireo.Compiler
{
    [Serializable]
    internal class Label
    {
        public ByteCodeGenerator Generator { get; }

        public Instruction TargetInstruction => Generator.Instructions[TargetInstructionIndex];

        public int TargetInstructionIndex { get; set; }

        internal Label(ByteCodeGenerator generator)
        {
            Generator = generator;
        }
    }
}
