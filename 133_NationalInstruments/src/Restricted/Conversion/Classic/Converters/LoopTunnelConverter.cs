using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters;

/// <summary>
/// Class used for converting a classic loop tunnel to XCTD.
/// </summary>
public class LoopTunnelConverter : ITunnelConverter<LoopTunnel, NationalInstruments.VI.SourceModel.LoopTunnel>
{
    private INextGenBlockDiagramBuilder _builder;

    /// <summary>
    /// LoopTunnelConverter constructor
    /// </summary>
    /// <param name="builder">NextGen Builder used during conversion.</param>
    public LoopTunnelConverter(INextGenBlockDiagramBuilder builder)
    {
        _builder = builder;
    }

    /// <summary>
    /// Method used to convert a classic loop tunnel to a NextGen loop tunnel.
    /// </summary>
    /// <param name="currentGenTunnel">Classic loop tunnel.</param>
    /// <param name="nextGenTunnel">Target NextGen loop tunnel.</param>
    protected override void ConvertTunnelInternal(ITunnel currentGenTunnel, NationalInstruments.VI.SourceModel.LoopTunnel nextGenTunnel)
    {
        // Tunnels that are not loop tunnels are skipped, so the new tunnel keeps its default
        // flags.
        ILoopTunnel loopCurrentGenTunnel = currentGenTunnel as ILoopTunnel;
        if (loopCurrentGenTunnel != null)
        {
            // The auto-indexing, conditional and concatenating flags are copied one to one through
            // the builder.
            _builder.SetLoopTunnelAutoIndexing(nextGenTunnel, loopCurrentGenTunnel.IsAutoIndexing);
            _builder.SetLoopTunnelConditional(nextGenTunnel, loopCurrentGenTunnel.IsBoolean);
            _builder.SetLoopTunnelConcatenating(nextGenTunnel, loopCurrentGenTunnel.IsConcatenating);
        }
    }
}
