/*
 * Finds or creates the RingSelectorUInt16Proxy for a model id in a panel executable, and returns
 * either the proxy object or its reference number.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime;

[ExportControlReferenceProxyFactory(RingSelectorUInt16ProxyFactory.ProxyKind)]
public class RingSelectorUInt16ProxyFactory : ControlReferenceProxyFactory<RingSelectorUInt16Proxy>
{
    public const string ProxyKind = "NationalInstruments.Controls.RingSelectorUInt16";

    /// <summary>
    /// A non-null result of any other type makes this cast throw InvalidCastException.
    /// </summary>
    public static RingSelectorUInt16Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        => (RingSelectorUInt16Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);

    /// <summary>
    /// The cast goes through int and then uint, which keeps the bits when unchecked, so -1 becomes
    /// 4294967295.
    /// </summary>
    public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        => (uint)(int)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
}
