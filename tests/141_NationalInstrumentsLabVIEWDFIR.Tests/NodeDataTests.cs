/*
 * Covers the data the DFIR graph carries beyond nodes and wires. It finds every concrete Primitive
 * type by reflection and builds each one on a single diagram to check it against its catalog
 * entry. It then checks that primitive settings survive copying, how attribute tokens store values
 * on nodes and terminals, and how data items validate their settings and follow their accessors
 * into a copied VI. Finally it checks that plug-in nodes keep their terminal names and that the
 * DOT output has one edge per connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NationalInstruments.SourceModel.DataTypes;
using Xunit;
using Direction = NationalInstruments.LabVIEW.DFIR.Direction;

namespace NationalInstruments.LabVIEW.DFIR.Tests
{
    /// <summary>
    /// What the graph carries besides its shape: the primitive catalog, attributes stored per node,
    /// terminal and data item, data items and plug-in nodes.
    /// </summary>
    public class NodeDataTests
    {
        /// <summary>
        /// Every non-abstract subclass of Primitive in the DFIR assembly, whether or not the
        /// catalog lists it.
        /// </summary>
        private static IEnumerable<Type> PrimitiveTypes() =>
            typeof(Primitive).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Primitive)) && !t.IsAbstract);

        [Fact]
        public void EveryCatalogedPrimitiveIsCreatedFoundByNameAndShapedAsItsTableSays()
        {
            var vi = VirtualInstrument.Create();
            var checkedCount = 0;
            foreach (var type in PrimitiveTypes())
            {
                // Each primitive type is read for a static StaticResourceId, the id the catalog is
                // keyed by.
                var resourceId = (int)type.GetField("StaticResourceId").GetValue(null);
                var data = Primitive.GetTypeSpecificPrimitiveData(resourceId);
                if (data == null)
                {
                    continue; // not in the catalog
                }
                if (!data.ResourceName.StartsWith("_", StringComparison.Ordinal))
                {
                    // The two unnamed primitives ("_Unnamed_1160/1161") are not in the name table.
                    Assert.Same(data, Primitive.GetTypeSpecificPrimitiveData(data.ResourceName));
                }
                // Each primitive is built by id onto the same diagram, so that diagram ends up
                // holding every cataloged primitive at once.
                var primitive = Primitive.CreatePrimitiveOnDiagram(resourceId, vi.BlockDiagram);
                Assert.IsType(type, primitive);
                Assert.Equal(data.NumTerminals, primitive.Terminals.Count);
                Assert.Equal(data.NumInputTerminals, primitive.Terminals.Count(Terminal.IsInput));
                Assert.Equal(data.NumOutputTerminals, primitive.Terminals.Count(Terminal.IsOutput));
                checkedCount++;
            }
            // A lower bound, so the test fails if the walk above stops finding primitives.
            Assert.True(checkedCount > 150, checkedCount.ToString());
            Assert.Null(Primitive.GetTypeSpecificPrimitiveData("No Such Primitive"));
            // The sanity check runs over the VI holding all the primitives built above.
            vi.AcceptVisitor(SanityChecker.PreTypePropSanityChecker);
        }

        [Fact]
        public void CopiedPrimitivesKeepTheirSettingsAndCompareByThem()
        {
            var vi = VirtualInstrument.Create();
            var equal = IsEqualPrimitive.Create(vi.BlockDiagram);
            // A setting that differs from the default, so the copy shows it was carried over.
            equal.CompareAggregates = true;

            var copy = (IsEqualPrimitive)vi.BlockDiagram.CopyNode(equal).GetMappingFor(equal);

            Assert.True(copy.CompareAggregates);
            // Equality here means the same primitive type and the same settings, not the same
            // node.
            Assert.True(Primitive.ArePrimitiveTypesAndAttributesEqual(equal, copy));
            copy.CompareAggregates = false;
            Assert.False(Primitive.ArePrimitiveTypesAndAttributesEqual(equal, copy));
            Assert.False(Primitive.ArePrimitiveTypesAndAttributesEqual(equal, IsNotEqualPrimitive.Create(vi.BlockDiagram)));
            // Validating a primitive against another primitive's id is refused.
            Assert.Throws<SanityException>(() => Primitive.ValidateTypeSpecificPrimitive(equal, IsNotEqualPrimitive.StaticResourceId));
        }

        [Fact]
        public void AttributesAreKeptPerTokenAndPerKindOfOwner()
        {
            var vi = VirtualInstrument.Create();
            var node = IncrementPrimitive.Create(vi.BlockDiagram);
            var dense = vi.CreateAttributeToken<int>("dense");
            var sparse = vi.CreateSparseAttributeToken<List<string>>("sparse");

            Assert.Equal(0, node.GetAttribute(dense)); // never set: the type's default
            node.SetAttribute(dense, 7);
            Assert.Equal(7, node.GetAttribute(dense));
            // A terminal and a node may share an id number; their attributes stay apart.
            Assert.Equal(0, node.Terminals[0].GetAttribute(dense));
            // A new unnamed token of the same type is a separate slot, so it reads the default.
            Assert.Equal(0, node.GetAttribute(vi.CreateAttributeToken<int>()));

            Assert.False(node.HasAttribute(sparse));
            node.GetAttribute(sparse).Add("a"); // a sparse read creates the value it returns
            Assert.True(node.HasAttribute(sparse));
            Assert.Equal(new[] { "a" }, node.GetAttribute(sparse));

            Assert.Same(dense, vi.GetNamedAttributeToken<int>("dense"));
            Assert.Same(sparse, vi.GetOrCreateNamedSparseAttributeToken<List<string>>("sparse"));
            Assert.True(vi.HasNamedBaseAttributeToken("dense"));
            // Names are unique across tokens: an existing name is refused even with another value
            // type.
            Assert.Throws<ArgumentException>(() => vi.CreateAttributeToken<bool>("dense"));
        }

        [Fact]
        public void DataItemsCheckTheirDefaultValueAndConnectorPaneSettings()
        {
            var vi = VirtualInstrument.Create();
            // A Double item with default 1.5, with no connector-pane configuration and a pane
            // index of -1.
            var item = vi.CreateDataItem("numeric", BuiltinDataType.Double, 1.5, false, 1, false, new DataItemBindingInfo[0],
                DataItemConnectorPaneConfiguration.None, -1);
            var reader = DataAccessor.Create(vi.BlockDiagram, item, Direction.Output);

            Assert.Same(item, vi.DataItems.Single());
            Assert.Same(BuiltinDataType.Double, reader.Terminal.DataType);
            // A default value that doesn't fit the item's type is refused.
            Assert.Throws<ArgumentException>(() => vi.CreateDataItem("wrong", BuiltinDataType.Int32, "text", false, 1, false, new DataItemBindingInfo[0]));
            // With no pane configuration, a pane index of 2 is refused where -1 was accepted.
            Assert.Throws<ArgumentException>(() => vi.CreateDataItem("pane", BuiltinDataType.Double, null, false, 1, false, new DataItemBindingInfo[0],
                DataItemConnectorPaneConfiguration.None, 2));

            // Copied into another VI, an accessor brings a copy of its data item along, once.
            var other = VirtualInstrument.Create();
            // Copying the diagram copies the accessor, which brings a copy of its item into the
            // new VI.
            var copyInfo = other.BlockDiagram.CopyNodesFromDiagram(vi.BlockDiagram);
            var copiedReader = (DataAccessor)copyInfo.GetMappingFor(reader);
            Assert.Same(other, copiedReader.DataItem.ParentVI);
            Assert.Equal(1.5, copiedReader.DataItem.DefaultValue);
            Assert.Same(copiedReader.DataItem, other.DataItems.Single());
        }

        /// <summary>
        /// Decomposes nothing; it only gives PluginNode.Create the non-null implementation that the
        /// last check shows it requires.
        /// </summary>
        private sealed class Decomposer : IDecomposeImplementation
        {
            public bool SynchronizeAtNodeBoundaries => false;

            public void Decompose(Diagram diagram, PluginNodeTerminalAssociator terminalAssociator)
            {
            }
        }

        [Fact]
        public void APluginNodeAndItsCopyFindTheirTerminalsByName()
        {
            var vi = VirtualInstrument.Create();
            var plugin = PluginNode.Create(vi.BlockDiagram, new Decomposer(), null, new[] { "in", "out" });
            // Links the input named "in" with the output named "out".
            plugin.GetTerminalAssociator().AssociateInputWithOutputTerminalByName("in", "out");

            var copy = (PluginNode)vi.BlockDiagram.CopyNode(plugin).GetMappingFor(plugin);

            Assert.Same(plugin.Terminals[1], plugin.GetTerminalByName("out"));
            Assert.Equal("in", plugin.GetTerminalAssociator().GetAssociatedInputFromOutputTerminalName("out"));
            Assert.Same(copy.Terminals[1], copy.GetTerminalByName("out"));
            Assert.Equal("out", copy.GetTerminalNameByIndex(1));
            // The copy keeps the terminal names but not this association.
            Assert.Empty(copy.GetTerminalAssociator().GetAssociatedTerminalsByName("in"));
            Assert.Throws<ArgumentNullException>(() => PluginNode.Create(vi.BlockDiagram, null, null, new string[0]));
        }

        [Fact]
        public void TheDotGraphHasANodeForEachNodeAndAnEdgeForEachConnection()
        {
            var vi = VirtualInstrument.Create();
            var constant = Constant.Create(vi.BlockDiagram, 1.0, BuiltinDataType.Double);
            var increment = IncrementPrimitive.Create(vi.BlockDiagram);
            constant.OutputTerminal.WireTo(increment.Terminals.Single(Terminal.IsInput));

            var dot = DOTGenerator.GetDOTString(vi);

            Assert.StartsWith("digraph G {", dot);
            Assert.EndsWith("}" + Environment.NewLine, dot);
            // One wire joins the two nodes, giving two edge lines. Splitting on '\n' counts lines
            // whether or not each newline also has '\r'.
            Assert.Equal(2, dot.Split('\n').Count(line => line.Contains("->")));
        }
    }
}
