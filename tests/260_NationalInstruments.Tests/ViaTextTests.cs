using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Vireo.Compiler;
using NationalInstruments.Vireo.Compiler.Transforms;
using Xunit;

namespace NationalInstruments.VireoTarget.Tests
{
    /// <summary>
    /// The web target's output for a small VI: a VI whose root clump adds two constants, held by the VIA builders as the
    /// compile handler hands them to the web runtime's text writer.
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
            // The code generator lists a primitive's terminals output first (its terminal order), then the inputs; the text
            // writer puts the inputs first and the output last.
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
        public void AForLoopsUnwiredShiftRegisterIsReadFromAndWrittenBackToANewDataItem()
        {
            var root = DfirRoot.Create(new CompilableDefinitionName(new QualifiedName(new[] { string.Empty, "Loop.gvi" }), null));
            var loop = ForLoop.Create(root.BlockDiagram);
            var shiftRegister = loop.CreateShiftRegister(SolvaNia.Double);

            new UnwiredShiftRegistersForLoopTransform().Execute(root, new CompileCancellationToken());

            var item = root.DataItems.Single(d => d.Name == "InternalLSR0");
            // A read of the item (its terminal gives the value out) is wired to the left register; the right register's value is
            // wired to a write of the same item.
            var read = item.DataAccessors.Single(a => a.Terminal.Direction == Direction.Output);
            var write = item.DataAccessors.Single(a => a.Terminal.Direction == Direction.Input);
            Assert.Same(shiftRegister.OuterTerminal.ConnectedTerminal.ParentNode, read.Terminal.ConnectedTerminal.ParentNode);
            Assert.Same(shiftRegister.AssociatedRightShiftRegister.OuterTerminal.ConnectedTerminal.ParentNode, write.Terminal.ConnectedTerminal.ParentNode);
        }

        [Fact]
        public void AControlEventCaseThatLeavesItsEventDataUnwiredStillCompiles()
        {
            var root = DfirRoot.Create(new CompilableDefinitionName(new QualifiedName(new[] { string.Empty, "Events.gvi" }), null));
            var events = EventStructure.Create(root.BlockDiagram, false);
            events.CreateDiagram();
            events.AddEventSpec(new EventSpec { EventSourceKind = EventSourceKind.Control, DiagramIndex = 0 });

            new EventDataNodeForWebVITransform().Execute(root, new CompileCancellationToken());

            // The case's event data keeps its members (it has no Ref Id) though no wire reads it.
            var members = events.EventDataBorderNode.Terminals[0].DataType.GetMembers().Select(m => m.GetName());
            Assert.Equal(new[] { "Source", "Type", "Time" }, members);
        }
    }
}
