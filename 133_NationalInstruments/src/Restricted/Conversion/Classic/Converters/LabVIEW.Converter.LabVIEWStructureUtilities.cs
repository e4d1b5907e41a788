/*
 * Helper that converts every tunnel of a classic structure to a border node on a next-generation
 * structure through a delegate supplied by the caller. Around each call it notifies the context of
 * the tunnel's conversion start and end and records the classic bounds for auto-layout.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.SourceModel;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    internal static class StructureUtilities
    {
        internal static void AddTunnels<T>(NationalInstruments.Conversion.Classic.Heap.Structure classicStructure, T nextGenStructure, BasicObjectConversionContext context, SetupTunnelDelegate<T> setupTunnel) where T : NationalInstruments.SourceModel.Structure
        {
            foreach (ITunnel classicStructureTunnel in classicStructure.Tunnels)
            {
                var tunnel = classicStructureTunnel as NationalInstruments.Conversion.Classic.Heap.Tunnel;
                // Begin and end notifications are sent only for concrete Tunnel instances; other
                // ITunnel implementations are converted without them.
                if (context != null && tunnel != null)
                {
                    context.OnBeginConversion(tunnel);
                }

                // The delegate still runs when context is null, and then it receives null as its
                // context.
                BorderNode nextGenStructureTunnel = setupTunnel(nextGenStructure, classicStructureTunnel.IndicatorOnly,
                    classicStructureTunnel, context);

                if (context != null)
                {
                    // Keyed by the new border node's identifier, so auto-layout can later place it
                    // relative to the classic tunnel's original bounds.
                    context.AutoLayoutContext.AddOrUpdateOriginalBoundsMapping(nextGenStructureTunnel.Identifier, classicStructureTunnel.Bounds);
                    if (tunnel != null)
                    {
                        context.OnEndConversion(tunnel);
                    }
                }
            }
        }
    }
}
