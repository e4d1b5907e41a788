using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters;

/// <summary>
/// Class used for converting a classic InPlace tunnel to XCTD.
/// </summary>
public class InPlaceTunnelConverter : ITunnelConverter<DecomposeRecomposeTunnel, InPlaceTunnel>
{
    /// <summary>
    /// InPlaceTunnelConverter constructor
    /// </summary>
    /// <param name="builder">NextGen Builder used during conversion.</param>
    public InPlaceTunnelConverter(INextGenBlockDiagramBuilder builder)
    { }

    /// <summary>
    /// Method used to convert a classic InPlace tunnel to a NextGen InPlace tunnel.
    /// </summary>
    /// <param name="currentGenTunnel">Classic InPlace tunnel.</param>
    /// <param name="nextGenTunnel">Target NextGen InPlace tunnel.</param>
    protected override void ConvertTunnelInternal(ITunnel currentGenTunnel, InPlaceTunnel nextGenTunnel)
    {
    }
}
