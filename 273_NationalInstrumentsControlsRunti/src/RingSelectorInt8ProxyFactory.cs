/*
 * Finds or creates the RingSelectorInt8Proxy for a model id in a panel executable, and returns
 * either the proxy object or its reference number.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime;

[ExportControlReferenceProxyFactory(RingSelectorInt8ProxyFactory.ProxyKind)]
public class RingSelectorInt8ProxyFactory : ControlReferenceProxyFactory<RingSelectorInt8Proxy>
{
    public const string ProxyKind = "NationalInstruments.Controls.RingSelectorInt8";

    /// <summary>
    /// The cast throws InvalidCastException if the lookup yields a non-null object of another type.
    /// </summary>
    public static RingSelectorInt8Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        => (RingSelectorInt8Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);

    /// <summary>
    /// The int cast comes first and the uint cast second, so in unchecked code -1 maps to
    /// 4294967295.
    /// </summary>
    public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        => (uint)(int)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
}
