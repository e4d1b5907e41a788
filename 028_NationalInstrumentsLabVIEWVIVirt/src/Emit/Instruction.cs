using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit
{
    /// <summary>
    /// An instruction of the generic byte code, named by its <see cref="OpName"/>; each stream
    /// builder turns it into its target's encoding.
    /// </summary>
    public class Instruction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Instruction"/> class.
        /// </summary>
        /// <param name="opName">The operation name.</param>
        public Instruction(string opName)
        {
            OpName = opName;
            // -1 means layout has not placed the instruction yet.
            TargetAddress = -1;
        }

        /// <summary>Gets the operation name.</summary>
        public string OpName { get; private set; }

        /// <summary>Gets or sets the address the target placed the instruction at, or -1.</summary>
        public int TargetAddress { get; set; }

        /// <summary>Gets the operands in the order the generic byte code gives them.</summary>
        /// <returns>The operands.</returns>
        public virtual object[] GetArgs()
        {
            return new object[0];
        }

        /// <summary>Copies the instruction, its operands replaced by the copies the map holds.</summary>
        /// <param name="map">Original data, clumps and labels to their copies.</param>
        /// <returns>The copy.</returns>
        public virtual Instruction Clone(Dictionary<object, object> map)
        {
            return new Instruction(OpName);
        }

        /// <summary>Returns the copy the map holds for an operand, or the operand itself.</summary>
        protected static T Map<T>(Dictionary<object, object> map, T operand) where T : class
        {
            object copy;
            return operand != null && map.TryGetValue(operand, out copy) ? (T)copy : operand;
        }
    }

    /// <summary>An operation on a list of operands, the destination first.</summary>
    public class GeneralInstruction : Instruction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralInstruction"/> class.
        /// </summary>
        /// <param name="opName">The operation name.</param>
        /// <param name="arguments">The operands.</param>
        /// <param name="isVarArg">Whether the operand count varies (the encoding then carries it).</param>
        public GeneralInstruction(string opName, List<object> arguments, bool isVarArg) : base(opName)
        {
            Arguments = arguments;
            IsVarArg = isVarArg;
        }

        /// <summary>Gets the operands.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<object> Arguments { get; private set; }

        /// <summary>Gets a value indicating whether the operand count varies.</summary>
        public bool IsVarArg { get; private set; }

        /// <inheritdoc/>
        public override object[] GetArgs()
        {
            return Arguments.ToArray();
        }

        /// <inheritdoc/>
        public override Instruction Clone(Dictionary<object, object> map)
        {
            return new GeneralInstruction(OpName, Arguments.Select(argument => Map(map, argument)).ToList(), IsVarArg);
        }
    }

    /// <summary>An unconditional jump.</summary>
    public class BranchInstruction : Instruction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BranchInstruction"/> class.
        /// </summary>
        /// <param name="opName">The operation name.</param>
        /// <param name="label">The jump target.</param>
        public BranchInstruction(string opName, Label label) : base(opName)
        {
            Label = label;
        }

        /// <summary>Gets the jump target.</summary>
        public Label Label { get; private set; }

        /// <inheritdoc/>
        public override object[] GetArgs()
        {
            return new object[] { Label };
        }

        /// <inheritdoc/>
        public override Instruction Clone(Dictionary<object, object> map)
        {
            return new BranchInstruction(OpName, Map(map, Label));
        }
    }

    /// <summary>
    /// A jump taken when one operand passes the condition against zero (TestAndJump), or two
    /// operands compare so (CompareAndJump).
    /// </summary>
    public class ConditionalBranchInstruction : Instruction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionalBranchInstruction"/> class.
        /// </summary>
        /// <param name="opName">The operation name.</param>
        /// <param name="conditionCode">The condition.</param>
        /// <param name="label">The jump target.</param>
        /// <param name="compareOperand1">The first operand.</param>
        /// <param name="compareOperand2">The second operand, or null to test the first.</param>
        public ConditionalBranchInstruction(string opName, ConditionCode conditionCode, Label label, DataBuilder compareOperand1, DataBuilder compareOperand2)
            : base(opName)
        {
            ConditionCode = conditionCode;
            Label = label;
            CompareOperand1 = compareOperand1;
            CompareOperand2 = compareOperand2;
        }

        /// <summary>Gets the condition.</summary>
        public ConditionCode ConditionCode { get; private set; }

        /// <summary>Gets the jump target.</summary>
        public Label Label { get; private set; }

        /// <summary>Gets the first operand.</summary>
        public DataBuilder CompareOperand1 { get; private set; }

        /// <summary>Gets the second operand, or null.</summary>
        public DataBuilder CompareOperand2 { get; private set; }

        /// <summary>Gets the condition, the target and the operands: three items, or four with a second operand.</summary>
        /// <returns>The operands.</returns>
        public override object[] GetArgs()
        {
            return CompareOperand2 == null
                ? new object[] { ConditionCode, Label, CompareOperand1 }
                : new object[] { ConditionCode, Label, CompareOperand1, CompareOperand2 };
        }

        /// <inheritdoc/>
        public override Instruction Clone(Dictionary<object, object> map)
        {
            return new ConditionalBranchInstruction(OpName, ConditionCode, Map(map, Label), Map(map, CompareOperand1), Map(map, CompareOperand2));
        }
    }

    /// <summary>A comparison whose boolean result is stored.</summary>
    public class CompareInstruction : Instruction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompareInstruction"/> class.
        /// </summary>
        /// <param name="opName">The operation name.</param>
        /// <param name="conditionCode">The condition.</param>
        /// <param name="compareResult">Where the result goes.</param>
        /// <param name="operand1">The left operand.</param>
        /// <param name="operand2">The right operand.</param>
        public CompareInstruction(string opName, ConditionCode conditionCode, DataBuilder compareResult, DataBuilder operand1, DataBuilder operand2)
            : base(opName)
        {
            ConditionCode = conditionCode;
            CompareResult = compareResult;
            Operand1 = operand1;
            Operand2 = operand2;
        }

        /// <summary>Gets the condition.</summary>
        public ConditionCode ConditionCode { get; private set; }

        /// <summary>Gets where the result goes.</summary>
        public DataBuilder CompareResult { get; private set; }

        /// <summary>Gets the left operand.</summary>
        public DataBuilder Operand1 { get; private set; }

        /// <summary>Gets the right operand.</summary>
        public DataBuilder Operand2 { get; private set; }

        /// <summary>Gets the condition, the result, then the two operands.</summary>
        /// <returns>The operands.</returns>
        public override object[] GetArgs()
        {
            return new object[] { ConditionCode, CompareResult, Operand1, Operand2 };
        }

        /// <inheritdoc/>
        public override Instruction Clone(Dictionary<object, object> map)
        {
            return new CompareInstruction(OpName, ConditionCode, Map(map, CompareResult), Map(map, Operand1), Map(map, Operand2));
        }
    }

    /// <summary>The end of a clump (CodeEnd), or the return of a called clump or subVI (Return).</summary>
    public class CodeEndInstruction : Instruction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CodeEndInstruction"/> class.
        /// </summary>
        /// <param name="opName">The operation name.</param>
        /// <param name="owningClump">The clump that ends.</param>
        /// <param name="returnStore">The data holding where a Return goes back to, or null.</param>
        public CodeEndInstruction(string opName, ClumpBuilder owningClump, DataBuilder returnStore) : base(opName)
        {
            OwningClump = owningClump;
            ReturnStore = returnStore;
        }

        /// <summary>Gets the clump that ends.</summary>
        public ClumpBuilder OwningClump { get; private set; }

        /// <summary>Gets the data holding where a Return goes back to, or null.</summary>
        public DataBuilder ReturnStore { get; private set; }

        /// <inheritdoc/>
        public override object[] GetArgs()
        {
            return ReturnStore == null ? new object[0] : new object[] { ReturnStore };
        }

        /// <inheritdoc/>
        public override Instruction Clone(Dictionary<object, object> map)
        {
            return new CodeEndInstruction(OpName, Map(map, OwningClump), Map(map, ReturnStore));
        }
    }

    /// <summary>An operation on a clump: calling it, finishing it, triggering or waiting for it.</summary>
    public class ClumpInstruction : Instruction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClumpInstruction"/> class.
        /// </summary>
        /// <param name="opName">The operation name.</param>
        /// <param name="clump">The clump.</param>
        public ClumpInstruction(string opName, ClumpBuilder clump) : base(opName)
        {
            Clump = clump;
        }

        /// <summary>Gets the clump.</summary>
        public ClumpBuilder Clump { get; private set; }

        /// <inheritdoc/>
        public override object[] GetArgs()
        {
            return new object[] { Clump };
        }

        /// <inheritdoc/>
        public override Instruction Clone(Dictionary<object, object> map)
        {
            return new ClumpInstruction(OpName, Map(map, Clump));
        }
    }

    /// <summary>A call of a subVI with its arguments.</summary>
    public class CallInstruction : Instruction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CallInstruction"/> class.
        /// </summary>
        /// <param name="vi">The VI called.</param>
        /// <param name="arguments">The arguments.</param>
        /// <param name="reentrantIndex">Which caller of a reentrant VI this is (0 calls the VI itself).</param>
        public CallInstruction(ViBuilder vi, List<Parameter> arguments, int reentrantIndex) : base("Call")
        {
            VI = vi;
            Arguments = arguments;
            ReentrantIndex = reentrantIndex;
        }

        /// <summary>Gets the VI called.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "VI", Justification = "TODO")]
        public ViBuilder VI { get; private set; }

        /// <summary>Gets the arguments.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<Parameter> Arguments { get; private set; }

        /// <summary>Gets which caller of a reentrant VI this is.</summary>
        public int ReentrantIndex { get; private set; }

        /// <summary>Points the call at another VI (a reentrant VI's copy for this caller).</summary>
        /// <param name="vi">The VI to call.</param>
        public void Update(ViBuilder vi)
        {
            VI = vi;
        }

        /// <inheritdoc/>
        public override object[] GetArgs()
        {
            return new object[] { VI };
        }

        /// <inheritdoc/>
        public override Instruction Clone(Dictionary<object, object> map)
        {
            var arguments = Arguments.Select(p => new Parameter(Map(map, p.DataBuilder), p.DBType, p.ConnectorIndex, p.IsInput, p.IsOutput)).ToList();
            return new CallInstruction(VI, arguments, ReentrantIndex);
        }
    }

    /// <summary>An operation with a 16-bit immediate value and one operand, such as a system call with its parameter cluster.</summary>
    public class ImmediateValueInstruction : Instruction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImmediateValueInstruction"/> class.
        /// </summary>
        /// <param name="opName">The operation name.</param>
        /// <param name="value">The immediate value.</param>
        /// <param name="arg1">The operand.</param>
        public ImmediateValueInstruction(string opName, ushort value, DataBuilder arg1) : base(opName)
        {
            Value = value;
            Arg1 = arg1;
        }

        /// <summary>Gets the immediate value.</summary>
        public ushort Value { get; private set; }

        /// <summary>Gets the operand.</summary>
        public DataBuilder Arg1 { get; private set; }

        /// <inheritdoc/>
        public override object[] GetArgs()
        {
            return new object[] { Value, Arg1 };
        }

        /// <inheritdoc/>
        public override Instruction Clone(Dictionary<object, object> map)
        {
            return new ImmediateValueInstruction(OpName, Value, Map(map, Arg1));
        }
    }
}
