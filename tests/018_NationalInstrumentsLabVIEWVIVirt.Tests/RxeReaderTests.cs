/*
 * Builds a VI that computes (3 + 4) + 1 into an Int32 data item and compiles it to an NXT image
 * through the clumper, the allocator, RXECodeGenVisitor and RxeStreamBuilder. It then parses the
 * image with RxeCodeStreamReader. The reader's dataspace table, header text and clump records are
 * compared with the ModuleBuilder the compiler filled. The writer and the reader therefore have to
 * agree on the image layout.
 */
using System.IO;
using System.Linq;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.DFIR.Transforms.Compiler;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Rxe;
using NationalInstruments.LabVIEW.VI.VirtualMachine.CompilerVisualizations.Rxe;
using NationalInstruments.SourceModel.DataTypes;
using Xunit;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.CompilerVisualizations.Tests
{
    public class RxeReaderTests
    {
        /// <summary>
        /// The compile steps repeat those of CompilerTests.Generate. Any change to the pipeline's
        /// order or its inputs has to be made in both places.
        /// </summary>
        [Fact]
        public void AnNxtProgramTheCompilerWritesIsReadBackAsItsDataspaceTableClumpAndCode()
        {
            // sum = (3 + 4) + 1, compiled by 028 as the VM target compiles for NXT.
            IDataType int32 = BuiltinDataType.Int32;
            var vi = VirtualInstrument.Create();
            vi.Name = "Main.vix";
            var add = AddPrimitive.Create(vi.BlockDiagram);
            var increment = IncrementPrimitive.Create(vi.BlockDiagram);
            var sum = DataAccessor.Create(vi.BlockDiagram, vi.CreateDataItem("sum", int32), Direction.Input);
            Constant.Create(vi.BlockDiagram, 3, int32).OutputTerminal.WireTo(add.XTerminal);
            Constant.Create(vi.BlockDiagram, 4, int32).OutputTerminal.WireTo(add.YTerminal);
            add.XPlusYTerminal.WireTo(increment.XTerminal);
            increment.Terminals[0].WireTo(sum.Terminal);
            // Sets Int32 by hand on every terminal of the two primitives and of each wire on the
            // diagram. The constants and the accessor are not in the node list.
            foreach (var terminal in new Node[] { add, increment }.Concat(vi.BlockDiagram.Nodes.OfType<Wire>()).SelectMany(n => n.Terminals))
            {
                terminal.DataType = int32;
            }
            // The clumper marks clump starts, and it runs before allocation and code generation.
            // Both later visitors take the same module.
            new ClumperTransform(new SetNodeClumpStartVisitor()).Execute(vi);
            var module = new ModuleBuilder();
            vi.AcceptVisitor(new AllocatorVisitor(module));
            vi.AcceptVisitor(new RXECodeGenVisitor(module));
            // The image is the whole byte array that the reader parses below.
            byte[] image = new RxeStreamBuilder(module).GenerateBytes();

            var reader = new RxeCodeStreamReader(new MemoryStream(image));

            // Three constants and three locals, all Int32; the constants have default data (flags 0).
            Assert.Equal(Enumerable.Repeat(NxtDataTypes.Int32, 6), reader.DataspaceToc.Select(r => r.NxtType));
            // Flag 1 goes with a global that has no default Value, and 0 with one that has. Both
            // sides are projected in order, so the table has to keep the order of module.Globals.
            Assert.Equal(module.Globals.Select(g => g.Value == null ? 1 : 0), reader.DataspaceToc.Select(r => (int)r.Flags));
            // Each Int32 entry takes four bytes, so entry i starts at 4 * i. The six entries give
            // 0, 4, 8, 12, 16 and 20.
            Assert.Equal(Enumerable.Range(0, 6).Select(i => 4 * i), reader.DataspaceToc.Select(r => (int)r.DescriptorOffset));
            // A static size of 24 is six four-byte slots. A default data size of 22 is the 12
            // bytes of three Int32 constants plus 10.
            Assert.StartsWith("Count 6\ninitial Size 34\nstatic Size 24\ndefault DataSize 22\n", reader.GetFileHeaderInfo());
            // One clump, fired at start, with no dependents; its code (14 words) runs to the image's end.
            var clump = Assert.Single(reader.Clumps);
            Assert.Equal(new[] { 0, 0, 0 }, new[] { clump.FireCount, clump.DependentCount, clump.InstructionAddress });
            Assert.Empty(clump.DownStreamClumps);
            // The code is 14 words, which is 28 bytes. It ends the image, so it starts 28 bytes
            // before the end.
            Assert.Equal(image.Length - 28, reader.CodeOffset);
        }
    }
}
