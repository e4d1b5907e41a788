using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{

    /// <summary>
    /// Provides methods to create a view into a running <see cref="NationalInstruments.Controls.MeterUInt8"/> control.
    /// </summary>
    [ExportControlReferenceProxyFactory(MeterUInt8ProxyFactory.ProxyKind)]
    public class MeterUInt8ProxyFactory : ControlReferenceProxyFactory<MeterUInt8Proxy>
    {
        /// <summary>
        /// Gets the registered proxy kind of the NationalInstruments.Controls.MeterUInt8 control.
        /// </summary>
        /// <remarks>This proxy kind is used to determine if you have registered the right proxy
        /// factory for the NationalInstruments.Controls.MeterUInt8 control.
        /// </remarks>
        public const string ProxyKind = "NationalInstruments.Controls.MeterUInt8";

        /// <summary>
        /// Finds an existing control proxy or creates a new one. This is called by the generated code.
        /// Please use <see cref="ControlReferenceExports.FindOrCreateControlReference(int, IPanelExecutable)"/> instead.
        /// </summary>
        /// <param name="modelId">The numeric identifier of the control proxy.</param>
        /// <param name="executable">
        /// The panel executable containing the control proxy.
        /// </param>
        /// 
        public static MeterUInt8Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast assumes the model id belongs to a MeterUInt8; an id of another control kind
            // makes this throw an invalid cast.
            return (MeterUInt8Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Finds an existing control proxy reference or creates a new one. This is called by the generated code.
        /// Please use <see cref="ControlReferenceExports.FindOrCreateControlProxyInfo(int, IPanelExecutable)"/> instead.
        /// </summary>
        /// <param name="modelId">The numeric identifier of the control proxy.</param>
        /// <param name="executable">
        /// The panel executable containing the control proxy.
        /// </param>
        /// 
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Returns only the numeric reference handle, so generated code can pass the control
            // around without holding the proxy object.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
