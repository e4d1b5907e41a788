using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
/// <summary>
/// Proxy generator and finder for AxisProxy proxies.
/// </summary>
[ExportControlReferenceProxyFactoryAttribute(ProxyKind)]
public class AxisProxyFactory : ControlReferenceProxyFactory<AxisProxy>
{
    /// <summary>
    /// Kind of the proxy, pass to the factory methods for generating from VIs.
    /// </summary>
    public const string ProxyKind = "NationalInstruments.Controls.AxisDouble";

    #region Proxy Finders

    /// <summary>
    /// Find or create a proxy for a given control reference.
    /// </summary>
    /// <param name="modelId">ID of control in the front panel tree.</param>
    /// <param name="executable">Instance of the vi that owns running panel.</param>
    /// <returns>Proxy to the given control reference.</returns>
    public static AxisProxy FindOrCreateProxy(int modelId, NationalInstruments.ExecutionFramework.IPanelExecutable executable)
    {
        // The cast assumes the control under this model ID is an AxisDouble; a control of another
        // kind fails the cast with an InvalidCastException.
        return (AxisProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
    }

    /// <summary>
    /// Find or create a proxy and reference for a given control reference.
    /// </summary>
    /// <param name="executable">Instance of the VI that owns running panel.</param>
    /// <param name="modelId">ID of control in the front panel tree.</param>
    /// <returns>Token referring to the proxy control reference.</returns>
    public static uint FindOrCreateProxyReference(int modelId, NationalInstruments.ExecutionFramework.IPanelExecutable executable)
    {
        // The control reference is returned as an unsigned token that native callers use as a
        // refnum.
        return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
    }
    #endregion
}
}
