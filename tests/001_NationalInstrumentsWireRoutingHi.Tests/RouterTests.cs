using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using Moq;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using Xunit;

namespace NationalInstruments.WireRouting.HighTowerRouting.Tests
{
    // The router and its algorithm come from the part's MEF exports, as the wiring behavior finds them; the
    // behavior is the real ManhattanWiringBehavior (a mock calling through to it) with the program's 7 x 7 grid.
    public sealed class Wiring
    {
        private readonly CompositionContainer _container = new CompositionContainer(new AssemblyCatalog(typeof(HightowerRouter).Assembly));

        public Wiring()
        {
            Behavior = new Mock<ManhattanWiringBehavior> { CallBase = true };
            Behavior.As<IWiringBehavior>().SetupGet(b => b.SnapToGridSize).Returns(new Size(7, 7));
            _container.SatisfyImportsOnce(Behavior.Object);
            Diagram = new TestDiagram();
            Router = _container.GetExportedValue<IWireAutoRouter>();
        }

        public Mock<ManhattanWiringBehavior> Behavior { get; private set; }

        public TestDiagram Diagram { get; private set; }

        public IWireAutoRouter Router { get; private set; }

        public int Searches
        {
            get { return Behavior.Invocations.Count(i => i.Method.Name == "GetRoutingAlgorithm"); }
        }

        public Point At(WireableTerminal terminal)
        {
            return terminal.TransformActualHotspot(Diagram.Canvas);
        }

        // Routes the wire from an output terminal, which leaves eastwards, to an input terminal (or, with
        // none, a point), which is entered from the west, as the wiring tool asks for a new wire.
        public IList<Point> Route(Wire wire, WireableTerminal from, Point end, WireableTerminal to = null, bool newGesture = true)
        {
            if (newGesture)
            {
                Router.BeginWiring();
            }
            Router.InitializeRouter(wire, null, At(from), from, Diagram.Canvas, WireRouteDirections.East, end, to, Diagram.Canvas,
                WireRouteDirections.West, (IWiringBehavior)Behavior.Object, false, WireRoutingPurpose.NewWire, WireRouteDirections.East, false);
            // A copy: the router goes on using the list it returns.
            return Router.RouteWire().ToList();
        }

        public IList<Point> Route(TestBlock from, TestBlock to)
        {
            var output = from.GetWireableTerminal("out");
            var input = to.GetWireableTerminal("in");
            return Route(Diagram.StartWire(output), output, At(input), input);
        }
    }

    // The search has a time budget (30 ms a route); the first route of a run also pays for compiling the
    // router, so one is routed before the tests.
    public sealed class WarmRouter
    {
        public WarmRouter()
        {
            var wiring = new Wiring();
            wiring.Route(wiring.Diagram.AddBlock(0, 100), wiring.Diagram.AddBlock(200, 150));
        }
    }

    public class RouterTests : IClassFixture<WarmRouter>
    {
        private readonly Wiring _wiring = new Wiring();

        private static void AssertOrthogonal(IList<Point> route)
        {
            for (int i = 1; i < route.Count; i++)
            {
                Assert.True(route[i - 1].X == route[i].X || route[i - 1].Y == route[i].Y, "segment " + i + " is diagonal: " + string.Join(" ", route));
            }
        }

        private static bool Crosses(IList<Point> route, Rect bounds)
        {
            for (int i = 1; i < route.Count; i++)
            {
                if (new Rect(route[i - 1], route[i]).IntersectsWith(bounds))
                {
                    return true;
                }
            }
            return false;
        }

        [Fact]
        public void AWireBetweenTwoTerminalsRunsInOrthogonalSegmentsAroundTheBlockBetweenThem()
        {
            var from = _wiring.Diagram.AddBlock(0, 100);
            var between = _wiring.Diagram.AddBlock(100, 90);
            var to = _wiring.Diagram.AddBlock(220, 100);

            var route = _wiring.Route(from, to);

            Assert.Equal(_wiring.At(from.GetWireableTerminal("out")), route.First());
            Assert.Equal(_wiring.At(to.GetWireableTerminal("in")), route.Last());
            AssertOrthogonal(route);
            Assert.False(Crosses(route, between.Bounds), string.Join(" ", route));
            Assert.Equal(1, _wiring.Searches);
        }

        [Fact]
        public void AWireCrossesAnotherWireStraightButAnEndNotInLineIsReachedOverOneStepBeforeIt()
        {
            // Wires are translucent obstacles: crossing one costs less than bending around it.
            var other = new Wire();
            _wiring.Diagram.Run(() =>
            {
                _wiring.Diagram.Canvas.Wires.Add(other);
                other.MakeJoint(new Point(120, 200), other.MakeJoint(new Point(120, 40)));
            });
            var from = _wiring.Diagram.AddBlock(0, 100);
            var inLine = _wiring.Diagram.AddBlock(220, 100);
            Assert.Equal(new[] { _wiring.At(from.GetWireableTerminal("out")), _wiring.At(inLine.GetWireableTerminal("in")) }, _wiring.Route(from, inLine));

            // An input lower down is entered from the west, its last bend one grid step (7) before it.
            var below = _wiring.Diagram.AddBlock(220, 250);
            var route = _wiring.Route(from, below);
            AssertOrthogonal(route);
            Point end = route[route.Count - 1], lastBend = route[route.Count - 2];
            Assert.Equal(end.Y, lastBend.Y);
            Assert.Equal(end.X - 7, lastBend.X);
        }

        [Fact]
        public void AWirePassingABlockKeepsOutOfTheRoomReservedForItsFreeInputs()
        {
            // Each unconnected terminal reserves 3 on its own side, up to two grid steps (14): five inputs on the left.
            var from = _wiring.Diagram.AddBlock(0, 100).GetWireableTerminal("out");
            var inputs = _wiring.Diagram.AddBlock(100, 160);
            _wiring.Diagram.Run(() =>
            {
                for (int i = 2; i <= 5; i++)
                {
                    inputs.Terminals.Add(new NodeTerminal(Direction.Input, BuiltinDataType.Void, "in" + i, "in" + i, new Rect(0, 4 * i, 7, 7), new Point(0, 0.5)));
                }
            });

            var route = _wiring.Route(_wiring.Diagram.StartWire(from), from, new Point(90, 300));

            AssertOrthogonal(route);
            Assert.False(Crosses(route, new Rect(inputs.Left - 14, inputs.Top, 14, inputs.Height)), string.Join(" ", route));
        }

        [Fact]
        public void AShortHopIsAnLWithoutASearch()
        {
            // Under four grid cells apart on both axes: an L, and the behavior is never asked for its algorithm.
            var from = _wiring.Diagram.AddBlock(0, 100).GetWireableTerminal("out");
            var route = _wiring.Route(_wiring.Diagram.StartWire(from), from, new Point(40, 130));

            Assert.Equal(new[] { new Point(28, 114), new Point(40, 114), new Point(40, 130) }, route);
            Assert.Equal(0, _wiring.Searches);
        }

        [Fact]
        public void TheSameEndInOneGestureKeepsTheRouteAndANewGestureSearchesAgain()
        {
            var from = _wiring.Diagram.AddBlock(0, 100);
            _wiring.Diagram.AddBlock(100, 90);
            var input = _wiring.Diagram.AddBlock(220, 100).GetWireableTerminal("in");
            var output = from.GetWireableTerminal("out");
            var wire = _wiring.Diagram.StartWire(output);

            var first = _wiring.Route(wire, output, _wiring.At(input), input);
            var again = _wiring.Route(wire, output, _wiring.At(input), input, newGesture: false);
            Assert.Equal(first, again);
            Assert.Equal(1, _wiring.Searches);

            Assert.Equal(first, _wiring.Route(wire, output, _wiring.At(input), input));
            Assert.Equal(2, _wiring.Searches);
        }
    }
}
