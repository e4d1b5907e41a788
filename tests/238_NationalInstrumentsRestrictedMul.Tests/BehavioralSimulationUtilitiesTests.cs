/*
 * Tests two DFIR rewrites used by behavioral simulation: creating a shift register on a For loop,
 * and turning an array input port into a feed from its element loop. Each test builds a minimal
 * DFIR graph by hand and checks only the wiring that results.
 */
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using Xunit;

namespace NationalInstruments.Restricted.MultirateDiagram.Tests
{
    public class BehavioralSimulationUtilitiesTests
    {
        // The initial value of a shift register feeds its left register's outer terminal, which the first iteration reads.
        [Fact]
        public void AShiftRegistersInitialValueFeedsItsLeftRegister()
        {
            var diagram = DfirRoot.Create().BlockDiagram;
            var loop = ForLoop.Create(diagram);
            var initialValue = Constant.Create(diagram, 5, PFTypes.Int32);

            var leftShift = BehavioralSimulationUtilities.CreateShiftRegister(loop, 1, initialValue.OutputTerminal, PFTypes.Int32);

            Assert.Same(initialValue.OutputTerminal, leftShift.GetOuterTerminal(0).GetImmediateSourceTerminal());
        }

        // An input port of arrays hands each token, gathered from its element loop, to the nodes the port fed.
        [Fact]
        public void AnArrayInputPortFeedsItsConsumersFromItsElementLoop()
        {
            var root = DfirRoot.Create();
            var main = ForLoop.Create(root.BlockDiagram);
            // The main loop is set before the transform, and the port lives on that loop's
            // diagram.
            root.GetBehavioralSimulationAttributes().MainLoop = main;
            var diagram = main.Diagram;
            // The port reads the data item "in" of 1-D Int32 arrays and, before the transform, is
            // wired straight into the array size node.
            var port = DataAccessor.Create(diagram, root.CreateDataItem("in", PFTypes.Int32Array1D), Direction.Output);
            var sink = ArraySizePrimitive.Create(diagram);
            port.Terminal.ConnectTerminals(sink.ArrayTerminal);
            var frame = ForLoop.Create(diagram);
            var attributes = root.GetDataAccessorAttributes(port);
            // Both simulation tunnels sit on the separate frame loop and are recorded in the
            // port's data accessor attributes.
            attributes.SimulationInputTunnel = frame.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Int32Array1D, PFTypes.Int32Array1D);
            attributes.SimulationOutputTunnel = frame.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Int32Array1D, PFTypes.Int32Array1D);
            BehavioralSimulationIterationControlHarness.Create(root, port, diagram);

            // ToList hands over a snapshot of the nodes that exist before the rewrite.
            root.TransformInputPorts(diagram.GetAllNodes().ToList());

            // After the rewrite, the array size node is fed by a tunnel instead of by the port's
            // own terminal.
            Assert.IsType<Tunnel>(sink.ArrayTerminal.GetImmediateSourceTerminal().ParentNode);
        }
    }
}
