/*
 * Holds one decoded PBrick instruction: the opcode, the byte offset in the bin stream where its
 * opcode was read, and its decoded arguments in stream order. The constructor sets up the opcode,
 * the offset and an empty argument list, so decoders such as ReadPBrickInstruction can create an
 * instance and then append arguments as they read them.
 */
using System.Collections.Generic;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.CompilerVisualizations.PBrick
{
    public class Instruction
    {
        public PBrickOpCode OpCode
        {
            get;
            set;
        }

        public int InstructionSize
        {
            get;
            set;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public List<PolyArgument> Parameters
        {
            get;
            set;
        }

        /// <summary>
        /// Stores the position of the instruction in the PBrick.bin file
        /// </summary>
        public int Address
        {
            get;
            set;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "opcode", Justification = "TODO")]
        public Instruction(PBrickOpCode opcode, int position)
        {
            // The list starts empty rather than null, so callers can append arguments right after
            // construction.
            Parameters = new List<PolyArgument>();
            OpCode = opcode;
            Address = position;
        }
    }
}
