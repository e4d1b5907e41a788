/*
 * Builds nested for loops that auto-index waveform arrays down to single waveforms, and creates a
 * property node that reads or writes a waveform's Y array. CreateNestedIndexingForLoops makes one
 * loop per array rank, each inside the previous loop's diagram. It chains the tunnels from loop to
 * loop and returns the innermost diagram, where the per-element work goes, together with the
 * outermost and innermost tunnel terminals.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using System.Linq;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Helper methods for the waveform nodes.
    /// </summary>
    /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformNodeHelpers']/*" />
    internal static class WaveformNodeHelpers
    {
        /// <summary>
        /// Creates for loops which index into the waveform arrays.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformNodeHelpers']/Method[@Name='CreateNestedIndexingForLoops']/*" />
        public static Diagram CreateNestedIndexingForLoops(Diagram diagram, int rank, int numberOfInputs, int numberOfOutputs,
            out Terminal[] outerTerminals, out Terminal[] innerTerminals)
        {
            // With a rank of zero no loop is created, so both arrays stay null and the given
            // diagram is returned unchanged.
            outerTerminals = null;
            innerTerminals = null;
            Diagram diag = diagram;
            Tunnel[] subArrayTunnels = null;
            // Runs from the outermost loop inward; for rank 2 the first loop indexes 2D into 1D
            // arrays and the second indexes 1D arrays into scalar waveforms.
            for (int currentRank = rank; currentRank > 0; currentRank--)
            {
                // One slot per tunnel, inputs first and then outputs; each pass overwrites a slot
                // with the new loop's tunnel so the next loop can chain to it.
                if (subArrayTunnels == null)
                {
                    subArrayTunnels = new Tunnel[numberOfInputs + numberOfOutputs];
                }

                var inputDataType = SolvaNia.DoubleAnalogWaveform.MakeArray(currentRank);
                var outputDataType = SolvaNia.DoubleAnalogWaveform.MakeArray(currentRank - 1);
                var forLoop = ForLoop.Create(diag);

                int j = 0;
                for (; j < numberOfInputs; ++j)
                {
                    var oldInputTunnel = subArrayTunnels[j];
                    var inputTunnel = forLoop.CreateTunnel(Direction.Input, TunnelMode.AutoIndexing, inputDataType, outputDataType);
                    if (oldInputTunnel != null)
                    {
                        // An input flows inward: the enclosing loop's inner terminal feeds this
                        // loop's outer terminal.
                        WiringHelpers.WireTogether(oldInputTunnel.GetInnerTerminal(), inputTunnel.GetOuterTerminal());
                    }

                    subArrayTunnels[j] = inputTunnel;
                }
                
                for (; j < numberOfInputs + numberOfOutputs; ++j)
                {
                    var oldOutputTunnel = subArrayTunnels[j];
                    var outputTunnel = forLoop.CreateTunnel(Direction.Output, TunnelMode.AutoIndexing, inputDataType, outputDataType);
                    if (oldOutputTunnel != null)
                    {
                        // An output flows outward, so the wire runs from this loop's outer
                        // terminal to the enclosing loop's inner terminal.
                        WiringHelpers.WireTogether(outputTunnel.GetOuterTerminal(), oldOutputTunnel.GetInnerTerminal());
                    }

                    subArrayTunnels[j] = outputTunnel;
                }

                // Only the outermost loop's outer terminals face the caller's diagram.
                if (currentRank == rank)
                {
                    outerTerminals = subArrayTunnels.Select(tunnel => tunnel.GetOuterTerminal()).ToArray();
                }
                // Only the innermost loop's inner terminals carry single waveforms; when rank is 1
                // the same loop sets both arrays.
                if (currentRank == 1)
                {
                    innerTerminals = subArrayTunnels.Select(tunnel => tunnel.GetInnerTerminal()).ToArray();
                }

                // The next loop is created inside this one, and after the last pass this is the
                // diagram returned.
                diag = forLoop.Diagram;
            }
            return diag;
        }

        /// <summary>
        /// Creates a waveform property node with a Y property item of the given action.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformNodeHelpers']/Method[@Name='CreateWaveformPropertyNode']/*" />
        public static PropertyNode CreateWaveformPropertyNode(Diagram diagram, NIFieldAccessPolicies propertyItemAction)
        {
            PropertyNode propertyNode = PropertyNode.Create(diagram, SolvaNia.DoubleAnalogWaveform, false);
            // The instance type is pulled from the wired terminal, so the property node can take
            // the type of the connected waveform.
            propertyNode.PullInstanceTypeFromConnectedTerminal = true;
            propertyNode.AddPropertyItem(propertyItemAction, SolvaNia.DoubleArray1D, "Y");
            return propertyNode;
        }

    }
}
