using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
/// <summary>
/// Proxy generator and finder for ArcProxy proxies.
/// </summary>
[ExportControlReferenceProxyFactoryAttribute(ProxyKind)]
public class ArcProxyFactory : ControlReferenceProxyFactory<ArcProxy>
{
    /// <summary>
    /// Kind of the proxy, pass to the factory methods for generating from VIs.
    /// </summary>
    public const string ProxyKind = "NationalInstruments.Controls.LVArc";

    #region Proxy Finders

    /// <summary>
    /// Find or create a proxy for a given control reference.
    /// </summary>
    /// <param name="modelId">ID of control in the front panel tree.</param>
    /// <param name="executable">Instance of the vi that owns running panel.</param>
    /// <returns>Proxy to the given control reference.</returns>
    public static ArcProxy FindOrCreateProxy(int modelId, NationalInstruments.ExecutionFramework.IPanelExecutable executable)
    {
        // The cast assumes the control registered under this model ID was created by this factory;
        // a control of another kind fails the cast with an InvalidCastException.
        return (ArcProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
    }

    /// <summary>
    /// Find or create a proxy and reference for a given control reference.
    /// </summary>
    /// <param name="executable">Instance of the VI that owns running panel.</param>
    /// <param name="modelId">ID of control in the front panel tree.</param>
    /// <returns>Token referring to the proxy control reference.</returns>
    public static uint FindOrCreateProxyReference(int modelId, NationalInstruments.ExecutionFramework.IPanelExecutable executable)
    {
        // The reference token is returned as an unsigned value so native callers can hold it as a
        // plain refnum, rather than holding the proxy object itself.
        return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
    }
    #endregion
}
}
