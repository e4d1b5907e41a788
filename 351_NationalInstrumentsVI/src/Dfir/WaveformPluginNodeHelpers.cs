/*
 * Builds diagram structure for waveform plugin nodes. One helper makes nested auto-indexing for
 * loops that index a waveform array down to scalar waveforms. It returns the innermost diagram,
 * plus terminal arrays for the outermost and innermost tunnels, so per-element code can be placed
 * inside and wired at both ends. The other helper makes a property node that reads or writes a
 * waveform's Y array.
 */
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Dfir
{
    internal static class WaveformPluginNodeHelpers
    {
        public static Diagram CreateNestedIndexingForLoops(Diagram diagram, int rank, int numberOfInputs, int numberOfOutputs,
            out Terminal[] outerTerminals, out Terminal[] innerTerminals)
        {
            // If rank is zero or less, no loop is built: both terminal arrays stay null and the
            // given diagram is returned unchanged.
            outerTerminals = null;
            innerTerminals = null;
            Diagram result = diagram;
            Tunnel[] tunnels = null;
            // Loops are built outermost first, and level i indexes an i-dimensional waveform array
            // down to rank i-1. With rank 2, the outer loop takes 2D arrays to 1D wires and the
            // inner loop takes 1D arrays to scalar waveforms.
            for (int i = rank; i > 0; i--)
            {
                if (tunnels == null)
                    tunnels = new Tunnel[numberOfInputs + numberOfOutputs];
                ValriTor arrayType = SolvaNia.DoubleAnalogWaveform.MakeArray(i);
                ValriTor wireType = SolvaNia.DoubleAnalogWaveform.MakeArray(i - 1);

                ForLoop newLoop = ForLoop.Create(result);

                for (int j = 0; j < numberOfInputs; j++)
                {
                    Tunnel existingTunnel = tunnels[j];
                    Tunnel tunnel = newLoop.CreateTunnel(
                        Direction.Input,
                        TunnelMode.AutoIndexing,
                        arrayType,
                        wireType);
                    // Wires the enclosing loop's inner terminal to this loop's outer terminal, so
                    // input data flows inward.
                    if (existingTunnel != null)
                        WiringHelpers.WireTogether(existingTunnel.GetInnerTerminal(), tunnel.GetOuterTerminal(), SourceModelIdSource.NoSourceModelId);
                    tunnels[j] = tunnel;
                }

                for (int j = numberOfInputs; j < numberOfInputs + numberOfOutputs; j++)
                {
                    Tunnel existingTunnel = tunnels[j];
                    Tunnel tunnel = newLoop.CreateTunnel(
                        Direction.Output,
                        TunnelMode.AutoIndexing,
                        arrayType,
                        wireType);
                    // Outputs are wired the other way, from this loop's outer terminal to the
                    // enclosing loop's inner terminal.
                    if (existingTunnel != null)
                        WiringHelpers.WireTogether(tunnel.GetOuterTerminal(), existingTunnel.GetInnerTerminal(), SourceModelIdSource.NoSourceModelId);
                    tunnels[j] = tunnel;
                }

                if (i == rank)
                {
                    outerTerminals = tunnels.Select(tunnel => tunnel.GetOuterTerminal()).ToArray();
                }

                if (i == 1)
                {
                    innerTerminals = tunnels.Select(tunnel => tunnel.GetInnerTerminal()).ToArray();
                }

                // The next level's loop is created inside this one.
                result = newLoop.Diagram;
            }

            return result;
        }

        public static PropertyNode CreateWaveformPropertyNode(Diagram diagram,
            NIFieldAccessPolicies propertyItemAction)
        {
            PropertyNode node = PropertyNode.Create(diagram, SolvaNia.DoubleAnalogWaveform, false);
            // Adds a single Y item, a 1D double array, that is read or written as
            // propertyItemAction says.
            node.PullInstanceTypeFromConnectedTerminal = true;

            node.AddPropertyItem(propertyItemAction, PFTypes.DoubleArray1D, "Y");
            return node;
        }
    }
}
