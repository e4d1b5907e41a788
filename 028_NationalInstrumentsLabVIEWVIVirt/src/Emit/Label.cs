namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit
{
    /// <summary>
    /// A jump target in one generator's code, kept as the index of the instruction it marks, so
    /// that instructions inserted before it are accounted for by moving the index.
    /// </summary>
    public class Label
    {
        internal Label(ByteCodeGenerator generator)
        {
            Generator = generator;
        }

        /// <summary>Gets the generator the label belongs to.</summary>
        public ByteCodeGenerator Generator { get; private set; }

        /// <summary>Gets or sets the index of the marked instruction.</summary>
        public int TargetInstructionIndex { get; set; }

        /// <summary>Gets the marked instruction.</summary>
        public Instruction TargetInstruction
        {
            get { return Generator.Instructions[TargetInstructionIndex]; }
        }
    }
}
