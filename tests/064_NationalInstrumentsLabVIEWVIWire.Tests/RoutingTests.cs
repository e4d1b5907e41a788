using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.WireRouting.HighTowerRouting;
using Xunit;

namespace NationalInstruments.LabVIEW.VI.WireRouting.HighTowerRouting.Tests
{
    // A VI made through the composition as the program makes it: its wiring behavior (050's, over 094's Manhattan
    // behavior) routes through 001's router, and this part's assembly joins the composition as the host adds it. The VI
    // is made off the host's thread, as a file loaded in the background is (Mono has no WPF for its front panel).
    public sealed class ViDiagram : IDisposable
    {
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "virouting" + Guid.NewGuid().ToString("N"));
        private readonly ICompositionHost _host;
        private readonly SourceFile _file;

        public ViDiagram()
        {
            Directory.CreateDirectory(_directory);
            _host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_directory, true, false)) });
            _host.AddToComposition(new TypeCatalog(typeof(SourceFile), typeof(SourceFileParser), typeof(VirtualInstrumentWiringBehavior)));
            _host.AddToComposition(typeof(HightowerRouter).Assembly);
            _host.AddToComposition(typeof(VirtualInstrumentHightowerRoutingAlgorithm).Assembly);
            _file = _host.CreateInstance<SourceFile>();
            Exception failure = null;
            var thread = new System.Threading.Thread(() =>
            {
                try
                {
                    Vi = _host.CreateInstance<VirtualInstrument>();
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.Start();
            thread.Join();
            if (failure != null)
            {
                throw new InvalidOperationException("Made off the host's thread", failure);
            }
            Edit(() =>
            {
                var ns = new Namespace { Name = new QualifiedName("VIs") };
                ns.Definitions.Add(Vi);
                _file.Namespaces.Add(ns);
            });
        }

        public VirtualInstrument Vi { get; private set; }

        public void Dispose()
        {
            _host.Dispose();
            try
            {
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }

        public void Edit(Action change)
        {
            using (var transaction = _file.TransactionManager.BeginTransaction("edit", TransactionPurpose.User))
            {
                change();
                transaction.Commit();
            }
        }

        public Primitive AddPrimitive(Diagram diagram, double left, double top)
        {
            var primitive = new Primitive();
            Edit(() =>
            {
                diagram.Children.Add(primitive);
                primitive.Kind = PrimitiveKind.SortArrayOfString;
                primitive.Left = left;
                primitive.Top = top;
            });
            return primitive;
        }

        // Wires the first node's output to the second's input, as the wiring tool does, and gives the joints of the
        // wires it made (one a diagram, joined by tunnels) in the block diagram's coordinates.
        public List<List<Point>> Wire(Node from, Node to)
        {
            Edit(() => Vi.BlockDiagram.WireBetween(from.WireableTerminals.First(t => t.Direction == Direction.Output),
                to.WireableTerminals.First(t => t.Direction == Direction.Input)));
            return Vi.BlockDiagram.Wires.Concat(Vi.BlockDiagram.Nodes.OfType<Structure>().SelectMany(s => s.NestedDiagrams).SelectMany(d => d.Wires))
                .Select(w => w.Joints.Select(j => j.DiagramPoint.TransformTo(Vi.BlockDiagram).Point).ToList()).ToList();
        }
    }

    // The search has a time budget (30 ms a route); the first route of a run also pays for compiling the router, so one
    // is routed before the tests.
    public sealed class WarmRouter
    {
        public WarmRouter()
        {
            using (var diagram = new ViDiagram())
            {
                diagram.Wire(diagram.AddPrimitive(diagram.Vi.BlockDiagram, 0, 100), diagram.AddPrimitive(diagram.Vi.BlockDiagram, 200, 150));
            }
        }
    }

    public sealed class RoutingTests : IClassFixture<WarmRouter>, IDisposable
    {
        private readonly ViDiagram _diagram = new ViDiagram();

        public void Dispose()
        {
            _diagram.Dispose();
        }

        // True when a segment between consecutive joints (the wires' joints run along them in order) meets the rect.
        private static bool Crosses(IEnumerable<List<Point>> wires, Rect bounds)
        {
            return wires.Any(route => route.Skip(1).Where((p, i) => new Rect(route[i], p).IntersectsWith(bounds)).Any());
        }

        // A flat sequence of two frames side by side.
        private FlatSequence AddFlatSequence(double height, out FlatSequenceDiagram first, out FlatSequenceDiagram second)
        {
            var sequence = new FlatSequence();
            FlatSequenceDiagram one = null, two = null;
            _diagram.Edit(() =>
            {
                _diagram.Vi.BlockDiagram.Children.Add(sequence);
                sequence.Bounds = new Rect(100, 40, 300, height);
                one = sequence.AddFrame(0);
                two = sequence.AddFrame(1);
                one.Bounds = new Rect(4, 4, 136, height - 8);
                two.Bounds = new Rect(150, 4, 136, height - 8);
            });
            first = one;
            second = two;
            return sequence;
        }

        [Fact]
        public void AWireIntoACaseStructureIsRoutedByTheVIsAlgorithmAroundTheCaseSelector()
        {
            // A route that runs out of its time budget (a loaded machine) is a poorer one: up to three fresh diagrams.
            for (int attempt = 1; ; attempt++)
            {
                using (var diagram = new ViDiagram())
                {
                    try
                    {
                        RouteIntoACaseStructure(diagram);
                        return;
                    }
                    catch (Xunit.Sdk.XunitException) when (attempt < 3)
                    {
                    }
                }
            }
        }

        private static void RouteIntoACaseStructure(ViDiagram diagram)
        {
            var behavior = (ManhattanWiringBehavior)diagram.Vi.DefaultWiringBehavior;
            // Of the algorithms offered, the VI's (order 1) is chosen over 001's (order 0).
            Assert.IsType<VirtualInstrumentHightowerRoutingAlgorithm>(behavior.GetRoutingAlgorithm(behavior.GetDefaultRouter()));

            var structure = new CaseStructure();
            diagram.Edit(() =>
            {
                diagram.Vi.BlockDiagram.Children.Add(structure);
                structure.Bounds = new Rect(100, 80, 200, 140);
                structure.NestedDiagrams.Add(structure.CreateNestedDiagram());
                structure.UserSelectorRect = new Rect(10, 0, 180, 20);
            });
            // The source stands above the selector, which covers most of the structure's top.
            var from = diagram.AddPrimitive(diagram.Vi.BlockDiagram, 150, 10);
            var to = diagram.AddPrimitive(structure.NestedDiagrams[0], 90, 70);

            var wires = diagram.Wire(from, to);

            Assert.Equal(2, wires.Count);
            Assert.All(wires.SelectMany(r => r.Skip(1).Select((p, i) => new { p, q = r[i] })), s => Assert.True(s.p.X == s.q.X || s.p.Y == s.q.Y));
            Assert.Equal(to.WireableTerminals.First(t => t.Direction == Direction.Input).TransformActualHotspot(diagram.Vi.BlockDiagram), wires[1].Last());
            var selector = structure.UserSelectorRect;
            selector.Offset(structure.Bounds.X, structure.Bounds.Y);
            Assert.False(Crosses(wires, selector), string.Join(" | ", wires.Select(r => string.Join(" ", r))));
        }

        [Fact]
        public void AWireIntoOneFrameOfAFlatSequenceKeepsOutOfTheOtherFrames()
        {
            FlatSequenceDiagram first, second;
            var sequence = AddFlatSequence(300, out first, out second);
            // The source stands left of the first frame, the destination in the second.
            var from = _diagram.AddPrimitive(_diagram.Vi.BlockDiagram, 20, 180);
            var to = _diagram.AddPrimitive(second, 60, 140);

            var wires = _diagram.Wire(from, to);

            var firstFrame = first.Bounds;
            firstFrame.Offset(sequence.Bounds.X, sequence.Bounds.Y);
            Assert.Equal(2, wires.Count);
            Assert.False(Crosses(wires, firstFrame), string.Join(" | ", wires.Select(r => string.Join(" ", r))));
        }

        [Fact]
        public void AWireFromOneFrameToTheNextStaysInsideTheFrames()
        {
            FlatSequenceDiagram first, second;
            var sequence = AddFlatSequence(200, out first, out second);
            var from = _diagram.AddPrimitive(first, 40, 5).WireableTerminals.First(t => t.Direction == Direction.Output);
            for (int top = 0; top < 150; top += 20)
            {
                _diagram.AddPrimitive(second, 10, top);
            }
            var to = _diagram.AddPrimitive(second, 80, 60).WireableTerminals.First(t => t.Direction == Direction.Input);
            var wire = new Wire();
            _diagram.Edit(() =>
            {
                first.Wires.Add(wire);
                wire.MakeJoint(from.TransformActualHotspot(first));
            });

            // The route the wiring tool previews while the wire is dragged from one frame into the next.
            var behavior = (ManhattanWiringBehavior)_diagram.Vi.DefaultWiringBehavior;
            behavior.BeginWiring();
            var route = behavior.PreviewRouteWire(wire, new DiagramPoint(first, from.TransformActualHotspot(first)), new DiagramPoint(second, to.TransformActualHotspot(second)),
                WireRouteDirections.East, WireRouteDirections.West, from, to, WireRoutingPurpose.NewWire, WireRouteDirections.East, null, false).Select(p => p.Point).ToList();

            // The blockers close the second frame's left side but for a way below them; the walls of the frames on the
            // path keep the way round inside the frames (else it runs along the sequence's outer border).
            var frames = new Rect(first.Bounds.X, first.Bounds.Y, second.Bounds.Right - first.Bounds.X, first.Bounds.Height);
            frames.Offset(sequence.Bounds.X, sequence.Bounds.Y);
            Assert.Equal(to.TransformActualHotspot(_diagram.Vi.BlockDiagram), route.Last());
            Assert.All(route, p => Assert.True(frames.Contains(p), string.Join(" ", route)));
        }
    }
}
