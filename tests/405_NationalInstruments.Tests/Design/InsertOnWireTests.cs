using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Design
{
    /// <summary>
    /// Inserting a node on a wire (the program's ConnectionAggregatorForInsert, as the designer runs it): the best
    /// scoring connection provider chooses the node's terminals of the wire's exact type, a missing side is filled with
    /// the node's first terminal of that direction, and the providers then claim the upstream node's other free wires.
    /// Wire ends take the direction opposite to, and the type of, the terminals they are wired to.
    /// </summary>
    public class InsertOnWireTests
    {
        private static readonly ValriTor Number = PFTypes.Int32;
        private static readonly ValriTor Text = PFTypes.String;
        private static readonly ValriTor Error = PFTypes.Boolean;

        private sealed class Diagram2
        {
            public SourceFile File;
            public TestNode Source, Sink, Inserted;
            public Wire NumberWire, ErrorWire;
            public WireSegment NumberSegment, ErrorSegment;
            public TestTerminal InsertedText, InsertedNumberIn, InsertedNumberOut, InsertedErrorIn, InsertedErrorOut;
        }

        private static TestTerminal Terminal(Direction direction, ValriTor type, float y)
        {
            return new TestTerminal { Direction = direction, DataType = type, Hotspot = new SMPoint(direction == Direction.Input ? 0 : 30, y) };
        }

        private static (Wire wire, WireSegment segment) Connect(Diagram diagram, TestTerminal from, TestTerminal to)
        {
            var wire = new Wire();
            diagram.AddComponent(wire);
            var start = new WireTerminal();
            var end = new WireTerminal();
            wire.AddComponent(start);
            wire.AddComponent(end);
            start.ConnectedTerminal = from;
            end.ConnectedTerminal = to;
            var a = wire.MakeJoint(from.ActualHotspot, null);
            var b = wire.MakeJoint(new SMPoint(to.ActualHotspot.X, from.ActualHotspot.Y), a);
            var c = wire.MakeJoint(to.ActualHotspot, b);
            a.Terminal = start;
            c.Terminal = end;
            return (wire, a.GetSegment(b));
        }

        // Source --number--> Sink and Source --error--> Sink (each wire a horizontal then a vertical segment); the node
        // to insert lies apart, unwired.
        private static Diagram2 Create()
        {
            var d = new Diagram2();
            var root = new TestViewDefinition();
            d.File = SourceFile.Create(null, root);
            var diagram = new TestDiagram(new SMRect(0, 0, 400, 200));
            d.Source = new TestNode(new SMRect(10, 10, 30, 40));
            d.Sink = new TestNode(new SMRect(300, 60, 30, 40));
            d.Inserted = new TestNode(new SMRect(150, 100, 30, 40));
            var sourceNumber = Terminal(Direction.Output, Number, 10);
            var sourceError = Terminal(Direction.Output, Error, 30);
            var sinkNumber = Terminal(Direction.Input, Number, 10);
            var sinkError = Terminal(Direction.Input, Error, 30);
            d.InsertedText = Terminal(Direction.Input, Text, 5);
            d.InsertedNumberIn = Terminal(Direction.Input, Number, 10);
            d.InsertedNumberOut = Terminal(Direction.Output, Number, 10);
            d.InsertedErrorIn = Terminal(Direction.Input, Error, 30);
            d.InsertedErrorOut = Terminal(Direction.Output, Error, 30);
            d.File.TransactionManager.TransactTopLevel("Create", TransactionPurpose.User, () =>
            {
                root.AddComponent(diagram);
                foreach (var node in new[] { d.Source, d.Sink, d.Inserted })
                {
                    diagram.AddComponent(node);
                }
                d.Source.AddComponent(sourceNumber);
                d.Source.AddComponent(sourceError);
                d.Sink.AddComponent(sinkNumber);
                d.Sink.AddComponent(sinkError);
                foreach (var terminal in new[] { d.InsertedText, d.InsertedNumberIn, d.InsertedNumberOut, d.InsertedErrorIn, d.InsertedErrorOut })
                {
                    d.Inserted.AddComponent(terminal);
                }
                (d.NumberWire, d.NumberSegment) = Connect(diagram, sourceNumber, sinkNumber);
                (d.ErrorWire, d.ErrorSegment) = Connect(diagram, sourceError, sinkError);
            });
            return d;
        }

        private static List<ConnectionForInsert> GetConnectionsForInsert(Node node, WireSegment segment, params Type[] providers)
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(new[] { typeof(CompositionHost) }.Concat(providers)));
            var aggregatorType = typeof(Wire).Assembly.GetType("NationalInstruments.SourceModel.ConnectionAggregatorForInsert");
            var aggregator = Activator.CreateInstance(aggregatorType, host);
            try
            {
                var connections = (IEnumerable<ConnectionForInsert>)aggregatorType.GetMethod("GetConnectionsForInsert").Invoke(aggregator, new object[] { node, segment });
                return connections.ToList();
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        [Fact]
        public void InsertingANodeOnAWireConnectsTheTerminalsOfTheWiresExactType()
        {
            var d = Create();
            Assert.Throws<InvalidOperationException>(() => GetConnectionsForInsert(d.Inserted, d.NumberSegment, typeof(ExactMatchProvider)));

            using (d.Inserted.AcquireModelReadLock())
            {
                // The exact-match provider outscores the one that takes the first terminals; the text input is skipped.
                var connection = Assert.Single(GetConnectionsForInsert(d.Inserted, d.NumberSegment, typeof(FirstTerminalsProvider), typeof(ExactMatchProvider)));
                Assert.Same(d.NumberSegment, connection.WireSegment);
                Assert.Same(d.InsertedNumberIn, connection.InputTerminal);
                Assert.Same(d.InsertedNumberOut, connection.OutputTerminal);

                // No terminal has the wire's type: each side gets the node's first free terminal of its direction.
                d.File.TransactionManager.TransactTopLevel("Wire", TransactionPurpose.User, () => d.InsertedNumberOut.DataType = Text);
                connection = Assert.Single(GetConnectionsForInsert(d.Inserted, d.NumberSegment, typeof(ExactMatchProvider)));
                Assert.Same(d.InsertedNumberIn, connection.InputTerminal);
                Assert.Same(d.InsertedNumberOut, connection.OutputTerminal);
                d.File.TransactionManager.TransactTopLevel("Wire", TransactionPurpose.User, () => d.InsertedNumberIn.DataType = Text);
                connection = Assert.Single(GetConnectionsForInsert(d.Inserted, d.NumberSegment, typeof(ExactMatchProvider)));
                Assert.Same(d.InsertedText, connection.InputTerminal);
            }
        }

        [Fact]
        public void ProvidersClaimTheUpstreamNodesOtherFreeWireForTheInsertedNode()
        {
            var d = Create();
            using (d.Inserted.AcquireModelReadLock())
            {
                var connections = GetConnectionsForInsert(d.Inserted, d.NumberSegment, typeof(ExactMatchProvider), typeof(ErrorChainProvider));
                Assert.Equal(2, connections.Count);
                var error = connections[1];
                // The error wire's horizontal segment, nearest the inserted node's error input.
                Assert.Same(d.ErrorSegment, error.WireSegment);
                Assert.Same(d.InsertedErrorIn, error.InputTerminal);
                Assert.Same(d.InsertedErrorOut, error.OutputTerminal);
                Assert.Equal(new Node[] { d.Sink }, ErrorChainProvider.DownstreamNodes);

                // With the error pair wired already, nothing more is free to claim.
                d.File.TransactionManager.TransactTopLevel("Wire", TransactionPurpose.User, () => d.InsertedErrorIn.ConnectedTerminal = new WireTerminal());
                Assert.Single(GetConnectionsForInsert(d.Inserted, d.NumberSegment, typeof(ExactMatchProvider), typeof(ErrorChainProvider)));
            }
        }

        [Fact]
        public void WireEndsTakeTheOppositeDirectionAndTheTypeOfTheDrivingTerminal()
        {
            var d = Create();
            var start = d.NumberWire.Terminals.Single(t => t.ConnectedTerminal.Owner == d.Source);
            var end = d.NumberWire.Terminals.Single(t => t.ConnectedTerminal.Owner == d.Sink);
            Assert.Equal(new Terminal[] { start }, d.NumberWire.InputTerminals);
            Assert.Equal(new Terminal[] { end }, d.NumberWire.OutputTerminals);
            Assert.Equal(new Terminal[] { end }, d.NumberSegment.GetDownstreamOutputTerminalsFromWireSegment());
            Assert.Same(d.NumberWire, start.Connectable);
            Assert.Same(d.Source, start.ConnectedTerminal.Connectable);

            // The driving output's type wins over the sink's; undoing the change of the sink's type restores it.
            d.File.TransactionManager.TransactTopLevel("Type", TransactionPurpose.User, () => ((TestTerminal)end.ConnectedTerminal).DataType = Text);
            Assert.Equal(Number, d.NumberWire.DataType);
            Assert.Equal(Text, end.DataType);
            Assert.True(d.File.TransactionManager.Undo());
            Assert.Equal(Number, end.DataType);

            // Without a driver, the first typed end gives the type; an unwired end has its own direction.
            d.File.TransactionManager.TransactTopLevel("Unwire", TransactionPurpose.User, () => start.ConnectedTerminal = null);
            Assert.Equal(Number, d.NumberWire.DataType);
            Assert.Equal(Direction.Unknown, start.Direction);
            Assert.Empty(d.NumberWire.InputTerminals);
            Assert.Equal(new Terminal[] { end }, d.NumberSegment.GetDownstreamOutputTerminalsFromWireSegment());
        }
    }

    /// <summary>The provider of the program's default rule: the terminals of the wire's exact type.</summary>
    [ExportConnectionProviderForInsert]
    public sealed class ExactMatchProvider : ConnectionProviderForInsertBase
    {
        public override double GetMatchScoreForTerminals(Node node) => BestMatch;
    }

    /// <summary>A low scoring provider that would take the node's first input and output.</summary>
    [ExportConnectionProviderForInsert]
    public sealed class FirstTerminalsProvider : IConnectionProviderForInsert
    {
        public InputOutputTerminalPair GetTerminalsForInsert(Node node, WireSegment wireSegment)
        {
            return new InputOutputTerminalPair(node.InputTerminals.First(), node.OutputTerminals.First());
        }

        public double GetMatchScoreForTerminals(Node node) => 0.1;

        public void ReportAdditionalConnections(IInsertionContext insertionContext)
        {
        }

        public double GetMatchScoreForAdditionalConnections(Node node) => 0;
    }

    /// <summary>Chains the error wire through the inserted node when exactly one error wire and error pair are free.</summary>
    [ExportConnectionProviderForInsert]
    public sealed class ErrorChainProvider : ConnectionProviderForInsertBase
    {
        public static Node[] DownstreamNodes;

        public override double GetMatchScoreForTerminals(Node node) => NoMatch;

        public override double GetMatchScoreForAdditionalConnections(Node node) => 0.1;

        public override void ReportAdditionalConnections(IInsertionContext insertionContext)
        {
            DownstreamNodes = insertionContext.GetDownstreamNodesForInsertionWire().ToArray();
            if (insertionContext.TryGetSingleAvailableWireOfType(PFTypes.Boolean, out var wire)
                && insertionContext.TryGetSingleAvailableTerminalPairOfType(PFTypes.Boolean, out var terminals))
            {
                insertionContext.ReportConnection(new ConnectionForInsert(insertionContext.GetWireSegmentForConnection(wire, terminals.InputTerminal), terminals));
            }
        }
    }
}
