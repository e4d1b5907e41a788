/*
 * Compiles small DFIR VIs, built in code, through the clumper, the allocator and one code
 * generator. It then checks the bytes or the instruction lists for the NXT RXE image, the brick
 * program image and the VIVM module. Helpers build the sample diagrams (AddAndIncrement,
 * StopAtOnce) and run the shared pipeline (Generate). Others rebuild expected encodings (the Rxe
 * overload, Entry, Local, Op, Target) so a test can compare whole instructions. Some tests skip
 * the diagram and drive ModuleBuilder, ViBuilder or RXESysCallClusterHelper directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.DFIR.Transforms.Compiler;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.PBrick;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Rxe;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Vivm;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe;
using NationalInstruments.SourceModel.DataTypes;
using DataRange = NationalInstruments.SourceModel.Modeling.DataRange;
using Xunit;
using VivmOpCode = NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm.OpCode;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Tests
{
    /// <summary>
    /// A DFIR VI compiled as the VM target compiles it: the clumper with this part's clump-start visitor closes
    /// the schedule, then the allocator, a target's code generator and its stream builder write the byte code
    /// in 185's encodings (NXT's RXE, the brick's program image, the VIVM module).
    /// </summary>
    public class CompilerTests
    {
        private static readonly IDataType Int32 = BuiltinDataType.Int32;

        /// <summary>Gives every terminal of the nodes, and of the wires of the diagram, the type (as type propagation would).</summary>
        private static void Type(Diagram diagram, IDataType type, params Node[] nodes)
        {
            // Only the listed nodes and the diagram's own wires are typed. Constants, accessors
            // and nodes on nested diagrams are not in the list.
            foreach (var terminal in nodes.Concat(diagram.Nodes.OfType<Wire>()).SelectMany(n => n.Terminals))
            {
                terminal.DataType = type;
            }
        }

        /// <summary>sum = (3 + 4) + 1, written to a data item.</summary>
        private static VirtualInstrument AddAndIncrement(out AddPrimitive add, out IncrementPrimitive increment)
        {
            var vi = VirtualInstrument.Create();
            vi.Name = "Main.vix";
            add = AddPrimitive.Create(vi.BlockDiagram);
            increment = IncrementPrimitive.Create(vi.BlockDiagram);
            var sum = DataAccessor.Create(vi.BlockDiagram, vi.CreateDataItem("sum", Int32), Direction.Input);
            Constant.Create(vi.BlockDiagram, 3, Int32).OutputTerminal.WireTo(add.XTerminal);
            Constant.Create(vi.BlockDiagram, 4, Int32).OutputTerminal.WireTo(add.YTerminal);
            add.XPlusYTerminal.WireTo(increment.XTerminal);
            // Terminals[0] serves as the increment's output here, the source wired into the data
            // item's accessor.
            increment.Terminals[0].WireTo(sum.Terminal);
            Type(vi.BlockDiagram, Int32, add, increment);
            return vi;
        }

        /// <summary>
        /// The fixed order is clumper, allocator, code generator. The allocator and the code
        /// generator both fill the same module, which the tests then inspect through Globals,
        /// AllocatorDictionary and ViBuilders.
        /// </summary>
        private static ModuleBuilder Generate(VirtualInstrument vi, Func<ModuleBuilder, CodeGenVisitor> codeGenerator)
        {
            new ClumperTransform(new SetNodeClumpStartVisitor()).Execute(vi);
            var module = new ModuleBuilder();
            vi.AcceptVisitor(new AllocatorVisitor(module));
            vi.AcceptVisitor(codeGenerator(module));
            return module;
        }

        /// <summary>
        /// Returns the image and, through the out parameter, the module. This lets a test map data
        /// builders to dataspace entries.
        /// </summary>
        private static byte[] Rxe(VirtualInstrument vi, out ModuleBuilder module)
        {
            module = Generate(vi, m => new RXECodeGenVisitor(m));
            return new RxeStreamBuilder(module).GenerateBytes();
        }

        private static byte[] Brick(VirtualInstrument vi, out ModuleBuilder module)
        {
            module = Generate(vi, m => new PBRCodeGenVisitor(m));
            // PBrickStreamBuilder gets an empty list of name and type pairs.
            return new PBrickStreamBuilder(module, new List<Tuple<string, IDataType>>()).GenerateBytes();
        }

        private static ushort Word(byte[] bytes, int offset)
        {
            // BitConverter uses the machine's byte order, which is little-endian on the usual
            // hosts and matches the images checked here.
            return BitConverter.ToUInt16(bytes, offset);
        }

        /// <summary>An RXE instruction of the given size in bytes; its operands are dataspace entries, numbered as the module's globals.</summary>
        private static byte[] Rxe(ModuleBuilder module, RxeOpCode opCode, int size, params DataBuilder[] operands)
        {
            // The size goes in the high nibble of the second byte. For example, an Add with three
            // operands is 2 + 3 * 2 = 8 bytes, so its second byte is 0x80. A Move with two
            // operands is 6 bytes, giving 0x60.
            return new[] { (byte)opCode, (byte)(size << 4) }.Concat(operands.SelectMany(o => Entry(module, o))).ToArray();
        }

        private static byte[] Entry(ModuleBuilder module, DataBuilder data)
        {
            // The operand is the builder's position in module.Globals as a 16-bit value. The
            // expectation holds only while the dataspace table keeps the order of Globals.
            return BitConverter.GetBytes((ushort)module.Globals.IndexOf(data));
        }

        /// <summary>A local of the brick's routine, in its one-byte form.</summary>
        private static byte Local(DataBuilder data)
        {
            // Sets bit 0x40 on the local's target offset. For example, offset 4 gives 0x44.
            return (byte)(0x40 | data.TargetOffset);
        }

        private static byte[] Op(PBrickOpCode opCode, params byte[] arguments)
        {
            // Arguments are copied as raw bytes, so a small constant such as 3 appears as the
            // single byte 3.
            return new[] { (byte)opCode }.Concat(arguments).ToArray();
        }

        [Fact]
        public void AVIIsCompiledToAnNxtProgramOfDataspaceDefaultsClumpAndCode()
        {
            AddPrimitive add;
            IncrementPrimitive increment;
            ModuleBuilder module;
            byte[] image = Rxe(AddAndIncrement(out add, out increment), out module);

            var map = module.AllocatorDictionary;
            // The constants are reached through the terminals they are wired to. The allocator
            // keys its builders by terminal.
            DataBuilder three = map.Find(add.XTerminal), four = map.Find(add.YTerminal), sum = map.Find(add.XPlusYTerminal);
            DataBuilder result = map.Find(increment.Terminals[0]), item = module.Globals.Last();
            // The increment's 1 is a constant of its operand's type (Int32), not the double the generator passes.
            DataBuilder one = module.Globals.Single(g => g.StorageClass == StorageClass.Constant && 1.Equals(g.Value));

            Assert.Equal("MindstormsNXT", Encoding.ASCII.GetString(image, 0, 13));
            Assert.Equal(5, image[15]);
            Assert.Equal(6, Word(image, 16));                            // dataspace entries: three constants, three locals
            Assert.Equal(24, Word(image, 20));                           // static dataspace: six Int32 slots
            Assert.Equal(12 + 10, Word(image, 22));                      // default data: the three constants and the empty dynamic set
            Assert.Equal(1, Word(image, 34));                            // clumps
            Assert.Equal(14, Word(image, 36));                           // code words
            // The table starts at byte 38 with four bytes per entry: a type byte, a flags byte and
            // a 16-bit offset. Six entries end at 38 + 24 = 62, where the default data begins.
            for (int i = 0; i < 6; i++)
            {
                var entry = module.Globals[i];
                Assert.Equal((byte)DstocType.TcInt32, image[38 + 4 * i]);
                Assert.Equal(entry.Value == null ? 1 : 0, image[39 + 4 * i]);
                Assert.Equal(4 * i, Word(image, 40 + 4 * i));
                Assert.Equal(4 * i, entry.TargetOffset);
            }

            // The default data at 62 holds the three Int32 constants in dataspace order: 3, 4 and
            // the increment's 1.
            Assert.Equal(new[] { 3, 4, 1 }, Enumerable.Range(0, 3).Select(i => BitConverter.ToInt32(image, 62 + 4 * i)));
            // The expected code adds the constants into sum, adds one into result, moves result
            // into the item, then finishes the clump. That is 8 + 8 + 6 + 6 = 28 bytes, the 14
            // code words of the header.
            var code = Rxe(module, RxeOpCode.Add, 8, sum, three, four)
                .Concat(Rxe(module, RxeOpCode.Add, 8, result, sum, one))
                .Concat(Rxe(module, RxeOpCode.Move, 6, item, result))
                .Concat(new byte[] { (byte)RxeOpCode.FinishClump, 0x60, 0xFF, 0xFF, 0xFF, 0xFF });
            Assert.Equal(code, image.Skip(image.Length - 28));
            Assert.Equal(new byte[4], image.Skip(image.Length - 32).Take(4));     // the clump: fired at start, no dependents, code at 0
        }

        [Fact]
        public void AVIIsCompiledToABrickProgramOfHeaderRoutineAndCode()
        {
            AddPrimitive add;
            IncrementPrimitive increment;
            ModuleBuilder module;
            byte[] image = Brick(AddAndIncrement(out add, out increment), out module);

            DataBuilder sum = module.AllocatorDictionary.Find(add.XPlusYTerminal), result = module.AllocatorDictionary.Find(increment.Terminals[0]);
            // The data item is the last local of the Main.vix builder.
            DataBuilder item = module.ViBuilders["Main.vix"].Locals.Last();
            Assert.Equal("LEGO", Encoding.ASCII.GetString(image, 0, 4));
            // The 32-bit field at offset 4 equals the total image length.
            Assert.Equal(image.Length, BitConverter.ToInt32(image, 4));
            Assert.Equal(0x39, Word(image, 8));
            Assert.Equal(1, Word(image, 10));                            // one routine
            Assert.Equal(0, BitConverter.ToInt32(image, 12));            // constants are written inline, so no global bytes
            // The header is 28 bytes long, so the same value 28 serves as the code offset and as
            // the Skip count below.
            Assert.Equal(28, BitConverter.ToInt32(image, 16));           // the routine's code follows its header
            Assert.Equal(12, BitConverter.ToInt32(image, 24));           // three Int32 locals
            // The constants 3, 4 and 1 appear inline as byte arguments. Only sum, result and item
            // are locals.
            var code = Op(PBrickOpCode.opADD32, 3, 4, Local(sum))
                .Concat(Op(PBrickOpCode.opADD32, Local(sum), 1, Local(result)))
                .Concat(Op(PBrickOpCode.opMOVE3232, Local(result), Local(item)))
                .Concat(Op(PBrickOpCode.opOBJECTEND));
            Assert.Equal(code, image.Skip(28));
        }

        [Fact]
        public void AVIIsCompiledToAVivmModuleWhoseCodeUsesTheTypedOpCodes()
        {
            AddPrimitive add;
            IncrementPrimitive increment;
            // The VIVM module reuses the brick's code generator. Only LvmStreamBuilder lays it out
            // differently.
            var module = Generate(AddAndIncrement(out add, out increment), m => new PBRCodeGenVisitor(m));
            byte[] image = new LvmStreamBuilder(module).GenerateBytes();

            // The constants are written inline and the sources come before the destination; the code ends the clump.
            DataBuilder sum = module.AllocatorDictionary.Find(add.XPlusYTerminal), result = module.AllocatorDictionary.Find(increment.Terminals[0]);
            DataBuilder item = module.ViBuilders["Main.vix"].Locals.Last();
            // This is the same one-byte form as the brick's Local.
            Func<DataBuilder, byte> global = data => (byte)(0x40 | data.TargetOffset);
            var code = new byte[]
            {
                (byte)VivmOpCode.opAddInt32, 3, 4, global(sum),
                (byte)VivmOpCode.opAddInt32, global(sum), 1, global(result),
                (byte)VivmOpCode.opMoveInt32, global(result), global(item),
                (byte)VivmOpCode.opDone,
            };
            // The code sits at the very end of the module image.
            Assert.Equal(code, image.Skip(image.Length - code.Length));
            // The locals take offsets 0, 4 and 8, so their operand bytes are 0x40, 0x44 and 0x48.
            Assert.Equal(new[] { 0, 4, 8 }, new[] { sum, result, item }.Select(d => d.TargetOffset));
        }

        [Fact]
        public void AVivmNotIsAnXorWithOneAndATrueConstantIsOne()
        {
            var vi = VirtualInstrument.Create();
            vi.Name = "Main.vix";
            var not = NotPrimitive.Create(vi.BlockDiagram);
            Constant.Create(vi.BlockDiagram, true, BuiltinDataType.Boolean).OutputTerminal.WireTo(not.XTerminal);
            not.IsNotXTerminal.WireTo(DataAccessor.Create(vi.BlockDiagram, vi.CreateDataItem("off", BuiltinDataType.Boolean), Direction.Input).Terminal);
            Type(vi.BlockDiagram, BuiltinDataType.Boolean, not);
            var module = Generate(vi, m => new PBRCodeGenVisitor(m));
            byte[] image = new LvmStreamBuilder(module).GenerateBytes();

            DataBuilder result = module.AllocatorDictionary.Find(not.IsNotXTerminal);
            // NOT of a Boolean is encoded as an XOR with 1. The true constant is written inline as
            // 1 too.
            var xor = new byte[] { (byte)VivmOpCode.opXor, 1, 1, (byte)(0x40 | result.TargetOffset) };
            // ToHex separates bytes with dashes, so Contains can only match on whole byte
            // boundaries.
            Assert.Contains(ToHex(xor), ToHex(image));
        }

            /// <summary>
            /// The loop's condition is a true constant, so a stop-if-true loop ends after its first
            /// pass. The loop index is typed Int32 on the outer diagram.
            /// </summary>
            private static VirtualInstrument StopAtOnce(out WhileLoop loop)
        {
            var vi = VirtualInstrument.Create();
            vi.Name = "Main.vix";
            loop = WhileLoop.Create(vi.BlockDiagram, LoopConditionType.StopIfTrue);
            Constant.Create(loop.Diagram, true, BuiltinDataType.Boolean).OutputTerminal.WireTo(loop.LoopCondition.Terminals[0]);
            Type(loop.Diagram, BuiltinDataType.Boolean, loop.LoopCondition);
            Type(vi.BlockDiagram, Int32, loop.LoopIndex);
            return vi;
        }

        /// <summary>The brick's one-byte jump offset: six signed bits, counted from the end of the argument.</summary>
        private static int Target(byte[] image, int offsetArgument)
        {
            // Shifting left by two and back as a signed byte sign-extends bit 5. For example, 0x3F
            // gives -1, so the target is the argument itself. A value of 1 gives the argument plus
            // two.
            return offsetArgument + 1 + ((sbyte)(image[offsetArgument] << 2) >> 2);
        }

        [Fact]
        public void JumpsLandOnTheirLabelsWithTheConditionTheTargetEncodes()
        {
            // NXT: offsets count words from the branch itself. The loop tests its stop condition, then counts and jumps back.
            WhileLoop loop;
            ModuleBuilder module;
            byte[] image = Rxe(StopAtOnce(out loop), out module);
            // These are the last 30 bytes of the image: the clump's code and the four bytes just
            // before it.
            byte[] code = image.Skip(image.Length - 30).ToArray();
            DataBuilder stop = module.AllocatorDictionary.Find(loop.LoopCondition.Terminals[0]);
            // The branch sits at code byte 6, which is word 3, and carries size 6 with the
            // NotEqualTo condition. Its 9-word offset lands on word 12, byte 24, which is
            // FinishClump.
            Assert.Equal(new byte[] { (byte)RxeOpCode.BranchTest, 0x60 | (byte)RxeConditionCode.NotEqualTo, 9, 0 }.Concat(Entry(module, stop)), code.Skip(6).Take(6));
            // The jump sits at byte 20, which is word 10, with size 4. Its offset of -7 words
            // lands on word 3, the branch that tests the stop condition.
            Assert.Equal(new byte[] { (byte)RxeOpCode.Jump, 0x40 }.Concat(BitConverter.GetBytes((short)-7)), code.Skip(20).Take(4));
            Assert.Equal((byte)RxeOpCode.FinishClump, code[24]);

            // The brick: the same loop jumps out on true and back unconditionally; the layout repeats until offsets settle.
            image = Brick(StopAtOnce(out loop), out module);
            // Code: index = 0 (three bytes), jump out if true, count, jump back, end.
            int jumpOut = 28 + 3, jumpBack = image.Length - 3;
            Assert.Equal(new byte[] { (byte)PBrickOpCode.opJRTRUE, 1 }, image.Skip(jumpOut).Take(2));
            Assert.Equal((byte)PBrickOpCode.opJR, image[jumpBack]);
            // The offset argument of the forward jump follows its opcode and condition byte. Its
            // target is the OBJECTEND that closes the code.
            Assert.Equal((byte)PBrickOpCode.opOBJECTEND, image[Target(image, jumpOut + 2)]);
            // The backward jump lands on the conditional jump out, so every pass tests the
            // condition first.
            Assert.Equal(jumpOut, Target(image, jumpBack + 1));

            // A comparison jump takes the op code of its condition: max and min jump to the branch where x is the maximum.
            var vi = VirtualInstrument.Create();
            vi.Name = "Main.vix";
            var maxMin = MaxAndMinPrimitive.Create(vi.BlockDiagram);
            Constant.Create(vi.BlockDiagram, 5, Int32).OutputTerminal.WireTo(maxMin.XTerminal);
            Constant.Create(vi.BlockDiagram, 7, Int32).OutputTerminal.WireTo(maxMin.YTerminal);
            Type(vi.BlockDiagram, Int32, maxMin);
            image = Brick(vi, out module);
            int compare = 28;
            // Both constants are inline, so the comparison's offset argument follows at compare +
            // 3.
            Assert.Equal(new byte[] { (byte)PBrickOpCode.opJRGTEQ32, 5, 7 }, image.Skip(compare).Take(3));
            int xIsMaximum = Target(image, compare + 3);
            // When x is at least y, the taken branch moves x (5) into the max terminal.
            Assert.Equal(Op(PBrickOpCode.opMOVE3232, 5, Local(module.AllocatorDictionary.Find(maxMin.MaxTerminal))), image.Skip(xIsMaximum).Take(3));
        }

        [Fact]
        public void AForLoopWithACountOfZeroJumpsPastItsBody()
        {
            // The same checks run once per target, with the RXE and the brick generator.
            foreach (var target in new Func<ModuleBuilder, CodeGenVisitor>[] { m => new RXECodeGenVisitor(m), m => new PBRCodeGenVisitor(m) })
            {
                var vi = VirtualInstrument.Create();
                vi.Name = "Main.vix";
                var loop = ForLoop.Create(vi.BlockDiagram);
                // A loop count of zero is wired to the count terminal, so the body must never run.
                Constant.Create(vi.BlockDiagram, 0, Int32).OutputTerminal.WireTo(loop.LoopMax.GetOuterTerminal(0));
                var last = DataAccessor.Create(loop.Diagram, vi.CreateDataItem("last", Int32), Direction.Input);
                loop.LoopIndex.GetInnerTerminal(0, 0).WireTo(last.Terminal);
                Type(vi.BlockDiagram, Int32, loop.LoopMax, loop.LoopIndex);
                Type(loop.Diagram, Int32);
                var module = Generate(vi, target);

                // The body writes the index to the item; a jump ahead of it must land past the jump back.
                var code = module.ViBuilders["Main.vix"].Clumps.Values.Single().CodeGenerator.Instructions;
                DataBuilder item = module.AllocatorDictionary.Find(last.DataItem);
                // body is the first Move whose first argument is the data item. back is the last
                // Jump, the loop's return.
                int body = code.FindIndex(i => i.OpName == "Move" && i.GetArgs()[0] == item), back = code.FindLastIndex(i => i.OpName == "Jump");
                // A conditional branch placed before the body has to target an instruction after
                // the back jump. That lets a zero count skip both the body and the return.
                Assert.Contains(code.Take(body).OfType<ConditionalBranchInstruction>(), jump => jump.Label.TargetInstructionIndex > back);
            }
        }

        [Fact]
        public void ACaseDispatchesEachSelectorValueToTheDiagramItsRangeNames()
        {
            foreach (var target in new Func<ModuleBuilder, CodeGenVisitor>[] { m => new RXECodeGenVisitor(m), m => new PBRCodeGenVisitor(m) })
            {
                var vi = VirtualInstrument.Create();
                vi.Name = "Main.vix";
                var caseStructure = CaseStructure.Create(vi.BlockDiagram);
                caseStructure.CreateDiagram();
                caseStructure.CreateDiagram();
                Constant.Create(vi.BlockDiagram, 2, Int32).OutputTerminal.WireTo(caseStructure.Selector.GetOuterTerminal(0));
                var output = caseStructure.CreateTunnel(Direction.Output, TunnelIndexingMode.NonIndexing, Int32, Int32);
                foreach (var diagram in caseStructure.Diagrams)
                {
                    // Each diagram writes its own index to the output tunnel. This lets the target
                    // of a jump show which diagram it reached.
                    Constant.Create(diagram, diagram.Index, Int32).OutputTerminal.WireTo(output.GetInnerTerminal(diagram.Index, 0));
                    Type(diagram, Int32);
                }
                caseStructure.Selector.DefaultDiagramIndex = 0;
                // Values 1 and 2 select diagram 1, value 3 selects diagram 2, and diagram 0 is the
                // default.
                caseStructure.Selector.CreateRange(1, DataRange.CreateSingleValueRange(1));
                caseStructure.Selector.CreateRange(1, DataRange.CreateSingleValueRange(2));
                caseStructure.Selector.CreateRange(2, DataRange.CreateSingleValueRange(3));
                Type(vi.BlockDiagram, Int32, caseStructure.Selector);
                var module = Generate(vi, target);

                // Each value's compare jumps to the code of its range's diagram, which moves that diagram's value out.
                var code = module.ViBuilders["Main.vix"].Clumps.Values.Single().CodeGenerator.Instructions;
                foreach (var range in caseStructure.Selector.Ranges)
                {
                    // The allocator keys each range's low bound by the pair of range and bound.
                    DataBuilder low = module.AllocatorDictionary.Find(new KeyValuePair<CaseSelectorRange, CaseSelectorRangeBound>(range, CaseSelectorRangeBound.Low));
                    // Exactly one conditional branch compares against each low bound. The
                    // instruction it lands on takes that range's diagram's inner tunnel terminal
                    // as its second argument.
                    var jump = code.OfType<ConditionalBranchInstruction>().Single(j => j.CompareOperand2 == low);
                    Assert.Same(module.AllocatorDictionary.Find(output.GetInnerTerminal(range.DiagramIndex, 0)), jump.Label.TargetInstruction.GetArgs()[1]);
                }
            }

            // A range open toward negative infinity on an unsigned 64-bit selector starts at zero.
            var unsigned = VirtualInstrument.Create();
            unsigned.Name = "Main.vix";
            var structure = CaseStructure.Create(unsigned.BlockDiagram);
            structure.CreateDiagram();
            structure.Selector.DefaultDiagramIndex = 0;
            // The range runs from negative infinity up to 5 on a UInt64 selector.
            var upToFive = structure.Selector.CreateRange(1, DataRange.CreateNegativelyUnboundedRange(5UL));
            // Only the allocator runs, which is enough to see how the bound is stored.
            var allocated = new ModuleBuilder();
            unsigned.AcceptVisitor(new AllocatorVisitor(allocated));
            // The missing lower bound becomes 0, the least value of the unsigned type.
            Assert.Equal(0u, allocated.AllocatorDictionary.Find(new KeyValuePair<CaseSelectorRange, CaseSelectorRangeBound>(upToFive, CaseSelectorRangeBound.Low)).Value);
        }

        [Fact]
        public void ASecondCallOfAReentrantSubVIRunsItsOwnCopyWithItsOwnLocalsAndLabels()
        {
            var module = new ModuleBuilder();
            // Sub is the reentrant VI, so each call after the first needs its own copy.
            ViBuilder main = module.DefineVI("Main", false), sub = module.DefineVI("Sub", true);
            sub.IsSubVI = true;
            DataBuilder x = sub.DefineLocal(Int32);
            sub.Parameters.Add(new Parameter(x, Int32, 0, true, false));
            // Return reads the calling clump from this UInt32 local.
            sub.RootClump.CallingClumpStore = sub.DefineLocal(BuiltinDataType.UInt32, null);
            var body = sub.RootClump.CodeGenerator;
            var again = body.DefineLabel();
            body.MarkLabel(again);
            body.Emit("Add", new List<object> { x, x, module.DefineConstant(1) });
            // The branch goes back to the label at the start of the body while x compares equal
            // under the condition given.
            body.Emit("TestAndJump", again, ConditionCode.EqualTo, x);
            body.EmitCodeEnd("Return", sub.RootClump.CallingClumpStore);
            var five = module.DefineConstant(5);
            main.RootClump.CodeGenerator.EmitMethodCall(sub, new List<Parameter> { new Parameter(five, Int32, 0, true, false) });
            // Both calls pass the same constant 5, so the copies differ only in their own locals
            // and labels.
            main.RootClump.CodeGenerator.EmitMethodCall(sub, new List<Parameter> { new Parameter(five, Int32, 0, true, false) });
            main.RootClump.CodeGenerator.EmitCodeEnd("CodeEnd");

            // After stream building, the second call's VI is the copy registered as "Sub:1".
            byte[] image = new RxeStreamBuilder(module).GenerateBytes();

            var copy = module.ViBuilders["Sub:1"];
            var calls = main.RootClump.CodeGenerator.Instructions.OfType<CallInstruction>().ToList();
            Assert.Same(sub, calls[0].VI);
            Assert.Same(copy, calls[1].VI);
            var copied = copy.RootClump.CodeGenerator;
            var branch = copied.Instructions.OfType<ConditionalBranchInstruction>().Single();
            // The copy's label points to the copy's own first instruction, not to the original's.
            Assert.Same(copied.Instructions[0], branch.Label.TargetInstruction);
            // The copy's branch compares the copy's own parameter builder, not the original local
            // x.
            Assert.Same(copy.Parameters.Single().DataBuilder, branch.CompareOperand1);
            Assert.NotSame(x, branch.CompareOperand1);
            // Each call moves the argument into its own copy's parameter, then calls that copy's clump.
            foreach (var vi in new[] { sub, copy })
            {
                var move = Rxe(module, RxeOpCode.Move, 6, vi.Parameters.Single().DataBuilder, five);
                // The call is SubroutineCall with size 6, the copy's root clump index as 16 bits,
                // and the dataspace entry of that copy's calling-clump store.
                var call = new byte[] { (byte)RxeOpCode.SubroutineCall, 0x60 }.Concat(BitConverter.GetBytes((ushort)vi.RootClump.Index)).Concat(Entry(module, vi.RootClump.CallingClumpStore));
                Assert.Contains(ToHex(move.Concat(call)), ToHex(image));
            }
        }

        private static string ToHex(IEnumerable<byte> bytes)
        {
            return BitConverter.ToString(bytes.ToArray());
        }

        [Fact]
        public void ASystemCallsParametersAreOneClusterWithNestedClustersAndByReferenceFieldsListedTwice()
        {
            var module = new ModuleBuilder();
            List<DataBuilder> terminals;
            // DrawLine: status, a point, a point, options.
            DataBuilder line = RXESysCallClusterHelper.CreateParamBlock(module, RxeSysCall.DrawLine, out terminals);
            Assert.Equal(new[] { line }, module.Globals);
            // The two point fields are clusters. Status and options are scalars.
            Assert.Equal(new[] { false, true, true, false }, line.Fields.Select(f => f.IsCluster));
            // The terminals are flattened: an SByte status, two Int16 values for each point, and a
            // UInt32 options field.
            Assert.Equal(new[] { System.TypeCode.SByte, System.TypeCode.Int16, System.TypeCode.Int16, System.TypeCode.Int16, System.TypeCode.Int16, System.TypeCode.UInt32 }, terminals.Select(t => t.BuilderType.TypeCode).ToArray());
            Assert.Equal(DstocType.TcCluster, line.GetRXEType());
            // The points are aligned to four bytes: 1 + 3 padding + 4 + 4 + 4.
            Assert.Equal(16, line.GetRXEStaticSizeInRam(0));

            // FileRead's length and buffer are read and written, so each stands for two terminals.
            DataBuilder read = RXESysCallClusterHelper.CreateParamBlock(module, RxeSysCall.FileRead, out terminals);
            Assert.Equal(4, read.Fields.Count);
            Assert.Equal(6, terminals.Count);
            // The builders at terminals 1 and 2 are the same object, and so are those at 4 and 5.
            Assert.Same(terminals[1], terminals[2]);
            Assert.True(terminals[3].IsArray);
            Assert.Same(terminals[4], terminals[5]);
        }

        [Fact]
        public void TheClumpStartVisitorStartsClumpsAtLoopsAndTheDiagramsHoldingThem()
        {
            var vi = VirtualInstrument.Create();
            var loop = WhileLoop.Create(vi.BlockDiagram, LoopConditionType.StopIfTrue);
            var inside = IncrementPrimitive.Create(loop.Diagram);
            var outside = AddPrimitive.Create(vi.BlockDiagram);

            // The returned attribute key is read back from nodes with GetAttribute.
            var starts = new SetNodeClumpStartVisitor().SetNodeClumpStartAttributes(vi);

            Assert.True(loop.GetAttribute(starts));
            Assert.True(vi.BlockDiagram.GetAttribute(starts));
            Assert.False(outside.GetAttribute(starts));
            Assert.False(inside.GetAttribute(starts));
            // Nodes inside or beside the loop and the loop's own diagram do not start clumps.
            Assert.False(loop.Diagram.GetAttribute(starts));
        }

        [Fact]
        public void TargetsRefuseWhatTheirMachineCannotRun()
        {
            // The brick has no 64-bit floating point numbers.
            var vi = VirtualInstrument.Create();
            vi.Name = "Main.vix";
            var add = AddPrimitive.Create(vi.BlockDiagram);
            Constant.Create(vi.BlockDiagram, 1.5, BuiltinDataType.Double).OutputTerminal.WireTo(add.XTerminal);
            Type(vi.BlockDiagram, BuiltinDataType.Double, add);
            ModuleBuilder module;
            // Brick runs both generation and layout, so the NotSupportedException may come from
            // either step.
            Assert.Throws<NotSupportedException>(() => Brick(vi, out module));

            // The VIVM has no reentrant VIs.
            AddPrimitive sum;
            IncrementPrimitive increment;
            vi = AddAndIncrement(out sum, out increment);
            vi.IsReentrant = true;
            // Generating code for a reentrant VI still succeeds. Only LvmStreamBuilder throws.
            module = Generate(vi, m => new PBRCodeGenVisitor(m));
            Assert.Throws<NotImplementedException>(() => new LvmStreamBuilder(module).GenerateBytes());
        }
    }
}
