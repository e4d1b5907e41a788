using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
/// <summary>
/// Proxy generator and finder for ArrayViewerProxy proxies.
/// </summary>
[ExportControlReferenceProxyFactory(ProxyKind)]
public class ArrayViewerProxyFactory : ControlReferenceProxyFactory<ArrayViewerProxy>
{
    /// <summary>
    /// Kind of the proxy, pass this to the factory methods for generating from VIs.
    /// </summary>
    public const string ProxyKind = "NationalInstruments.Controls.ArrayViewer";

    #region Proxy Finders

    /// <summary>
    /// Find or create a proxy for a given control reference.
    /// </summary>
    /// <param name="executable">Instance of the vi that owns running panel.</param>
    /// <param name="modelId">ID of control in the front panel tree.</param>
    /// <returns>Proxy to the given control reference.</returns>
    public static ArrayViewerProxy FindOrCreateProxy(int modelId, NationalInstruments.ExecutionFramework.IPanelExecutable executable)
    {
        // The cast assumes the control with this model ID is an array viewer; a control of another
        // kind fails the cast with an InvalidCastException.
        return (ArrayViewerProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
    }

    /// <summary>
    /// Find or create a proxy and reference for a given control reference.
    /// </summary>
    /// <param name="executable">Instance of the vi that owns running panel.</param>
    /// <param name="modelId">ID of control in the front panel tree.</param>
    /// <returns>Token referring to the proxy control reference.</returns>
    public static uint FindOrCreateProxyReference(int modelId, NationalInstruments.ExecutionFramework.IPanelExecutable executable)
    {
        // The control reference is returned as an unsigned token for native callers, in place of
        // the proxy object.
        return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
    }
    #endregion
}
}
