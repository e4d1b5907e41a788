using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Vireo.Compiler;
using Xunit;

namespace NationalInstruments.VireoTarget.Tests
{
    /// <summary>
    /// The web target's output for a small VI: a VI whose root clump adds two constants, held by the VIA builders as the
    /// compile handler hands them to the web runtime's text writer (the second test fills them through the allocator and the DFIR code generator).
    /// </summary>
    public class ViaTextTests
    {
        [Fact]
        public void AVIAddingTwoConstantsIsWrittenAsAVirtualInstrumentWithItsDataAndClump()
        {
            var vi = new VIBuilder(new QualifiedName(new[] { string.Empty, "Add.gvi" }), false);
            var x = vi.DefineConstant(PFTypes.Double, 2.0);
            var y = vi.DefineConstant(PFTypes.Double, 3.0);
            var sum = vi.DefineLocal(PFTypes.Double);
            // The code generator lists a primitive's terminals output first (its terminal order), then the inputs.
            vi.RootClump.CodeGenerator.Emit("Add", new List<object> { sum, x, y });

            string text, closing;
            using (var writer = new ViaStreamBuilder(new ModuleBuilder(vi)))
            {
                text = writer.GenerateContents();
                closing = writer.GenerateClosingContents();
            }

            Assert.Contains("define (Add%2Egvi dv(.VirtualInstrument (", text);
            Assert.Contains("ce(dv(.Double 2)c1)", text);
            Assert.Contains("ce(dv(.Double 3)c2)", text);
            Assert.Contains("e(.Double local3)", text);
            Assert.Contains("clump(0", text);
            Assert.Contains("Add(c1 c2 local3)", text);
            Assert.Equal("enqueue (Add%2Egvi)", closing.Split('\n')[0]);
        }

        [Fact]
        public void ADfirGraphAddingTwoConstantsIsAllocatedAndGeneratedIntoTheClumpInTerminalOrder()
        {
            var root = DfirRoot.Create(new CompilableDefinitionName(new QualifiedName(new[] { string.Empty, "Add.gvi" }), null));
            var x = Constant.Create(root.BlockDiagram, 2.0, SolvaNia.Double);
            var y = Constant.Create(root.BlockDiagram, 3.0, SolvaNia.Double);
            var add = AddPrimitive.Create(root.BlockDiagram);
            Wire.Create(root.BlockDiagram, x.OutputTerminal, add.XTerminal);
            Wire.Create(root.BlockDiagram, y.OutputTerminal, add.YTerminal);

            // The allocator first, then the code generator into the builder it filled, as the compile handler runs them.
            var allocator = new AllocatorVisitor(root.Name.SourceName);
            root.AcceptVisitor(allocator);
            var vi = allocator.VIBuilder;
            root.AcceptVisitor(new ViaCodeGenVisitor { VIBuilder = vi });

            string text;
            using (var writer = new ViaStreamBuilder(new ModuleBuilder(vi)))
            {
                text = writer.GenerateContents();
            }
            Assert.Contains("Add(c1 c2 local3)", text);
        }
    }
}
