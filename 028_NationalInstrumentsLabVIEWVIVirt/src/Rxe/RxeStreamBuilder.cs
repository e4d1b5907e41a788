using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Rxe
{
    /// <summary>
    /// Converts a <see cref="ModuleBuilder"/> into a <see cref="byte"/> array which is the reprsentation
    /// of a W RXE program.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Rxe", Justification = "TODO")]
    public class RxeStreamBuilder
    {
        private Dictionary<DataBuilder, UInt16> _dsTocs;
        private Dictionary<ViBuilder, List<Parameter>> _viToDefaultParameterMap;
        private ModuleBuilder _module;
        private UInt16 _dynamicStart;
        private static Dictionary<string, RxeOpCode> _opCodeMap;
        private static Dictionary<ConditionCode, RxeConditionCode> _conditionCodeMap;

        /// <summary>
        /// Initializes the <see cref="RxeStreamBuilder"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static RxeStreamBuilder()
        {
            // Used to convert the ConditionCodes enum from our generic ConditionalBranchInstruction to the 
            // RxeConditionCodes that are actually used in RXE programs.
            _conditionCodeMap = new Dictionary<ConditionCode, RxeConditionCode>();
            _conditionCodeMap.Add(ConditionCode.EqualTo, RxeConditionCode.EqualTo);
            _conditionCodeMap.Add(ConditionCode.GreaterThan, RxeConditionCode.GreaterThan);
            _conditionCodeMap.Add(ConditionCode.GreaterThanOrEqualTo, RxeConditionCode.GreaterThanOrEqualTo);
            _conditionCodeMap.Add(ConditionCode.LessThan, RxeConditionCode.LessThan);
            _conditionCodeMap.Add(ConditionCode.LessThanOrEqualTo, RxeConditionCode.LessThanOrEqualTo);
            _conditionCodeMap.Add(ConditionCode.NotEqualTo, RxeConditionCode.NotEqualTo);

            // Used to convert from our OpCode strings to the RxeOpCodes that are actually executed in RXE programs.
            _opCodeMap = new Dictionary<string, RxeOpCode>();
            _opCodeMap.Add("Move", RxeOpCode.Move);
            _opCodeMap.Add("Add", RxeOpCode.Add);
            _opCodeMap.Add("Multiply", RxeOpCode.Multiply);
            _opCodeMap.Add("Subtract", RxeOpCode.Subtract);
            _opCodeMap.Add("Divide", RxeOpCode.Divide);
            _opCodeMap.Add("Modulo", RxeOpCode.Modulo);
            _opCodeMap.Add("Sqrt", RxeOpCode.SquareRoot);
            _opCodeMap.Add("AbsoluteValue", RxeOpCode.Absolute);
            _opCodeMap.Add("And", RxeOpCode.And);
            _opCodeMap.Add("Not", RxeOpCode.Not);
            _opCodeMap.Add("Or", RxeOpCode.Or);
            _opCodeMap.Add("Xor", RxeOpCode.Xor);
            _opCodeMap.Add("ArrayIndex", RxeOpCode.Index);
            _opCodeMap.Add("ArrayBuild", RxeOpCode.ArrayBuild);
            _opCodeMap.Add("ArraySize", RxeOpCode.ArraySize);
            _opCodeMap.Add("ArrayReplaceSubset", RxeOpCode.Replace);
            _opCodeMap.Add("ArrayInit", RxeOpCode.ArrayInit);
            _opCodeMap.Add("ArraySubset", RxeOpCode.ArraySubset);
            _opCodeMap.Add("ToString", RxeOpCode.NumToString);
            _opCodeMap.Add("StringConcatenate", RxeOpCode.StringCat);
            _opCodeMap.Add("StringSubset", RxeOpCode.StringSubset);
            _opCodeMap.Add("StringToByteArray", RxeOpCode.StringToByteArray);
            _opCodeMap.Add("StringToNum", RxeOpCode.StringToNum);
            _opCodeMap.Add("Compare", RxeOpCode.Compare);
            _opCodeMap.Add("CompareAndJump", RxeOpCode.BranchCompare);
            _opCodeMap.Add("TestAndJump", RxeOpCode.BranchTest);
            _opCodeMap.Add("Jump", RxeOpCode.Jump);
            _opCodeMap.Add("Call", RxeOpCode.SubroutineCall);
            _opCodeMap.Add("Return", RxeOpCode.SubroutineReturn);
            _opCodeMap.Add("Wait", RxeOpCode.Wait);
            _opCodeMap.Add("WaitMilliseconds", RxeOpCode.Wait);
            _opCodeMap.Add("RxeSysCall", RxeOpCode.SystemCall);
            _opCodeMap.Add("CodeEnd", RxeOpCode.FinishClump);
            _opCodeMap.Add("RxeFinishClumpImmediate", RxeOpCode.FinishClumpImmediate);
            _opCodeMap.Add("RxeGetIn", RxeOpCode.GetIn);
            _opCodeMap.Add("RxeSetIn", RxeOpCode.SetIn);
            _opCodeMap.Add("RxeGetOut", RxeOpCode.GetOut);
            _opCodeMap.Add("RxeSetOut", RxeOpCode.SetOut);
            _opCodeMap.Add("RxeGetTick", RxeOpCode.GetTickCount);
            _opCodeMap.Add("RxeStopProgram", RxeOpCode.Stop);

        }

        /// <summary>
        /// Converts a w Module OpName string into an RxeOpCode value.
        /// </summary>
        /// <param name="opName">Name of the op.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Rxe", Justification = "TODO")]
        public static RxeOpCode ConvertToToRxeOpCode(string opName)
        {
            return _opCodeMap[opName];
        }

        /// <summary>
        /// Converts a Condition Code (used by W CreateCondition, and Compare) into an RxeConditionCode value.
        /// </summary>
        /// <param name="cc">The condition code.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Rxe", Justification = "TODO")]
        public static RxeConditionCode ConvertToRxeConditionCode(ConditionCode cc)
        {
            return _conditionCodeMap[cc];
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RxeStreamBuilder"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public RxeStreamBuilder(ModuleBuilder model)
        {
            _module = model;
        }

        /// <summary>
        /// Generates the bytes.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "TODO")]
        public byte[] GenerateBytes()
        {
            _dsTocs = new Dictionary<DataBuilder, UInt16>();
            _viToDefaultParameterMap = new Dictionary<ViBuilder, List<Parameter>>();
            // fix up the fact that we don't know which VIs will be reentrant until we have traversed the whole Module
            _TraverseForClones(_module.ViBuilders.Values.Where(vi => !vi.IsSubVI).Single());
            // fix up the fact that vi locals are not all in the globals list, and all globals should occur first;
            GlobalizeLocals();
            // Runs after GlobalizeLocals: DefineGlobal adds new globals for the defaults, and they
            // must be in the list before the sort and before any offset or table index is
            // assigned.
            PopulateDefaultParameterLists();

            // The sort fixes the order of the data table. Every size and offset computation below
            // walks _module.Globals in this order, so nothing may be added to Globals after this
            // line.
            _module.Globals.Sort(DataBuilderExtensions.RXEDataBuilderComparer());

            MemoryStream stream = new MemoryStream();
            MemoryStream dynamicDataStream = new MemoryStream();
            // The header is written before WriteDataSpace fills _dsTocs and assigns TargetOffsets,
            // so its sizes are recomputed independently from Globals and must match what
            // WriteDataSpace and WriteDynamicData later produce.
            WriteFileHeader(stream);
            UInt16 dataSpaceVarCount = 0;
            UInt16 nextOffset = 0;
            // Array indices start at 1 because WriteDynamicData writes one descriptor for the
            // dynamic data set itself first, followed by one per array.
            UInt16 arrayIndex = 1;
            WriteDataSpace(stream, dynamicDataStream, _module.Globals, ref dataSpaceVarCount, ref nextOffset, ref arrayIndex);
            WriteDynamicData(stream, dynamicDataStream);
            int instructionOffset = 0;
            // First pass: give every instruction its byte address in the code section, in the same
            // VI, clump and instruction order used for writing below. Branch offsets and clump
            // start offsets are computed from these addresses, so the two walks must visit
            // instructions identically.
            foreach (var vi in _module.ViBuilders.Values)
            {
                foreach (var clump in vi.Clumps.Values)
                {
                    foreach (var instruction in clump.CodeGenerator.Instructions)
                    {
                        instruction.TargetAddress = instructionOffset;
                        // Sizes come from InstructionSize, which must agree byte for byte with
                        // what the Write* methods emit, or every later address shifts. For example
                        // a GeneralInstruction with 3 arguments takes (3 + 1) * 2 = 8 bytes.
                        instructionOffset += InstructionSize(instruction);
                    }
                }
            }
            // Clump indices are assigned inside WriteClumpRecord, so it must run before any
            // instruction is written; WriteClumpInstruction and WriteCallInstruction read
            // Clump.Index, and WriteClumpRecord itself needs the TargetAddress values set just
            // above.
            WriteClumpRecord(stream);
            // Instructions are 16-bit words and branch offsets are counted in words, so code must
            // start on an even byte.
            if (stream.Position % 2 != 0)
            {
                // aligning to an instruction boundary
                stream.WriteByte(0xFF);
            }
            foreach (var vi in _module.ViBuilders.Values)
            {
                foreach (var clump in vi.Clumps.Values)
                {
                    foreach (var instruction in clump.CodeGenerator.Instructions)
                    {
                        WriteInstruction(stream, instruction);
                    }
                }
            }
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            return stream.ToArray();
        }

        /// <summary>
        /// Populate default parameter lists for each VI to store the default values generatd by the VI
        /// </summary>
        private void PopulateDefaultParameterLists()
        {
            foreach (var vi in _module.ViBuilders.Values)
            {
                List<Parameter>  defaultParameterList = new List<Parameter>();
                foreach (Parameter parameter in vi.Parameters)
                {
                    DataBuilder builder = _module.DefineGlobal(parameter.DataBuilder.BuilderType, parameter.DataBuilder.Value);
                    Parameter newParam = new Parameter(builder, builder.BuilderType, parameter.ConnectorIndex, parameter.IsInput, parameter.IsOutput);
                    defaultParameterList.Add(newParam);
                }
                _viToDefaultParameterMap.Add(vi, defaultParameterList);
            }
        }

        /// <summary>
        /// This method is to fix up the fact that some reentrant subVIs won't have had their clump generated yet
        /// when we write out the Call instruction. Since there may be more than one call site for each reentrant vi
        /// we first mark all the call sites that need unique VIs, and go back and fix them once we are sure that
        /// all the reentrant VIs have been generated at least once.
        /// </summary>
        /// <param name="viBuilder"></param>
        private void _TraverseForClones(ViBuilder viBuilder)
        {
            foreach (var clump in viBuilder.Clumps.Values)
            {
                // This result is discarded and has no effect on the loop below.
                clump.CodeGenerator.Instructions.GetEnumerator();
                foreach (var instruction in clump.CodeGenerator.Instructions)
                {
                    if (instruction is CallInstruction)
                    {
                        CallInstruction callInstruction = (instruction as CallInstruction);
                        ViBuilder vi = callInstruction.VI;
                        // ReentrantIndex 0 keeps calling the VI itself; every higher index gets a
                        // separate copy with its own locals, so concurrent call sites do not share
                        // state.
                        if (vi.IsReentrant && callInstruction.ReentrantIndex > 0)
                        {
                            // replace this callInstruction with a call to a reentrant clone
                            ViBuilder clonedVi = _createReentrantClone(vi, callInstruction.ReentrantIndex);
                            callInstruction.Update(clonedVi);
                        }
                        // do it for called vis as well
                        _TraverseForClones(vi);
                    }
                }
            }
        }

        /// <summary>
        /// Create a reentrant clone of each pre-existing reentrant vi.
        /// </summary>
        /// <param name="vi"></param>
        /// <param name="ReentrantIndex"></param>
        /// <returns></returns>
        private ViBuilder _createReentrantClone(ViBuilder vi, int ReentrantIndex)
        {
            // The clone is named "<name>:<index>", for example "Foo:2" for ReentrantIndex 2, so
            // each call site's copy gets a distinct name within the module.
            ViBuilder clone = _module.DefineVI(vi.Name + ":" + ReentrantIndex.ToString(CultureInfo.InvariantCulture), true);
            // the keys in the map are essentially 'old' and the values are 'new'
            Dictionary<object, object> map = new Dictionary<object, object>();

            foreach (DataBuilder local in vi.Locals)
            {
                DataBuilder newLocal = clone.DefineLocal(local.BuilderType, local.Value);
                map[local] = newLocal;
            }
            foreach (Parameter parameter in vi.Parameters)
            {
                // The cast lookup requires every parameter's DataBuilder to be one of the VI's
                // locals; a parameter bound to anything else throws KeyNotFoundException.
                Parameter newParameter = new Parameter((DataBuilder)map[parameter.DataBuilder], parameter.DataBuilder.BuilderType, parameter.ConnectorIndex, parameter.IsInput, parameter.IsOutput);
                clone.Parameters.Add(newParameter);
            }
            // All clumps are created and mapped before any instructions are copied, because
            // dependent lists and instructions can refer to a clump that comes later in iteration
            // order.
            foreach (var kvp in vi.Clumps)
            {
                ClumpBuilder newClump = clone.DefineOrGetClump(kvp.Key);
                newClump.FireCount = kvp.Value.FireCount;
                if (kvp.Value.CallingClumpStore != null)
                {
                    newClump.CallingClumpStore = (DataBuilder)map[kvp.Value.CallingClumpStore];
                }
                map[kvp.Value] = newClump;
            }

            foreach (ClumpBuilder clump in vi.Clumps.Values)
            {
                ClumpBuilder newClump = (ClumpBuilder)map[clump];
                foreach (var label in clump.CodeGenerator.Labels)
                {
                    Label newLabel = newClump.CodeGenerator.DefineLabel();
                    // Labels keep their instruction index rather than an instruction reference, so
                    // the copied label points to the same position in the copied instruction list.
                    newLabel.TargetInstructionIndex = label.TargetInstructionIndex;
                    map[label] = newLabel;
                }
                foreach (var dependentClump in clump._DependentList)
                {
                    newClump._DependentList.Add((ClumpBuilder)map[dependentClump]);
                }
                foreach (var instruction in clump.CodeGenerator.Instructions)
                {
                    Instruction newInstruction = instruction.Clone(map);
                    newClump.CodeGenerator.Instructions.Add(newInstruction);
                }
            }
            return clone;
        }

        /// <summary>
        /// Go through all the data builders, adding the vi locals to the Globals List.
        /// </summary>
        void GlobalizeLocals()
        {
            foreach (ViBuilder vi in _module.ViBuilders.Values)
            {
                // Parameters are sorted here, before PopulateDefaultParameterLists copies them;
                // WriteCallInstruction pairs callee parameters, call arguments and defaults by
                // position, so all three lists must share this order.
                vi.Parameters.Sort(Parameter.ParameterComparer(false));
                foreach (DataBuilder dataBuilder in vi.Locals)
                {
                    _module.Globals.Add(dataBuilder);
                }
            }
        }

        /// <summary>
        /// Instructions the size.
        /// </summary>
        /// <param name="instruction">The instruction.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        int InstructionSize(Instruction instruction)
        {
            RxeOpCode opCode = RxeStreamBuilder.ConvertToToRxeOpCode(instruction.OpName);
            // the cast to CompareInstruction must come before the cast to the base class ConditionalBranchInstruction
            if (instruction is CompareInstruction)
            {
                return 8;
            }
            else if (instruction is BranchInstruction)
            {
                return 4;
            }
            else if (instruction is ConditionalBranchInstruction)
            {
                if (opCode == RxeOpCode.BranchTest)
                {
                    return 6;
                }
                else if (opCode == RxeOpCode.BranchCompare)
                {
                    return 8;
                }
                else
                {
                    throw new NotImplementedException();
                }
            }
            else if (instruction is GeneralInstruction)
            {
                List<object> args = (instruction as GeneralInstruction).Arguments;
                // One word for the opcode and modes pair plus one word per argument. For example,
                // 2 arguments take 6 bytes.
                return (args.Count + 1) * 2;

            }
            else if (instruction is CodeEndInstruction)
            {
                if (instruction.OpName == "CodeEnd")
                {
                    return 6;
                }
                else
                {
                    // stop program
                    return 4;
                }
            }
            else if (instruction is CallInstruction)
            {
                // This counts every argument, but WriteCallInstruction emits moves only for
                // matched input and output pairs; the sum stays correct only when each argument
                // gets exactly one move.
                List<Parameter> args = (instruction as CallInstruction).Arguments;
                if ((instruction as CallInstruction).VI.IsReentrant)
                {
                    // Each argument becomes one 6-byte move, and the branch-to-clump takes 6
                    // bytes. A non-reentrant call adds 8 bytes for the semaphore wait and signal,
                    // 4 bytes each. For example, 3 arguments take 6 + 18 = 24 bytes when reentrant
                    // and 32 otherwise.
                    return 6 + (args.Count * 6);
                }
                else
                {
                    return 6 + 8 + (args.Count * 6);
                }
            }
            else if (instruction is ClumpInstruction)
            {
                if (opCode == RxeOpCode.FinishClumpImmediate)
                {
                    return 4;
                }
                else if (opCode == RxeOpCode.SubroutineCall)
                {
                    return 6;
                }
                else
                {
                    throw new NotImplementedException();
                }
            }
            else if (instruction is ImmediateValueInstruction)
            {
                return 6;
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Writes the instruction.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="instruction">The instruction.</param>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        void WriteInstruction(MemoryStream stream, Instruction instruction)
        {
            if (instruction is CompareInstruction)
            {
                WriteCompareInstruction(stream, instruction as CompareInstruction);
            }
            else if (instruction is ConditionalBranchInstruction)
            {
                WriteConditionalBranchInstruction(stream, instruction as ConditionalBranchInstruction);
            }
            else if (instruction is BranchInstruction)
            {
                WriteBranchInstruction(stream, instruction as BranchInstruction);
            }
            else if (instruction is GeneralInstruction || instruction.OpName == "Return")
            {
                WriteVarArgInstruction(stream, instruction);
            }
            else if (instruction is CodeEndInstruction)
            {
                WriteClumpEndInstruction(stream, instruction as CodeEndInstruction);
            }
            else if (instruction is ClumpInstruction)
            {
                WriteClumpInstruction(stream, instruction as ClumpInstruction);
            }
            else if (instruction is CallInstruction)
            {
                WriteCallInstruction(stream, instruction as CallInstruction);
            }
            else if (instruction is ImmediateValueInstruction)
            {
                WriteImmediateValueInstruction(stream, instruction as ImmediateValueInstruction);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Writes the clump instruction.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="clumpInstruction">The clump instruction.</param>
        private void WriteClumpInstruction(MemoryStream stream, ClumpInstruction clumpInstruction)
        {
            RxeOpCode opCode = RxeStreamBuilder.ConvertToToRxeOpCode(clumpInstruction.OpName);
            if (opCode == RxeOpCode.SubroutineCall)
            {
                // write opcode
                stream.WriteByte((Byte)(UInt32)opCode);
                // write modes
                Byte modes = unchecked((byte)0x60);
                stream.WriteByte(modes);
                // write clump 
                Byte[] arrayIndex = BitConverter.GetBytes((ushort)clumpInstruction.Clump.Index);
                stream.Write(arrayIndex, 0, arrayIndex.Length);
                // write where the clump should be called from
                arrayIndex = BitConverter.GetBytes(_dsTocs[clumpInstruction.Clump.CallingClumpStore]);
                stream.Write(arrayIndex, 0, arrayIndex.Length);
            }
            else if (opCode == RxeOpCode.FinishClumpImmediate)
            {
                // write opcode
                stream.WriteByte((Byte)(UInt32)opCode);
                // write modes
                Byte modes = unchecked((byte)0x40);
                stream.WriteByte(modes);
                // write clump 
                Byte[] arrayIndex = BitConverter.GetBytes((ushort)clumpInstruction.Clump.Index);
                stream.Write(arrayIndex, 0, arrayIndex.Length);
            }
        }

        /// <summary>
        /// Writes the call instruction.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="callInstruction">The call instruction.</param>
        private void WriteCallInstruction(MemoryStream stream, CallInstruction callInstruction)
        {
            Byte modes;
            Byte[] arrayIndex;
            // Non-reentrant VIs share one set of locals across all callers, so the whole call,
            // including argument moves and the copying of outputs, is wrapped in a wait and a
            // signal on the VI's MyMutex.
            if (!callInstruction.VI.IsReentrant)
            {
                // call lock 
                stream.WriteByte((byte)RxeOpCode.Acquire);
                modes = unchecked((byte)0x40);
                stream.WriteByte(modes);
                arrayIndex = BitConverter.GetBytes(_dsTocs[callInstruction.VI.MyMutex]);
                stream.Write(arrayIndex, 0, arrayIndex.Length);
            }

            // setup arguments
            IEnumerable<Parameter> inputParameter = callInstruction.VI.Parameters.Where(p => p.IsInput == true);
            IEnumerable<Parameter> inputArgument = callInstruction.Arguments.Where(p => p.IsInput == true);
            // we need this to pre-populate any inputs for which the user did not provide a value
            IEnumerable<Parameter> inputParameterDefaults = _viToDefaultParameterMap[callInstruction.VI].Where(p => p.IsInput == true);

            IEnumerator<Parameter> argumentEnumerator = inputArgument.GetEnumerator();
            IEnumerator<Parameter> parameterEnumerator = inputParameter.GetEnumerator();
            IEnumerator<Parameter> defaultsEnumerator = inputParameterDefaults.GetEnumerator();

            // you gotta love side effects in your while loop conditional
            while (argumentEnumerator.MoveNext() && parameterEnumerator.MoveNext() && defaultsEnumerator.MoveNext())
            {
                // precedence to setting VI inputs is given to callers' values
                // first try and use what what the caller provided
                if (argumentEnumerator.Current.DataBuilder != null)
                {
                    //if they provided a constant we need a generic mov instruction which means both 
                    //the source and destination need to be in the globals table(where Move normally expects)
                    stream.WriteByte((byte)RxeOpCode.Move);
                    modes = unchecked((byte)0x60);
                    stream.WriteByte(modes);
                    arrayIndex = BitConverter.GetBytes(_dsTocs[parameterEnumerator.Current.DataBuilder]);
                    stream.Write(arrayIndex, 0, arrayIndex.Length);
                    //source
                    arrayIndex = BitConverter.GetBytes(_dsTocs[argumentEnumerator.Current.DataBuilder]);
                    stream.Write(arrayIndex, 0, arrayIndex.Length);
                }
                else
                {
                    // otherwise the input is filled from the VI's default value
                    stream.WriteByte((byte)RxeOpCode.Move);
                    modes = unchecked((byte)0x60);
                    stream.WriteByte(modes);
                    arrayIndex = BitConverter.GetBytes(_dsTocs[parameterEnumerator.Current.DataBuilder]);
                    stream.Write(arrayIndex, 0, arrayIndex.Length);
                    //source
                    arrayIndex = BitConverter.GetBytes(_dsTocs[defaultsEnumerator.Current.DataBuilder]);
                    stream.Write(arrayIndex, 0, arrayIndex.Length);
                }
            }

            // Just call  the first clump, the rest will get called by dependents
            // call 
            stream.WriteByte((byte)RxeOpCode.SubroutineCall);
            modes = unchecked((byte)0x60);
            stream.WriteByte(modes);
            // write clump 
            arrayIndex = BitConverter.GetBytes((ushort)callInstruction.VI.RootClump.Index);
            stream.Write(arrayIndex, 0, arrayIndex.Length);
            // write where the clump should be called from
            arrayIndex = BitConverter.GetBytes(_dsTocs[callInstruction.VI.RootClump.CallingClumpStore]);
            stream.Write(arrayIndex, 0, arrayIndex.Length);

            // deal with the outputs once finished
            // setup Outputs
            IEnumerable<Parameter> outputs = callInstruction.VI.Parameters.Where(p => p.IsOutput == true);
            IEnumerable<Parameter> outputArguments = callInstruction.Arguments.Where(p => p.IsOutput == true);
            // The names are swapped here: argumentEnumerator now walks the callee's outputs (the
            // source) and parameterEnumerator walks the caller's outputs (the destination),
            // matching the move operand order.
            argumentEnumerator = outputs.GetEnumerator();
            parameterEnumerator = outputArguments.GetEnumerator();

            while (argumentEnumerator.MoveNext() && parameterEnumerator.MoveNext())
            {
                //if you are passing a variable then you can use the existing move syntax which requires that the output be in 
                // the globals table but allows the source to be anywhere (global or local)
                stream.WriteByte((byte)RxeOpCode.Move);
                modes = unchecked((byte)0x60);
                stream.WriteByte(modes);
                arrayIndex = BitConverter.GetBytes(_dsTocs[parameterEnumerator.Current.DataBuilder]);
                stream.Write(arrayIndex, 0, arrayIndex.Length);
                //source
                arrayIndex = BitConverter.GetBytes(_dsTocs[argumentEnumerator.Current.DataBuilder]);
                stream.Write(arrayIndex, 0, arrayIndex.Length);
            }

            if (!callInstruction.VI.IsReentrant)
            {
                // release lock
                stream.WriteByte((byte)RxeOpCode.Release);
                modes = unchecked((byte)0x40);
                stream.WriteByte(modes);
                arrayIndex = BitConverter.GetBytes(_dsTocs[callInstruction.VI.MyMutex]);
                stream.Write(arrayIndex, 0, arrayIndex.Length);
            }
        }

        /// <summary>
        /// Writes the branch instruction.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="instruction">The instruction.</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        void WriteBranchInstruction(MemoryStream stream, BranchInstruction instruction)
        {
            // write opcode
            RxeOpCode opCode = RxeStreamBuilder.ConvertToToRxeOpCode(instruction.OpName);
            LogicException.Assert(opCode == RxeOpCode.Jump);
            stream.WriteByte((Byte)(UInt32)opCode);
            // write modes
            Byte modes = unchecked((byte)0x40);
            stream.WriteByte(modes);

            // Offsets are relative to the branch instruction's own address and counted in 16-bit
            // words. For example, a target at byte 40 from a jump at byte 100 gives (40 - 100) / 2
            // = -30. The Int16 cast silently wraps when the distance exceeds 32767 words.
            Int32 relOffset = (instruction.Label.TargetInstruction.TargetAddress - instruction.TargetAddress) / 2;
            byte[] targetAdd = BitConverter.GetBytes((Int16)relOffset);
            stream.Write(targetAdd, 0, 2);
        }

        /// <summary>
        /// Writes the conditional branch instruction.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="instruction">The instruction.</param>
        private void WriteConditionalBranchInstruction(MemoryStream stream, ConditionalBranchInstruction instruction)
        {
            RxeOpCode opCode = RxeStreamBuilder.ConvertToToRxeOpCode(instruction.OpName);
            RxeConditionCode cc = RxeStreamBuilder.ConvertToRxeConditionCode(instruction.ConditionCode);

            if (RxeOpCode.BranchTest == opCode)
            {
                // write opcode
                stream.WriteByte((Byte)(UInt32)opCode);
                // write modes
                stream.WriteByte(unchecked((byte)(0x60 | (Byte)(UInt32)cc)));

                Int32 relOffset = (instruction.Label.TargetInstruction.TargetAddress - instruction.TargetAddress) / 2;
                byte[] targetAdd = BitConverter.GetBytes((Int16)relOffset);
                stream.Write(targetAdd, 0, 2);

                Byte[] arrayIndex = BitConverter.GetBytes(_dsTocs[instruction.CompareOperand1]);
                stream.Write(arrayIndex, 0, arrayIndex.Length);
            }
            else if (RxeOpCode.BranchCompare == opCode)
            {
                stream.WriteByte((Byte)(UInt32)opCode);
                // write modes
                stream.WriteByte(unchecked((byte)(0x80 | (Byte)(UInt32)cc)));

                Int32 relOffset = (instruction.Label.TargetInstruction.TargetAddress - instruction.TargetAddress) / 2;
                byte[] targetAdd = BitConverter.GetBytes((Int16)relOffset);
                stream.Write(targetAdd, 0, 2);

                Byte[] arrayIndex = BitConverter.GetBytes(_dsTocs[instruction.CompareOperand1]);
                stream.Write(arrayIndex, 0, arrayIndex.Length);
                arrayIndex = BitConverter.GetBytes(_dsTocs[instruction.CompareOperand2]);
                stream.Write(arrayIndex, 0, arrayIndex.Length);
            }
        }

        /// <summary>
        /// Writes the compare instruction.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="instruction">The instruction.</param>
        private void WriteCompareInstruction(MemoryStream stream, CompareInstruction instruction)
        {
            // write instruction opcode
            RxeOpCode opCode = RxeStreamBuilder.ConvertToToRxeOpCode(instruction.OpName);
            stream.WriteByte((Byte)(UInt32)opCode);

            // write modes
            // 0 bit negative
            // 1 bit not used
            // 2 bit suspend
            // 3 bit J Nums
            // 4-7 condition codes
            byte modes = unchecked((byte)0x80);
            // The raw ConditionCode value is used here, not the mapped RxeConditionCode used by
            // the conditional branches; the two enums must agree in value for compares to match.
            modes |= (Byte)instruction.ConditionCode;
            stream.WriteByte(modes);

            //first argument index into the table
            byte[] targetIndex = BitConverter.GetBytes(_dsTocs[instruction.Operand1]);
            stream.Write(targetIndex, 0, targetIndex.Length);
            targetIndex = BitConverter.GetBytes(_dsTocs[instruction.Operand2]);
            stream.Write(targetIndex, 0, targetIndex.Length);
            targetIndex = BitConverter.GetBytes(_dsTocs[instruction.CompareResult]);
            stream.Write(targetIndex, 0, targetIndex.Length);
        }

        /// <summary>
        /// Writes a var arguement instraction, such as return or any  of the General Instructions.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="instruction">The instruction.</param>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private void WriteVarArgInstruction(MemoryStream stream, Instruction instruction)
        {
            // Write Opcode
            RxeOpCode opCode = RxeStreamBuilder.ConvertToToRxeOpCode(instruction.OpName);
            stream.WriteByte((Byte)(UInt32)opCode);

            // Write entry size
            bool hasVarParam = false;
            if (instruction is GeneralInstruction)
            {
                hasVarParam = (instruction as GeneralInstruction).IsVarArg;
            }
            Int32 instructionSize;
            if (hasVarParam)
            {
                // The value 0xE0 in the size nibble marks a variable-length instruction.
                stream.WriteByte(0xE0);
            }
            else
            {
                instructionSize = InstructionSize(instruction);
                LogicException.Assert(instructionSize < 14);                
                // The instruction size in bytes goes in the high nibble, which is why it must be
                // below 14: 14 and 15 would pass through the 0xE0 variable-length marker and
                // beyond. For example, size 6 is written as 0x60.
                stream.WriteByte((Byte)(instructionSize << 4));
            }

            // write each arguement
            Byte[] index = null;
            foreach (object arg in instruction.GetArgs())
            {
                DataBuilder dataBuilder = arg as DataBuilder;
                if (dataBuilder != null)
                {
                    // Only a DataBuilder or an Int16 argument is accepted; anything else leaves
                    // index holding the previous argument's bytes (or null for the first), after
                    // the assertion.
                    index = BitConverter.GetBytes(_dsTocs[dataBuilder]);
                }
                else if (arg is Int16)
                {
                    index = BitConverter.GetBytes((Int16)arg);
                }
                else
                {
                    LogicException.Assert(false, "Invalid argument type");
                }
                stream.Write(index, 0, index.Length);
            }
        }

        /// <summary>
        /// Writes the clump end instruction.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="instruction">The instruction.</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        void WriteClumpEndInstruction(MemoryStream stream, CodeEndInstruction instruction)
        {
            // write opcode
            RxeOpCode opCode = RxeStreamBuilder.ConvertToToRxeOpCode(instruction.OpName);
            UInt16 firstToFire;
            UInt16 lastToFire;

            if (instruction.OwningClump._DependentList.Count == 0)
            {
                // 0xFFFF for both indices means the clump has no dependents to fire when it ends.
                firstToFire = 0xFFFF;
                lastToFire = 0xFFFF;
            }
            else
            {
                firstToFire = 0;
                // These indices count into this clump's own dependent list, starting at 0, rather
                // than into the global clump table.
                lastToFire = (UInt16)(instruction.OwningClump._DependentList.Count - 1);
            }
            stream.WriteByte((Byte)(UInt32)opCode);
            // write modes
            stream.WriteByte(unchecked((byte)0x60));
            
            //dataspace index of first clump to fire
            Byte[] index = BitConverter.GetBytes(firstToFire);
            stream.Write(index, 0, index.Length);
            index = BitConverter.GetBytes(lastToFire);
            stream.Write(index, 0, index.Length);
        }

        /// <summary>
        /// Writes the immediate value instruction.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="instruction">The instruction.</param>
        void WriteImmediateValueInstruction(MemoryStream stream, ImmediateValueInstruction instruction)
        {
            // write opcode
            RxeOpCode opCode = RxeStreamBuilder.ConvertToToRxeOpCode(instruction.OpName);
            stream.WriteByte((Byte)(UInt32)opCode);
            //write modes
            stream.WriteByte(unchecked((byte)0x60));
            //write constant value
            byte[] targetAdd = BitConverter.GetBytes(instruction.Value);
            stream.Write(targetAdd, 0, targetAdd.Length);
            //write wherever the constant it is being  moved to
            byte[] arrayIndex = BitConverter.GetBytes(_dsTocs[instruction.Arg1]);
            stream.Write(arrayIndex, 0, arrayIndex.Length);
        }

        /// <summary>
        /// Writes the clump record.
        /// </summary>
        /// <param name="stream">The stream.</param>
        void WriteClumpRecord(MemoryStream stream)
        {
            Int32 i = 0;
            // Saved to detect whether anything was written, which happens only when no VI has any
            // clumps.
            long end = stream.Position;
            foreach (var vi in _module.ViBuilders.Values)
            {
                foreach (var clump in vi.Clumps.Values)
                {
                    // write the fire count
                    stream.WriteByte((Byte)clump.FireCount);
                    // write dependent count
                    stream.WriteByte((Byte)clump._DependentList.Count);
                    // write absolute offset (in bytes)
                    int startOffset = clump.CodeGenerator.Instructions[0].TargetAddress;
                    // Start addresses are stored in words, matching the word-based code size in
                    // the header.
                    WriteUInt16ToStream((UInt16)(startOffset / 2), stream);
                    // Indices follow the same VI and clump order as the first pass and the
                    // header's clump count; branch-to-clump instructions and the dependent list
                    // written below read them.
                    clump.Index = i;
                    i++;
                }
            }
            foreach (var vi in _module.ViBuilders.Values)
            {
                foreach (var clump in vi.Clumps.Values)
                {
                    // write off the dependent clump indices
                    foreach (var dependentClump in clump._DependentList)
                    {
                        // The dependent table is written after all records, so that every clump
                        // already has its Index here.
                        stream.WriteByte((Byte)dependentClump.Index);
                    }
                }
            }
            // RXE does not allow empty clump tables
            if (end == stream.Position)
            {
                LogicException.Assert(false);
                // This placeholder clump matches the count of 1 forced in WriteFileHeader when no
                // clumps exist.
                Byte[] fakeClump = new Byte[4];
                stream.Write(fakeClump, 0, fakeClump.Length);
            }
        }

        /// <summary>
        /// Gets the default size of the dynamic data.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        UInt16 GetDefaultDynamicDataSize()
        {
            UInt16 size = 0;
            Boolean insideStream = false;
            Int32 arrayCount = 0;
            // first find all clusters in this project
            var allClusters = _module.Globals.Where(global => global.IsCluster);
            foreach (DataBuilder cluster in allClusters)
            {
                ClusterDefaultDynamicDataHelper(cluster, ref insideStream, ref arrayCount, ref size);
            }

            var variables = _module.Globals.Where(global => global.IsArray && global.Value != null);

            foreach (DataBuilder variable in variables)
            {
                // Padding is added only between arrays; the first array starts at offset 0 and
                // needs none.
                if (insideStream)
                {
                    // might need to pad for 4 byte alignment
                    size = (UInt16)(size % 4 == 0 ? size : size + (4 - (size % 4)));
                }
                if (variable.Value is Double[])
                {
                    // Doubles are stored as 4-byte singles; WriteArrayData converts them the same
                    // way.
                    size += (UInt16)(((Double[])variable.Value).Length * 4);
                    insideStream = true;
                }
                else if (variable.Value is Single[])
                {
                    size += (UInt16)(((Single[])variable.Value).Length * 4);
                    insideStream = true;
                }
                else if (variable.Value is Int32[] || variable.Value is UInt32[])
                {
                    // The cast to Int32[] also succeeds on a UInt32[] at runtime, because the CLR
                    // allows casts between signed and unsigned arrays of the same element size;
                    // the same holds for the 16-bit and byte cases.
                    size += (UInt16)(((Int32[])variable.Value).Length * 4);
                    insideStream = true;
                }
                else if (variable.Value is Int16[] || variable.Value is UInt16[])
                {
                    size += (UInt16)(((Int16[])variable.Value).Length * 2);
                    insideStream = true;
                }
                else if (variable.Value is Byte[] || variable.Value is SByte[])
                {
                    size += (UInt16)((Byte[])variable.Value).Length;
                    insideStream = true;
                }
                else if (variable.Value is Boolean[])
                {
                    size += (UInt16)((Boolean[])variable.Value).Length;
                    insideStream = true;
                }
                else if (variable.Value is String)
                {
                    // When calculating the length we need to know how many bytes the length of our UTF-8 string will be;
                    char[] tempChars = ((String)variable.Value).ToCharArray();
                    System.Text.Encoding encoding = System.Text.Encoding.UTF8;
                    Byte[] byteString = encoding.GetBytes(tempChars);
                    size += (UInt16)byteString.Length;
                    insideStream = true;
                }
                else if (variable.Value == null)
                {
                    //uninitialized value
                }
                else
                {
                    throw new NotImplementedException();
                }
            }

            // Pad to 4 bytes before the descriptors. For example, 6 bytes of array data become 8.
            while (size % 4 != 0)
            {
                size++;
            }
            var allArrays = _module.Globals.Where(global => global.IsArray);
            foreach (DataBuilder array in allArrays)
            {
                // One 10-byte descriptor per top-level array.
                size += 10;
            }

            //this is for all the extra vsets we placed in the front of the dynamic data;
            size += (UInt16)(arrayCount * 10);


            // the last data is no valid
            size += 10;
            return size;
        }

        /// <summary>
        /// Clusters the default dynamic data helper.
        /// </summary>
        /// <param name="db">The db.</param>
        /// <param name="insideStream">if set to <c>true</c> [inside stream].</param>
        /// <param name="arrayCount">The array count.</param>
        /// <param name="size">The size.</param>
        void ClusterDefaultDynamicDataHelper(DataBuilder db, ref Boolean insideStream, ref Int32 arrayCount, ref UInt16 size)
        {
            foreach (DataBuilder child in db.Fields)
            {
                if (child.IsArray)
                {
                    // Unlike the top-level loop, this helper has no Double[] or Single[] case, so
                    // those values inside a cluster throw NotImplementedException.
                    if (insideStream && child.Value != null)
                    {
                        // might need to pad for 4 byte alignment
                        size = (UInt16)(size % 4 == 0 ? size : size + (4 - (size % 4)));
                    }
                    if (child.Value is Int32[] || child.Value is UInt32[])
                    {
                        size += (UInt16)(((Int32[])child.Value).Length * 4);
                    }
                    else if (child.Value is Int16[] || child.Value is Int16[])
                    {
                        size += (UInt16)(((Int16[])child.Value).Length * 2);
                    }
                    else if (child.Value is Byte[] || child.Value is SByte[])
                    {
                        size += (UInt16)((Byte[])child.Value).Length;
                    }
                    else if (child.Value is Boolean[])
                    {
                        size += (UInt16)((Boolean[])child.Value).Length;
                    }
                    else if (child.Value is String)
                    {
                        // When calculating the length we need to know how many bytes the length of our UTF-8 string will be;
                        char[] tempChars = ((String)child.Value).ToCharArray();
                        System.Text.Encoding encoding = System.Text.Encoding.UTF8;
                        Byte[] byteString = encoding.GetBytes(tempChars);
                        size += (UInt16)byteString.Length;
                    }
                    else if (child.Value == null)
                    {
                        //uninitialized value
                    }
                    else
                    {
                        throw new NotImplementedException();
                    }

                    // insideStream is set even when the value is null, so a null array field
                    // causes padding before the next non-null array.
                    insideStream = true;
                    arrayCount++;
                }
                else if (child.IsCluster)
                {
                    ClusterDefaultDynamicDataHelper(child, ref insideStream, ref arrayCount, ref size);
                }
            }
        }

        /// <summary>
        /// Gets the dynamic data offset.
        /// </summary>
        /// <returns></returns>
        UInt16 GetDynamicDataOffset()
        {
            UInt16 offset = 0;
            foreach (DataBuilder global in _module.Globals)
            {
                // Each size depends on the running offset passed in, so alignment padding is
                // included and the walk must follow the Globals order.
                offset += (UInt16)global.GetRXEStaticSizeInRam(offset);
            }
            // align to 4 byte boundary
            offset = (UInt16)(offset % 4 == 0 ? offset : offset + (4 - (offset % 4)));

            // find the clusters and get their arrays first because the appear
            // in the dynamic data section first so that the initialization code works properly
            var allClusters = _module.Globals.Where(var => var.IsCluster);
            foreach (DataBuilder cluster in allClusters)
            {
                ClusterDynamicDataOffsetHelper(cluster, ref offset);
            }
            var variables = _module.Globals.Where(var => var.IsArray);
            foreach (DataBuilder variable in variables)
            {
                ArrayOffsetHelper(variable, ref offset);
            }

            // Align to 4 byte offset
            offset = (UInt16)(offset % 4 == 0 ? offset : offset + (4 - (offset % 4)));
            return offset;
        }

        /// <summary>
        /// Arrays the offset helper.
        /// </summary>
        /// <param name="db">The db.</param>
        /// <param name="offset">The offset.</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        void ArrayOffsetHelper(DataBuilder db, ref UInt16 offset)
        {
            // align offset to 4 byte offset
            offset = (UInt16)(offset % 4 == 0 ? offset : offset + (4 - (offset % 4)));
            if (db.Value != null)
            {
                if (db.Value is Double[])
                {
                    offset += (UInt16)(((Double[])db.Value).Length * 4);
                }
                else if (db.Value is Single[])
                {
                    offset += (UInt16)(((Single[])db.Value).Length * 4);
                }
                else if (db.Value is Int32[] || db.Value is UInt32[])
                {
                    offset += (UInt16)(((Int32[])db.Value).Length * 4);
                }
                else if (db.Value is Int16[] || db.Value is UInt16[])
                {
                    offset += (UInt16)(((Int16[])db.Value).Length * 2);
                }
                else if (db.Value is Byte[] || db.Value is SByte[])
                {
                    offset += (UInt16)((Byte[])db.Value).Length;
                }
                else if (db.Value is Boolean[])
                {
                    offset += (UInt16)((Boolean[])db.Value).Length;
                }
                else if (db.Value is String)
                {
                    // When calculating the length we need to know how many bytes the length of our UTF-8 string will be;
                    char[] tempChars = ((String)db.Value).ToCharArray();
                    System.Text.Encoding encoding = System.Text.Encoding.UTF8;
                    Byte[] byteString = encoding.GetBytes(tempChars);
                    offset += (UInt16)byteString.Length;
                }
                else
                {
                    throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Clusters the dynamic data offset helper.
        /// </summary>
        /// <param name="db">The db.</param>
        /// <param name="offset">The offset.</param>
        void ClusterDynamicDataOffsetHelper(DataBuilder db, ref UInt16 offset)
        {
            foreach (DataBuilder child in db.Fields)
            {
                if (child.IsCluster)
                {
                    ClusterDynamicDataOffsetHelper(child, ref offset);
                }
                else if (child.IsArray)
                {
                    ArrayOffsetHelper(child, ref offset);
                }
            }
        }

        /// <summary>
        /// Writes the file header.
        /// </summary>
        /// <param name="stream">The stream.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM005:BranchVariableMustBeInRangeOfCondition", Justification = "TODO")]
        void WriteFileHeader(MemoryStream stream)
        {
            // magic cookie (MindStormsNXT) and major and minor versions
            Byte[] magic = new Byte[] { 77, 105, 110, 100, 115, 116, 111, 114, 109, 115, 78, 88, 84, 0, 0, 5 };
            stream.Write(magic, 0, magic.Length);
            // dstoc offset
            UInt16 dstocOffset = GetDstocRecordCount();
            WriteUInt16ToStream(dstocOffset, stream);
            UInt16 dsSize = 0;
            foreach (DataBuilder var in _module.Globals)
            {
                dsSize += (UInt16)var.GetRXEStaticSizeInRam(dsSize);
            }
            //align the size to a 4 byte offset for writing the offset to data
            UInt16 staticSize = dsSize;
            UInt16 defaultDynamicSize = GetDefaultDynamicDataSize();
            UInt16 align = (UInt16)(dsSize % 4);
            if (align != 0)
            {
                staticSize += (UInt16)(4 - align);
                // Both values are rounded up to a multiple of 4. For example, a static size of 13
                // becomes 16.
                dsSize += (UInt16)(4 - align);
            }
            // Default data space size
            WriteUInt16ToStream((UInt16)(staticSize + defaultDynamicSize), stream);
            // Data space static size
            WriteUInt16ToStream(dsSize, stream);
            // fill in static default data // including every cluster and all their fields and sub fields
            UInt16 staticDefaultData = 0;
            var clusters = _module.Globals.Where(global => global.IsCluster);
            foreach (DataBuilder cluster in clusters)
            {
                staticDefaultData += ClusterDefaultStaticDataHelper(cluster);
            }
            // add up anything which is not an array or cluster, i.e. all singletons
            var variables = _module.Globals.Where(global => global.GetFlags() == (Byte)0x00 && !global.IsCluster);
            foreach (DataBuilder variable in variables)
            {
                staticDefaultData += (UInt16)(variable.GetRXEStaticSizeInRam(staticDefaultData));
            }

            staticDefaultData += defaultDynamicSize;

            // Default Data Space Size
            WriteUInt16ToStream(staticDefaultData, stream);

            // Offset of the dynamic part within the default data, i.e. the size of its static part
            UInt16 dynamicDefaultOffset = (UInt16)(staticDefaultData - defaultDynamicSize);
            WriteUInt16ToStream(dynamicDefaultOffset, stream);

            // Default Dynamic Data Size
            WriteUInt16ToStream(defaultDynamicSize, stream);

            // Fixed Dynamic Data Size -- Bizarre to have spec as 10*2+2 and code as 11*2 I think as a WART so follow Wart :)
            if (defaultDynamicSize > 10)
            {
                WriteUInt16ToStream(1, stream);
            }
            else
            {
                WriteUInt16ToStream(0, stream);
            }

            // Fixed Dynamic Data Offset in Data space
            WriteUInt16ToStream(0, stream);

            //dynamic data offset
            UInt16 offset = GetDynamicDataOffset();
            WriteUInt16ToStream(offset, stream);

            // number of clumps
            UInt16 numClumps = 0;
            foreach (var vi in _module.ViBuilders.Values)
            {
                numClumps += (UInt16)vi.Clumps.Count;
            }
            // RXE does not handle empty clump tables, so the count is always at least 1
            if (numClumps == 0)
            {
                numClumps = 1;
            }
            WriteUInt16ToStream(numClumps, stream);

            // code size
            UInt16 codeSize = 0;
            foreach (var vi in _module.ViBuilders.Values)
            {
                foreach (var clump in vi.Clumps.Values)
                {
                    foreach (var instruction in clump.CodeGenerator.Instructions)
                    {
                        codeSize += (UInt16)InstructionSize(instruction);
                    }
                }
            }
            // Code size is stored in 16-bit words, so the byte total must be even; that holds
            // because every size in InstructionSize is even.
            codeSize /= 2;
            WriteUInt16ToStream(codeSize, stream);
        }

        /// <summary>
        /// Clusters the default static data helper.
        /// </summary>
        /// <param name="cluster">The cluster.</param>
        /// <returns></returns>
        UInt16 ClusterDefaultStaticDataHelper(DataBuilder cluster)
        {
            UInt16 defaultStaticDataSize = 0;
            foreach (DataBuilder child in cluster.Fields)
            {
                if (child.GetFlags() == 0)
                {
                    defaultStaticDataSize += (UInt16)child.GetRXEStaticSizeInRam(defaultStaticDataSize);
                }
                else if (child.IsCluster)
                {
                    defaultStaticDataSize += ClusterDefaultStaticDataHelper(child);
                }
                //WART: don't count arrays in size of default static data
            }
            return defaultStaticDataSize;
        }

        /// <summary>
        /// Gets the dstoc record count.
        /// </summary>
        /// <returns></returns>
        UInt16 GetDstocRecordCount()
        {
            UInt16 recordCount = 0;
            foreach (DataBuilder var in _module.Globals)
            {
                if (var.IsArray)
                {
                    // An array takes two records: its own entry and the entry for its element type
                    // written by the recursive WriteDataSpace call.
                    recordCount += 2;

                }
                else if (var.IsCluster)
                {
                    recordCount += ClusterRecordCountHelper(var);
                }
                else
                {
                    recordCount++;
                }
            }
            return recordCount;
        }

        /// <summary>
        /// Clusters the record count helper.
        /// </summary>
        /// <param name="db">The db.</param>
        /// <returns></returns>
        UInt16 ClusterRecordCountHelper(DataBuilder db)
        {
            // The cluster's own record counts as 1, plus its fields.
            UInt16 recordCount = 1;
            foreach (DataBuilder child in db.Fields)
            {
                if (child.IsCluster)
                {
                    recordCount += ClusterRecordCountHelper(child);
                }
                else if (child.IsArray)
                {
                    recordCount += 2;
                }
                else
                {
                    recordCount++;
                }
            }
            return recordCount;
        }

        /// <summary>
        /// Writes a 16-bit <see cref="UInt16"/> to a <see cref="MemoryStream"/>
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="stream">The stream.</param>
        internal static void WriteUInt16ToStream(UInt16 value, MemoryStream stream)
        {
            // BitConverter uses the host byte order, so the image is little-endian only when built
            // on a little-endian machine; every numeric field in the file relies on this.
            Byte[] b = BitConverter.GetBytes(value);
            stream.Write(b, 0, b.Length);
        }

        /// <summary>
        /// Writes the data space.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="staticDataStream">The static data stream.</param>
        /// <param name="vars">The variables to write.</param>
        /// <param name="dataSpaceVarCount">The data space var count.</param>
        /// <param name="nextOffset">The offset.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        private void WriteDataSpace(MemoryStream stream, MemoryStream staticDataStream, List<DataBuilder> vars, ref UInt16 dataSpaceVarCount, ref UInt16 nextOffset, ref UInt16 arrayIndex)
        {
            // keeps track of the arrayIndex for each array
            Dictionary<DataBuilder, UInt16> arrayIndeces = new Dictionary<DataBuilder, UInt16>();
            // create the data space
            foreach (DataBuilder db in vars)
            {
                // The table index for each variable is recorded in _dsTocs here. Instructions
                // refer to variables only through these indices, so every operand must pass
                // through this method before instructions are written.
                _dsTocs[db] = dataSpaceVarCount;
                // write the variable type
                stream.WriteByte((Byte)db.GetRXEType());
                // write the variable flags (0 for all we can access whenever we want)
                stream.WriteByte(db.GetFlags());
                int size = 0;
                if (db.IsArray)
                {
                    // align to a 2 byte offset
                    nextOffset = (UInt16)(nextOffset % 2 == 0 ? nextOffset : nextOffset + (2 - (nextOffset % 2)));
                    // For arrays, the value written is the descriptor's offset in static data,
                    // aligned to 2 bytes.
                    size = nextOffset;
                    arrayIndeces[db] = arrayIndex;
                    arrayIndex++;
                    nextOffset += (UInt16)db.GetRXEStaticSizeInRam(nextOffset);
                }
                else if (db.IsCluster)
                {
                    // For a cluster, the slot holds its field count rather than an offset.
                    size = db.Fields.Count;
                }
                else
                {
                    int staticSize = db.GetRXEStaticSizeInRam(0);
                    // Scalars are aligned to their own size when it is larger than 1. For example,
                    // a 4-byte value at offset 6 is placed at 8, and the next offset is 12. A
                    // static size of 0 would divide by zero.
                    size = nextOffset % staticSize != 0 && staticSize > 1 ? nextOffset + (staticSize - (nextOffset % staticSize)) : nextOffset; //align to staticSize boundary
                    nextOffset = (UInt16)(size + staticSize);
                }
                // assign the offset and write it out
                db.SetTargetOffset(size, 0);
                Byte[] index = BitConverter.GetBytes((UInt16)db.TargetOffset);
                stream.Write(index, 0, index.Length);

                // write out the subVar dataspace
                if (db.IsArray)
                {
                    // Array element entries are written with their own offsets starting at 0, so
                    // they describe the element layout, not positions in the static data.
                    UInt16 offset = 0;
                    WriteDataSpace(stream, staticDataStream, db.Fields, ref dataSpaceVarCount, ref offset, ref arrayIndex);
                    // The array's default static value is its array index, which links it to its
                    // descriptor in the dynamic data.
                    DefaultStaticDataHelper(arrayIndeces[db], staticDataStream);
                }
                if (db.IsCluster)
                {
                    // The cluster's own entry is counted before its fields, so the fields get the
                    // table indices that follow it.
                    dataSpaceVarCount++;
                    //WART: VFP expects the cluster's field entires to be aligned
                    nextOffset = (UInt16)(nextOffset % 4 == 0 ? nextOffset : nextOffset + (4 - (nextOffset % 4)));
                    WriteDataSpace(stream, staticDataStream, db.Fields, ref dataSpaceVarCount, ref nextOffset, ref arrayIndex);

                }
                if (db.Value != null && !db.IsArray)
                {
                    DefaultStaticDataHelper(db.Value, staticDataStream);
                }
                // Clusters are excluded here because they were already counted above.
                if (!db.IsCluster)
                {
                    dataSpaceVarCount++;
                }
            }
            // This is reset by every call, including the nested ones, but the outermost call runs
            // last, so it leaves the value from the top-level walk.
            _dynamicStart = (ushort)(nextOffset % 4 == 0 ? nextOffset : nextOffset + (4 - (nextOffset % 4)));

        }

        /// <summary>
        /// Writes the dynamic data.
        /// </summary>
        /// <param name="fileStream">The file stream.</param>
        /// <param name="staticDataStream">The static data stream.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM005:BranchVariableMustBeInRangeOfCondition", Justification = "TODO")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:Disposeobjectsbeforelosingscope", Justification = "TODO")]
        void WriteDynamicData(MemoryStream fileStream, MemoryStream staticDataStream)
        {
            UInt16 dimLength = 0;
            UInt16 perviousIndex = 1;
            // Starting at 1 accounts for the descriptor of the set itself, so the final count is
            // that descriptor plus one per array.
            UInt16 arrayCount = 1;

            UInt16 offset = GetDynamicDataOffset();

            MemoryStream vSet = new MemoryStream();

            // The static default data buffered in WriteDataSpace is placed ahead of the dynamic
            // data in the file.
            staticDataStream.WriteTo(fileStream);
            Boolean needsPadding = false;
            // write the array data in the order the globals appear, descending into clusters
            foreach (DataBuilder global in _module.Globals)
            {
                if (global.IsArray && global.Value != null)
                {
                    WriteArrayData(vSet, global, needsPadding);
                    needsPadding = true;
                }
                else if (global.IsCluster)
                {
                    ClusterWriteDynamicDataHelper(vSet, global, ref needsPadding);
                }
            }
            //Need to get all the arrays not just the Vis globals but also the clusters
            var dataBuilderArrays = new List<DataBuilder>();
            foreach (DataBuilder db in _module.Globals)
            {
                if (db.IsArray)
                {
                    dataBuilderArrays.Add(db);
                }
                else if (db.IsCluster)
                {
                    ClusterGetArrays(dataBuilderArrays, db);
                }
            }
            foreach (DataBuilder db in dataBuilderArrays)
            {
                arrayCount++;
            }

            //write out the mini header describing the dynamic data set
            DopeVector vector = new DopeVector(offset, 10, arrayCount, 0xFFFF, 0xFFFF);
            vector.WriteToStream(vSet);
            //start looking after the last Vset
            offset = _dynamicStart;

            foreach (DataBuilder db in dataBuilderArrays)
            {
                int size = 0;
                // we need to the number of pages in each dimension which is output by the appender
                if (db.Value == null)
                {
                    dimLength = 0;
                }
                else if (db.Value is Int32[] || db.Value is UInt32[])
                {
                    dimLength = (UInt16)((Int32[])db.Value).Length;
                    size = dimLength * 4;
                }
                else if (db.Value is Double[])
                {
                    dimLength = (UInt16)((Double[])db.Value).Length;
                    size = dimLength * 4;
                }
                else if (db.Value is Single[])
                {
                    dimLength = (UInt16)((Single[])db.Value).Length;
                    size = dimLength * 4;
                }
                else if (db.Value is Int16[] || db.Value is UInt16[])
                {
                    dimLength = (UInt16)((Int16[])db.Value).Length;
                    size = dimLength * 2;
                }
                else if (db.Value is Byte[] || db.Value is SByte[])
                {
                    dimLength = (UInt16)((Byte[])db.Value).Length;
                    size = dimLength;
                }
                else if (db.Value is Boolean[])
                {
                    dimLength = (UInt16)((Boolean[])db.Value).Length;
                    size = dimLength;
                }
                else if (db.Value is String)
                {
                    // When calculating the length we need to know how many bytes the length of our UTF-8 string will be;
                    char[] tempChars = ((String)db.Value).ToCharArray();
                    System.Text.Encoding encoding = System.Text.Encoding.UTF8;
                    Byte[] byteString = encoding.GetBytes(tempChars);
                    dimLength = (UInt16)byteString.Length;
                    size = dimLength;
                }
                else
                {
                    throw new NotImplementedException();
                }
                // Each descriptor stores the index of the one before it; the value wraps to 0 on
                // reaching arrayCount.
                perviousIndex++;
                if (perviousIndex >= arrayCount)
                {
                    perviousIndex = 0;
                }
                // this is necessary because we previously wrote a null terminator to signify the type of the stream we are going to write
                offset = (UInt16)(offset % 4 == 0 ? offset : offset + (4 - (offset % 4)));
                LogicException.Assert(offset % 4 == 0, "Bad Offset");
                if (dimLength > 0)
                {
                    vector = new DopeVector(offset, (UInt16)db.Field(0).GetRXEStaticSizeInRam(offset), dimLength, 0xEFBE, perviousIndex);
                }
                else
                {
                    // An empty or null array points to 0xFFFF with a length of 0.
                    UInt16 fakeOffset = 0xFFFF;
                    vector = new DopeVector(fakeOffset, (UInt16)db.Field(0).GetRXEStaticSizeInRam(fakeOffset), dimLength, 0xEFBE, perviousIndex);
                }
                vector.WriteToStream(vSet);
                // Adds the unpadded size; the alignment at the top of the next pass accounts for
                // padding.
                offset = (UInt16)(offset + size);
            }
            vSet.WriteTo(fileStream);
            // Keeps the following clump record on a 2-byte boundary.
            if (fileStream.Position % 2 != 0)
            {
                fileStream.WriteByte(0xFF);
            }
        }

        /// <summary>
        /// Clusters the get arrays.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="db">The db.</param>
        void ClusterGetArrays(List<DataBuilder> list, DataBuilder db)
        {
            foreach (DataBuilder child in db.Fields)
            {
                if (child.IsArray)
                {
                    list.Add(child);
                }
                else if (child.IsCluster)
                {
                    ClusterGetArrays(list, child);
                }
            }
        }

        /// <summary>
        /// Writes the array data.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="db">The db.</param>
        /// <param name="mayNeedPadding">if set to <c>true</c> [may need padding].</param>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "mayNeedPadding", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        void WriteArrayData(MemoryStream stream, DataBuilder db, Boolean mayNeedPadding)
        {
            Object value = db.Value;
            if (value is Int32[] || value is UInt32[])
            {
                foreach (Int32 intValue in (Int32[])value)
                {
                    Byte[] bytes = BitConverter.GetBytes(intValue);
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            else if (value is Double[])
            {
                foreach (Double doubleValue in (Double[])value)
                {
                    // Doubles are narrowed to 4-byte singles, with the precision loss that
                    // implies.
                    Single single = Convert.ToSingle(doubleValue);
                    Byte[] bytes = BitConverter.GetBytes(single);
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            else if (value is Single[])
            {
                foreach (Single singleValue in (Single[])value)
                {
                    Byte[] bytes = BitConverter.GetBytes(singleValue);
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            else if (value is Int16[] || value is UInt16[])
            {
                foreach (Int16 shortValue in (Int16[])value)
                {
                    Byte[] bytes = BitConverter.GetBytes(shortValue);
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            else if (value is Byte[] || value is SByte[])
            {
                stream.Write((Byte[])value, 0, ((Byte[])value).Length);
            }
            else if (value is Boolean[])
            {
                foreach (Boolean booleanValue in (Boolean[])value)
                {
                    // BitConverter writes a bool as 1 byte, matching the one byte per element
                    // counted in the sizes.
                    Byte[] bytes = BitConverter.GetBytes(booleanValue);
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            else if (value is String)
            {
                char[] tempChars = ((String)value).ToCharArray();
                System.Text.Encoding encoding = System.Text.Encoding.UTF8;
                Byte[] byteString = encoding.GetBytes(tempChars);
                stream.Write(byteString, 0, byteString.Length);
            }
            else
            {
                throw new NotImplementedException();
            }
            // Pads each item to a multiple of 4; this relies on the stream starting at a 4-byte
            // boundary.
            while (stream.Position % 4 != 0)
            {
                stream.WriteByte(0xFF);
            }
        }

        /// <summary>
        /// Clusters the write dynamic data helper.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="db">The db.</param>
        /// <param name="mayNeedPadding">if set to <c>true</c> [may need padding].</param>
        void ClusterWriteDynamicDataHelper(MemoryStream stream, DataBuilder db, ref Boolean mayNeedPadding)
        {
            foreach (DataBuilder child in db.Fields)
            {
                if (child.IsArray && child.Value != null)
                {
                    WriteArrayData(stream, child, mayNeedPadding);
                    mayNeedPadding = true;
                }
                else if (child.IsCluster)
                {
                    ClusterWriteDynamicDataHelper(stream, child, ref mayNeedPadding);
                }
            }
        }

        /// <summary>
        /// Defaults the static data helper.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="stream">The stream.</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        void DefaultStaticDataHelper(Object value, MemoryStream stream)
        {
            Byte[] bytes = null;
            // A null value throws here; callers only pass non-null values or array indices.
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Boolean:
                    bytes = BitConverter.GetBytes((Boolean)value);
                    break;

                case TypeCode.SByte:
                    bytes = new Byte[1];
                    bytes[0] = unchecked((byte)((SByte)value));
                    break;

                case TypeCode.Byte:
                    bytes = new Byte[1];
                    bytes[0] = (Byte)value;
                    break;

                case TypeCode.Int16:
                    bytes = BitConverter.GetBytes(Convert.ToInt16(value, CultureInfo.InvariantCulture));
                    break;

                case TypeCode.UInt16:
                    bytes = BitConverter.GetBytes(Convert.ToUInt16(value, CultureInfo.InvariantCulture));
                    break;

                case TypeCode.Int32:
                    bytes = BitConverter.GetBytes(Convert.ToInt32(value, CultureInfo.InvariantCulture));
                    break;

                case TypeCode.UInt32:
                    bytes = BitConverter.GetBytes(Convert.ToUInt32(value, CultureInfo.InvariantCulture));
                    break;

                case TypeCode.Single:
                case TypeCode.Double:
                    // Doubles are stored as singles, the same as in array data.
                    bytes = BitConverter.GetBytes(Convert.ToSingle(value, CultureInfo.InvariantCulture));
                    break;

                default:
                    // Not supported.
                    LogicException.ThrowLogicException("Unsupported constant data type.");
                    break;
            }
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
