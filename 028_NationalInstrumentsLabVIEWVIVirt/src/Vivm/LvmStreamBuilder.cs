/*
 * Turns a module of VIs, clumps, globals and locals into one byte array for the VIVM runtime.
 * GenerateBytes first removes duplicate clumps and numbers the clumps that remain. It then runs
 * passes until instruction addresses settle. Each pass builds a fresh VmbModuleBuilder, maps every
 * global and local to a primitive type, gives them storage offsets, and writes every clump's
 * instructions. WriteInstruction and WriteArgument read the type and offset state that the earlier
 * steps of the same pass filled in, so within a pass the type step must run before allocation and
 * code writing. A pass that finds an instruction moved, or a jump target not yet placed, sets the
 * shared flag that forces another pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Rxe;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Emit.Vivm;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm;
using NationalInstruments.SourceModel.DataTypes;
using ConditionCode = NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit.ConditionCode;


namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Vivm
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Lvm", Justification = "TODO")]
    public class LvmStreamBuilder
    {
        /// <summary>
        /// The module being compiled. Its clump dictionaries are replaced by deduplicated copies,
        /// its Globals list is sorted in place, and instruction addresses and data offsets are
        /// written back into its builders.
        /// </summary>
        ModuleBuilder _module;
        /// <summary>
        /// Opcodes for names whose opcode does not depend on operand type. Only the And, Or and Xor
        /// cases in WriteInstruction read this table; the other names in it are hard-coded there.
        /// </summary>
        private static Dictionary<string, OpCode> _opCodeMap;
        /// <summary>
        /// Selects a per-type opcode table by the primitive type of an operand. A primitive with no
        /// entry, such as UInt8 or UInt32, makes the lookup throw KeyNotFoundException.
        /// </summary>
        private static Dictionary<TypePrim, Dictionary<string, OpCode>> _typeToMapMap;
        /// <summary>
        /// Per-type opcode tables. Compare, CompareAndJump and TestAndJump share one compare opcode
        /// per type, because the condition argument written after the opcode tells them apart.
        /// </summary>
        private static Dictionary<string, OpCode> _int8OpCodeMap;
        private static Dictionary<string, OpCode> _int16OpCodeMap;
        private static Dictionary<string, OpCode> _int32OpCodeMap;
        private static Dictionary<string, OpCode> _float32OpCodeMap;
        private static Dictionary<string, OpCode> _float64OpCodeMap;
        private static Dictionary<string, OpCode> _objectOpCodeMap;
        /// <summary>
        /// Translates the compiler's condition codes one-to-one into the runtime's codes for the
        /// six comparisons. A code outside these six throws KeyNotFoundException when looked up.
        /// </summary>
        private static Dictionary<ConditionCode, NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm.ConditionCode> _conditionCodeMap;
        /// <summary>
        /// Holds the VmbArg returned by DefineGlobal for each allocated global and local. It is
        /// rebuilt on every pass.
        /// </summary>
        private Dictionary<DataBuilder, object> _dataBuilderOffsetMap;
        /// <summary>
        /// Gives the VmbTypeBuilder of every global and local. WriteTypeSections fills it,
        /// AllocateStorage uses it to define storage, and WriteInstruction uses it to choose typed
        /// opcodes.
        /// </summary>
        private Dictionary<DataBuilder, VmbTypeBuilder> _dataBuilderTypeStreamMap;
        /// <summary>
        /// Set during a pass when a stored instruction address changes or a label's target has no
        /// address yet. GenerateBytes keeps looping while it is true.
        /// </summary>
        private bool _uncertainOfSomeInstructionSizes;

        /// <summary>
        /// Builds all the lookup tables once. Dictionary.Add throws on a repeated key, so each name
        /// may appear only once per table.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static LvmStreamBuilder()
        {
            _opCodeMap = new Dictionary<string, OpCode>();
            _opCodeMap.Add("CodeEnd", OpCode.opDone);
            _opCodeMap.Add("ObjectTrigger", OpCode.opTrigger);
            _opCodeMap.Add("ObjectWait", OpCode.opWaitFor);
            _opCodeMap.Add("Jump", OpCode.opBranch);
            _opCodeMap.Add("Call", OpCode.opCall);
            _opCodeMap.Add("Return", OpCode.opDone);
            _opCodeMap.Add("And", OpCode.opAnd);
            _opCodeMap.Add("Or", OpCode.opOr);
            _opCodeMap.Add("Xor", OpCode.opXor);

            // The integer tables have Modulo but no math functions, so AbsoluteValue or Sine on an
            // integer operand fails the lookup.
            _int8OpCodeMap = new Dictionary<string, OpCode>();
            _int8OpCodeMap.Add("Move", OpCode.opMoveInt8);
            _int8OpCodeMap.Add("Add", OpCode.opAddInt8);
            _int8OpCodeMap.Add("Multiply", OpCode.opMulInt8);
            _int8OpCodeMap.Add("Subtract", OpCode.opSubInt8);
            _int8OpCodeMap.Add("Divide", OpCode.opDivInt8);
            _int8OpCodeMap.Add("Modulo", OpCode.opModInt8);
            _int8OpCodeMap.Add("Compare", OpCode.opCompareInt8);
            _int8OpCodeMap.Add("CompareAndJump", OpCode.opCompareInt8);
            _int8OpCodeMap.Add("TestAndJump", OpCode.opCompareInt8);

            _int16OpCodeMap = new Dictionary<string, OpCode>();
            _int16OpCodeMap.Add("Move", OpCode.opMoveInt16);
            _int16OpCodeMap.Add("Add", OpCode.opAddInt16);
            _int16OpCodeMap.Add("Multiply", OpCode.opMulInt16);
            _int16OpCodeMap.Add("Subtract", OpCode.opSubInt16);
            _int16OpCodeMap.Add("Divide", OpCode.opDivInt16);
            _int16OpCodeMap.Add("Modulo", OpCode.opModInt16);
            _int16OpCodeMap.Add("Compare", OpCode.opCompareInt16);
            _int16OpCodeMap.Add("CompareAndJump", OpCode.opCompareInt16);
            _int16OpCodeMap.Add("TestAndJump", OpCode.opCompareInt16);

            _int32OpCodeMap = new Dictionary<string, OpCode>();
            _int32OpCodeMap.Add("Move", OpCode.opMoveInt32);
            _int32OpCodeMap.Add("Add", OpCode.opAddInt32);
            _int32OpCodeMap.Add("Multiply", OpCode.opMulInt32);
            _int32OpCodeMap.Add("Subtract", OpCode.opSubInt32);
            _int32OpCodeMap.Add("Divide", OpCode.opDivInt32);
            _int32OpCodeMap.Add("Modulo", OpCode.opModInt32);
            _int32OpCodeMap.Add("Compare", OpCode.opCompareInt32);
            _int32OpCodeMap.Add("CompareAndJump", OpCode.opCompareInt32);
            _int32OpCodeMap.Add("TestAndJump", OpCode.opCompareInt32);

            // The float tables add AbsoluteValue and the trigonometric functions but have no
            // Modulo entry.
            _float32OpCodeMap = new Dictionary<string, OpCode>();
            _float32OpCodeMap.Add("Move", OpCode.opMoveFloat32);
            _float32OpCodeMap.Add("Add", OpCode.opAddFloat32);
            _float32OpCodeMap.Add("Multiply", OpCode.opMulFloat32);
            _float32OpCodeMap.Add("Subtract", OpCode.opSubFloat32);
            _float32OpCodeMap.Add("Divide", OpCode.opDivFloat32);
            _float32OpCodeMap.Add("AbsoluteValue", OpCode.opAbsFloat32);
            _float32OpCodeMap.Add("Sine", OpCode.opSineFloat32);
            _float32OpCodeMap.Add("Cosine", OpCode.opCosineFloat32);
            _float32OpCodeMap.Add("Tangent", OpCode.opTanFloat32);
            _float32OpCodeMap.Add("InverseSine", OpCode.opArcSineFloat32);
            _float32OpCodeMap.Add("InverseCosine", OpCode.opArcCosineFloat32);
            _float32OpCodeMap.Add("InverseTangent", OpCode.opArcTanFloat32);
            _float32OpCodeMap.Add("Compare", OpCode.opCompareFloat32);
            _float32OpCodeMap.Add("CompareAndJump", OpCode.opCompareFloat32);
            _float32OpCodeMap.Add("TestAndJump", OpCode.opCompareFloat32);

            _float64OpCodeMap = new Dictionary<string, OpCode>();
            _float64OpCodeMap.Add("Move", OpCode.opMoveFloat64);
            _float64OpCodeMap.Add("Add", OpCode.opAddFloat64);
            _float64OpCodeMap.Add("Multiply", OpCode.opMulFloat64);
            _float64OpCodeMap.Add("Subtract", OpCode.opSubFloat64);
            _float64OpCodeMap.Add("Divide", OpCode.opDivFloat64);
            _float64OpCodeMap.Add("AbsoluteValue", OpCode.opAbsFloat64);
            _float64OpCodeMap.Add("Sine", OpCode.opSineFloat64);
            _float64OpCodeMap.Add("Cosine", OpCode.opCosineFloat64);
            _float64OpCodeMap.Add("Tangent", OpCode.opTanFloat64);
            _float64OpCodeMap.Add("InverseSine", OpCode.opArcSineFloat64);
            _float64OpCodeMap.Add("InverseCosine", OpCode.opArcCosineFloat64);
            _float64OpCodeMap.Add("InverseTangent", OpCode.opArcTanFloat64);
            _float64OpCodeMap.Add("Compare", OpCode.opCompareFloat64);
            _float64OpCodeMap.Add("CompareAndJump", OpCode.opCompareFloat64);
            _float64OpCodeMap.Add("TestAndJump", OpCode.opCompareFloat64);

            _objectOpCodeMap = new Dictionary<string, OpCode>();
            _objectOpCodeMap.Add("Move", OpCode.opMoveObject);

            // Boolean uses the one-byte integer opcodes; the object type supports only Move.
            _typeToMapMap = new Dictionary<TypePrim, Dictionary<string, OpCode>>();
            _typeToMapMap.Add(TypePrim.Int8, _int8OpCodeMap);
            _typeToMapMap.Add(TypePrim.Int16, _int16OpCodeMap);
            _typeToMapMap.Add(TypePrim.Int32, _int32OpCodeMap);
            _typeToMapMap.Add(TypePrim.Float32, _float32OpCodeMap);
            _typeToMapMap.Add(TypePrim.Float64, _float64OpCodeMap);
            _typeToMapMap.Add(TypePrim.Object, _objectOpCodeMap);

            _conditionCodeMap = new Dictionary<ConditionCode, NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm.ConditionCode>();
            _conditionCodeMap.Add(NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit.ConditionCode.EqualTo, NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm.ConditionCode.EqualTo);
            _conditionCodeMap.Add(NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit.ConditionCode.NotEqualTo, NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm.ConditionCode.NotEqualTo);
            _conditionCodeMap.Add(NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit.ConditionCode.LessThan, NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm.ConditionCode.LessThan);
            _conditionCodeMap.Add(NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit.ConditionCode.GreaterThan, NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm.ConditionCode.GreaterThan);
            _conditionCodeMap.Add(NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit.ConditionCode.LessThanOrEqualTo, NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm.ConditionCode.LessThanOrEqualTo);
            _conditionCodeMap.Add(NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit.ConditionCode.GreaterThanOrEqualTo, NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm.ConditionCode.GreaterThanOrEqualTo);
        }

        /// <summary>
        /// Only stores the module. All work happens in GenerateBytes.
        /// </summary>
        public LvmStreamBuilder(ModuleBuilder module)
        {
            _module = module;
        }

        /// <summary>
        /// Produces the final bytes by repeating full passes over the module until no instruction
        /// address moved. The bytes of the last pass are returned.
        /// </summary>
        public byte[] GenerateBytes()
        {
            // Deduplicates first, so that each distinct clump gets a single index and is written
            // once.
            RemoveDuplicatesFromClumpDictionary();
            // Starting as true makes the loop run at least once, so moduleStream is not null at
            // the return.
            _uncertainOfSomeInstructionSizes = true;
            _dataBuilderOffsetMap = new Dictionary<DataBuilder, object>();
            _dataBuilderTypeStreamMap = new Dictionary<DataBuilder, VmbTypeBuilder>();
            VmbModuleBuilder moduleStream = null;
            // Clump indexes depend only on clump order, not on code layout, so they are assigned
            // once outside the loop.
            AllocateClumpIndexes();
            while (_uncertainOfSomeInstructionSizes)
            {
                // Cleared before each pass. Only a shift or an unplaced label seen during this
                // pass sets it again.
                _uncertainOfSomeInstructionSizes = false;
                // Both maps are cleared because their Add calls would throw on keys left over from
                // the previous pass.
                _dataBuilderOffsetMap.Clear();
                _dataBuilderTypeStreamMap.Clear();
                // A fresh stream per pass discards the bytes written with stale addresses.
                moduleStream = new VmbModuleBuilder();
                // The order is required: the type map must exist before AllocateStorage and
                // WriteCodeSections look builders up in it.
                WriteTypeSections(moduleStream);
                AllocateStorage(moduleStream);
                WriteCodeSections(moduleStream);
            }
            // Returns the bytes of the final pass, in which every label was written with a settled
            // address.
            return moduleStream.ToArray();
        }

        /// <summary>
        /// Rebuilds each VI's clump dictionary with one entry per distinct ClumpBuilder, keeping
        /// the first key that maps to it. For example, {1:A, 2:B, 3:A} becomes {1:A, 2:B}.
        /// </summary>
        public void RemoveDuplicatesFromClumpDictionary()
        {
            Dictionary<int, ClumpBuilder> clumps;
            foreach (ViBuilder vi in _module.ViBuilders.Values)
            {
                clumps = vi.Clumps.GroupBy(pair => pair.Value).Select(group => group.First()).ToDictionary(pair => pair.Key, pair => pair.Value);
                vi.Clumps = clumps;
            }
        }

        /// <summary>
        /// Numbers clumps from 1 upward in enumeration order, continuing across VIs. A VI with two
        /// clumps followed by one with three yields 1, 2, 3, 4, 5. WriteArgument emits these
        /// numbers for ClumpBuilder arguments.
        /// </summary>
        public void AllocateClumpIndexes()
        {
            int index = 1;
            foreach (ViBuilder vi in _module.ViBuilders.Values)
            {
                foreach (ClumpBuilder clump in vi.Clumps.Values)
                {
                    clump.Index = index;
                    // The root clump of a reentrant VI stops compilation with
                    // NotImplementedException, after its index was already set.
                    if (clump == vi.RootClump && vi.IsReentrant)
                    {
                        throw new NotImplementedException("Reentreant sub VIs not done");
                    }
                    index++;
                }
            }
        }
        /// <summary>
        /// Gives storage to every global with a null Value and to every local, in the comparer's
        /// order for globals. Each builder's target offset is set to the integer value of the
        /// argument that DefineGlobal returns. It requires the type map from WriteTypeSections of
        /// the same pass.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "vmbs", Justification = "TODO")]
        public void AllocateStorage(VmbModuleBuilder vmbs)
        {
            // Sorts the module's Globals list in place on every pass, so allocation order follows
            // the comparer rather than insertion order.
            _module.Globals.Sort(DataBuilderExtensions.RXEDataBuilderComparer());
            foreach (DataBuilder globalBuilder in _module.Globals)
            {
                // Globals with a non-null Value get no storage here; WriteArgument writes
                // constants inline instead.
                if (globalBuilder.Value == null)
                {
                    VmbArg typeVmbArg = vmbs.DefineGlobal(_dataBuilderTypeStreamMap[globalBuilder]);
                    globalBuilder.SetTargetOffset(typeVmbArg.IntegerValue, 0);
                    _dataBuilderOffsetMap.Add(globalBuilder, typeVmbArg);
                }
            }
            foreach (ViBuilder viBuilder in _module.ViBuilders.Values)
            {
                // Locals are allocated with DefineGlobal too, so WriteArgument emits them as
                // GlobalOffset arguments, just like globals.
                foreach(DataBuilder localBuilder in viBuilder.Locals)
                {
                    VmbArg typeVmbArg = vmbs.DefineGlobal(_dataBuilderTypeStreamMap[localBuilder]);
                    localBuilder.SetTargetOffset(typeVmbArg.IntegerValue, 0);
                    _dataBuilderOffsetMap.Add(localBuilder, typeVmbArg);
                }
            }
        }

        /// <summary>
        /// Maps every global, including those with values, and every local to its VmbTypeBuilder.
        /// An operand whose type picks an opcode in WriteInstruction must be registered here as a
        /// global or a local, or that lookup throws KeyNotFoundException. A builder listed both as
        /// a global and as a local makes Add throw.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "vmbs", Justification = "TODO")]
        private void WriteTypeSections(VmbModuleBuilder vmbs)
        {
            foreach (DataBuilder globalBuilder in _module.Globals)
            {
                _dataBuilderTypeStreamMap.Add(globalBuilder, ConvertBuilderTypeToTypeStream(globalBuilder.BuilderType));
            }
            foreach (ViBuilder viBuilder in _module.ViBuilders.Values)
            {
                foreach (DataBuilder localBuilder in viBuilder.Locals)
                {
                    _dataBuilderTypeStreamMap.Add(localBuilder, ConvertBuilderTypeToTypeStream(localBuilder.BuilderType));
                }
            }
        }

        /// <summary>
        /// Returns a new VmbTypeBuilder on each call, so callers compare the resulting Type
        /// primitives rather than the instances.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        public VmbTypeBuilder ConvertBuilderTypeToTypeStream(IDataType builderType)
        {
            // SByte and Boolean both map to the Int8 primitive, and UInt16 maps to Int16. Byte
            // and UInt32 get primitives that have no entry in _typeToMapMap, so any opcode lookup
            // on them throws KeyNotFoundException. Every other type code throws
            // NotSupportedException.
            switch (builderType.TypeCode)
            {
                case TypeCode.SByte:
                    return new VmbTypeBuilder(TypePrim.Int8);
                case TypeCode.Boolean:
                    return new VmbTypeBuilder(TypePrim.Int8);
                case TypeCode.Byte:
                    return new VmbTypeBuilder(TypePrim.UInt8);
                case TypeCode.UInt16:
                    return new VmbTypeBuilder(TypePrim.Int16);
                case TypeCode.Int16:
                    return new VmbTypeBuilder(TypePrim.Int16);
                case TypeCode.Int32:
                    return new VmbTypeBuilder(TypePrim.Int32);
                case TypeCode.UInt32:
                    return new VmbTypeBuilder(TypePrim.UInt32);
                case TypeCode.Single:
                    return new VmbTypeBuilder(TypePrim.Float32);
                case TypeCode.Double:
                    return new VmbTypeBuilder(TypePrim.Float64);
                case TypeCode.Object:
                    return new VmbTypeBuilder(TypePrim.Object);
                default:
                    throw new NotSupportedException("Invalid type code");
            }
        }

        /// <summary>
        /// Writes each VI's clumps in dictionary order. The first clump is written into the VI
        /// stream itself, and each later clump becomes a sub-clump of that VI. Before each
        /// instruction is written, its start position is recorded so that labels can resolve to it.
        /// </summary>
        void WriteCodeSections(VmbModuleBuilder vmbs)
        {
            VmbClumpBuilder clumpStream;
            VmbVIBuilder viStream;
            foreach (ViBuilder viBuilder in _module.ViBuilders.Values)
            {
                // Both are reset per VI, so the first clump of every VI opens a new VI stream.
                clumpStream = null;
                viStream = null;
                foreach (KeyValuePair<int, ClumpBuilder> clumpBuilderPair in viBuilder.Clumps)
                {
                    if (viStream == null)
                    {
                        // A sub-VI is defined with void input and output types, and a top-level VI
                        // with a void type only.
                        if (viBuilder.IsSubVI)
                        {
                            viStream = vmbs.DefineVI(vmbs.VoidType, vmbs.VoidType);
                        }
                        else
                        {
                            viStream = vmbs.DefineTopVI(vmbs.VoidType);
                        }
                        clumpStream = viStream;
                    }
                    else
                    {
                        // A later clump is defined with its FireCount, cast to int, as a sub-clump
                        // of the current VI.
                        clumpStream = vmbs.DefineSubClump((int)clumpBuilderPair.Value.FireCount, viStream);
                    }
                    foreach (Instruction instruction in clumpBuilderPair.Value.CodeGenerator.Instructions)
                    {
                        // A negative address means the instruction has never been placed, which is
                        // the case in the first pass. It is set without forcing a new pass.
                        if (instruction.TargetAddress < 0)
                        {
                            instruction.TargetAddress = clumpStream.Position;
                        }
                        else if (instruction.TargetAddress != clumpStream.Position)
                        {
                            _uncertainOfSomeInstructionSizes = true;
                            instruction.TargetAddress = clumpStream.Position;
                        }
                        // Written after the address is stored, so Position here is the
                        // instruction's first byte and a jump to this same instruction reads the
                        // current value.
                        WriteInstruction(clumpStream, instruction);
                    }
                }
            }
        }

        /// <summary>
        /// Picks the runtime opcode for the instruction's OpName, often by the primitive type of
        /// one operand, and writes the arguments in the order the runtime reads them. For binary
        /// operations the result in args[0] goes last: an Add with args [r, a, b] and an Int32 a
        /// writes opAddInt32, a, b, r.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        public void WriteInstruction(VmbClumpBuilder clumpStream, Instruction instruction)
        {
            object[] args = instruction.GetArgs();
            switch (instruction.OpName)
            {
                case "And":
                case "Or":
                case "Xor":
                    // Operands args[1] and args[2] are written first, then the result args[0].
                    clumpStream.WriteOpCode(_opCodeMap[instruction.OpName]);
                    WriteArgument(clumpStream, args[1]);
                    WriteArgument(clumpStream, args[2]);
                    WriteArgument(clumpStream, args[0]);
                    break;
                case "Not":
                    // Not is written as Xor with the constant 1. A Boolean stored as 1 becomes 0
                    // and a stored 0 becomes 1, matching the 1 and 0 that WriteArgument writes for
                    // Boolean constants.
                    clumpStream.WriteOpCode(OpCode.opXor);
                    clumpStream.WriteConstArgBytes(1);
                    WriteArgument(clumpStream, args[1]);
                    WriteArgument(clumpStream, args[0]);
                    break;
                case "WaitMilliseconds":
                    clumpStream.WriteOpCode(OpCode.opSleep);
                    WriteArgument(clumpStream, args[0]);
                    break;
                case "ObjectTrigger":
                    clumpStream.WriteOpCode(OpCode.opTrigger);
                    WriteArgument(clumpStream, args[0]);
                    break;
                case "ObjectWait":
                    clumpStream.WriteOpCode(OpCode.opWaitFor);
                    WriteArgument(clumpStream, args[0]);
                    break;
                case "Jump":
                    clumpStream.WriteOpCode(OpCode.opBranch);
                    WriteArgument(clumpStream, args[0]);
                    break;
                case "TestAndJump":
                    // The opcode is chosen by the operand type in args[2]. EqualTo becomes the
                    // branch-if-equal condition (EqualTo with BranchIfTrueFlag), and any other code branches if unequal.
                    Dictionary<string, OpCode> jumpMap = _typeToMapMap[_dataBuilderTypeStreamMap[(DataBuilder)args[2]].Type];
                    NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm.ConditionCode conditionCode;
                    if ((ConditionCode)args[0] == NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit.ConditionCode.EqualTo)
                    {
                        conditionCode = NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm.ConditionCode.EqualTo | NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm.ConditionCode.BranchIfTrueFlag;
                    }
                    else
                    {
                        conditionCode = NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm.ConditionCode.EqualTo;
                    }
                    // Writes the typed compare opcode, the condition, the tested value args[2],
                    // the constant 0 and the target args[1], so args[2] is compared against 0.
                    // With EqualTo and an Int16 args[2], the output is opCompareInt16,
                    // EqualTo|BranchIfTrueFlag, args[2], 0, args[1].
                    clumpStream.WriteOpCode(jumpMap[instruction.OpName]);
                    clumpStream.WriteArg(conditionCode);
                    WriteArgument(clumpStream, args[2]);
                    clumpStream.WriteConstArgBytes(0);
                    WriteArgument(clumpStream, args[1]);
                    break;
                case "Compare":
                case "CompareAndJump":
                    // The condition is translated through _conditionCodeMap, so an unmapped code
                    // throws here before anything is written.
                    NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm.ConditionCode compareCode = _conditionCodeMap[(ConditionCode)args[0]];
                    if (instruction.OpName == "CompareAndJump")
                    {
                        // BranchIfTrueFlag is OR-ed onto the condition, so one opcode serves both plain
                        // compares and compares that branch.
                        compareCode = compareCode | NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm.ConditionCode.BranchIfTrueFlag;
                    }
                    // Only the type of the first operand, args[2], picks the opcode; the type of
                    // args[3] is not checked. The arguments are written as the condition, args[2],
                    // args[3], then args[1] last.
                    Dictionary<string, OpCode> compareMap = _typeToMapMap[_dataBuilderTypeStreamMap[(DataBuilder)args[2]].Type];
                    clumpStream.WriteOpCode(compareMap[instruction.OpName]);
                    clumpStream.WriteArg(compareCode);
                    WriteArgument(clumpStream, args[2]);
                    WriteArgument(clumpStream, args[3]);
                    WriteArgument(clumpStream, args[1]);
                    break;
                case "Add":
                case "Subtract":
                case "Multiply":
                case "Divide":
                case "Modulo":
                    // The type of the first operand args[1] picks the table. Modulo on a Float32
                    // or Float64 operand, and any of these operations on an Object operand, throws
                    // KeyNotFoundException.
                    Dictionary<string, OpCode> arithMap = _typeToMapMap[_dataBuilderTypeStreamMap[(DataBuilder)args[1]].Type];
                    clumpStream.WriteOpCode(arithMap[instruction.OpName]);
                    WriteArgument(clumpStream, args[1]);
                    WriteArgument(clumpStream, args[2]);
                    WriteArgument(clumpStream, args[0]);
                    break;
                case "Move":
                    VmbTypeBuilder destTypeStream = _dataBuilderTypeStreamMap[(DataBuilder)args[1]];
                    VmbTypeBuilder sourceTypeStream = _dataBuilderTypeStreamMap[(DataBuilder)args[0]];
                    OpCode conversionMove;
                    // Different primitives produce a conversion move chosen by args[0]'s type,
                    // followed by args[1]'s primitive as a constant. For example, an Int16 args[0]
                    // and a Float64 args[1] write opConverToInt16, (int)TypePrim.Float64, args[1],
                    // args[0].
                    if (destTypeStream.Type != sourceTypeStream.Type)
                    {
                        switch (sourceTypeStream.Type)
                        {
                            case TypePrim.Int8:
                                conversionMove = OpCode.opConverToInt8;
                                break;
                            case TypePrim.Int16:
                                conversionMove = OpCode.opConverToInt16;
                                break;
                            case TypePrim.Int32:
                                conversionMove = OpCode.opConverToInt32;
                                break;
                            case TypePrim.Float32:
                                conversionMove = OpCode.opConverToFloat32;
                                break;
                            case TypePrim.Float64:
                                conversionMove = OpCode.opConverToFloat64;
                                break;
                            case TypePrim.Object:
                                conversionMove = OpCode.opConverToObject;
                                break;
                            // UInt8 and UInt32, the primitives produced for Byte and UInt32, have
                            // no conversion opcode here and throw.
                            default:
                                throw new InvalidOperationException("Invalid conversation opCode");
                        }
                        clumpStream.WriteOpCode(conversionMove);
                        clumpStream.WriteConstArgBytes((int)destTypeStream.Type);
                        WriteArgument(clumpStream, args[1]);
                        WriteArgument(clumpStream, args[0]);
                    }
                    else
                    {
                        // Equal primitives use the plain typed move from the table, for example
                        // opMoveObject for two Object operands.
                        Dictionary<string, OpCode> moveMap = _typeToMapMap[_dataBuilderTypeStreamMap[(DataBuilder)args[1]].Type];
                        clumpStream.WriteOpCode(moveMap[instruction.OpName]);
                        WriteArgument(clumpStream, args[1]);
                        WriteArgument(clumpStream, args[0]);
                    }
                    break;
                case "AbsoluteValue":
                case "Sine":
                case "Cosine":
                case "Tangent":
                case "InverseSine":
                case "InverseCosine":
                case "InverseTangent":
                case "Sqrt":
                    // The type of args[1] picks the table. Only the float tables have these names,
                    // so an integer or Object operand fails the lookup.
                    Dictionary<string, OpCode> mathMap = _typeToMapMap[_dataBuilderTypeStreamMap[(DataBuilder)args[1]].Type];
                    clumpStream.WriteOpCode(mathMap[instruction.OpName]);
                    WriteArgument(clumpStream, args[1]);
                    WriteArgument(clumpStream, args[0]);
                    break;
                // CodeEnd and Return both end the clump with opDone.
                case "CodeEnd":
                    clumpStream.WriteOpCode(OpCode.opDone);
                    break;
                case "Return":
                    clumpStream.WriteOpCode(OpCode.opDone);
                    break;
                // DigitalOut, PenColor, DrawCircle and LineTo write their arguments in the same
                // order as args.
                case "DigitalOut":
                    clumpStream.WriteOpCode(OpCode.opDigitalOutput);
                    WriteArgument(clumpStream, args[0]);
                    WriteArgument(clumpStream, args[1]);
                    break;
                case "Clear":
                    clumpStream.WriteOpCode(OpCode.opClear);
                    WriteArgument(clumpStream, args[0]);
                    break;
                case "PenColor":
                    clumpStream.WriteOpCode(OpCode.opPenColor);
                    WriteArgument(clumpStream, args[0]);
                    WriteArgument(clumpStream, args[1]);
                    break;
                case "DrawCircle":
                    clumpStream.WriteOpCode(OpCode.opDrawCircle);
                    WriteArgument(clumpStream, args[0]);
                    WriteArgument(clumpStream, args[1]);
                    WriteArgument(clumpStream, args[2]);
                    WriteArgument(clumpStream, args[3]);
                    break;
                case "LineTo":
                    clumpStream.WriteOpCode(OpCode.opLineTo);
                    WriteArgument(clumpStream, args[0]);
                    WriteArgument(clumpStream, args[1]);
                    WriteArgument(clumpStream, args[2]);
                    break;
                // ArrayBuild, ArrayConcatenate, ArrayReplaceSubset and ArrayResize write only
                // their opcode, with no arguments.
                case "ArrayBuild":
                    clumpStream.WriteOpCode(OpCode.opArrayBuild);
                    break;
                case "ArrayConcatenate":
                    clumpStream.WriteOpCode(OpCode.opArrayConcatenate);
                    break;
                case "ArrayIndex":
                    clumpStream.WriteOpCode(OpCode.opArrayIndex);
                    // ArrayIndex writes args[1] and args[2] first, then args[0].
                    WriteArgument(clumpStream, args[1]);
                    WriteArgument(clumpStream, args[2]);
                    WriteArgument(clumpStream, args[0]);
                    break;
                case "ArrayReplaceSubset":
                    clumpStream.WriteOpCode(OpCode.opArrayReplaceSubset);
                    break;
                case "ArrayResize":
                    clumpStream.WriteOpCode(OpCode.opArrayResize);
                    break;
                case "ArraySize":
                    clumpStream.WriteOpCode(OpCode.opArraySize);
                    WriteArgument(clumpStream, args[1]);
                    WriteArgument(clumpStream, args[0]);
                    break;
                // Any OpName not listed above stops code generation with
                // InvalidOperationException.
                default:
                    throw new InvalidOperationException("Invalid OpName");
            }
        }

        /// <summary>
        /// Writes the address of the label's target instruction as recorded by WriteCodeSections. A
        /// backward target already has this pass's address. A forward target holds the previous
        /// pass's address, or a negative value in the first pass.
        /// </summary>
        public void WriteLabelArgument(VmbClumpBuilder clumpStream, Label label)
        {
            int targetAddress = label.TargetInstruction.TargetAddress;
            // With no address yet, the current position is written as a placeholder, and the flag
            // guarantees another pass that overwrites it with the real address.
            if (targetAddress < 0)
            {
                _uncertainOfSomeInstructionSizes = true;
                targetAddress = clumpStream.Position;
            }
            clumpStream.WriteConstArgBytes(targetAddress);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public void WriteArgument(VmbClumpBuilder clumpStream, object arg)
        {
            if (arg is DataBuilder)
            {
                DataBuilder dataBuilderArg = arg as DataBuilder;
                // A constant's boxed Value must be exactly the CLR type named by its TypeCode, or
                // the unboxing cast throws InvalidCastException. 64-bit values are cut to their
                // low 32 bits by the unchecked cast; for example, the long 4294967297 is written
                // as 1.
                if (dataBuilderArg.StorageClass == StorageClass.Constant)
                {
                    switch (dataBuilderArg.BuilderType.TypeCode)
                    {
                        case TypeCode.SByte:
                            clumpStream.WriteConstArgBytes((int)(sbyte)dataBuilderArg.Value);
                            break;
                        case TypeCode.Int16:
                            clumpStream.WriteConstArgBytes((int)(short)dataBuilderArg.Value);
                            break;
                        case TypeCode.Int32:
                            clumpStream.WriteConstArgBytes((int)dataBuilderArg.Value);
                            break;
                        case TypeCode.Int64:
                            clumpStream.WriteConstArgBytes((int)(long)dataBuilderArg.Value);
                            break;
                        case TypeCode.Byte:
                            clumpStream.WriteConstArgBytes((uint)(byte)dataBuilderArg.Value);
                            break;
                        case TypeCode.UInt16:
                            clumpStream.WriteConstArgBytes((uint)(ushort)dataBuilderArg.Value);
                            break;
                        case TypeCode.UInt32:
                            clumpStream.WriteConstArgBytes((uint)dataBuilderArg.Value);
                            break;
                        case TypeCode.UInt64:
                            clumpStream.WriteConstArgBytes((uint)(ulong)dataBuilderArg.Value);
                            break;
                        case TypeCode.Single:
                            clumpStream.WriteConstArgBytes((float)dataBuilderArg.Value);
                            break;
                        case TypeCode.Double:
                            clumpStream.WriteConstArgBytes((double)dataBuilderArg.Value);
                            break;
                        case TypeCode.Boolean:
                            // A true constant is written as 1 and a false one as 0.
                            clumpStream.WriteConstArgBytes(((bool)dataBuilderArg.Value) ? 1 : 0);
                            break;
                        default:
                            // Constants of any other type code, such as Char or String, are
                            // reported through LogicException.ThrowLogicException.
                            LogicException.ThrowLogicException("Unrecognized argument type");
                            break;
                    }
                }
                else
                {
                    // Non-constant builders, whether global or local, are written as a
                    // GlobalOffset argument holding the TargetOffset that AllocateStorage assigned
                    // in this pass.
                    if (_module.Globals.Contains(dataBuilderArg))
                    {
                       clumpStream.WriteArg(new VmbArg((long)(arg as DataBuilder).TargetOffset,ArgType.GlobalOffset));
                    }
                    else
                    {
                        clumpStream.WriteArg(new VmbArg((long)(arg as DataBuilder).TargetOffset, ArgType.GlobalOffset));
                    }
                }
            }
            else if (arg is ViBuilder)
            {
                // A ViBuilder argument is written as the constant 0, whichever VI it names.
                clumpStream.WriteConstArgBytes(0);
            }
            else if (arg is ClumpBuilder)
            {
                // Writes the clump number from AllocateClumpIndexes, which starts at 1.
                clumpStream.WriteConstArgBytes((arg as ClumpBuilder).Index);
            }
            else if (arg is Label)
            {
                WriteLabelArgument(clumpStream, (Label)arg);
            }
            else if (arg is int)
            {
                // A plain number, such as the 1 that a Not is Xor-ed with, is written inline.
                clumpStream.WriteConstArgBytes((int)arg);
            }
            else 
            {
                // Any other argument type is reported through LogicException.ThrowLogicException.
                LogicException.ThrowLogicException("Unrecognized argument type");
            }
        }
    }
}
