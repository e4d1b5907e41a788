namespace NationalInstruments.VI.DataTypes
{
    /// <summary>
    /// Marks the type assets of asynchronous channel wires: tunnels of such wires draw no background mask, so the wire's
    /// own pattern shows through.
    /// </summary>
    public interface IAsyncTypeAssetProvider
    {
    }
}
