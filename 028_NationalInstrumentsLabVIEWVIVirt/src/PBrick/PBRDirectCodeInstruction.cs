using System.Collections.Generic;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.PBrick
{
    /// <summary>
    /// A brick operation given by its own op code, its operands written as they stand.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PBR", Justification = "TODO")]
    public class PBRDirectCodeInstruction : Instruction
    {
        private readonly List<object> _arguments;

        /// <summary>
        /// Initializes a new instance of the <see cref="PBRDirectCodeInstruction"/> class.
        /// </summary>
        /// <param name="opCode">The brick op code.</param>
        /// <param name="arguments">The operands.</param>
        public PBRDirectCodeInstruction(PBrickOpCode opCode, List<object> arguments) : base(opCode.ToString())
        {
            OpCode = opCode;
            _arguments = arguments;
        }

        /// <summary>Gets the brick op code.</summary>
        public PBrickOpCode OpCode { get; private set; }

        /// <inheritdoc/>
        public override object[] GetArgs()
        {
            return _arguments.ToArray();
        }
    }
}
