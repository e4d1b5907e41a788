/*
 * Turns a dataflow graph into bytecode by visiting each node and emitting operations through a
 * ByteCodeGenerator. Every terminal's storage comes from the AllocatorDictionary taken from the
 * ModuleBuilder, so allocation must already have run before any visit. TermData looks that storage
 * up and asserts that it exists. Primitives are dispatched on their resource ID to arithmetic,
 * logic, comparison and string operations, while method calls are routed by their attributes to
 * custom mnemonics, PBrick opcodes or subVI calls. Structures visit input tunnels, then inner
 * diagrams, then output tunnels, and shift registers, loop conditions, data accessors and globals
 * are lowered into Move and TestAndJump operations. Optional execution highlighting wraps selected
 * nodes in performance counter increments.
 */
using System;
using System.Collections.Generic;
using NationalInstruments;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Rxe;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;
using System.Reflection;
using NationalInstruments.Core;
using System.Linq;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler
{
    /// <summary>
    /// Main Code Generation Visitor.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
    public class CodeGenVisitor : NationalInstruments.LabVIEW.DFIR.NodeVisitor
    {
        /// <summary>
        /// Maps a comparison primitive's resource ID to the condition code passed to the Compare
        /// op. The constructor fills it with twelve entries, two IDs for each of the six codes.
        /// </summary>
        private Dictionary<int, ConditionCode> _comparisonCodeMap;

        /// <summary>
        /// Maps a unary math primitive's resource ID to the op name emitted with all of its
        /// terminals in order. The constructor fills it with eleven entries.
        /// </summary>
        private Dictionary<int, string> _primitiveCodeMap;

        /// <summary>
        /// Set execution highlight support on/off. Default is true.
        /// </summary>
        public bool SupportExecutionHighlight { get; set; }
    
        /// <summary>
        /// ModuleBuilder instance.
        /// </summary>
        protected ModuleBuilder ModuleBuilder { get; set; }

        /// <summary>
        /// Allocator map in which each alloc node is transformed into some AllocBuilder instance.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Alloc", Justification = "TODO")]
        protected AllocatorDictionary AllocMap { get; set; }

        /// <summary>
        /// ViBuilder instance.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Vi", Justification = "TODO")]
        protected ViBuilder ViBuilder { get; set; }

        /// <summary>
        /// ByteCodeGenerator instance.
        /// </summary>
        protected ByteCodeGenerator Generator { get; set; }

        /// <summary>
        /// Labels.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        protected Stack<Label> Labels { get; set; }

        /// <summary>
        /// Generate execution highlighting performance counter code for a node.
        /// </summary>
        /// <param name="node">The node being highlighted.</param>
        /// <param name="nodeBegin">True at the beginning of the node, false at its end.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Hilight", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "TODO")]
        public void GenExHilight(Node node, bool nodeBegin)
        {
            // All three gates must pass before the per-node attribute is read: highlighting must
            // be switched on, the node needs a source ID to build a unique counter name, and the
            // VI must carry the named token. Otherwise nothing is emitted. The property is left at
            // false by the constructor, so a caller has to set it.
            if (this.SupportExecutionHighlight &&
                node.SourceNodeId != null &&
                node.VI.HasNamedBaseAttributeToken("HasExecutionHighlighting"))
            {
                // The sparse token is fetched only after the base token check has confirmed that
                // the VI defines it.
                var hasExecHiliteToken = node.VI.GetNamedSparseAttributeToken<bool>("HasExecutionHighlighting");

                // A node that lacks the attribute, or has it set to false, gets no counter.
                if (node.HasAttribute(hasExecHiliteToken) && node.GetAttribute(hasExecHiliteToken))
                {
                    // There is one counter per node and edge. For example, a VI named Main and
                    // source ID 7 give "EHBegin:Main:7" before the node and "EHEnd:Main:7" after
                    // it.
                    var counterName = (nodeBegin ? "EHBegin:" : "EHEnd:") + node.VI.Name + ":" + node.SourceNodeId;
                    var paramData = new List<object>();
                    var performanceCounterDataBuilder = this.ModuleBuilder.DefinePerformanceCounter(counterName);
                    // Add takes the counter as destination and first operand and the constant 1 as
                    // second operand, so the counter is incremented in place each time this point
                    // in the program runs.
                    paramData.Add(performanceCounterDataBuilder);
                    paramData.Add(performanceCounterDataBuilder);
                    paramData.Add(this.ModuleBuilder.DefineConstant(1));
                    this.Generator.Emit("Add", paramData);
                }
            }
        }

        /// <summary>
        /// Constructor, use this constructor only.
        /// </summary>
        /// <param name="builder">ModuleBuilder instance.</param>
        public CodeGenVisitor(ModuleBuilder builder)
        {
            // Every TermData lookup goes through the allocator dictionary kept here, so allocation
            // for the module must be complete before visiting. Generator is not assigned here and
            // must be set before any visit emits code. ViBuilder is only filled in by
            // VisitVirtualInstrument.
            this.ModuleBuilder = builder;
            this.AllocMap = builder.AllocatorDictionary;
            // Holds loop-exit labels. VisitLoopCondition pushes one each time it emits its
            // conditional jump.
            this.Labels = new Stack<Label>();
            _comparisonCodeMap = new Dictionary<int, ConditionCode>();
            _primitiveCodeMap = new Dictionary<int, string>();

            // Each condition code is reached from two resource IDs. VisitPrimitive sends one ID of
            // each pair through a three-terminal Compare with reordered operands, and the other ID
            // through a Compare with an appended constant 0.
            _comparisonCodeMap.Add(1113, ConditionCode.EqualTo);
            _comparisonCodeMap.Add(1102, ConditionCode.EqualTo);
            _comparisonCodeMap.Add(1116, ConditionCode.NotEqualTo);
            _comparisonCodeMap.Add(1105, ConditionCode.NotEqualTo);
            _comparisonCodeMap.Add(1110, ConditionCode.GreaterThan);
            _comparisonCodeMap.Add(1117, ConditionCode.GreaterThan);
            _comparisonCodeMap.Add(1103, ConditionCode.GreaterThanOrEqualTo);
            _comparisonCodeMap.Add(1114, ConditionCode.GreaterThanOrEqualTo);
            _comparisonCodeMap.Add(1118, ConditionCode.LessThan);
            _comparisonCodeMap.Add(1111, ConditionCode.LessThan);
            _comparisonCodeMap.Add(1115, ConditionCode.LessThanOrEqualTo);
            _comparisonCodeMap.Add(1104, ConditionCode.LessThanOrEqualTo);

            // These names are op mnemonics handed straight to Generator.Emit. The keys must match
            // the case list in VisitPrimitive that reads this map, or the indexer throws
            // KeyNotFoundException.
            _primitiveCodeMap.Add(1200, "Sine");
            _primitiveCodeMap.Add(1201, "Cosine");
            _primitiveCodeMap.Add(1202, "Tangent");
            _primitiveCodeMap.Add(1207, "InverseCosine");
            _primitiveCodeMap.Add(1206, "InverseSine");
            _primitiveCodeMap.Add(1208, "InverseTangent");
            _primitiveCodeMap.Add(1055, "Round");
            _primitiveCodeMap.Add(1075, "RoundDown");
            _primitiveCodeMap.Add(1076, "RoundUp");
            _primitiveCodeMap.Add(1209, "Ln");
            _primitiveCodeMap.Add(1210, "Log");
        }

        /// <summary>
        /// Visit node.
        /// </summary>
        /// <param name="node">The node.</param>
        protected override void VisitNode(Node node)
        {
        }

        /// <summary>
        /// Visit virtual instrument.
        /// </summary>
        /// <param name="virtualInstrument">The virtual instrument.</param>
        protected override void VisitVirtualInstrument(VirtualInstrument virtualInstrument)
        {
            // Looks up the builder registered under this VI's name, so the ModuleBuilder must
            // already hold one for it before the visit.
            this.ViBuilder = this.ModuleBuilder.ViBuilders[virtualInstrument.Name];
            // Only the first diagram of the VI is visited.
            virtualInstrument.Diagrams[0].AcceptVisitor(this);
        }

        /// <summary>
        /// Visit format into string node.
        /// </summary>
        /// <param name="formatIntoStringNode">The format into string node.</param>
        protected override void VisitFormatIntoStringNode(FormatIntoStringNode formatIntoStringNode)
        {
            // ToString receives the output first and then element input 0. Any further element
            // inputs on the node generate no code.
            var paramData = new List<object>();
            paramData.Add(TermData(formatIntoStringNode.OutputTerminal));
            paramData.Add(TermData(formatIntoStringNode.GetElementInputTerminal(0)));

            this.Generator.Emit("ToString", paramData);
        }

        /// <summary>
        /// Helper function for getting a bytecodeDataBuilder from a terminal
        /// </summary>
        /// <param name="t">The terminal.</param>
        /// <returns>Data builder instance</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "t", Justification = "TODO")]
        protected DataBuilder TermData(Terminal t)
        {
            // Find returns null for a terminal that has no allocation. The assert makes that an
            // error here, so callers can rely on a non-null result. Code that must tolerate
            // unwired terminals calls AllocMap.Find directly instead, as the string subset length
            // does.
            var data = this.AllocMap.Find(t);
            LogicException.Assert(data != null);

            return data;
        }

        /// <summary>
        /// Visit a Primitive Node
        /// </summary>
        /// <param name="primitive">Primitive being visited</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        protected override void VisitPrimitive(Primitive primitive)
        {
            // Most cases place the destination operand first and the sources after it, and the
            // order of entries in this list is the operand order the op receives.
            var paramData = new List<object>();

            // Dispatch is on the numeric resource ID. Each case casts to its primitive class with
            // as, so the ID and the class must agree, or the cast yields null.
            switch (primitive.ResourceId)
            {
                // The binary arithmetic cases all emit the result terminal, then X, then Y.
                case 1052:
                    var mult = primitive as MultiplyPrimitive;
                    paramData.Add(this.TermData(mult.XTimesYTerminal));
                    paramData.Add(this.TermData(mult.XTerminal));
                    paramData.Add(this.TermData(mult.YTerminal));
                    this.Generator.Emit("Multiply", paramData);
                    break;
                case 1051:
                    var sub = primitive as SubtractPrimitive;
                    paramData.Add(this.TermData(sub.XMinusYTerminal));
                    paramData.Add(this.TermData(sub.XTerminal));
                    paramData.Add(this.TermData(sub.YTerminal));
                    this.Generator.Emit("Subtract", paramData);
                    break;
                case 1050:
                    var add = primitive as AddPrimitive;
                    paramData.Add(this.TermData(add.XPlusYTerminal));
                    paramData.Add(this.TermData(add.XTerminal));
                    paramData.Add(this.TermData(add.YTerminal));
                    this.Generator.Emit("Add", paramData);
                    break;
                case 1053:
                    var div = primitive as DividePrimitive;
                    paramData.Add(this.TermData(div.XOrYTerminal));
                    paramData.Add(this.TermData(div.XTerminal));
                    paramData.Add(this.TermData(div.YTerminal));
                    this.Generator.Emit("Divide", paramData);
                    break;
                // This case uses the same result, X, Y layout under the op name Exponent.
                case 1213:
                    var power = primitive as PowerOfXPrimitive;
                    paramData.Add(this.TermData(power.XToTheYTerminal));
                    paramData.Add(this.TermData(power.XTerminal));
                    paramData.Add(this.TermData(power.YTerminal));
                    this.Generator.Emit("Exponent", paramData);
                    break;
                case 1302:
                    // Wait passes the milliseconds input first and the timer-value output second,
                    // the reverse of the output-first layout the arithmetic cases use.
                    WaitPrimitive wait = primitive as WaitPrimitive;
                    paramData.Add(this.TermData(wait.MillisecondsToWaitTerminal));
                    paramData.Add(this.TermData(wait.MillisecondTimerValueTerminal));
                    Generator.Emit("WaitMilliseconds", paramData);
                    break;
                case 1102:
                case 1103:
                case 1104:
                case 1105:
                case 1110:
                case 1111:
                    // The way DFIRToIL builds the paramdata, this works for comparators and the speciality compare operations
                    paramData = this.PutTerminalsInListHelper(primitive);

                    // Compare receives list entries 0, 2 and 1 in that order, so the node's second
                    // and third terminals are swapped relative to their order in Terminals.
                    ConditionCode code = _comparisonCodeMap[primitive.ResourceId];
                    this.Generator.Emit("Compare", code, (DataBuilder)paramData[0], (DataBuilder)paramData[2], (DataBuilder)paramData[1]);
                    break;
                case 1108:
                    MaxAndMinPrimitive maxMinPrimitive = primitive as MaxAndMinPrimitive;

                    // Max and min are built from a branch on X >= Y. For example, with X=3 and Y=5
                    // the test fails and control falls through, so Max takes Y=5 and Min takes
                    // X=3.
                    Label outputIsMaximumLabel = Generator.DefineLabel();
                    Label exitLabel = Generator.DefineLabel();
                    Generator.Emit("CompareAndJump", outputIsMaximumLabel, ConditionCode.GreaterThanOrEqualTo, this.TermData(maxMinPrimitive.XTerminal), this.TermData(maxMinPrimitive.YTerminal));
                    // if we get here, output is the min
                    this.Generator.Emit(
                        "Move",
                        new List<object>()
                            {
                                this.TermData(maxMinPrimitive.MaxTerminal), // output to be max
                                this.TermData(maxMinPrimitive.YTerminal)    // Y is max
                            });
                    // Both Moves on this path must run before the Jump, so that Max and Min are
                    // filled before the code leaves the node.
                    this.Generator.Emit(
                        "Move",
                        new List<object>()
                            {
                                this.TermData(maxMinPrimitive.MinTerminal), // output to be min
                                this.TermData(maxMinPrimitive.XTerminal)    // X is min
                            });
                    // Without this jump, the fall-through path would run on into the maximum block
                    // and overwrite both outputs with the opposite assignment.
                    this.Generator.Emit("Jump", exitLabel);

                    // Output is the maximum
                    Generator.MarkLabel(outputIsMaximumLabel);
                    // This block is reached only when X >= Y. For example, X=5 and Y=2 give Max=5
                    // from X.
                    this.Generator.Emit(
                        "Move",
                        new List<object>()
                            {
                                this.TermData(maxMinPrimitive.MaxTerminal), // output to be max
                                this.TermData(maxMinPrimitive.XTerminal)   // X is max
                            });
                    // This Move completes the X >= Y path, putting Y into Min. With X=5 and Y=2,
                    // Min becomes 2.
                    this.Generator.Emit(
                        "Move",
                        new List<object>()
                            {
                                this.TermData(maxMinPrimitive.MinTerminal), // output to be min
                                this.TermData(maxMinPrimitive.YTerminal)   // Y is min
                            });
                    // Both paths join here. The two labels are defined inside the case, so every
                    // MaxAndMin node gets its own pair.
                    this.Generator.MarkLabel(exitLabel);
                    break;
                case 1113:
                case 1114:
                case 1115:
                case 1116:
                case 1117:
                case 1118:
                    // The constant 0 is appended after the node's terminals, and Compare takes the
                    // first three list entries in list order. For a two-terminal node, the third
                    // operand is therefore that 0.
                    paramData = this.PutTerminalsInListHelper(primitive);
                    paramData.Add(this.ModuleBuilder.DefineConstant(0));
                    code = _comparisonCodeMap[primitive.ResourceId];
                    this.Generator.Emit("Compare", code, (DataBuilder)paramData[0], (DataBuilder)paramData[1], (DataBuilder)paramData[2]);
                    break;
                case 1056:
                    QuotientAndRemainderPrimitive quotrem = primitive as QuotientAndRemainderPrimitive;
                    // Quotient and remainder take two ops over the same X and Y: Divide into the
                    // quotient terminal, then Modulo into the remainder terminal. For example, X=7
                    // and Y=2 give a remainder of 1.
                    paramData.Add(this.TermData(quotrem.QuotientTerminal));
                    paramData.Add(this.TermData(quotrem.XTerminal));
                    paramData.Add(this.TermData(quotrem.YTerminal));
                    this.Generator.Emit("Divide", paramData);

                    // A new list starts the Modulo operands. Adding to the old list would leave
                    // the three Divide operands in front of them.
                    paramData = new List<object>();
                    paramData.Add(this.TermData(quotrem.RemainderTerminal));
                    paramData.Add(this.TermData(quotrem.XTerminal));
                    paramData.Add(this.TermData(quotrem.YTerminal));
                    this.Generator.Emit("Modulo", paramData);
                    break;
                case 1062:
                    // The logic cases follow the same result, X, Y layout as the arithmetic ones.
                    OrPrimitive or = primitive as OrPrimitive;
                    paramData.Add(this.TermData(or.IsXOrYTerminal));
                    paramData.Add(this.TermData(or.XTerminal));
                    paramData.Add(this.TermData(or.YTerminal));
                    this.Generator.Emit("Or", paramData);
                    break;
                case 1061:
                    AndPrimitive and = primitive as AndPrimitive;
                    paramData.Add(this.TermData(and.IsXAndYTerminal));
                    paramData.Add(this.TermData(and.XTerminal));
                    paramData.Add(this.TermData(and.YTerminal));
                    this.Generator.Emit("And", paramData);
                    break;
                case 1064:
                    // Not takes only the result terminal and the single input.
                    NotPrimitive not = primitive as NotPrimitive;
                    paramData.Add(this.TermData(not.IsNotXTerminal));
                    paramData.Add(this.TermData(not.XTerminal));
                    this.Generator.Emit("Not", paramData);
                    break;
                case 1063:
                    ExclusiveOrPrimitive xor = primitive as ExclusiveOrPrimitive;
                    paramData.Add(this.TermData(xor.IsXXorYTerminal));
                    paramData.Add(this.TermData(xor.XTerminal));
                    paramData.Add(this.TermData(xor.YTerminal));
                    this.Generator.Emit("Xor", paramData);
                    break;
                // These are NXOR/NOR/NAND, respectively, but we have to fake them by doing a not afterwards
                case 1073:
                    // Only the Xor half is emitted here, into the output terminal. The inversion
                    // is emitted after the switch, which finds this output as Terminals[0].
                    NotExclusiveOrPrimitive nxor = primitive as NotExclusiveOrPrimitive;
                    paramData.Add(this.TermData(nxor.IsNotXXorYTerminal));
                    paramData.Add(this.TermData(nxor.XTerminal));
                    paramData.Add(this.TermData(nxor.YTerminal));
                    this.Generator.Emit("Xor", paramData);
                    break;
                case 1072:
                    // Or is emitted here, and the inverting Not follows after the switch.
                    NotOrPrimitive nor = primitive as NotOrPrimitive;
                    paramData.Add(this.TermData(nor.IsNotXOrYTerminal));
                    paramData.Add(this.TermData(nor.XTerminal));
                    paramData.Add(this.TermData(nor.YTerminal));
                    this.Generator.Emit("Or", paramData);
                    break;
                case 1071:
                    // And is emitted here, and the inverting Not follows after the switch.
                    NotAndPrimitive nand = primitive as NotAndPrimitive;
                    paramData.Add(this.TermData(nand.IsNotXAndYTerminal));
                    paramData.Add(this.TermData(nand.XTerminal));
                    paramData.Add(this.TermData(nand.YTerminal));
                    this.Generator.Emit("And", paramData);
                    break;
                case 1516:
                    SelectPrimitive select = primitive as SelectPrimitive;

                    // The output first receives F unconditionally, and then S is tested. When the
                    // EqualTo test on S succeeds, the jump skips the T move and the output keeps
                    // F. Otherwise T overwrites it.
                    Label outputTrue = Generator.DefineLabel();
                    paramData.Add(this.TermData(select.SelectTrueOrFalseTerminal));
                    paramData.Add(this.TermData(select.FTerminal));
                    this.Generator.Emit("Move", paramData);
                    Generator.Emit("TestAndJump", outputTrue, ConditionCode.EqualTo, this.TermData(select.STerminal));

                    paramData = new List<object>();
                    paramData.Add(this.TermData(select.SelectTrueOrFalseTerminal));
                    paramData.Add(this.TermData(select.TTerminal));
                    this.Generator.Emit("Move", paramData);

                    // The label is defined inside the case, so each Select node has its own jump
                    // target.
                    Generator.MarkLabel(outputTrue);
                    break;
                case 1503:
                    StringSubsetPrimitive ssubset = primitive as StringSubsetPrimitive;
                    paramData.Add(this.TermData(ssubset.SubstringTerminal));
                    paramData.Add(this.TermData(ssubset.StringTerminal));
                    paramData.Add(this.TermData(ssubset.OffsetTerminal));
                    // Find is used instead of TermData because an unwired length has no allocation
                    // and must not trip the assert.
                    var lengthParam = this.AllocMap.Find(ssubset.LengthTerminal);
                    if (lengthParam != null)
                    {
                        paramData.Add(lengthParam);
                    }
                    else
                    {
                        // If the length is unwired, send a constant of -1
                        paramData.Add((short)-1);
                    }
                    // StringSubset receives the output, the string and the offset, followed by
                    // either the length data or the short -1.
                    this.Generator.Emit("StringSubset", paramData);
                    break;
                case 1502:
                    StringLengthPrimitive stringLengthPrimitive = primitive as StringLengthPrimitive;
                    // The length is computed with ArraySize into the length terminal, and the
                    // Subtract below then takes 1 from it in place. A size of 6 therefore yields
                    // 5.
                    paramData.Add(this.TermData(stringLengthPrimitive.LengthTerminal));
                    paramData.Add(this.TermData(stringLengthPrimitive.StringTerminal));
                    this.Generator.Emit("ArraySize", paramData);

                    // A new list holds the Subtract operands: the length as destination and first
                    // operand, and the constant 1.
                    paramData = new List<object>();
                    paramData.Add(this.TermData(stringLengthPrimitive.LengthTerminal));
                    paramData.Add(this.TermData(stringLengthPrimitive.LengthTerminal));
                    paramData.Add(this.ModuleBuilder.DefineConstant(1));
                    this.Generator.Emit("Subtract", paramData);
                    break;
                case 1140:
                case 1141:
                case 1142:
                case 1143:
                case 1144:
                case 1145:
                case 1146:
                case 1147:
                    // These eight IDs all emit a plain Move from Terminals[1] into Terminals[0],
                    // and no other operation is generated for them.
                    paramData.Add(this.TermData(primitive.Terminals[0]));
                    paramData.Add(this.TermData(primitive.Terminals[1]));
                    this.Generator.Emit("Move", paramData);
                    break;
                case 1060:
                    // Sqrt receives every terminal in node order, so the node's terminal order
                    // must match the op's operand order.
                    foreach (Terminal t in primitive.Terminals)
                    {
                        paramData.Add(this.TermData(t));
                    }
                    this.Generator.Emit("Sqrt", paramData);
                    break;
                case 1054:
                    // AbsoluteValue also receives every terminal in node order.
                    foreach (Terminal t in primitive.Terminals)
                    {
                        paramData.Add(this.TermData(t));
                    }
                    this.Generator.Emit("AbsoluteValue", paramData);
                    break;
                case 1057:
                    var inc = primitive as IncrementPrimitive;
                    // Increment appends a constant 1 built with X's builder type, so the constant
                    // has the same data type as the input. The operands are the terminals in node
                    // order followed by that constant. For example, 4 becomes 5.
                    paramData = this.PutTerminalsInListHelper(primitive);
                    paramData.Add(this.ModuleBuilder.DefineConstant(this.TermData(inc.XTerminal).BuilderType, 1.0));
                    this.Generator.Emit("Add", paramData);
                    break;
                case 1058:
                    var dec = primitive as DecrementPrimitive;
                    // Decrement mirrors Increment, subtracting a typed constant 1. For example, 4
                    // becomes 3.
                    paramData = this.PutTerminalsInListHelper(primitive);
                    paramData.Add(this.ModuleBuilder.DefineConstant(this.TermData(dec.XTerminal).BuilderType, 1.0));
                    this.Generator.Emit("Subtract", paramData);
                    break;
                case 1069:
                    var neg = primitive as NegatePrimitive;
                    // Negation is computed as 0 minus X: the output, a zero constant of X's type,
                    // then X. For example, X=3 gives -3.
                    paramData.Add(this.TermData(neg.MinusXTerminal));
                    paramData.Add(this.ModuleBuilder.DefineConstant(this.TermData(neg.XTerminal).BuilderType, 0.0));
                    paramData.Add(this.TermData(neg.XTerminal));
                    this.Generator.Emit("Subtract", paramData);
                    break;
                case 1207:
                case 1206:
                case 1208:
                case 1201:
                case 1055:
                case 1075:
                case 1076:
                case 1209:
                case 1210:
                case 1200:
                case 1202:
                    // The op name comes from _primitiveCodeMap, and the operands are all terminals
                    // in node order.
                    paramData = this.PutTerminalsInListHelper(primitive);
                    var opName = _primitiveCodeMap[primitive.ResourceId];
                    this.Generator.Emit(opName, paramData);
                    break;
                case 1809:
                    var arraySize = primitive as ArraySizePrimitive;
                    // ArraySize writes the size of the array input into the size terminal.
                    paramData.Add(this.TermData(arraySize.SizeTerminal));
                    paramData.Add(this.TermData(arraySize.ArrayTerminal));
                    this.Generator.Emit("ArraySize", paramData);
                    break;
                case 1608:
                    // StringToByteArray receives all of the node's terminals in order.
                    paramData = this.PutTerminalsInListHelper(primitive);
                    this.Generator.Emit("StringToByteArray", paramData);
                    break;
                default:
                    // Any resource ID not listed above stops code generation with
                    // NotImplementedException.
                    throw new NotImplementedException("Primitive Node " + primitive.ToString() + " not yet supported.  Go tell Morgan to add it");
            }

            // The three IDs whose cases emitted Xor, Or or And get an in-place Not on
            // Terminals[0], which completes the inverted result. This relies on Terminals[0] being
            // the output that the case wrote.
            if (((primitive.ResourceId == 1072) || (primitive.ResourceId == 1073) || (primitive.ResourceId == 1071)))
            {
                // Not uses the same operand as destination and source, so the value is inverted
                // where it lies.
                paramData = new List<object>();
                paramData.Add(this.TermData(primitive.Terminals[0]));
                paramData.Add(this.TermData(primitive.Terminals[0]));
                this.Generator.Emit("Not", paramData);
            }
        }

        /// <summary>
        /// Collects the storage of every terminal in node order. Because of TermData's assert,
        /// every terminal, wired or not, must have an allocation, so this helper only suits nodes
        /// whose terminals are all allocated.
        /// </summary>
        private List<object> PutTerminalsInListHelper(Node node)
        {
            List<object> paramData = new List<object>();

            foreach (Terminal inputTerm in node.Terminals)
            {
                paramData.Add(this.TermData(inputTerm));
            }
            return paramData;
        }

        /// <summary>
        /// Generate code for a custom target mnemonic.
        /// </summary>
        /// <param name="methodCall">The method call to visit</param>
        /// <param name="opName">The name of the opcode we are calling.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "OK")]
        private void VisitCustomTargetMnemonicMethodCall(MethodCall methodCall, string opName)
        {
            // This list is shared by cases that emit a single op. Several cases build their own
            // lists instead.
            List<object> paramData = new List<object>();

            switch (opName)
            {
                case "RxeSetOut":
                    // First parameter is an instance call to MoveFromIp(), special case
                    var setOutMethod = methodCall.Overloads[methodCall.ResolvedOverload].CompiledMethod;
                    var parameters = setOutMethod.GetParameters();

                    // Terminal 0 leads the list. For each input terminal from index 2 on, a
                    // property ID and its value are appended as a pair, and terminals of other
                    // directions are skipped.
                    var firstParam = this.TermData(methodCall.Terminals[0]);
                    var paramTypeData = new List<object>();
                    paramTypeData.Add(firstParam);
                    for (int i = 2; i < methodCall.Terminals.Count; i++)
                    {
                        var currentTerminal = methodCall.Terminals[i];
                        if (currentTerminal.Direction == Direction.Input)
                        {
                            var propertyIdData = (RxePropertyId[])parameters[i - 1].GetCustomAttributes(typeof(RxePropertyId), false);
                            // Each mapped parameter must carry exactly one RxePropertyId
                            // attribute.
                            LogicException.Assert(propertyIdData.Length == 1);
                            var propertyId = propertyIdData[0].Value;
                            paramTypeData.Add(propertyId);
                            paramTypeData.Add(TermData(currentTerminal));
                        }
                    }
                    // A size prefix goes in front of the list. With two input properties the list
                    // holds 1 + 2 * 2 = 5 entries, so the inserted short is (5 + 2) * 2 = 14.
                    paramTypeData.Insert(0, (short)((paramTypeData.Count + 2) * 2));
                    this.Generator.Emit("RxeSetOut", paramTypeData, true);
                    break;
                case "RxeGetOut":
                case "RxeGetIn":
                case "RxeSetIn":
                    // These three ops share one loop that emits a separate op for each terminal
                    // from index 2 on, reading the property ID from parameter i - 1.
                    var getSetMethod = methodCall.Overloads[methodCall.ResolvedOverload].CompiledMethod;
                    var parZ = getSetMethod.GetParameters();
                    // Terminal 0 is the second operand of every op emitted by the loop.
                    var outName = this.TermData(methodCall.Terminals[0]); // assume 1 method call
                    for (int i = 2; i < methodCall.Terminals.Count; i++)
                    {
                        var propertyIdData = (RxePropertyId[])parZ[i - 1].GetCustomAttributes(typeof(RxePropertyId), false);
                        LogicException.Assert(propertyIdData.Length == 1);
                        var propertyId = propertyIdData[0].Value;
                        // Each op gets its own three-entry list: the terminal, terminal 0 and the
                        // property ID.
                        paramData = new List<object>();
                        paramData.Add(this.TermData(methodCall.Terminals[i]));
                        paramData.Add(outName);
                        paramData.Add(propertyId);

                        // if it's RxeGetIn and the parameter is not wired, skip it -- otherwise go ahead and call the op
                        if (!opName.Equals("RxeGetIn", StringComparison.OrdinalIgnoreCase) || methodCall.Terminals[i].IsConnected)
                        {
                            // RxeGetOut and RxeSetIn emit for every terminal in the loop,
                            // connected or not. The name test is ordinal and ignores case.
                            this.Generator.Emit(opName, paramData);
                        }
                    }
                    break;
                case "Wait":
                    var param = methodCall.Terminals;
                    // Wait passes terminal 1 first and terminal 0 second.
                    paramData.Add(this.TermData(param[1]));
                    paramData.Add(this.TermData(param[0]));
                    this.Generator.Emit(opName, paramData);
                    break;
                case "RxeSysCall":
                    /*
                     * Special case
                     * We need to take our terminals and convert them into a
                     * cluster so we can take advantage of our existing
                     * support for marshalling parameters
                     */
                    var iMethodInfo = (IMethodInfo)methodCall.Overloads[methodCall.ResolvedOverload];
                    // The sys call ID comes from the RxeSysCallId attribute on the resolved
                    // overload, and only the first attribute is read.
                    var sysCallData = iMethodInfo.GetCustomAttributes(typeof(RxeSysCallId), false);
                    var rxeSysCallId = (sysCallData[0] as RxeSysCallId).Value;

                    List<DataBuilder> sysCallParameters;
                    // CreateParamBlock returns the cluster for this sys call and fills
                    // sysCallParameters. The copy helpers index that list by terminal index.
                    var clusterParm = RXESysCallClusterHelper.CreateParamBlock(ModuleBuilder, rxeSysCallId, out sysCallParameters);
                    // Order matters: inputs are moved into the cluster before the call, and
                    // outputs are moved back after it. This way the call sees current inputs and
                    // the terminals receive its results.
                    RXESysCallHelperCopyIns(methodCall, sysCallParameters);

                    // The ID is narrowed to ushort for the op, and the cluster is the single data
                    // operand.
                    Generator.Emit(opName, (ushort)rxeSysCallId, clusterParm);

                    RXESysCallHelperCopyOuts(methodCall, sysCallParameters);
                    break;
                case "PbrInputRead":
                case "PbrUIWrite":
                case "PbrUIFlush":
                case "PbrTimerReady":
                case "PbrTimerWait":
                    // These calls need to be routed via the PBrick opcodes instead
                    LogicException.Assert(false, "PBR methods should use the PBrickOpCodeId attribute, not custom target mnemonic");
                    break;
                case "RxeGetTick":
                case "RxeStopProgram":
                    // these guys don't use the cluster
                    paramData = new List<object>();
                    // RxeGetTick and RxeStopProgram take every terminal in order, without the
                    // cluster copy.
                    foreach (Terminal t in methodCall.Terminals)
                    {
                        paramData.Add(this.TermData(t));
                    }
                    this.Generator.Emit(opName, paramData);
                    break;
                case "Global":
                    // Every call mapped to this mnemonic fails code generation.
                    throw new NotImplementedException("This method of global variables is deprecated and will be deleted.  Use configurableGlobals");
                case "StartBlock":
                    // The Move is wrapped in begin and end highlight counters for this method call
                    // node.
                    GenExHilight(methodCall, true);
                    paramData = new List<object>();
                    paramData.Add(this.TermData(methodCall.Terminals[0]));
                    // The source is an allocation found under a string key built from the VI name
                    // and the source node ID, for example "StartBlock:Main:7". It is moved into
                    // terminal 0.
                    paramData.Add(this.AllocMap.Find("StartBlock:" + methodCall.VI.Name + ":" + methodCall.SourceNodeId));
                    this.Generator.Emit("Move", paramData);
                    GenExHilight(methodCall, false);
                    break;
                case "PBrickDatalog":
                    // Terminal 2's Value is read during code generation and cast to byte, so the
                    // total channel count is fixed when the code is built.
                    var countInput = this.TermData(methodCall.Terminals[2]);
                    byte totalChannels = (byte)countInput.Value;

                    // Save space in the case that we don't have any channels to save off
                    int numChannels = methodCall.Terminals.Count - 4;
                    // Terminals 0 to 3 are fixed operands, and any terminals after them are
                    // channel values. For example, 6 terminals and a count of 5 give numChannels =
                    // 2 and values_per_datalog = 3, so the two values land at indexes 3 and 4, the
                    // last slots.
                    int values_per_datalog = totalChannels - numChannels;

                    // Save off any data values we have
                    if (numChannels > 0)
                    {
                        // This first opARRAYWRITE receives the array in terminal 3 and
                        // totalChannels as an Int32.
                        paramData = new List<object>();
                        paramData.Add(this.TermData(methodCall.Terminals[3]));
                        paramData.Add((Int32)totalChannels);

                        this.Generator.Emit(PBrickOpCode.opARRAYWRITE, paramData);
                        for (int i = 0; i < numChannels; i++)
                        {
                            // Each channel write receives the array, its index values_per_datalog
                            // + i, and the channel's terminal value.
                            paramData = new List<object>();
                            paramData.Add(this.TermData(methodCall.Terminals[3]));
                            paramData.Add(values_per_datalog + i);
                            paramData.Add(this.TermData(methodCall.Terminals[4 + i]));
                            this.Generator.Emit(PBrickOpCode.opARRAYWRITE, paramData);
                        }
                    }

                    // Tell the VM to go and save off these values
                    paramData = new List<object>();
                    // opFileWriteLog receives the first four terminals in order and runs whether
                    // or not any channel values were written.
                    paramData.Add(this.TermData(methodCall.Terminals[0]));
                    paramData.Add(this.TermData(methodCall.Terminals[1]));
                    paramData.Add(this.TermData(methodCall.Terminals[2]));
                    paramData.Add(this.TermData(methodCall.Terminals[3]));
                    this.Generator.Emit(PBrickOpCode.opFileWriteLog, paramData);

                    // Move the logged value into a global for the datalogging debug mode
                    DataBuilder workingDL = this.TermData(methodCall.Terminals[3]);
                    DataBuilder t2 = null;

                    // The key joins a fixed prefix with the builder type's name, so all datalog
                    // calls in the module share one global per data type.
                    string gString = "SpicyData-6098ae33-6797-43c8-8cb3-38b9e96de08f" + workingDL.BuilderType.ToString();

                    // The global is defined on first use and registered in the allocator
                    // dictionary, so later datalog calls with the same type reuse it.
                    if (!ModuleBuilder.AllocatorDictionary.TryGetValue(gString, out t2))
                    {
                        t2 = ModuleBuilder.DefineGlobal(workingDL.BuilderType, null);
                        ModuleBuilder.AllocatorDictionary.Add(gString, t2);
                    }
                    paramData = new List<object>();
                    paramData.Add(t2);
                    paramData.Add(workingDL);
                    // The array written by this call is copied into that shared global.
                    this.Generator.Emit("Move", paramData);
                    break;
                default:
                    /*
                     * Not a specific opcode
                     * Walk the args, and add them to a list, dropping any
                     * output or in/out params as we go in order to keep the
                     * types co-incident with the parameters of the call in
                     * the ViSubClass that results from this call
                     */

                    foreach (Terminal t in methodCall.Terminals)
                    {
                        // Only Direction.Input passes this test, so output terminals, and
                        // terminals of any other direction, add no operand.
                        if (t.Direction == Direction.Input)
                        {
                            paramData.Add(TermData(t));
                        }
                    }

                    this.Generator.Emit(opName, paramData);
                    break;
            }
        }

        /// <summary>
        /// Moves each allocated input terminal into the cluster field with the same index.
        /// Terminals without an allocation are skipped, so parameters needs an entry at every index
        /// of an allocated input terminal.
        /// </summary>
        private void RXESysCallHelperCopyIns(NationalInstruments.LabVIEW.DFIR.MethodCall methodCall, List<DataBuilder> parameters)
        {

            for (int i = 0; i < methodCall.Terminals.Count; i++)
            {
                var mytest = methodCall.Terminals[i];
                var xx = AllocMap.Find(mytest);
                if (xx != null)
                {
                    var myP = parameters[i];

                    if (mytest.Direction == Direction.Input)
                    {
                        var copyParams = new List<object>();
                        copyParams.Add(myP);
                        copyParams.Add(this.AllocMap.Find(mytest));
                        Generator.Emit("Move", copyParams);
                    }
                }
            }
        }

        /// <summary>
        /// Moves each cluster field back into its allocated output terminal with the same index.
        /// This must run after the sys call has been emitted.
        /// </summary>
        private void RXESysCallHelperCopyOuts(NationalInstruments.LabVIEW.DFIR.MethodCall methodCall, List<DataBuilder> parameters)
        {
            for (int i = 0; i < methodCall.Terminals.Count; i++)
            {
                var mytest = methodCall.Terminals[i];
                var xx = AllocMap.Find(mytest);
                if (xx != null)
                {
                    var myP = parameters[i];

                    if (mytest.Direction == Direction.Output)
                    {
                        var copyParams = new List<object>();
                        copyParams.Add(this.AllocMap.Find(mytest));
                        copyParams.Add(myP);

                        Generator.Emit("Move", copyParams);
                    }
                }
            }
        }

        /// <summary>
        /// Handle code generation for a method call.
        /// </summary>
        /// <param name="methodCall">The method call to visit</param>
        /// <param name="orderByType">Whether or not to order the method call parameters by type</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
        protected void VisitMethodCallHelper(NationalInstruments.LabVIEW.DFIR.MethodCall methodCall, bool orderByType)
        {
            List<object> paramData;
            IDataType sequenceId = X3SequenceWireDataType.DataType;
            // The resolved overload is read as IMethodInfo, and the counts of its attributes
            // choose the path below.
            IMethodInfo method = (IMethodInfo)methodCall.Overloads[methodCall.ResolvedOverload];
            // If the method is a custom target mnemonic, handle it here instead
            var customTargetMnemonicData = method.GetCustomAttributes(typeof(CustomTargetMnemonic), false);
            var pbrickOpcodes = method.GetCustomAttributes(typeof(PBrickOpCodeId), false);

            // A single custom mnemonic wins over any PBrick opcode attribute, because this test
            // runs first.
            if (customTargetMnemonicData.Length == 1)
            {
                var customTargetMnemonic = (customTargetMnemonicData[0] as CustomTargetMnemonic).Value;
                VisitCustomTargetMnemonicMethodCall(methodCall, customTargetMnemonic);
                return;
            }
            // For PBrick opcodes, we need to collect all of the terminals
            else if (pbrickOpcodes.Length == 1)
            {
                // PBrick opcodes receive every terminal in order, inputs and outputs alike, unlike
                // the default mnemonic path.
                paramData = new List<object>();

                foreach (Terminal t in methodCall.Terminals)
                {
                    paramData.Add(this.TermData(t));
                }

                PBrickOpCode opCode = (pbrickOpcodes[0] as PBrickOpCodeId).Value;
                this.Generator.Emit(opCode, paramData);
                return;
            }
            else if (customTargetMnemonicData.Length == 0)
            {
                // This path is taken with no custom mnemonic and no single PBrick attribute, so a
                // method with two PBrick attributes also arrives here as a subVI call.
                GenExHilight(methodCall, true);

                // Call an indivdual VI as subvi
                var vi = methodCall.Overloads[methodCall.ResolvedOverload] as NationalInstruments.LabVIEW.VI.SourceModel.VirtualInstrument;
                var viCalleeClassName = vi.Name.ToString();

                // A builder is obtained for the callee by class name and reentrancy, and it is
                // marked as a subVI.
                var vicallee = ModuleBuilder.CreateOrGetVI(viCalleeClassName, vi.IsReentrant);
                vicallee.IsSubVI = true;

                // Extract parameters from terminals.
                var args = new List<Parameter>();
                foreach (var t in methodCall.Terminals)
                {
                    // Terminals whose data type is the sequence wire type are not passed as
                    // parameters.
                    if (t.DataType != sequenceId)
                    {
                        var data = this.AllocMap.Find(t);
                        // The call index gives each terminal's parameter position, and the
                        // Parameter records whether it is an input, an output or neither.
                        var index = methodCall.GetCallIndexFromTerminal(t);

                        var p = new Parameter(data, t.DataType, index, t.Direction == Direction.Input, t.Direction == Direction.Output);

                        args.Add(p);
                    }
                }

                // The arguments are sorted with ParameterComparer, whose ordering depends on
                // orderByType, before the call is emitted.
                args.Sort(Parameter.ParameterComparer(orderByType));
                Generator.EmitMethodCall(vicallee, args);
                GenExHilight(methodCall, false);
                // Trigger a run condition so lazy allocation doesn't upset children VIs
                vicallee.RootClump.FireCount = 1;

            }
            else
            {
                // This is reached only when more than one CustomTargetMnemonic attribute is
                // present.
                throw new NotImplementedException("don't know how to call this function yet");
            }
        }

        /// <summary>
        /// Visit while loop.
        /// </summary>
        /// <param name="whileLoop">The while loop.</param>
        protected override void VisitWhileLoop(WhileLoop whileLoop)
        {
            // While loops are lowered by the shared VisitLoop routine.
            this.VisitLoop(whileLoop);
        }

        /// <summary>
        /// Visit a frame.
        /// </summary>
        /// <param name="frame">The frame.</param>
        protected override void VisitFrame(Frame frame)
        {
            // The frame's highlight counters wrap its whole content: input tunnels, inner diagrams
            // and output tunnels.
            GenExHilight(frame, true);
            this.VisitStructure(frame);
            GenExHilight(frame, false);
        }

        /// <summary>
        /// Visit structure.
        /// </summary>
        /// <param name="structure">The structure.</param>
        protected override void VisitStructure(Structure structure)
        {
            // Process tunnel
            foreach (BorderNode node in structure.BorderNodes.Where(node => node.Direction == Direction.Input && !(node is LeftShiftRegister)))
            {
                // Input tunnels run first, so inner nodes read initialized data. Left shift
                // registers are excluded from this pass.
                node.AcceptVisitor(this);
            }

            // Process inner nodes
            foreach (var diag in structure.Diagrams)
            {
                // Every diagram of the structure is visited, in list order.
                diag.AcceptVisitor(this);
            }

            // Process tunnel
            foreach (BorderNode node in structure.BorderNodes.Where(node => node.Direction == Direction.Output && !(node is LoopCondition)))
            {
                // Output tunnels run after the inner code. Loop conditions are excluded from this
                // pass.
                node.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// Visit wire
        /// </summary>
        /// <param name="wire">Wire being visited</param>
        protected override void VisitWire(Wire wire)
        {
            // Only the wire's input terminals are considered. First throws
            // InvalidOperationException if the wire has none.
            IEnumerable<Terminal> terminals = wire.Terminals.Where(t => Terminal.IsInput(t));
            Terminal inputTerminal = terminals.First(); // Because we find the input terminal, we can always take the first element out.

            // Only wires fed from a left shift register emit code. The register's storage is
            // copied into its terminal's storage, so each read sees the register's current value.
            if (inputTerminal.ConnectedTerminal.ParentNode is LeftShiftRegister)
            {
                var paramData = new List<object>();
                paramData.Add(this.TermData(inputTerminal.ConnectedTerminal));
                paramData.Add(this.AllocMap.Find(inputTerminal.ConnectedTerminal.ParentNode));
                this.Generator.Emit("Move", paramData);
            }
        }

        /// <summary>
        /// Visit LoopCondition
        /// </summary>
        /// <param name="loopCondition">LoopCondition being visited</param>
        protected override void VisitLoopCondition(LoopCondition loopCondition)
        {
            // The label is pushed onto Labels without being marked here, so its position is set
            // wherever the stack is consumed.
            var label = Generator.DefineLabel();
            this.Labels.Push(label);
            DataBuilder term;

            // StopIfTrue jumps on the NotEqualTo test of the condition terminal, and any other
            // condition type jumps on EqualTo, so the two types branch on opposite results.
            if (loopCondition.Condition == LoopConditionType.StopIfTrue)
            {
                term = this.AllocMap.Find(loopCondition.Terminals[0]);
                this.Generator.Emit("TestAndJump", label, ConditionCode.NotEqualTo, term);
            }
            else
            {
                term = this.AllocMap.Find(loopCondition.Terminals[0]);
                this.Generator.Emit("TestAndJump", label, ConditionCode.EqualTo, term);
            }
        }

        /// <summary>
        /// Unsupported Border Node Visit -- Loop Index Tunnel
        /// </summary>
        /// <param name="loopIndex">LoopIndex Tunnel</param>
        protected override void VisitLoopIndex(LoopIndex loopIndex)
        {
        }

        /// <summary>
        /// Unsupported Border Node Visit -- Loop Max Tunnel
        /// </summary>
        /// <param name="loopMax">LoopMax Tunnel</param>
        protected override void VisitLoopMax(LoopMax loopMax)
        {
        }

        /// <summary>
        /// Visit left shift register
        /// </summary>
        /// <param name="leftShiftRegister">The left shift register.</param>
        protected override void VisitLeftShiftRegister(LeftShiftRegister leftShiftRegister)
        {
            // Only a wired outer terminal initializes the register's storage. When it is unwired,
            // no initializing Move is emitted.
            if (leftShiftRegister.GetOuterTerminal(0).IsConnected)
            {
                // Init lsr with initializer
                var paramData = new List<object>();
                paramData.Add(this.AllocMap.Find(leftShiftRegister));
                paramData.Add(this.TermData(leftShiftRegister.GetOuterTerminal(0)));
                this.Generator.Emit("Move", paramData);
            }
        }

        /// <summary>
        /// Visit right shift register
        /// </summary>
        /// <param name="rightShiftRegister">The right shift register.</param>
        protected override void VisitRightShiftRegister(RightShiftRegister rightShiftRegister)
        {
            var paramData = new List<object>();
            // The inner value is copied into the associated left register's storage, which is what
            // the wire from that left register reads on the next pass.
            paramData.Add(this.AllocMap.Find(rightShiftRegister.AssociatedLeftShiftRegister));
            paramData.Add(this.AllocMap.Find(rightShiftRegister.Terminals[0]));
            this.Generator.Emit("Move", paramData);
        }

        /// <summary>
        /// Visit array index node.
        /// </summary>
        /// <param name="arrayIndexNode">The array index node.</param>
        protected override void VisitArrayIndexNode(ArrayIndexNode arrayIndexNode)
        {
            // Only single-chunk index nodes are supported. Growing nodes throw during code
            // generation.
            if (arrayIndexNode.NumberOfChunks > 1)
            {
                throw new NotImplementedException("Growing array index node unsupported.  Use multiple nodes instead");
            }

            var paramData = new List<object>();
            // ArrayIndex receives element output 0, the input array and index terminal (0, 0).
            paramData.Add(this.TermData(arrayIndexNode.GetElementTerminal(0)));
            paramData.Add(this.TermData(arrayIndexNode.ArrayInTerminal));
            paramData.Add(this.TermData(arrayIndexNode.GetIndexTerminal(0, 0)));
            this.Generator.Emit("ArrayIndex", paramData);
        }

        /// <summary>
        /// Visit array subset node.
        /// </summary>
        /// <param name="arraySubsetNode">The array subset node.</param>
        protected override void VisitArraySubsetNode(ArraySubsetNode arraySubsetNode)
        {
            var paramData = new List<object>();
            // ArraySubset receives the output array, the input array, index 0 and length 0.
            paramData.Add(this.TermData(arraySubsetNode.ArrayOutTerminal));
            paramData.Add(this.TermData(arraySubsetNode.ArrayInTerminal));
            paramData.Add(this.TermData(arraySubsetNode.GetIndexTerminal(0)));
            paramData.Add(this.TermData(arraySubsetNode.GetLengthTerminal(0)));
            this.Generator.Emit("ArraySubset", paramData);
        }

        /// <summary>
        /// Visit data accessor.
        /// </summary>
        /// <param name="dataAccessor">The data accessor.</param>
        protected override void VisitDataAccessor(DataAccessor dataAccessor)
        {
            // Only connected input accessors copy their terminal into the accessor's storage.
            // Output accessors and unwired inputs emit nothing.
            if (dataAccessor.Terminal.Direction == Direction.Input && dataAccessor.Terminal.IsConnected)
            {
                var paramData = new List<object>();
                paramData.Add(this.AllocMap.Find(dataAccessor));
                paramData.Add(this.AllocMap.Find(dataAccessor.Terminal));
                this.Generator.Emit("Move", paramData);
            }
        }

        /// <summary>
        /// Visit configurable global.
        /// </summary>
        /// <param name="configurableGlobal">The configurable global.</param>
        protected override void VisitConfigurableGlobal(ConfigurableGlobal configurableGlobal)
        {
            List<object> paramData;
            // Global storage is keyed by the identifier plus the terminal's data type string, so
            // one global node can hold a separate value for each data type.
            foreach (var inputTerminal in configurableGlobal.Terminals.Where((Terminal t) => t.Direction == Direction.Input))
            {
                paramData = new List<object>();
                paramData.Add(this.AllocMap.Find(configurableGlobal.Identifier + inputTerminal.DataType.ToString()));
                paramData.Add(this.TermData(inputTerminal));
                this.Generator.Emit("Move", paramData);
            }

            // Reads are emitted after all writes, so an output of the same type receives the value
            // the same node has just written.
            foreach (var outputTerminal in configurableGlobal.Terminals.Where((Terminal t) => t.Direction == Direction.Output))
            {
                paramData = new List<object>();
                paramData.Add(this.TermData(outputTerminal));
                paramData.Add(this.AllocMap.Find(configurableGlobal.Identifier + outputTerminal.DataType.ToString()));
                this.Generator.Emit("Move", paramData);
            }
        }

    }
}
