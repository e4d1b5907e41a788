using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Factory to create proxies for NationalInstruments.Controls.PolarAngularAxis.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class PolarAngularAxisProxyFactory : ControlReferenceProxyFactory<PolarAngularAxisProxy>
    {
        /// <summary>
        /// The proxy kind for creating proxies for NationalInstruments.Controls.PolarAngularAxis
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.PolarAngularAxis";

        /// <summary>
        /// Finds the specified PolarAngularAxisProxy. If it doesn't exist, create a new one.
        /// </summary>
        /// <param name="modelId">The model id.</param>
        /// <param name="executable">The runtime executable.</param>
        /// <returns>The PolarAngularAxisProxy instance.</returns>
        public static PolarAngularAxisProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // Throws InvalidCastException if the reference for this model id is not a polar
            // angular axis proxy.
            return (PolarAngularAxisProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Finds the specified PolarAngularAxisProxy. If it doesn't exist, create a new one.
        /// </summary>
        /// <param name="modelId">The model id.</param>
        /// <param name="executable">The runtime executable.</param>
        /// <returns>The control reference.</returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Narrowing to uint wraps silently in an unchecked context if the reference is out of
            // range.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
