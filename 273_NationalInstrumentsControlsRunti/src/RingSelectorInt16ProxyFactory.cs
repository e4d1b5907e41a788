/*
 * Finds or creates the RingSelectorInt16Proxy for a model id in a panel executable, and returns
 * either the proxy object or its reference number.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime;

[ExportControlReferenceProxyFactory(RingSelectorInt16ProxyFactory.ProxyKind)]
public class RingSelectorInt16ProxyFactory : ControlReferenceProxyFactory<RingSelectorInt16Proxy>
{
    public const string ProxyKind = "NationalInstruments.Controls.RingSelectorInt16";

    /// <summary>
    /// A non-null result of any other type makes this cast throw InvalidCastException.
    /// </summary>
    public static RingSelectorInt16Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        => (RingSelectorInt16Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);

    /// <summary>
    /// The cast goes through int and then uint, which keeps the bits when unchecked, so -1 becomes
    /// 4294967295.
    /// </summary>
    public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        => (uint)(int)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
}
