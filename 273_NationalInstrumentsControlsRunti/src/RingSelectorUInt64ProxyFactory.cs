/*
 * Finds or creates the RingSelectorUInt64Proxy for a model id in a panel executable, and returns
 * either the proxy object or its reference number.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime;

[ExportControlReferenceProxyFactory(RingSelectorUInt64ProxyFactory.ProxyKind)]
public class RingSelectorUInt64ProxyFactory : ControlReferenceProxyFactory<RingSelectorUInt64Proxy>
{
    public const string ProxyKind = "NationalInstruments.Controls.RingSelectorUInt64";

    /// <summary>
    /// A non-null result of any other type makes this cast throw InvalidCastException.
    /// </summary>
    public static RingSelectorUInt64Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        => (RingSelectorUInt64Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);

    /// <summary>
    /// The cast goes through int and then uint, which keeps the bits when unchecked, so -1 becomes
    /// 4294967295.
    /// </summary>
    public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        => (uint)(int)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
}
