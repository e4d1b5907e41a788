using System.Collections.Generic;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.PBrick;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit
{
    /// <summary>
    /// Collects the instructions and labels of one clump's code.
    /// </summary>
    public class ByteCodeGenerator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ByteCodeGenerator"/> class.
        /// </summary>
        /// <param name="parentClumpBuilder">The clump whose code this is.</param>
        public ByteCodeGenerator(ClumpBuilder parentClumpBuilder)
        {
            ParentClumpBuilder = parentClumpBuilder;
            Instructions = new List<Instruction>();
            Labels = new List<Label>();
        }

        /// <summary>Gets the clump whose code this is.</summary>
        public ClumpBuilder ParentClumpBuilder { get; private set; }

        /// <summary>Gets or sets the instructions, in order.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<Instruction> Instructions { get; set; }

        /// <summary>Gets the labels defined in this code.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<Label> Labels { get; private set; }

        /// <summary>Defines a label, to be marked later.</summary>
        /// <returns>The label.</returns>
        public Label DefineLabel()
        {
            var label = new Label(this);
            Labels.Add(label);
            return label;
        }

        /// <summary>Marks the label at the instruction emitted next.</summary>
        /// <param name="label">A label of this generator.</param>
        public void MarkLabel(Label label)
        {
            LogicException.Assert(label.Generator == this, "A label is marked in the code that defined it");
            label.TargetInstructionIndex = Instructions.Count;
        }

        /// <summary>Emits an operation on a fixed list of operands, the destination first.</summary>
        public void Emit(string opName, List<object> arguments)
        {
            Emit(opName, arguments, false);
        }

        /// <summary>Emits an operation on a list of operands, the destination first.</summary>
        public void Emit(string opName, List<object> arguments, bool isVarArg)
        {
            Instructions.Add(new GeneralInstruction(opName, arguments, isVarArg));
        }

        /// <summary>Emits a target's own operation on its own operands.</summary>
        public void Emit(PBrickOpCode opCode, List<object> arguments)
        {
            Instructions.Add(new PBRDirectCodeInstruction(opCode, arguments));
        }

        /// <summary>Emits an unconditional jump.</summary>
        public void Emit(string opName, Label label)
        {
            Instructions.Add(new BranchInstruction(opName, label));
        }

        /// <summary>Emits a jump taken when the operand passes the condition against zero.</summary>
        public void Emit(string opName, Label label, ConditionCode conditionCode, DataBuilder operand)
        {
            Instructions.Add(new ConditionalBranchInstruction(opName, conditionCode, label, operand, null));
        }

        /// <summary>Emits a jump taken when the two operands compare so.</summary>
        public void Emit(string opName, Label label, ConditionCode conditionCode, DataBuilder operand1, DataBuilder operand2)
        {
            Instructions.Add(new ConditionalBranchInstruction(opName, conditionCode, label, operand1, operand2));
        }

        /// <summary>Emits a comparison whose result is stored.</summary>
        public void Emit(string opName, ConditionCode conditionCode, DataBuilder result, DataBuilder operand1, DataBuilder operand2)
        {
            Instructions.Add(new CompareInstruction(opName, conditionCode, result, operand1, operand2));
        }

        /// <summary>Emits an operation on a clump.</summary>
        public void Emit(string opName, ClumpBuilder clump)
        {
            Instructions.Add(new ClumpInstruction(opName, clump));
        }

        /// <summary>Emits an operation with an immediate value and one operand.</summary>
        public void Emit(string opName, ushort value, DataBuilder operand)
        {
            Instructions.Add(new ImmediateValueInstruction(opName, value, operand));
        }

        /// <summary>Emits the end of the clump.</summary>
        public void EmitCodeEnd(string opName)
        {
            EmitCodeEnd(opName, null);
        }

        /// <summary>Emits the end of the clump, returning through the given store.</summary>
        public void EmitCodeEnd(string opName, DataBuilder returnStore)
        {
            Instructions.Add(new CodeEndInstruction(opName, ParentClumpBuilder, returnStore));
        }

        /// <summary>Emits a call of a subVI; each call of a reentrant VI takes the next caller index.</summary>
        public void EmitMethodCall(ViBuilder vi, List<Parameter> arguments)
        {
            Instructions.Add(new CallInstruction(vi, arguments, vi.IsReentrant ? vi.AddReentrantCaller() : 0));
        }
    }
}
