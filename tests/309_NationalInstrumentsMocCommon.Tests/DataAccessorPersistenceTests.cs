/*
 * Builds a VI with two data accessors, x and y. It makes x an output, wires x into a property
 * node's instance input, and wires the node's only property item into y. The file is then written
 * to memory and parsed back. The catalog lists the parts needed to create these elements during
 * writing and parsing. The test expects x's terminal to return as an output and the loaded wires'
 * ends to connect the same four terminals, in the order built.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.MocCommon.Tests
{
    // A VI's data accessor that writes its value out (an output terminal, as a class member template's class and error
    // in accessors), wired through a property node (its instance in, its item out) to one that reads it in, as the class
    // member templates are: saved and read back through the source file's writer and parser, the accessor keeps its
    // terminal's direction, and each wire its two ends.
    public class DataAccessorPersistenceTests
    {
        /// <summary>
        /// Exported so composition finds an application feature set with an identifier.
        /// </summary>
        [Export(typeof(IApplicationFeatureSet))]
        public sealed class TestFeatureSet : ApplicationFeatureSet
        {
            public override string ApplicationNameIdentifier => "Test";
        }

        [Fact]
        public void AWiredOutputDataAccessorIsReadBackWithItsOutputTerminalAndItsWire()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(TestFeatureSet), typeof(VirtualInstrument),
                typeof(BlockDiagram), typeof(DataAccessor), typeof(DataAccessor.SavedTerminalFactory), typeof(DataItem),
                typeof(PropertyNode), typeof(PropertyItemTerminal), typeof(StockDiagramUIResources), typeof(ManhattanWire), typeof(WireTerminal), typeof(WireJoint)));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                DataAccessor accessor = null;
                // After the loop, accessor refers to y, while the first accessor on the diagram is
                // x.
                foreach (var name in new[] { "x", "y" })
                {
                    accessor = DataAccessor.Create(ElementCreateInfo.ForNew);
                    vi.BlockDiagram.AddNode(accessor);
                    // Each accessor gets a Double data item named after it.
                    accessor.DataItem = DataItem.CreateDataItemForType(vi, SolvaNia.Factory.Double, name, 0.0, 0.0);
                }
                var output = vi.BlockDiagram.Nodes.OfType<DataAccessor>().First();
                output.Direction = Direction.Output;
                var propertyNode = PropertyNode.Create(ElementCreateInfo.ForNew);
                vi.BlockDiagram.AddNode(propertyNode);
                vi.BlockDiagram.WireBetween(output.Terminal, propertyNode.InstanceInTerminal);
                vi.BlockDiagram.WireBetween(propertyNode.PropertyItemTerminalsInSemanticOrder.Single(), accessor.Terminal);
            });

            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(file, stream);
            // The stream is rewound so the parser reads from the start of what was written.
            stream.Position = 0;
            var loaded = new SourceFile(host, null);
            // Parsing runs with transaction recording disabled; the scope ends when the using
            // block closes.
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(host, stream, "Accessor.gvi", false).ParseSourceFile(loaded, out _);
            }

            var diagram = Assert.IsType<VirtualInstrument>(loaded.MainDefinition).BlockDiagram;
            var loadedAccessor = diagram.Nodes.OfType<DataAccessor>().Single(a => a.DataItemName == "x");
            Assert.Equal(Direction.Output, loadedAccessor.Terminal.Direction);
            var loadedNode = diagram.Nodes.OfType<PropertyNode>().Single();
            var wired = new[] { loadedAccessor.Terminal, loadedNode.InstanceInTerminal, loadedNode.PropertyItemTerminalsInSemanticOrder.Single(), diagram.Nodes.OfType<DataAccessor>().Single(a => a.DataItemName == "y").Terminal };
            // The wire ends are compared in order, so the test also depends on the order of wires
            // and of their ends after loading.
            Assert.Equal(wired, diagram.Wires.SelectMany(wire => wire.WireTerminals).Select(end => end.ConnectedWireableTerminal));
        }
    }
}
