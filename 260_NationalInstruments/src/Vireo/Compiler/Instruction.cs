/*
 * Models the instructions a ByteCodeGenerator emits for a clump. The base class holds the opcode
 * name, a free-text Comment and a TargetAddress starting at -1; each subclass adds its operands as
 * DataBuilders, Labels, ClumpBuilders, Parameters or plain objects. GetArgs returns those operands
 * in a fixed order for dumping and debugging. Clone builds a new instruction whose references are
 * swapped through a copy map keyed by the original objects; in most subclasses a reference missing
 * from the map is kept. Clones start with no Comment and a TargetAddress of -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Vireo.Compiler
{
    [Serializable]
    internal class Instruction
    {
        public string OpName { get; set; }

        /// <summary>
        /// ByteCodeGenerator.EmitComment appends "\n//" and its text to the last emitted
        /// instruction's Comment, which starts as null.
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// This is computed after the instructions have been laid out in a ByteCode stream
        /// This corresponds to a label instruction creation
        /// </summary>
        public int TargetAddress { get; set; }

        internal Instruction(string OpName)
        {
            this.OpName = OpName;
            // -1 marks an address not yet computed.
            TargetAddress = -1;
        }

        /// <summary>
        /// Get all of the arguments in the instruction including immediates.
        ///
        /// For opcode that encode only write targets "read arguments" the args is derived from the opcode.
        /// For other use an explicit override. The argument list is useful for debugging and dumping instructions.
        /// </summary>
        public virtual object[] GetArgs()
        {
            // Plain instructions, such as those from ByteCodeGenerator.Emit(string), have no
            // operands, so the array is empty.
            return new object[] { };
        }

        /// <summary>
        /// Make a shallow copy of this instruction, with any dependencies of this instruction swapped
        /// for any appearances in the copymap. Creating a copy map allows the copied instruction to
        /// reference global downstream data.
        /// </summary>
        public virtual Instruction Clone(Dictionary<object, object> copyMap)
        {
            // Only the opcode is copied; Comment and TargetAddress are not.
            return new Instruction(OpName);
        }
    }

    [Serializable]
    internal class ConditionalInstruction : Instruction
    {
        internal ConditionCode ConditionCode { get; }

        internal ConditionalInstruction(string opName, ConditionCode cc) : base(opName)
        {
            ConditionCode = cc;
        }

        public override Instruction Clone(Dictionary<object, object> copyMap)
        {
            // Copies opcode and condition code; there are no references to remap.
            return new ConditionalInstruction(OpName, ConditionCode);
        }
    }

    [Serializable]
    internal class CompareInstruction : ConditionalInstruction
    {
        public DataBuilder Operand1 { get; }
        public DataBuilder Operand2 { get; }
        public DataBuilder Operand3 { get; }

        internal CompareInstruction(string opName, ConditionCode cc, DataBuilder operand1, DataBuilder operand2,
            DataBuilder operand3)
            : base(opName, cc)
        {
            Operand1 = operand1;
            Operand2 = operand2;
            Operand3 = operand3;
        }

        public override object[] GetArgs()
        {
            // Condition code first, then the three operands in constructor order.
            return new object[] {ConditionCode, Operand1, Operand2, Operand3};
        }

        public override Instruction Clone(Dictionary<object, object> copyMap)
        {
            // Each operand is replaced by its copyMap entry when one exists; Operand2 is tested
            // for null first, so it may be absent.
            var operand1 = copyMap.ContainsKey(Operand1) ? (DataBuilder) copyMap[Operand1] : Operand1;
            var operand2 = Operand2 != null && copyMap.ContainsKey(Operand2)
                ? (DataBuilder) copyMap[Operand2]
                : Operand2;
            var operand3 = copyMap.ContainsKey(Operand3) ? (DataBuilder) copyMap[Operand3] : Operand3;

            return new CompareInstruction(OpName, ConditionCode, operand1, operand2, operand3);
        }
    }

    [Serializable]
    internal class Compare0Instruction : ConditionalInstruction
    {
        public DataBuilder Result { get; }
        public DataBuilder Operand { get; }

        internal Compare0Instruction(string opName, ConditionCode cc, DataBuilder result, DataBuilder operand) : base(
            opName, cc)
        {
            Result = result;
            Operand = operand;
        }

        public override object[] GetArgs()
        {
            // Condition code, then the result target, then the single operand.
            return new object[] {ConditionCode, Result, Operand};
        }

        public override Instruction Clone(Dictionary<object, object> copyMap)
        {
            // Result and operand are remapped independently, so one may be replaced while the
            // other is kept.
            var result = copyMap.ContainsKey(Result) ? (DataBuilder) copyMap[Result] : Result;
            var operand = copyMap.ContainsKey(Operand) ? (DataBuilder) copyMap[Operand] : Operand;

            return new Compare0Instruction(OpName, ConditionCode, result, operand);
        }
    }

    [Serializable]
    internal class CodeEndInstruction : Instruction
    {
        /// <summary>
        /// The clump whose end this instruction marks, as passed by ByteCodeGenerator.EmitCodeEnd.
        /// </summary>
        internal ClumpBuilder OwningClump { get; }

        internal CodeEndInstruction(string opName, ClumpBuilder thisClump) : base(opName)
        {
            OwningClump = thisClump;
        }

        public override object[] GetArgs()
        {
            // OwningClump is left out, so dumps show no operands for this instruction.
            return new object[] {};
        }

        public override Instruction Clone(Dictionary<object, object> copyMap)
        {
            // Remapping lets the end of a copied clump refer to the copied ClumpBuilder.
            var owningClump = copyMap.ContainsKey(OwningClump)
                ? (ClumpBuilder) copyMap[OwningClump]
                : OwningClump;

            return new CodeEndInstruction(OpName, owningClump);
        }
    }

    [Serializable]
    internal class ClumpInstruction : Instruction
    {
        internal ClumpBuilder Clump { get; }

        internal ClumpInstruction(string opName, ClumpBuilder clumpBuilder) : base(opName)
        {
            Clump = clumpBuilder;
        }

        public override object[] GetArgs()
        {
            // The referenced ClumpBuilder is the only argument.
            return new object[] {Clump};
        }

        public override Instruction Clone(Dictionary<object, object> copyMap)
        {
            var clump = copyMap.ContainsKey(Clump) ? (ClumpBuilder) copyMap[Clump] : Clump;

            return new ClumpInstruction(OpName, clump);
        }
    }

    [Serializable]
    internal class GeneralInstruction : Instruction
    {
        /// <summary>
        /// Meaning of each entry depends on the opcode; RegisterPreInstruction always creates these
        /// with IsVarArg false.
        /// </summary>
        public IReadOnlyList<object> Arguments { get; }
        public bool IsVarArg { get; }

        internal GeneralInstruction(string opName, IReadOnlyList<object> arguments, bool isVarArg) : base(opName)
        {
            Arguments = arguments;
            IsVarArg = isVarArg;
        }

        public override object[] GetArgs()
        {
            // ToArray builds a new array, so callers cannot change Arguments through the result.
            return Arguments.ToArray();
        }

        public override Instruction Clone(Dictionary<object, object> copyMap)
        {
            // Builds a new list so the original keeps its references; any argument that is a key
            // in copyMap, whatever its type, is replaced by the mapped value.
            var arguments = new List<object>();
            foreach (var argument in Arguments)
            {
                arguments.Add(copyMap.ContainsKey(argument) ? copyMap[argument] : argument);
            }
            return new GeneralInstruction(OpName, arguments, IsVarArg);
        }
    }

    [Serializable]
    internal class BranchInstruction : Instruction
    {
        internal Label Label { get; }

        internal BranchInstruction(string opName, Label label) : base(opName)
        {
            Label = label;
        }

        public override object[] GetArgs()
        {
            // The label is the only operand.
            return new object[] {Label};
        }

        public override Instruction Clone(Dictionary<object, object> copyMap)
        {
            // The label is read from copyMap without a ContainsKey check, so the map must hold
            // every label used by branches being cloned, or a KeyNotFoundException is thrown.
            return new BranchInstruction(OpName, (Label) copyMap[Label]);
        }
    }

    [Serializable]
    internal class ConditionalBranchInstruction : ConditionalInstruction
    {
        internal Label Label { get; }

        public DataBuilder CompareOperand1 { get; }

        /// <summary>
        /// Null for the single-operand form emitted by ByteCodeGenerator.
        /// </summary>
        public DataBuilder CompareOperand2 { get; }

        internal ConditionalBranchInstruction(string opName, ConditionCode cc, Label label, DataBuilder arg1,
            DataBuilder arg2) : base(opName, cc)
        {
            Label = label;
            CompareOperand1 = arg1;
            CompareOperand2 = arg2;
        }

        public override object[] GetArgs()
        {
            object[] result;
            // Without a second operand the array has three entries instead of four.
            if (CompareOperand2 == null)
            {
                result = new object[] {ConditionCode, Label, CompareOperand1};
            }
            else
            {
                result = new object[] {ConditionCode, Label, CompareOperand1, CompareOperand2};
            }
            return result;
        }

        public override Instruction Clone(Dictionary<object, object> copyMap)
        {
            // As with BranchInstruction, the label must be present in copyMap; operands fall back
            // to the originals when unmapped.
            var label = (Label) copyMap[Label];
            var compareOperand1 = copyMap.ContainsKey(CompareOperand1)
                ? (DataBuilder) copyMap[CompareOperand1]
                : CompareOperand1;
            var compareOperand2 = CompareOperand2 != null && copyMap.ContainsKey(CompareOperand2)
                ? (DataBuilder) copyMap[CompareOperand2]
                : CompareOperand2;

            return new ConditionalBranchInstruction(OpName, ConditionCode, label, compareOperand1, compareOperand2);
        }
    }

    [Serializable]
    internal class CallInstruction : Instruction
    {
        public IReadOnlyList<Parameter> Arguments => _arguments;
        public QualifiedName VIName => _viName;
        public bool IsSliCall { get; }

        // Keep these explicit readonly fields to ensure the undrelying collection was immutable since they're marked as NonSerialized.
        // We need to make sure that CallInstruction are copied carefully as we cannot serialize this field.
        [NonSerialized]
        private readonly QualifiedName _viName;
        [NonSerialized]
        private readonly IReadOnlyList<Parameter> _arguments;

        /// <summary>
        /// The opcode is fixed as "Call".
        /// </summary>
        internal CallInstruction(QualifiedName viName, IReadOnlyList<Parameter> arguments, bool isSliCall) : base("Call")
        {
            _viName = viName;
            _arguments = arguments;
            IsSliCall = isSliCall;
        }

        public override object[] GetArgs()
        {
            // The array holds the Parameter objects themselves, in call order.
            var arguments = Arguments.ToArray();
            return arguments;
        }

        public override Instruction Clone(Dictionary<object, object> copyMap)
        {
            var newArguments = new List<Parameter>();
            foreach (var parameter in Arguments)
            {
                var newDataBuilder = copyMap.ContainsKey(parameter.DataBuilder)
                 ? (DataBuilder) copyMap[parameter.DataBuilder]
                 : parameter.DataBuilder;

                // Each copy keeps name and direction flags, takes its type from the original
                // DataBuilder's BuilderType rather than the parameter's DBType, and gets
                // ConnectorPaneIndex -1 from the five-argument Parameter constructor.
                newArguments.Add(new Parameter(newDataBuilder, parameter.DataBuilder.BuilderType, parameter.Name, parameter.IsInput, parameter.IsOutput));
            }

            // VIName and IsSliCall are shared with the original.
            return new CallInstruction(VIName, newArguments, IsSliCall);
        }
    }

    /// <summary>
    /// Holds occurrence, error and return DataBuilders beside the plain argument list of a
    /// JavaScript function call.
    /// </summary>
    internal class JavaScriptInvokeInstruction : Instruction
    {
        private readonly List<DataBuilder> _arguments;

        public JavaScriptInvokeInstruction(string functionName, bool isInternalFunction, DataBuilder occurrence, DataBuilder errorArgument, DataBuilder returnArgument, List<DataBuilder> arguments) : base("JavaScriptInvoke")
        {
            FunctionName = functionName;
            IsInternalFunction = isInternalFunction;
            Occurrence = occurrence;
            ErrorArgument = errorArgument;
            ReturnArgument = returnArgument;
            _arguments = arguments;
        }

        public string FunctionName { get; }

        public bool IsInternalFunction { get; }

        public override object[] GetArgs()
        {
            // Only the plain arguments are returned; Occurrence, ErrorArgument and ReturnArgument
            // are not in the array.
            var arguments = _arguments.ToArray();
            return arguments;
        }

        public DataBuilder ErrorArgument { get; }

        public DataBuilder ReturnArgument { get; }

        public DataBuilder Occurrence { get; }

        public override Instruction Clone(Dictionary<object, object> copyMap)
        {
            // Arguments, error and return are replaced by new DataBuilders built from type, value
            // and storage class; copyMap is not consulted, and Occurrence is passed through
            // unchanged.
            var newArguments = _arguments.Select(CloneDataBuilder).ToList();
            var newErrorArgument = CloneDataBuilder(ErrorArgument);
            var newReturnArgument = CloneDataBuilder(ReturnArgument);

            return new JavaScriptInvokeInstruction(FunctionName, IsInternalFunction, Occurrence, newErrorArgument, newReturnArgument, newArguments);
        }

        private DataBuilder CloneDataBuilder(DataBuilder argument)
        {
            // Going through the internal constructor reruns value validation and field creation;
            // DefaultName and Comment are not copied.
            return new DataBuilder(argument.BuilderType, argument.Value, argument.StorageClass);
        }
    }
}
