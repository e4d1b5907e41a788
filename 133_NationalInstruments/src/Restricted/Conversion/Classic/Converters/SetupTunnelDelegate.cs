using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Sets up the border node of a structure for a classic tunnel.
    /// </summary>
    /// <typeparam name="T">The type of the structure.</typeparam>
    /// <param name="structure">The structure that owns the tunnel.</param>
    /// <param name="output">True if the tunnel is an output tunnel.</param>
    /// <param name="classicTunnel">The classic tunnel.</param>
    /// <param name="context">The conversion context.</param>
    /// <returns>The border node for the tunnel.</returns>
    internal delegate BorderNode SetupTunnelDelegate<T>(T structure, bool output, ITunnel classicTunnel, BasicObjectConversionContext context) where T : Structure;
}
