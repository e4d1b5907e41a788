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

// Mono's dependency-property registry is not thread-safe, and these test classes register the VI model's
// properties from several threads at once (one in ten runs crashed the host), so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.LabVIEW.VI.SourceModel.Tests
{
    // A VI made through composition, as the VI parser makes it: its wiring behavior (094's Manhattan behavior,
    // the VI's subclass) routes wires through 001's router, reshapes them when a node moves, and the VI is
    // written and read back whole through its source file. The VIs are made off the host's thread, as a file
    // loaded in the background is: the VI then leaves its WPF front panel and icon to the UI thread (Mono has no WPF).
    public sealed class WiringTests : IDisposable
    {
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "viwiring" + Guid.NewGuid().ToString("N"));
        private readonly ICompositionHost _host;
        private readonly SourceFile _file;
        private readonly VirtualInstrument _vi;

        public WiringTests()
        {
            Directory.CreateDirectory(_directory);
            _host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_directory, true, false)) });
            _host.AddToComposition(new TypeCatalog(typeof(SourceFile), typeof(SourceFileParser),
                typeof(VirtualInstrumentGenerator), typeof(VirtualInstrumentParser), typeof(VirtualInstrumentWiringBehavior),
                typeof(HightowerRouter), typeof(HightowerRoutingAlgorithm)));
            _file = _host.CreateInstance<SourceFile>();
            _vi = OffTheHostThread(() => _host.CreateInstance<VirtualInstrument>());
            Edit(() =>
            {
                var ns = new Namespace { Name = new QualifiedName("VIs") };
                ns.Definitions.Add(_vi);
                _file.Namespaces.Add(ns);
            });
        }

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

        private static T OffTheHostThread<T>(Func<T> make)
        {
            T made = default(T);
            Exception failure = null;
            var thread = new System.Threading.Thread(() =>
            {
                try
                {
                    made = make();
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
            return made;
        }

        private void Edit(Action change)
        {
            using (var transaction = _file.TransactionManager.BeginTransaction("edit", TransactionPurpose.User))
            {
                change();
                transaction.Commit();
            }
        }

        private Primitive AddPrimitive(double left, double top)
        {
            var primitive = new Primitive();
            Edit(() =>
            {
                _vi.BlockDiagram.Children.Add(primitive);
                primitive.Kind = PrimitiveKind.SortArrayOfString;
                primitive.Left = left;
                primitive.Top = top;
            });
            return primitive;
        }

        private static WireableTerminal Output(Node node)
        {
            return node.WireableTerminals.First(t => t.Direction == Direction.Output);
        }

        private static WireableTerminal Input(Node node)
        {
            return node.WireableTerminals.First(t => t.Direction == Direction.Input);
        }

        private Wire WireBetween(Node from, Node to)
        {
            Wire wire = null;
            Edit(() => wire = _vi.BlockDiagram.WireBetween(Output(from), Input(to)));
            return wire;
        }

        // The file saved, then loaded back into a new source file off the host's thread; its VI.
        private VirtualInstrument SaveAndLoad()
        {
            var loaded = _host.CreateInstance<SourceFile>();
            byte[] saved = _file.Save();
            OffTheHostThread(() =>
            {
                loaded.Load(new MemoryStream(saved), new ModelParserOptions());
                return loaded;
            });
            return loaded.Namespaces.Single().Definitions.OfType<VirtualInstrument>().Single();
        }

        // The wire's joints from one end to the other (the wires here have no branches).
        private static List<Point> Route(Wire wire)
        {
            var start = wire.Joints.Single(j => j.Terminating && j.Terminal.ConnectedWireableTerminal.Direction == Direction.Output);
            var route = new List<Point> { start.Point };
            for (WireJoint previous = null, joint = start; ;)
            {
                var next = joint.AdjacentJoints.FirstOrDefault(j => j != previous);
                if (next == null)
                {
                    return route;
                }
                route.Add(next.Point);
                previous = joint;
                joint = next;
            }
        }

        private static void AssertManhattan(Wire wire, Node from, Node to)
        {
            var route = Route(wire);
            Assert.Equal(Output(from).TransformActualHotspot(wire.Diagram), route.First());
            Assert.Equal(Input(to).TransformActualHotspot(wire.Diagram), route.Last());
            for (int i = 1; i < route.Count; i++)
            {
                Assert.True(route[i - 1].X == route[i].X || route[i - 1].Y == route[i].Y, "diagonal segment: " + string.Join(" ", route));
            }
            Assert.Equal(route.Count - 1, wire.Segments.Count);
        }

        [Fact]
        public void AWiredVIIsWrittenAndLoadedBackThroughItsSourceFileWithItsWire()
        {
            var from = AddPrimitive(20, 40);
            var to = AddPrimitive(200, 120);
            var wire = WireBetween(from, to);
            var route = Route(wire);

            var vi = SaveAndLoad();
            Assert.IsType<VirtualInstrumentWiringBehavior>(vi.DefaultWiringBehavior);
            var primitives = vi.BlockDiagram.Nodes.OfType<Primitive>().OrderBy(p => p.Left).ToList();
            Assert.Equal(2, primitives.Count);
            var loadedWire = vi.BlockDiagram.Wires.Single();
            Assert.Equal(route, Route(loadedWire));
            Assert.Same(Output(primitives[0]), loadedWire.WireTerminals.Select(t => t.ConnectedWireableTerminal).Single(t => t.Direction == Direction.Output));
            Assert.Same(Input(primitives[1]), loadedWire.WireTerminals.Select(t => t.ConnectedWireableTerminal).Single(t => t.Direction == Direction.Input));
        }

        [Fact]
        public void AWireBetweenTwoTerminalsIsRoutedInManhattanSegmentsAroundANodeBetweenThem()
        {
            var from = AddPrimitive(20, 100);
            var between = AddPrimitive(110, 95);
            var to = AddPrimitive(220, 100);
            var wire = WireBetween(from, to);

            AssertManhattan(wire, from, to);
            var route = Route(wire);
            for (int i = 1; i < route.Count; i++)
            {
                Assert.False(new Rect(route[i - 1], route[i]).IntersectsWith(between.Bounds), string.Join(" ", route));
            }
        }

        [Fact]
        public void WiringASecondInputFromAWiredOutputBranchesTheSameWireAsATreeOfManhattanSegments()
        {
            var from = AddPrimitive(20, 100);
            var first = AddPrimitive(200, 60);
            var second = AddPrimitive(200, 200);
            var wire = WireBetween(from, first);
            Assert.Same(wire, WireBetween(from, second));

            Assert.Equal(3, wire.WireTerminals.Count);
            // A tree: one segment fewer than joints; every segment horizontal or vertical; no joint between two
            // segments in one line (simplified away).
            Assert.Equal(wire.Joints.Count - 1, wire.Segments.Count);
            Assert.All(wire.Segments, segment => Assert.NotEqual(SpatialOrientation.Diagonal, segment.Orientation));
            Assert.DoesNotContain(wire.Joints, j => !j.Terminating && j.AdjacentJoints.Count == 2 &&
                WireSegment.GetOrientation(j, j.AdjacentJoints[0]) == WireSegment.GetOrientation(j, j.AdjacentJoints[1]));
            Assert.Same(wire, Input(second).ConnectedWireTerminal.Wire);
        }

        [Fact]
        public void MovingANodeMovesItsWireEndAndTheBendNextToItAndKeepsTheWireManhattan()
        {
            var from = AddPrimitive(20, 100);
            var to = AddPrimitive(200, 100);
            var wire = WireBetween(from, to);
            var before = Route(wire);
            int count = before.Count;
            Assert.True(count >= 3, string.Join(" ", before));

            // The wire enters the input (on the primitive's top) downwards: moved sideways, the bend before the
            // input follows it sideways and the rest of the wire stays.
            Edit(() => to.Left += 30);
            Assert.Equal(230, to.Left);
            AssertManhattan(wire, from, to);
            var after = Route(wire);
            Assert.Equal(before.Take(count - 2), after.Take(count - 2));
            Assert.Equal(new Point(before[count - 2].X + 30, before[count - 2].Y), after[count - 2]);

            // Moved until its last leg is in line with the one before the last horizontal run: the two bends
            // between them meet and are simplified away.
            Assert.Equal(after[count - 3].Y, after[count - 2].Y);
            double dx = after[count - 3].X - after[count - 2].X;
            Edit(() => to.Left += dx);
            AssertManhattan(wire, from, to);
            Assert.Equal(after.Take(count - 3), Route(wire).Take(count - 3));
            Assert.Equal(count - 2, Route(wire).Count);
            after = Route(wire);

            // Both ends moved alike: the whole wire moves with them.
            Edit(() =>
            {
                from.Left += 14;
                to.Left += 14;
            });
            Assert.Equal(34, from.Left);
            Assert.Equal(after.Select(p => new Point(p.X + 14, p.Y)), Route(wire));
        }

        [Fact]
        public void AStraightWireWhoseEndMovesOutOfLineIsRoutedAgainBetweenItsTerminals()
        {
            // The input put in line with the output (the primitives' output is on their bottom, the input on
            // their top): the wire is one straight segment.
            var from = AddPrimitive(20, 40);
            var to = AddPrimitive(200, 200);
            Point output = Output(from).TransformActualHotspot(_vi.BlockDiagram), input = Input(to).TransformActualHotspot(_vi.BlockDiagram);
            Edit(() => to.Left += output.X - input.X);
            var wire = WireBetween(from, to);
            Assert.Single(wire.Segments);

            // Both its ends are held by terminals, so the moved end is reached by a new route.
            double left = to.Left;
            Edit(() => to.Left += 60);
            Assert.Equal(left + 60, to.Left);
            AssertManhattan(wire, from, to);
            Assert.True(wire.Segments.Count >= 3, string.Join(" ", Route(wire)));
        }

        [Fact]
        public void ACaseStructureIsLoadedBackWithTheCaseItHadSelectedWhenThatIsAlsoItsDefaultCase()
        {
            var structure = new CaseStructure();
            Edit(() =>
            {
                _vi.BlockDiagram.Children.Add(structure);
                structure.Bounds = new Rect(20, 20, 200, 100);
                structure.NestedDiagrams.Add(structure.CreateNestedDiagram());
                structure.NestedDiagrams.Add(structure.CreateNestedDiagram());
                structure.DefaultCase = (CaseDiagram)structure.NestedDiagrams[1];
                structure.SelectedCase = (CaseDiagram)structure.NestedDiagrams[1];
            });

            var vi = SaveAndLoad();
            var loadedStructure = vi.BlockDiagram.Children.OfType<CaseStructure>().Single();
            Assert.Equal(2, loadedStructure.NestedDiagrams.Count);
            Assert.Same(loadedStructure.NestedDiagrams[1], loadedStructure.DefaultCase);
            Assert.Same(loadedStructure.NestedDiagrams[1], loadedStructure.SelectedCase);
        }
    }
}
