/*
 * Provides shared diagram-building helpers for waveform plugin nodes. CreateNestedIndexingForLoops
 * builds a chain of For Loops from the outermost inward, one per array dimension. At each level
 * the new loop's tunnels are wired to the previous loop's inner terminals, so data is indexed down
 * one dimension per loop. It returns the outer terminals of the outermost loop and the inner
 * terminals of the innermost loop. CreateWaveformPropertyNode builds a property node on the
 * waveform's "Y" double array for either reading or writing.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using System.Linq;

namespace NationalInstruments.VI.Dfir
{
    internal static class WaveformPluginNodeHelpers
    {
        /// <summary>
        /// Creates one For Loop per rank, nested inside each other, with indexing tunnels for the
        /// given number of inputs and outputs, and returns the diagram of the innermost loop.
        /// </summary>
        public static Diagram CreateNestedIndexingForLoops(Diagram diagram, int rank, int numberOfInputs, int numberOfOutputs, out Terminal[] outerTerminals, out Terminal[] innerTerminals)
        {
            // With rank 0 or less the loop never runs, so both out arrays stay null and the given
            // diagram is returned unchanged.
            outerTerminals = null;
            innerTerminals = null;
            var innerDiagram = diagram;
            Tunnel[] tunnels = null;
            for (var k = rank; k > 0; k--)
            {
                // The array is allocated once and reused, so at each level it still holds the
                // previous, outer loop's tunnels when wiring begins.
                if (tunnels == null)
                {
                    tunnels = new Tunnel[numberOfInputs + numberOfOutputs];
                }
                // For rank 2, the outer loop's tunnels take a 2-D waveform array and index it to
                // 1-D, and the inner loop's tunnels take 1-D and index it to k-1 = 0 dimensions.
                var type = PFTypes.DoubleAnalogWaveform.MakeArray(k);
                var typeMinusOne = PFTypes.DoubleAnalogWaveform.MakeArray(k - 1);
                var forLoop = ForLoop.Create(innerDiagram);
                var i = 0;
                // i is declared outside the loop because the output loop below continues from
                // numberOfInputs, so outputs occupy the slots after the inputs.
                for (; i < numberOfInputs; i++)
                {
                    var tunnel = tunnels[i];
                    // On the first level tunnels[i] is still null, so nothing is wired yet; on
                    // deeper levels the outer loop's inner terminal feeds this loop's outer
                    // terminal.
                    var newTunnel = forLoop.CreateTunnel(Direction.Input, TunnelMode.Indexing, type, typeMinusOne);
                    if (tunnel != null)
                    {
                        //wire it together
                        tunnel.GetInnerTerminal().WireTo(newTunnel.GetOuterTerminal());
                    }
                    tunnels[i] = newTunnel;
                }
                for (; i < (numberOfInputs + numberOfOutputs); i++)
                {
                    var tunnel = tunnels[i];
                    var newTunnel = forLoop.CreateTunnel(Direction.Output, TunnelMode.Indexing, type, typeMinusOne);
                    if (tunnel != null)
                    {
                        //wire it together
                        newTunnel.GetOuterTerminal().WireTo(tunnel.GetInnerTerminal());
                    }
                    tunnels[i] = newTunnel;
                }
                // With rank 1 the same loop satisfies both this test and the k == 1 test, so
                // outerTerminals and innerTerminals come from one set of tunnels.
                if (k == rank)
                {
                    //Only the outer-most for loop's terminals are of interest
                    outerTerminals = tunnels.Select(tunnel => tunnel.GetOuterTerminal()).ToArray();
                }
                if (k == 1)
                {
                    innerTerminals = tunnels.Select(tunnel => tunnel.GetInnerTerminal()).ToArray();
                }
                // The next, deeper loop is created inside this loop's diagram, and after the last
                // pass this is the innermost diagram.
                innerDiagram = forLoop.Diagram;
            }
            return innerDiagram;
        }

        public static PropertyNode CreateWaveformPropertyNode(Diagram diagram, NIFieldAccessPolicies propertyItemAction)
        {
            var propertyNode = PropertyNode.Create(diagram, PFTypes.DoubleAnalogWaveform);
            // The instance type is taken from whatever is wired in, with double analog waveform as
            // the starting type.
            propertyNode.PullInstanceTypeFromConnectedTerminal = true;
            // The caller's access policy decides whether the "Y" item reads the 1-D double array
            // or writes it.
            propertyNode.AddPropertyItem(propertyItemAction, PFTypes.DoubleArray1D, "Y");
            return propertyNode;
        }
    }
}
