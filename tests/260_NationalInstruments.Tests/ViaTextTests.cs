using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Vireo.Compiler;
using Xunit;

namespace NationalInstruments.VireoTarget.Tests
{
    /// <summary>
    /// The web target's output for a small VI: a VI whose root clump adds two constants, held by the VIA builders as the
    /// compile handler hands them to the web runtime's text writer (the DFIR code generator that fills them still waits).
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
        public void ADfirGraphAddingTwoConstantsIsGeneratedIntoTheClumpInTerminalOrder()
        {
            var root = DfirRoot.Create();
            var x = Constant.Create(root.BlockDiagram, 2.0, SolvaNia.Double);
            var y = Constant.Create(root.BlockDiagram, 3.0, SolvaNia.Double);
            var add = AddPrimitive.Create(root.BlockDiagram);
            Wire.Create(root.BlockDiagram, x.OutputTerminal, add.XTerminal);
            Wire.Create(root.BlockDiagram, y.OutputTerminal, add.YTerminal);

            // The allocator's work for this graph, as its VisitConstant and VisitWire do it (the allocator itself waits):
            // a wired constant becomes a data space constant, a wire's sink shares its source's, an output gets a local.
            var vi = new VIBuilder(new QualifiedName(new[] { string.Empty, "Add.gvi" }), false);
            vi.AllocatorDictionary.Add(x.OutputTerminal, vi.DefineConstant(PFTypes.Double, 2.0));
            vi.AllocatorDictionary.Add(y.OutputTerminal, vi.DefineConstant(PFTypes.Double, 3.0));
            vi.AllocatorDictionary.Add(add.XTerminal, vi.AllocatorDictionary.Find(x.OutputTerminal));
            vi.AllocatorDictionary.Add(add.YTerminal, vi.AllocatorDictionary.Find(y.OutputTerminal));
            vi.AllocatorDictionary.AddTerminal(add.XPlusYTerminal);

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
