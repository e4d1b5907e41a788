using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// This generator will take a lower level representation of the code graph and produce ClumpData structures
    /// for loading in to the runtime.
    /// </summary>
    [Serializable]
    internal class ByteCodeGenerator
    {
        public ClumpBuilder ParentClumpBuilder { get; }

        /// <summary>
        /// Every label from DefineLabel is listed here, marked or not. Label indices count
        /// positions in Instructions only, so pre-instructions never shift a label target.
        /// </summary>
        internal IReadOnlyList<Label> Labels => _labels;

        public IReadOnlyList<Instruction> Instructions => _instructions;

        internal IReadOnlyList<Instruction> PreInstructions => _preInstructions;

        private readonly List<Instruction> _instructions;

        private readonly List<Label> _labels;

        /// <summary>
        /// Pre-instructions live in their own list, so registering one does not move any label
        /// target.
        /// </summary>
        private readonly List<Instruction> _preInstructions;        

        internal ByteCodeGenerator(ClumpBuilder parentClumpBuilder)
        {
            _instructions = new List<Instruction>();
            _preInstructions = new List<Instruction>();
            _labels = new List<Label>();
            ParentClumpBuilder = parentClumpBuilder;
        }

        /// <summary>
        /// Creates a label whose target instruction will be set later by calling MarkLabel(Label)
        /// </summary>
        /// <returns>Returns a Label instance value</returns>
        public Label DefineLabel()
        {
            var result = new Label(this);
            _labels.Add(result);
            return result;
        }

        /// <summary>
        /// Sets the target instruction for a previously created label.
        /// </summary>
        /// <param name="label">The label whose target instruction should be set</param>
        public void MarkLabel(Label label)
        {
            // A label stores an index into one generator's list, so a label from another clump's
            // generator would point into the wrong instruction stream.
            LogicException.Assert(label.Generator == this, "Attempting to mark label across clump boundary");
            // The label targets whatever instruction is emitted next. Example: with 4 instructions
            // emitted, the label gets index 4. If nothing follows, TargetInstruction throws until
            // one more instruction is added.
            label.TargetInstructionIndex = _instructions.Count;
        }

        /// <summary>
        /// Appends a comment to the last emitted instructions comment string
        /// </summary>
        public void EmitComment(string comment)
        {
            // With no instructions yet, the comment is dropped rather than kept for a later
            // instruction.
            if (Instructions.Count > 0)
            {
                Instruction instruction = Instructions.Last();
                // Comment starts null, and string concatenation treats null as empty, so the first
                // comment becomes "\n//text".
                instruction.Comment += "\n//" + comment;
            }
        }

        /// <summary>
        /// Add a simple opcode to the instruction stream, taking no arguments.
        /// </summary>
        /// <param name="opName">The opcode to emit.</param>
        public void Emit(string opName)
        {
            Instruction instruction = new Instruction(opName);
            _instructions.Add(instruction);
        }

        /// <summary>
        /// Adds an opcode that takes a label. Usually used to jump to a local lable target.
        /// </summary>
        /// <param name="opName">The opcode to emit.</param>
        /// <param name="label">The label argument to the opcode.</param>
        public void Emit(string opName, Label label)
        {
            Instruction instruction = new BranchInstruction(opName, label);
            _instructions.Add(instruction);
        }

        /// <summary>
        /// Adds an opcode to the instruction stream that takes a condition code and a label.
        /// Used to generate conditional branch instructions.
        /// </summary>
        /// <param name="opName">The opcode to emit.</param>
        /// <param name="label">The label argument to the opcode.</param>
        /// <param name="conditionCode">The condition code to use when evaluating the opcode.</param>
        public void Emit(string opName, Label label, ConditionCode conditionCode, DataBuilder arg1)
        {
            // Passing null as the second operand makes GetArgs return three entries instead of
            // four.
            var instruction = new ConditionalBranchInstruction(opName, conditionCode, label, arg1, null);
            _instructions.Add(instruction);
        }

        /// <summary>
        /// Adds an opcode to the instruction stream that takes a condition code and a label and 2 write targets.
        /// Used to allow conditionally branch within a clump.
        /// </summary>
        /// <param name="opName">The opcode to emit.</param>
        /// <param name="label">The label argument to the opcode.</param>
        /// <param name="conditionCode">The condition code to use when evaluating the opcode.</param>
        public void Emit(string opName, Label label, ConditionCode conditionCode, DataBuilder arg1, DataBuilder arg2)
        {
            var instruction = new ConditionalBranchInstruction(opName, conditionCode, label, arg1, arg2);
            _instructions.Add(instruction);
        }

        /// <summary>
        /// Emits a three write target comparison instruction.
        /// </summary>
        /// <param name="opName">The opcode to emit.</param>
        /// <param name="conditionCode">The condition code to use when evaluating the opcode.</param>
        public void Emit(string opName, ConditionCode conditionCode, DataBuilder operand1, DataBuilder operand2, DataBuilder operand3)
        {
            var instruction = new CompareInstruction(opName, conditionCode, operand1, operand2, operand3);
            _instructions.Add(instruction);
        }

        /// <summary>
        /// Emits a two write target comparison instruction.
        /// </summary>
        /// <param name="opName">The opcode to emit.</param>
        /// <param name="conditionCode">The condition code to use when evaluating the opcode.</param>
        public void Emit(string opName, ConditionCode conditionCode, DataBuilder result, DataBuilder operand)
        {
            var instruction = new Compare0Instruction(opName, conditionCode, result, operand);
            _instructions.Add(instruction);
        }

        /// <summary>
        /// Emits instruction with an array of arguments determined by the op code.
        /// </summary>
        internal void Emit(string opName, IReadOnlyList<object> arguments, bool isVarArg = false)
        {
            var instruction = new GeneralInstruction(opName, arguments, isVarArg);
            _instructions.Add(instruction);
        }

        /// <summary>
        /// Registers an instruction that is executed before the clump runs. The name came from Var Init instructions that can be
        /// executed multiple times and thus need multiple executions of the pre passes.
        /// </summary>
        internal void RegisterPreInstruction(string opName, IReadOnlyList<object> arguments)
        {
            // Pre-instructions registered by op name and argument list are never variadic.
            var instruction = new GeneralInstruction(opName, arguments, false);
            _preInstructions.Add(instruction);
        }
        internal void RegisterPreInstruction(Instruction instruction)
        {
            _preInstructions.Add(instruction);
        }

        /// <summary>
        /// Emits instructions to call a VI or VIM within the clump.
        /// </summary>
        public void EmitMethodCall(QualifiedName name, List<Parameter> arguments, bool isSliCall)
        {
            // CallInstruction keeps this list object itself, so later changes to the list also
            // show up in the instruction.
            var instruction = new CallInstruction(name, arguments, isSliCall);
            _instructions.Add(instruction);
        }

        /// <summary>
        /// Emits instructions to call a JavaScript function.
        /// </summary>
        public void EmitJavaScriptMethodCall(string javaScriptFunctionName, bool isInternalFunction, DataBuilder occurrence, DataBuilder errorOutArgument, DataBuilder returnArgument, List<DataBuilder> arguments)
        {
            var instruction = new JavaScriptInvokeInstruction(javaScriptFunctionName, isInternalFunction, occurrence, errorOutArgument, returnArgument, arguments);
            _instructions.Add(instruction);
        }

        /// <summary>
        /// This is an instruction that represet the end of a clump. It is where to jump to in order to fallout the bottom of a clump. No
        /// other clump should jump here. The instruction designates the encompassing ptrData so access to firecount,
        /// ptrData, ect.. are addressed. The name on this is CodeEnd, but it is embedded within a method sequence
        /// for dataflow clumps
        /// </summary>
        public void EmitCodeEnd(string opName)
        {
            var instruction = new CodeEndInstruction(opName, ParentClumpBuilder);

            // Only instructions already emitted are scanned, and only an exact "CodeEnd" op name
            // counts. A second EmitCodeEnd("CodeEnd") on the same generator fails the assertion.
            // The whole list is walked on every call.
            foreach (Instruction item in Instructions)
            {
                LogicException.Assert(item.OpName != "CodeEnd");
            }

            // Adding after the scan keeps the new instruction out of its own check.
            _instructions.Add(instruction);
        }

        internal void Emit(string opName, ClumpBuilder loopDiagramClump)
        {
            // The only argument of this instruction is the given clump, and Clone remaps it
            // through copyMap.
            ClumpInstruction instruction = new ClumpInstruction(opName, loopDiagramClump);
            _instructions.Add(instruction);
        }
    }
}
