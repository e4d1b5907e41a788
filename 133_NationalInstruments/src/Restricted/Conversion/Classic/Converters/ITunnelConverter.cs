using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters;

/// <summary>
/// Base class for converting classic tunnels to XCTD
/// </summary>
public abstract class ITunnelConverter<TCurrentGenTunnel, TNextGenTunnel>
    where TCurrentGenTunnel : ITunnel
    where TNextGenTunnel : Tunnel
{
    /// <summary>
    /// Method used for specific per tunnel implementation
    /// </summary>
    /// <param name="currentGenTunnel">Current Gen tunnel.</param>
    /// <param name="nextGenTunnel">Next Gen tunnel.</param>
    protected abstract void ConvertTunnelInternal(ITunnel currentGenTunnel, TNextGenTunnel nextGenTunnel);

    /// <summary>
    /// Converts classic tunnel to XCTD implementation
    /// </summary>
    /// <param name="currentGenTunnel">Current Gen tunnel.</param>
    /// <param name="nextGenTunnel">Next Gen tunnel.</param>
    public void ConvertTunnel(ITunnel currentGenTunnel, TNextGenTunnel nextGenTunnel)
    {
        // Copies the old position before the subclass adjusts it, so subclasses can overwrite
        // Left.
        nextGenTunnel.Left = currentGenTunnel.Bounds.X;
        nextGenTunnel.Top = currentGenTunnel.Bounds.Y;
        // A tunnel left at the origin is moved down by 10; this happens before the subclass hook
        // runs.
        if (nextGenTunnel.TopLeft == new NationalInstruments.Core.SMPoint(0, 0))
        {
            nextGenTunnel.Top = 10;
        }

        ConvertTunnelInternal(currentGenTunnel, nextGenTunnel);
    }
}
